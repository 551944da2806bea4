/*
 * Presents one CODA header record as an IFinancialStatement. Creation date, balances, account data
 * and sequence number are read from the header, mostly its old-balance part, on every access.
 * Details, in contrast, is a list filled from outside. CODAEngine creates one instance per header
 * record and appends FinancialDetail entries to it while walking that header's transactions. The
 * private HeaderRecord accessor throws NullReferenceException when no header was given, so every
 * header-based property fails the same way in that case.
 */
using System;
using System.Collections.Generic;

namespace CodaWrapper
    {
    /// <summary>
    /// This class represents an Coda Statement
    /// </summary>
    public class FinancialStatement : IFinancialStatement
        {
        private OBRALIX.IHeaderRecord headerRecord = null;
        private OBRALIX.ICodaStatement codaStatement = null;
        private List<IFinancialDetail> details = null;

        /// <summary>
        /// <see cref="FinancialStatement"/>
        /// </summary>
        /// <param name="iCODAStatement">Coda Statement</param>
        /// <param name="iHeaderRecord">Coda Header</param>
        public FinancialStatement(OBRALIX.ICodaStatement iCODAStatement, OBRALIX.IHeaderRecord iHeaderRecord)
            {
            // Starts with an empty list so the engine can add details without a null check; the
            // public setter can still replace it.
            Details = new List<IFinancialDetail>();
            HeaderRecord = iHeaderRecord;
            CODAStatement = iCODAStatement;
            }

        #region IFinancialStatement Members

            /// <summary>
            /// <see cref="IFinancialStatement"/>
            /// </summary>
            public List<IFinancialDetail> Details
                {
                get { return details; }
                set { details = value; }
                }
        /// <summary>
        /// <see cref="IFinancialStatement"/>
        /// </summary>
        public DateTime CreationDate
            {
            get { return HeaderRecord.TCreationDate; }
            }
        /// <summary>
        /// <see cref="IFinancialStatement"/>
        /// </summary>
        public decimal BalanceStart
            {
            // The opening balance comes from the old-balance record and the closing one from the
            // new-balance record, each converted on every read.
            get { return Convert.ToDecimal(HeaderRecord.OldBalance.TAmount); }
            }
        /// <summary>
        /// <see cref="IFinancialStatement"/>
        /// </summary>
        public decimal BalanceEnd
            {
            get { return Convert.ToDecimal(HeaderRecord.NewBalance.TAmount); }
            }
        /// <summary>
        /// <see cref="IFinancialStatement"/>
        /// </summary>
        public int BankAccountType
            {
            get
                {
                // A missing or blank account structure yields 9 instead of a parse error. Any
                // other text must be an integer: "2" gives 2, while "X" throws FormatException.
                if (HeaderRecord.OldBalance.AccountStructure == null)
                    {
                    return 9;
                    }
                if (HeaderRecord.OldBalance.AccountStructure.Trim() == "")
                    {
                    return 9;
                    }
                return int.Parse(HeaderRecord.OldBalance.AccountStructure);
                }
            }
        /// <summary>
        /// <see cref="IFinancialStatement"/>
        /// </summary>
        public string BankAccount
            {
            get { return HeaderRecord.OldBalance.AccountNumber.Trim(); }
            }
        /// <summary>
        /// <see cref="IFinancialStatement"/>
        /// </summary>
        public string BankAccountExtention
            {
            get
                {
                // Null and blank both give an empty string, so callers never receive null or
                // padding.
                if (HeaderRecord.OldBalance.AccountExtention == null)
                    {
                    return "";
                    }
                if (HeaderRecord.OldBalance.AccountExtention.Trim() == "")
                    {
                    return "";
                    }
                return HeaderRecord.OldBalance.AccountExtention.Trim();
                }
            }
        /// <summary>
        /// <see cref="IFinancialStatement"/>
        /// </summary>
        public string Currency
            {
            get { return HeaderRecord.OldBalance.Currency.Trim(); }
            }
        /// <summary>
        /// <see cref="IFinancialStatement"/>
        /// </summary>
        public int Number
            {
            // int.Parse accepts surrounding spaces, so " 005" gives 5, but a blank or non-numeric
            // sequence number throws FormatException.
            get { return int.Parse(HeaderRecord.OldBalance.PaperSequenceNumber); }
            }

        #endregion

        /// <summary>
        /// Rejects a null header only on read, so a statement built with null fails at its first
        /// header-based property.
        /// </summary>
        private OBRALIX.IHeaderRecord HeaderRecord
            {
            get
                {
                if (headerRecord == null)
                    {
                    throw new NullReferenceException("No Statement information loaded.");
                    }
                return headerRecord;
                }
            set { headerRecord = value; }
            }

        private OBRALIX.ICodaStatement CODAStatement
            {
            get
                {
                if (codaStatement == null)
                    {
                    throw new NullReferenceException("No Statement information loaded.");
                    }
                return codaStatement;
                }
            set { codaStatement = value; }
            }
        }
    }
