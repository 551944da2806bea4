/*
 * Exposes one CODA transaction line, together with the header it came from, as an
 * IFinancialDetail. Every public property reads its value from the OBRALIX records on each access
 * instead of storing it. Most properties pass transaction fields through, trimming text. A few
 * derive values: the IBAN flag from the BIC, the OGM flag from the family and message prefix, and
 * the account type and extension from the header's old balance. The private record accessors throw
 * NullReferenceException when their record is null, so a detail built with a missing record fails
 * on first property read rather than at construction.
 */
using System;

namespace CodaWrapper
    {
    /// <summary>
    /// This class represents an financial Detail Line
    /// </summary>
    public class FinancialDetail : IFinancialDetail
        {
        private OBRALIX.ITransactionRecord transactionRecord = null;
        private OBRALIX.ITransactionRecord globalizationTransactionRecord = null;
        private OBRALIX.IHeaderRecord headerRecord = null;

        /// <summary>
        /// <see cref="FinancialDetail"/>
        /// </summary>
        /// <param name="iTransRec">Coda Transaction.</param>
        /// <param name="iGlobalizationRec">Coda Globalisation.</param>
        public FinancialDetail(OBRALIX.ITransactionRecord iTransRec, OBRALIX.ITransactionRecord iGlobalizationRec, OBRALIX.IHeaderRecord iHeaderRec)
            {
            // iGlobalizationRec may be null; CODAEngine passes null for lines outside a globalised
            // group and for 05/07 main lines.
            TransactionRecord = iTransRec;
            globalizationTransactionRecord = iGlobalizationRec;
            HeaderRecord = iHeaderRec;
            }
        /// <summary>
        /// <see cref="FinancialDetail"/>
        /// </summary>
        /// <param name="iTransRec">Coda transaction.</param>
        public FinancialDetail(OBRALIX.ITransactionRecord iTransRec, OBRALIX.IHeaderRecord iHeaderRec)
            {
            TransactionRecord = iTransRec;
            globalizationTransactionRecord = null;
            HeaderRecord = iHeaderRec;
            }

        /// <summary>
        /// The setter accepts null; the getter is where a missing record is caught.
        /// </summary>
        private OBRALIX.ITransactionRecord TransactionRecord
            {
            get
                {
                if (transactionRecord == null)
                    {
                    throw new NullReferenceException("No transaction record loaded.");
                    }
                return transactionRecord;
                }
            set { transactionRecord = value; }
            }

        private OBRALIX.IHeaderRecord HeaderRecord
            {
            get
                {
                if (headerRecord == null)
                    {
                    throw new NullReferenceException("No transaction record loaded.");
                    }
                return headerRecord;
                }
            set { headerRecord = value; }
            }

        #region IFinancialDetailMembers
            /// <summary>
            /// <see cref="IFinancialDetail"/>
            /// </summary>
            public decimal Amount
                {
                // TAmount is converted on every read; nothing is cached between calls.
                get { return Convert.ToDecimal(TransactionRecord.TAmount); }
                }


            /// <summary>
            /// <see cref="IFinancialDetail"/>
            /// </summary>
            public string Currency
                {
                get { return TransactionRecord.OtherPartyAccountNumberCurrency; }
                }

            /// <summary>
            /// <see cref="IFinancialDetail"/>
            /// </summary>
            public string Message
                {
                get
                {
                string bericht = TransactionRecord.Message;
                bericht = bericht.Replace('"', '\'');
                    return TransactionRecord.Message.Trim();
                }

                }
            /// <summary>
            /// <see cref="IFinancialDetail"/>
            /// </summary>
            public string OtherPartyName
                {
                // Trim throws NullReferenceException when the record holds no name; the other
                // trimmed text properties behave the same way.
                get { return TransactionRecord.OtherPartyName.Trim(); }
                }

            /// <summary>
            /// <see cref="IFinancialDetail"/>
            /// </summary>
            public string TranslatedMessage
                {
                get 
                {
                    string z = TransactionRecord.TranslatedMessage;
                    return TransactionRecord.TranslatedMessage;

                }


                }

            /// <summary>
            /// <see cref="IFinancialDetail"/>
            /// </summary>
            public string Reference
                {
                get { return TransactionRecord.ClientReference.Trim(); }
                }

            /// <summary>
            /// <see cref="IFinancialDetail"/>
            /// </summary>
            public string BankAccount
                {
                get
                    {
                    string iBAN = string.Empty;

                    iBAN = TransactionRecord.OtherPartyAccountNumber;
                    return iBAN.Trim();

                    }

                }
            /// <summary>
            /// <see cref="IFinancialDetail"/>
            /// </summary>
            public string Bic
                {
                get { return TransactionRecord.BIC; }
                }
            /// <summary>
            /// <see cref="IFinancialDetail"/>
            /// </summary>
            public bool IsBankAccountIBAN
                {
                get
                    {
                    Boolean b = false;
                    // Derived only from the BIC, and the account number itself is not inspected:
                    // any non-blank BIC gives true, while "   " gives false.
                    if (Bic.Trim() != String.Empty)
                        {
                        b = true;
                        }
                    return b;
                    }
                }
            /// <summary>
            /// <see cref="IFinancialDetail"/>
            /// </summary>
            public bool IsMessageOGM
                {
                get
                    {
                    Boolean b = false;

                    // The prefix test runs on the untrimmed message, so a message with leading
                    // spaces never matches. Both conditions are required: family "02" with a "101"
                    // prefix gives false.
                    if (TransactionRecord.Familly == "01" && TransactionRecord.Message.StartsWith("101"))
                        {
                        b = true;
                        }
                    return b;
                    }
                }
            /// <summary>
            /// <see cref="IFinancialDetail"/>
            /// </summary>
            public DateTime ValutaDate
                {
                get { return TransactionRecord.TValueDate; }
                }
            /// <summary>
            /// <see cref="IFinancialDetail"/>
            /// </summary>
            public string ForeignCurrency
                {
                get { return TransactionRecord.OriginalTransactionCurrency; }
                }
            /// <summary>
            /// <see cref="IFinancialDetail"/>
            /// </summary>
            public decimal ForeignAmount
                {
                get
                    {
                    // Null and blank amounts map to 0 instead of throwing. Other text goes through
                    // Convert.ToDecimal with the current culture, so the decimal separator follows
                    // the thread's culture.
                    if (TransactionRecord.OriginalTransactionAmount == null)
                        {
                        return 0;
                        }
                    if (TransactionRecord.OriginalTransactionAmount.Trim() == "")
                        {
                        return 0;
                        }
                    return Convert.ToDecimal(TransactionRecord.OriginalTransactionAmount);
                    }
                }

            /// <summary>
            /// <see cref="IFinancialDetail"/>
            /// </summary>
            public int BankAccountType
                {
                // Parsed without the fallback to 9 that FinancialStatement.BankAccountType
                // applies. A null structure throws ArgumentNullException, and a blank one throws
                // FormatException.
                get { return int.Parse(HeaderRecord.OldBalance.AccountStructure); }
                }
            /// <summary>
            /// <see cref="IFinancialDetail"/>
            /// </summary>
            public string BankAccountExtention
                {
                // Has no null guard, unlike the statement's BankAccountExtention, which returns an
                // empty string for null or blank.
                get { return HeaderRecord.OldBalance.AccountExtention.Trim(); }
                }
            /// <summary>
            /// <see cref="IFinancialDetail"/>
            /// </summary>
            public string InfoForeignCurrency
                {
                get { return TransactionRecord.ForeignCurrency.Trim(); }
                }
            /// <summary>
            /// <see cref="IFinancialDetail"/>
            /// </summary>
            public decimal InfoForeignAmount
                {
                // Passed straight through from the record as a decimal, without text conversion.
                get { return TransactionRecord.ForeignAmount; }
                }
            /// <summary>
            /// <see cref="IFinancialDetail"/>
            /// </summary>
            public decimal InfoForeignExchangeRate
                {
                get
                    {
                    return TransactionRecord.ForeignExchangeRate;
                    }
                }
        #endregion
        }
    }
