/*
 * Parses fixed-width 128-character bank statement lines, from a whole file or one line at a time,
 * into typed record objects. The first character of each line selects a private Translate method,
 * which cuts fields at fixed positions chosen by the version character taken from position 127 of
 * the latest header line. Each parsed record is appended to CodaRecords in input order and also
 * hung on the last HeaderRecord in BankAccounts: as its old balance, transaction, free message,
 * new balance or trailer. Information records are hung on that header's last transaction. A header
 * must therefore come before any other record, and continuation lines must follow the record they
 * extend, because they modify the last entry of CodaRecords instead of adding one. The static
 * helpers at the end turn raw field text into dates, times, numbers, signs and display text.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Globalization;

#endregion

namespace OBRALIX.Utils
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("F0C07671-869F-4811-8536-A81426226AA9")]
    public partial class CodaStatement : ICodaStatement
    {
		/// <summary>
		/// Only TranslateCoda sets this, when a line is not 128 characters long, and nothing clears
		/// it. So it shows that some line was skipped in this or an earlier run, but not which
		/// line.
		/// </summary>
		private string strError;

		public string StrError
		{
			get { return strError; }
			set { strError = value; }
		}
		
		/// <summary>
		/// Set from position 1 of each version-2 old balance line and read by TranslateNewBalance
		/// to choose its field positions. A new balance line therefore uses the structure of the
		/// most recent old balance line, whichever account that belonged to.
		/// </summary>
		private string accountStructure;

		public string AccountStructure
		{
			get { return accountStructure; }
			set { accountStructure = value; }
		}
		
		/// <summary>
		/// Culture name passed to TranslateCoda, which also applies it to the calling thread's UI
		/// culture.
		/// </summary>
		private string language;

		public string Language
		{
			get { return language; }
			set { language = value; }
		}

        /// <summary>
        /// Version character read from the last header line, shared by every later Translate call.
        /// It starts empty, so lines translated before any header match no version case and are
        /// stored with no parsed fields.
        /// </summary>
        private string iCodaVersion;

        public string ICodaVersion
        {
            get { return iCodaVersion; }
            set { iCodaVersion = value; }
        }

        /// <summary>
        /// One entry per stored header line. Every later balance, transaction, free message and
        /// trailer attaches to the last entry, so this list's order decides where records land.
        /// </summary>
        private List <HeaderRecord> bankAccounts;

        public List<HeaderRecord> BankAccounts
        {
            get { return bankAccounts; }
            set { bankAccounts = value; }
        }

        public Int32 BankAccountsCount
        {
            get { return BankAccounts.Count;  }
        }


        /// <summary>
        /// Indexes up to Count - 1 return the element and larger ones return null instead of
        /// throwing; with two accounts, index 1 gives the second and index 2 gives null.
        /// Convert.ToInt32 on an int returns it unchanged.
        /// </summary>
        public HeaderRecord GetBankAccount(Int32 Index)
        {
            if (Index <= Convert.ToInt32(BankAccounts.Count - 1)) 
                return BankAccounts[Index]; 
            else
                return null;
        }

        /// <summary>
        /// Every record object in input order. Continuation lines for transactions and information
        /// change the last entry in place, so they add nothing here.
        /// </summary>
        private List <BaseRecord> codaRecords;

        public List <BaseRecord> CodaRecords
        {
            get { return codaRecords; }
            set { codaRecords = value; }
        }

        /// <summary>
        /// Same bound rule as GetBankAccount: an index past the last record returns null.
        /// </summary>
        public BaseRecord GetRecord(Int32 Index)
        {
            if (Index <= Convert.ToInt32(CodaRecords.Count - 1))
                return CodaRecords[Index];
            else
                return null;
        }

        /// <summary>
        /// Counts record objects, not input lines, since continuation lines are merged into earlier
        /// records.
        /// </summary>
        public Int32 Count
        {
            get { return CodaRecords.Count; }
        }

        public CodaStatement()
        {
            // Both lists start empty so the counts and getters work before any parse. The other
            // record types index the last bank account, so they need a header line first.
            CodaRecords = new List <BaseRecord>();
            BankAccounts = new List<HeaderRecord>();
            ICodaVersion = String.Empty;
        }


        /// <summary>
        /// Translate a whole file and implement CodaRecordList
        /// </summary>
        /// <param name="strFileData"></param>
        /// <param name="strLanguage"></param>
        public  void TranslateCoda(String strFileData, String strLanguage)
        {
            // strFileData is opened as a file path, not read as statement text, and each of its
            // lines goes through the same dispatch as TranslateCodaLine.
            StreamReader myStreamReader = null;
			if ((myStreamReader = File.OpenText(strFileData)) != null)
			{
                Language = strLanguage;
                // Changes the UI culture of the calling thread and leaves it changed after the
                // method returns. CurrentCulture, which the number and date parsing below uses, is
                // not touched. An unknown culture name makes CreateSpecificCulture throw before
                // any line is read.
                Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(Language);

                string strStatementFileRecordLine = "";

				// ReadLine strips the line break, so the length check below measures only the
				// record text.
				while ((strStatementFileRecordLine = myStreamReader.ReadLine()) != null)
				{
                    // A line of any other length, for example 127 characters, is skipped without
                    // being parsed. Its error text is kept and reading goes on with the next line.
                    if (strStatementFileRecordLine.Length != 128)
                    {
                        this.StrError = "File corrupted: Record should be of 128 characters.";
                        continue;
                    }
                  	
                    // Only the characters listed below are handled. Lines starting with any other
                    // character are ignored and leave no trace in StrError.
                    String firstChar = strStatementFileRecordLine.Substring(0, 1);
					
                    switch (firstChar)
					{
						case "0":
							TranslateHeader(strStatementFileRecordLine);
							break;
						case "1":
							TranslateOldBalance(strStatementFileRecordLine);
							break;
						case "2":
							TranslateTransaction(strStatementFileRecordLine);
							break;
						case "3":
							TranslateInformation(strStatementFileRecordLine);
							break;
						case "4":
							TranslateFreeMessage(strStatementFileRecordLine);
							break;
						case "8":
							TranslateNewBalance(strStatementFileRecordLine);
							break;
						case "9":
							TranslateTrailer(strStatementFileRecordLine);
							break;
					}
				}
                myStreamReader.Close();
			}
		}
			
		/// <summary>
		/// Translate a single line of data (use from ActiveX or other object)
		/// </summary>
		/// <param name="strStatementFileRecordLine"></param>
        public void TranslateCodaLine(String strStatementFileRecordLine)
        {
            // Gives callers outside .NET the same dispatch one line at a time. Lines that are not
            // 128 characters long are ignored without setting StrError, the culture is not
            // changed, and lines must arrive in file order because the shared fields and lists
            // carry state between calls.
            if (strStatementFileRecordLine.Length == 128)
            {                
                String firstChar = strStatementFileRecordLine.Substring(0, 1);
                switch (firstChar)
                {
                    case "0":
                        TranslateHeader(strStatementFileRecordLine);
                        break;
                    case "1":
                        TranslateOldBalance(strStatementFileRecordLine);
                        break;
                    case "2":
                        TranslateTransaction(strStatementFileRecordLine);
                        break;
                    case "3":
                        TranslateInformation(strStatementFileRecordLine);
                        break;
                    case "4":
                        TranslateFreeMessage(strStatementFileRecordLine);
                        break;
                    case "8":
                        TranslateNewBalance(strStatementFileRecordLine);
                        break;
                    case "9":
                        TranslateTrailer(strStatementFileRecordLine);
                        break;
                }
            }
        }


        #region Absolute

        private void TranslateHeader(String pRecord)
        {
            // The version is read before the check on position 1. So a header line that is not
            // stored still changes the version used by every following line.
            ICodaVersion = pRecord.Substring(127, 1);

            HeaderRecord baseRecord = new HeaderRecord(ICodaVersion);            
            
            // Only header lines with "0" at position 1 are stored. Any other value adds nothing,
            // and the following records then attach to the previous header.
            if (pRecord.Substring(1, 1) == "0")
            {
                // Both version layouts read the same positions. Only the eleven characters at
                // 60..70 differ in meaning: AddresseeNumber in version 1 and BIC in version 2. Any
                // other version stores a header with no parsed fields.
                switch (ICodaVersion)
                { 
                    case "1" : 
                        baseRecord.Identification = "0";
                        baseRecord.CreationDate = pRecord.Substring(5, 6);
                        baseRecord.ProtocolNumber = pRecord.Substring(11, 3);
                        baseRecord.ApplicationCode = pRecord.Substring(14, 2);
                        baseRecord.Duplicata = pRecord.Substring(16, 1);
                        baseRecord.RegistrationNumber = pRecord.Substring(24, 10);
                        baseRecord.AddresseeName = pRecord.Substring(34, 26);
                        baseRecord.AddresseeNumber = pRecord.Substring(60, 11);
                        baseRecord.AccountHolderNumber = pRecord.Substring(71, 11);
                        baseRecord.SeparateApplicationCode = pRecord.Substring(83, 5);
                        baseRecord.CodaVersion = pRecord.Substring(127, 1);
                        break;
                    case "2" : 
                        baseRecord.Identification = "0";
                        baseRecord.CreationDate = pRecord.Substring(5, 6);
                        baseRecord.ProtocolNumber = pRecord.Substring(11, 3);
                        baseRecord.ApplicationCode = pRecord.Substring(14, 2);
                        baseRecord.Duplicata = pRecord.Substring(16, 1);
                        baseRecord.RegistrationNumber = pRecord.Substring(24, 10);
                        baseRecord.AddresseeName = pRecord.Substring(34, 26);
                        baseRecord.BIC = pRecord.Substring(60, 11);
                        baseRecord.AccountHolderNumber = pRecord.Substring(71, 11);
                        baseRecord.SeparateApplicationCode = pRecord.Substring(83, 5);
                        baseRecord.CodaVersion = pRecord.Substring(127, 1);
                        break;
                }
                CodaRecords.Add(baseRecord);
                // The same object goes into both lists, so records later attached to it through
                // BankAccounts are also reachable from its entry in CodaRecords.
                BankAccounts.Add(baseRecord);
            }
        }


        private void TranslateOldBalance(String pRecord)
        {
            // The dispatcher only calls this for lines starting with "1", so the check below
            // always holds when it is reached that way.
            OldBalanceRecord baseRecord = new OldBalanceRecord(ICodaVersion);            
            
			if (pRecord.Substring(0, 1) == "1")
            {
                switch (ICodaVersion)
                {
                    case "1" : 
                        baseRecord.Identification = "1";
                        baseRecord.PaperSequenceNumber = pRecord.Substring(2, 3);
                        baseRecord.AccountNumber = pRecord.Substring(5, 12);
                        baseRecord.InternalCode = pRecord.Substring(17, 10);
                        baseRecord.ExtensionZone = pRecord.Substring(27, 15);
                        baseRecord.Sign = pRecord.Substring(42, 1);
                        baseRecord.Amount = pRecord.Substring(43, 15);
                        baseRecord.ValueDate = pRecord.Substring(58, 6);
                        baseRecord.HolderAccountName = pRecord.Substring(64, 26);
                        baseRecord.AccountSpecification = pRecord.Substring(90, 35);
                        baseRecord.CodeSequenceNumber = pRecord.Substring(125, 3);
                        // In version 1 the currency sits in the internal code, as in the "23"
                        // record.
                        baseRecord.Currency = baseRecord.InternalCode.Substring(1, 3);
                        break;
                    case "2" :
                        // Kept on the instance as well as the record so the next new balance line
                        // can be cut with the same structure.
                        AccountStructure = pRecord.Substring(1,1);
                        baseRecord.Identification = "1";
                        baseRecord.AccountStructure = pRecord.Substring(1, 1);
                        baseRecord.PaperSequenceNumber = pRecord.Substring(2, 3);                        
                        // Structure "0" puts a 12-character account at 5..16 and a 22-character
                        // extension at 17..38, with the currency read from 18..20 inside that
                        // extension. Structure "2" puts a 31-character account at 5..35, a
                        // 3-character extension at 36..38 and the currency at 39..41. Structures
                        // "1" and "3" put a 34-character account at 5..38. Any other value leaves
                        // these three fields unset.
                        switch (baseRecord.AccountStructure)
                        { 
                            case "0":
                                baseRecord.AccountNumber = pRecord.Substring(5, 12);
                                baseRecord.AccountExtention = pRecord.Substring(17, 22);
                                baseRecord.Currency = pRecord.Substring(18, 3);
                                break;
                            case "1":
                                baseRecord.AccountNumber = pRecord.Substring(5, 34);
                                baseRecord.AccountExtention = "";
                                baseRecord.Currency = pRecord.Substring(39, 3);
                                break;
                            case "2":
                                baseRecord.AccountNumber = pRecord.Substring(5, 31);
                                baseRecord.AccountExtention = pRecord.Substring(36, 3);
                                baseRecord.Currency = pRecord.Substring(39, 3);
                                break;
                            case "3":
                                baseRecord.AccountNumber = pRecord.Substring(5, 34);
                                baseRecord.AccountExtention = "";
                                baseRecord.Currency = pRecord.Substring(39, 3);
                                break;
                        }
                        // From position 42 on, every structure uses the same layout, so these
                        // reads sit outside the structure switch.
                        baseRecord.Sign = pRecord.Substring(42, 1);
                        baseRecord.Amount = pRecord.Substring(43, 15);
                        baseRecord.ValueDate = pRecord.Substring(58, 6);
                        baseRecord.HolderAccountName= pRecord.Substring(64, 26);
                        baseRecord.AccountSpecification = pRecord.Substring(90, 35);
                        baseRecord.CodeSequenceNumber = pRecord.Substring(125, 3);
                        break;
                }                    
                CodaRecords.Add(baseRecord);
                // Attaches to the last stored header, replacing any old balance it had. With no
                // header yet, BankAccounts is empty and the index throws.
                HeaderRecord head = (HeaderRecord)((BankAccounts[BankAccounts.Count - 1]));
                head.OldBalance = baseRecord;
            }
        }

        private void TranslateTransaction(String pRecord)
        {             
            // Position 1 separates the first line of a transaction, which creates a record, from
            // lines "2" and "3", which extend the last record. Other values at position 1 are
            // ignored.
            if (pRecord.Substring(0, 1) == "2")
            {
                switch (pRecord.Substring(1, 1))
                { 
                    case "1" :
                        // Version 1 splits the bank reference at 10..30 into 13 + 8 characters;
                        // version 2 keeps all 21 as one field. The amount and dates stay as raw
                        // text here.
                        TransactionRecord baseRecord = new TransactionRecord(ICodaVersion);
                        switch (ICodaVersion) 
                        { 
                            case "1": 
                                baseRecord.Identification = "2";
                                baseRecord.SequenceNumber = pRecord.Substring(2, 4);
                                baseRecord.DetailNumber = pRecord.Substring(6, 4);
                                baseRecord.BankReferenceNumber = pRecord.Substring(10, 13);
                                baseRecord.BankReferenceNumberExtension = pRecord.Substring(23, 8);
                                baseRecord.Sign = pRecord.Substring(31, 1);
                                baseRecord.Amount = pRecord.Substring(32, 15);
                                baseRecord.ValueDate = pRecord.Substring(47, 6);
                                baseRecord.TransactionCode = pRecord.Substring(53, 8);
                                baseRecord.StandardFormatMessage = pRecord.Substring(61, 1);
                                baseRecord.Message = pRecord.Substring(62, 53);
                                baseRecord.EntryDate = pRecord.Substring(115, 6);
                                baseRecord.PaperSequenceNumber = pRecord.Substring(121, 3);
                                baseRecord.GlobalisationCode = pRecord.Substring(124, 1);
                                baseRecord.CodeLink = pRecord.Substring(127, 1);
                                break;
                            case "2":
                                baseRecord.Identification = "2";
                                baseRecord.SequenceNumber = pRecord.Substring(2, 4);
                                baseRecord.DetailNumber = pRecord.Substring(6, 4);
                                baseRecord.BankReferenceNumber = pRecord.Substring(10, 21);
                                baseRecord.Sign = pRecord.Substring(31, 1);
                                baseRecord.Amount = pRecord.Substring(32, 15);
                                baseRecord.ValueDate = pRecord.Substring(47, 6);
                                baseRecord.TransactionCode = pRecord.Substring(53, 8);
                                baseRecord.StandardFormatMessage = pRecord.Substring(61, 1);
                                baseRecord.Message = pRecord.Substring(62, 53);
                                baseRecord.EntryDate = pRecord.Substring(115, 6);
                                baseRecord.PaperSequenceNumber = pRecord.Substring(121, 3);
                                baseRecord.GlobalisationCode = pRecord.Substring(124, 1);
                                baseRecord.CodeLink = pRecord.Substring(127, 1);
                                break;
                        }
                        CodaRecords.Add(baseRecord);
                        HeaderRecord head = (HeaderRecord)((BankAccounts[BankAccounts.Count - 1]));
                        // The same transaction object is listed in CodaRecords and under the
                        // current header, so the continuation lines below also update the header's
                        // copy.
                        head.Transactions.Add(baseRecord);
                        break;
                    case "2":
                        // The last entry of CodaRecords must be a TransactionRecord, meaning this
                        // line has to follow a transaction's first line or one of its
                        // continuations. After any other record the cast throws
                        // InvalidCastException.
                        TransactionRecord transactionRecordPart2 = (TransactionRecord)CodaRecords[CodaRecords.Count - 1];
                        switch (ICodaVersion)
                        { 
                            case "1": 
                                // Appends 53 more characters, so after this line the message holds
                                // 53 + 53 = 106 characters.
                                transactionRecordPart2.Message = transactionRecordPart2.Message + pRecord.Substring (10, 53);
                                transactionRecordPart2.ClientReference = pRecord.Substring (63, 26);
                                transactionRecordPart2.OriginalTransactionCurrency = pRecord.Substring (89, 3);
                                transactionRecordPart2.OriginalTransactionAmount = pRecord.Substring (92, 15);
                                transactionRecordPart2.CodeLink = pRecord.Substring(127, 1);                           
                                break;
                            case "2":
                                transactionRecordPart2.Message = transactionRecordPart2.Message + pRecord.Substring (10, 53);
                                transactionRecordPart2.ClientReference = pRecord.Substring (63, 35);
                                transactionRecordPart2.BIC = pRecord.Substring (98, 11);
                                transactionRecordPart2.CodeLink = pRecord.Substring(127, 1);                           
                                break;
                        }
                        // Writes the record back to the same last slot; the record count does not
                        // change.
                        CodaRecords[CodaRecords.Count - 1] = transactionRecordPart2;
                        break;
                    case "3":
                        TransactionRecord transactionRecordPart3 = (TransactionRecord)CodaRecords[CodaRecords.Count - 1];
                        switch (ICodaVersion)
                        {
                            case "1":
                                transactionRecordPart3.OtherPartyAccountNumber = pRecord.Substring(10, 12);
                                transactionRecordPart3.OtherPartyInternalCode = pRecord.Substring(22, 10);
                                transactionRecordPart3.OtherPartyAccountNumberExtension = pRecord.Substring(32, 15);
                                transactionRecordPart3.OtherPartyName = pRecord.Substring(47, 26);
                                transactionRecordPart3.OtherPartyAddress = pRecord.Substring(73, 26);
                                transactionRecordPart3.OtherPartyPostCode = pRecord.Substring(99, 26);
                                transactionRecordPart3.CodeLink = pRecord.Substring(127, 1);
                                // In version 1, the currency and country come from fixed positions
                                // 1..3 and 5..6 of the 10-character internal code read above.
                                transactionRecordPart3.OtherPartyAccountNumberCurrency = transactionRecordPart3.OtherPartyInternalCode.Substring(1, 3);
                                transactionRecordPart3.OtherPartyAccountNumberCountry = transactionRecordPart3.OtherPartyInternalCode.Substring(5, 2);
                                break;
                            case "2":
                                // Version 2 keeps the whole 37-character account zone at 10..46
                                // and then splits it one of two ways.
                                transactionRecordPart3.OtherPartyAccountNumberAll = pRecord.Substring(10, 37);
                                // A 12-digit domestic account is followed by a blank at position
                                // 22 and its currency; other lines take the 34-character branch
                                // below.
                                if (CheckFunc.IsNumeric(pRecord.Substring(10, 2)) && pRecord.Substring(22, 1).Trim() == String.Empty)
                                {
                                    // For a domestic account, 12 characters at 10..21 are followed
                                    // by the currency at 23..25. Otherwise the account takes 34
                                    // characters at 10..43 and the currency sits at 44..46.
                                    transactionRecordPart3.OtherPartyAccountNumber = pRecord.Substring(10, 12);
                                    transactionRecordPart3.OtherPartyAccountNumberCurrency = pRecord.Substring(23, 3);
                                }
                                else
                                {
                                    transactionRecordPart3.OtherPartyAccountNumber = pRecord.Substring(10, 34);
                                    transactionRecordPart3.OtherPartyAccountNumberCurrency = pRecord.Substring(44, 3);
                                }
                                transactionRecordPart3.OtherPartyName = pRecord.Substring(47, 35);
                                // Adds 43 more message characters; after a version-2 part-2 line
                                // the message reaches 53 + 53 + 43 = 149 characters.
                                transactionRecordPart3.Message += pRecord.Substring(82, 43);
                                transactionRecordPart3.CodeLink = pRecord.Substring(127, 1);
                                break;
                        }
                        CodaRecords[CodaRecords.Count - 1] = transactionRecordPart3;
                        break;
                    }
                
            }
        }


        /// <summary>
        /// Information lines belong to the last transaction of the last header; lines "2" and "3"
        /// extend the information record that is last in CodaRecords.
        /// </summary>
        private void TranslateInformation(String pRecord)
        {
            if (pRecord.Substring(0, 1) == "3")
            {
                switch (pRecord.Substring(1, 1))
                { 
                    case "1":
                        InformationRecord informationRecord = new InformationRecord(ICodaVersion);
                        // Looked up before the version switch so that a "105" message can copy its
                        // values into this transaction. With no header, or a header with no
                        // transactions yet, this index throws.
                        TransactionRecord tr = (TransactionRecord)((((HeaderRecord)(BankAccounts[BankAccounts.Count - 1])).Transactions[((HeaderRecord)(BankAccounts[BankAccounts.Count - 1])).Transactions.Count - 1]));
                        switch (ICodaVersion)
                        {
                            case "1" :
                                informationRecord.Identification = "3";
                                informationRecord.SequenceNumber = pRecord.Substring(2, 4);
                                informationRecord.DetailNumber = pRecord.Substring(6, 4);
                                informationRecord.BankReferenceNumber = pRecord.Substring(10, 13);
                                informationRecord.BankReferenceNumberExtension = pRecord.Substring(23, 8);
                                // Same bank reference split as in transactions: 13 + 8 characters
                                // in version 1, 21 characters as one field in version 2.
                                informationRecord.TransactionCode = pRecord.Substring(31, 8);
                                informationRecord.StandardFormatMessage = pRecord.Substring(39, 1);
                                informationRecord.Message = pRecord.Substring(40, 73);
                                break;
                            case "2" :
                                informationRecord.Identification = "3";
                                informationRecord.SequenceNumber = pRecord.Substring(2, 4);
                                informationRecord.DetailNumber = pRecord.Substring(6, 4);
                                informationRecord.BankReferenceNumber = pRecord.Substring(10, 21);
                                informationRecord.TransactionCode = pRecord.Substring(31, 8);
                                informationRecord.StandardFormatMessage = pRecord.Substring(39, 1);
                                informationRecord.Message = pRecord.Substring(40, 73);
                                // Only version-2 structured messages (flag "1") of type "105" are
                                // decoded here; every other message stays as raw text.
                                if (informationRecord.StandardFormatMessage.Equals("1"))
                                {
                                     String strMessage = informationRecord.Message;
                                     if (strMessage.StartsWith("105"))
                                     {
                                         /*FOREIGN AMOUNT-FOREIGN CURRENCY + RATE(8) + DATE('YYMMDD' 6)*/

                                         String separator = NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator;
                                         // The rate is 12 digits at message positions 33..44, read
                                         // as 4 integer and 8 decimal digits, so "000112345678"
                                         // becomes 1.12345678.
                                         String sRate = strMessage.Substring(33, 12);  // exchange rate
                                         sRate = sRate.Substring(0, 4) + separator + sRate.Substring(4, 8);
                                         String sAmount = strMessage.Substring(18, 15); 
                                         // The amount is 15 digits at positions 18..32, read as 12
                                         // integer and 3 decimal digits, so "000000012345670"
                                         // becomes 12345.670. Both strings are joined with the
                                         // current culture's currency decimal separator and parsed
                                         // with the current culture.
                                         sAmount = sAmount.Substring(0, 12) + separator + sAmount.Substring(12, 3);
                                         tr.ForeignCurrency = strMessage.Substring(45, 3);
                                         // Non-digit text in these positions makes Decimal.Parse
                                         // throw, which stops the whole file from being read.
                                         tr.ForeignAmount = Decimal.Parse(sAmount);
                                         tr.ForeignExchangeRate = Decimal.Parse(sRate);
                                     }
                                }


                                break;
                        }

                        // The record goes into CodaRecords and into the same transaction that tr
                        // refers to; head looks it up again by the same index.
                        CodaRecords.Add(informationRecord);
                        TransactionRecord head = (TransactionRecord)((((HeaderRecord)(BankAccounts[BankAccounts.Count - 1])).Transactions[((HeaderRecord)(BankAccounts[BankAccounts.Count - 1])).Transactions.Count - 1]));
                        head.Informations.Add(informationRecord);


                        break;
                    case "2":
                        // The last record must be an InformationRecord, or the cast throws. A
                        // part-2 line adds 105 characters (73 + 105 = 178), and a part-3 line adds
                        // 90 more (268 in all).
                        InformationRecord informationRecordPart2 = (InformationRecord)CodaRecords[CodaRecords.Count - 1];
                        informationRecordPart2.Message = informationRecordPart2.Message + pRecord.Substring(10, 105);
                        CodaRecords[CodaRecords.Count - 1] = informationRecordPart2;
                        break;
                    case "3" :
                        InformationRecord informationRecordPart3 = (InformationRecord)CodaRecords[CodaRecords.Count - 1];
                        informationRecordPart3.Message = informationRecordPart3.Message + pRecord.Substring(10, 90);
                        CodaRecords[CodaRecords.Count - 1] = informationRecordPart3;
                        break;
                }
            }
        }

        private void TranslateFreeMessage(String pRecord)
        {
            // Version 2 reads no bank reference and always marks the message as unstructured.
            // Other versions store a record with only constructor defaults.
            FreeMessageRecord baseRecord = new FreeMessageRecord(ICodaVersion); 
            if (pRecord.Substring(0, 1) == "4")
            {
                switch (ICodaVersion) 
                { 
                    case "1" :
                        baseRecord.Identification = "4";
                        baseRecord.SequenceNumber = pRecord.Substring(2, 4);
                        baseRecord.DetailNumber = pRecord.Substring(6, 4);
                        baseRecord.BankReferenceNumber = pRecord.Substring(10, 13);
                        baseRecord.BankReferenceNumberExtension = pRecord.Substring(23, 8);
                        baseRecord.StandardFormatMessage = pRecord.Substring(31, 1);
                        baseRecord.Message = pRecord.Substring(32, 80);
                        baseRecord.ExecuteMessage = pRecord.Substring(112, 4);
                        break;
                    case "2" :
                        baseRecord.Identification = "4";
                        baseRecord.SequenceNumber = pRecord.Substring(2, 4);
                        baseRecord.DetailNumber = pRecord.Substring(6, 4);
                        baseRecord.StandardFormatMessage = "0";
                        baseRecord.Message = pRecord.Substring(32, 80);
                        break;

                }

                CodaRecords.Add(baseRecord);
                HeaderRecord head = (HeaderRecord)((BankAccounts[BankAccounts.Count - 1]));
                // Free messages pile up under the current header, in input order.
                head.FreeMessages.Add(baseRecord);
            }
        }

        private void TranslateNewBalance(String pRecord)
        {
            // These lines have no structure digit, so the fields sit one position to the left of
            // those in the old balance line: the sequence number is at 1..3 instead of 2..4.
            NewBalanceRecord baseRecord = new NewBalanceRecord(ICodaVersion);
            
            if (pRecord.Substring(0, 1) == "8")
            {
                switch (ICodaVersion) 
                { 
                    case "1" : 
                        baseRecord.Identification = "8";
                        baseRecord.PaperSequenceNumber = pRecord.Substring(1, 3);
                        baseRecord.AccountNumber = pRecord.Substring(4, 12);
                        baseRecord.InternalCode = pRecord.Substring(16, 10);
                        baseRecord.ExtensionZone = pRecord.Substring(26, 15);
                        baseRecord.Sign = pRecord.Substring(41, 1);
                        baseRecord.Amount = pRecord.Substring(42, 15);
                        baseRecord.ValueDate = pRecord.Substring(57, 6);
                        baseRecord.BilateralZone = pRecord.Substring(94, 32);
                        break;
                    case "2" :
                        baseRecord.Identification = "8";
                        baseRecord.PaperSequenceNumber = pRecord.Substring(1, 3);

                        // Uses the structure left by the last version-2 old balance line. If there
                        // was none, AccountStructure is null, no case matches, and the account
                        // number and currency stay unset. Structure "0" reads the account at 4..15
                        // and the currency at 17..19, while the others read the currency at
                        // 38..40.
                        switch (AccountStructure)
                        { 
                            case "0":
                                baseRecord.AccountNumber = pRecord.Substring(4, 12);
                                baseRecord.Currency = pRecord.Substring(17, 3);
                                break;
                            case "1":
                                baseRecord.AccountNumber = pRecord.Substring(4, 34);
                                baseRecord.Currency = pRecord.Substring(38, 3);
                                break;
                            case "2":
                                baseRecord.AccountNumber = pRecord.Substring(4, 31);
                                baseRecord.Currency = pRecord.Substring(38, 3);
                                break;
                            case "3":
                                baseRecord.AccountNumber = pRecord.Substring(4, 34);
                                baseRecord.Currency = pRecord.Substring(38, 3);
                                break;
                        }
                        baseRecord.Sign = pRecord.Substring(41, 1);
                        baseRecord.Amount = pRecord.Substring(42, 15);
                        baseRecord.ValueDate = pRecord.Substring(57, 6);
                        break;
                }
                CodaRecords.Add(baseRecord);
                HeaderRecord head = (HeaderRecord)((BankAccounts[BankAccounts.Count - 1]));
                // Replaces the header's new balance; a second new balance line under the same
                // header overwrites the first.
                head.NewBalance = baseRecord;
            }
        }

        private void TranslateTrailer(String pRecord)
        {
            // The trailer layout does not depend on the version. Its counts and turnovers are kept
            // as raw text and not checked against the parsed records.
            TrailerRecord baseRecord = new TrailerRecord(ICodaVersion);
            if (pRecord.Substring(0, 1) == "9")
            {
                baseRecord.Identification = "9";
                baseRecord.NumberOfRecords = pRecord.Substring(16, 6);
                baseRecord.DebitTurnover = pRecord.Substring(22, 15);
                baseRecord.CreditTurnOver = pRecord.Substring(37, 15);
                baseRecord.MultipleFileCode = pRecord.Substring(127, 1);
                CodaRecords.Add(baseRecord);
                HeaderRecord head = (HeaderRecord)((BankAccounts[BankAccounts.Count - 1]));
                head.Trailer = baseRecord;
            }
        }

        #endregion
        #region Privates Functions



        /// <summary>
        /// Returns "2" or "0" when the account country is "BE", and "3" or "1" for any other
        /// country. The first value of each pair is used when the BIC country matches. For example,
        /// (BIC "NL", account "BE") gives "0" and ("NL", "NL") gives "3".
        /// </summary>
        private string OtherPartyAccountStructure(String pBICCountry, String pXBANCountry)
        {
            switch (pXBANCountry)
            {
                case "BE":
                    if (pXBANCountry == pBICCountry)
                        return "2";
                    else
                        return "0";
                default :
                    if (pXBANCountry == pBICCountry)
                        return "3";
                    else
                        return "1";
            }
        }
       
        #endregion
        #region Static Functions

        /// <summary>
        /// Returns a boxed DateTime, double, int or string depending on stType. It returns null for
        /// an empty date, for an amount or rate with non-numeric text, and for any type not listed.
        /// </summary>
        private static Object UnformattedValue(String strValue, StatementTypes stType)
        {
            Object returnValue = null;
			
			switch (stType)
			{
				case StatementTypes.Date :
                    // The date is read as day, month and year digits in pairs at 0..1, 2..3 and
                    // 4..5. They are joined with the current culture's date separator and parsed
                    // with the matching exact pattern and the current culture.
                    if (strValue != String.Empty)
                    { 
                        String day = strValue.Substring(0, 2);
                        String month = strValue.Substring(2, 2);
                        String year = strValue.Substring(4, 2);
                        String separator = Thread.CurrentThread.CurrentCulture.DateTimeFormat.DateSeparator;
                        returnValue = DateTime.ParseExact(day + separator + month + separator + year, "dd" + separator + "MM" + separator + "yy", null);
                    }
					break;
				// The time has no empty check, so fewer than four characters makes Substring
				// throw.
				case StatementTypes.Hour :
					String hour = strValue.Substring(0, 2);
					String minutes = strValue.Substring(2, 2);
                    String separatorHour =  Thread.CurrentThread.CurrentCulture.DateTimeFormat.TimeSeparator;
					returnValue = DateTime.ParseExact (hour + separatorHour  + minutes, "HH" + separatorHour + "mm", null);
					break;
				// The first 12 digits are the integer part and the last 3 the fraction, so
				// "000000001500250" gives 1500.25. Unlike the other amounts, this one uses the
				// currency decimal separator.
				case StatementTypes.Amount12_3 :
					if (CheckFunc.IsNumeric(strValue))
					{
						String p1 = strValue.Substring(0, 12);
						String p2 = strValue.Substring(12, 3);
						returnValue = Convert.ToDouble(p1 + NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator + p2);
					}
					break;
				case StatementTypes.Amount8_4 :
					if (CheckFunc.IsNumeric(strValue))
					{
						// Needs at least 12 characters, or Substring throws after the numeric
						// check passes.
						String p1 = strValue.Substring(0, 8);				
						String p2 = strValue.Substring(8, 4);				
						// Eight integer and four decimal digits, joined with the current culture
						// decimal separator.
						returnValue = Convert.ToDouble(p1 + NumberFormatInfo.CurrentInfo.NumberDecimalSeparator + p2);
					}
					break;
				// Three integer and two decimal digits: "12345" gives 123.45.
				case StatementTypes.Amount3_2 :
					if (CheckFunc.IsNumeric(strValue))
					{
						String p1 = strValue.Substring(0, 3);				
						String p2 = strValue.Substring(3, 2);				
						returnValue = Convert.ToDouble(p1 + NumberFormatInfo.CurrentInfo.NumberDecimalSeparator + p2);
					}
					break;
				// Two integer and three decimal digits: "12345" gives 12.345.
				case StatementTypes.Amount2_3 :
					if (CheckFunc.IsNumeric(strValue))
					{
						String p1 = strValue.Substring(0, 2);				
						String p2 = strValue.Substring(2, 3);				
						returnValue = Convert.ToDouble(p1 + NumberFormatInfo.CurrentInfo.NumberDecimalSeparator + p2);
					}
					break;
				// Four integer and eight decimal digits, the same split as the "105" rate:
				// "002500000000" gives 25.
				case StatementTypes.Rate :
					if (CheckFunc.IsNumeric(strValue))
					{
						String p1 = strValue.Substring(0, 4);				
						String p2 = strValue.Substring(4, 8);				
						returnValue = Convert.ToDouble(p1+ NumberFormatInfo.CurrentInfo.NumberDecimalSeparator + p2);
					}
					break;
				case StatementTypes.Sign :
                    // Only "1" means negative; any other text, including an empty string, gives
                    // +1.
                    returnValue = (strValue == "1" ? -1 : 1);
                    break;
				case StatementTypes.Text :
					returnValue = strValue;
					break;
			}	
			return returnValue;
		}

        /// <summary>
        /// The first three characters select the formatter for a structured message type. Unknown
        /// types return an empty string, and a message shorter than three characters makes
        /// Substring throw.
        /// </summary>
        private static string TermMessage(String strMessage, String strCodaVersion)
        {   
            String thisCommunication = strMessage.Substring(0, 3);
          
            switch (thisCommunication)
			{
				case "001":
					return TranslateCommunication_001(strMessage,strCodaVersion);
				case "002":
					return TranslateCommunication_002(strMessage,strCodaVersion);
				case "003":
					return TranslateCommunication_003(strMessage,strCodaVersion);
				case "004":
					return TranslateCommunication_004(strMessage,strCodaVersion);
				case "005":
					return TranslateCommunication_005(strMessage,strCodaVersion);
				case "006":
					return TranslateCommunication_006(strMessage,strCodaVersion);
				case "010":
					return TranslateCommunication_010(strMessage,strCodaVersion);
				case "011":
					return TranslateCommunication_011(strMessage,strCodaVersion);
				case "101":
					return TranslateCommunication_101(strMessage,strCodaVersion);
				case "102":
					return TranslateCommunication_102(strMessage,strCodaVersion);
				case "103":
					return TranslateCommunication_103(strMessage,strCodaVersion);
				case "104":
					return TranslateCommunication_104(strMessage,strCodaVersion);
				case "105":
					return TranslateCommunication_105(strMessage,strCodaVersion);
				case "106":
					return TranslateCommunication_106(strMessage,strCodaVersion);
				case "107":
					return TranslateCommunication_107(strMessage,strCodaVersion);
				case "108":
					return TranslateCommunication_108(strMessage,strCodaVersion);
				case "111":
					return TranslateCommunication_111(strMessage,strCodaVersion);
				case "112":
					return TranslateCommunication_112(strMessage,strCodaVersion);
				case "113":
					return TranslateCommunication_113(strMessage,strCodaVersion);
				case "114":
					return TranslateCommunication_114(strMessage,strCodaVersion);
				case "115":
					return TranslateCommunication_115(strMessage,strCodaVersion);
				case "120":
					return TranslateCommunication_120(strMessage,strCodaVersion);
				case "121":
					return TranslateCommunication_121(strMessage,strCodaVersion);
				case "122":
					return TranslateCommunication_122(strMessage,strCodaVersion);
				case "123":
					return TranslateCommunication_123(strMessage,strCodaVersion);
				case "124":
					return TranslateCommunication_124(strMessage,strCodaVersion);
				case "125":
					return TranslateCommunication_125(strMessage,strCodaVersion);
				case "126":
					return TranslateCommunication_126(strMessage,strCodaVersion);
				case "127":
					return TranslateCommunication_127(strMessage,strCodaVersion);
				default:
					return String.Empty;
			}
        }

        /// <summary>
        /// Builds one display line from two resource strings around the type code, then one line
        /// per fixed slice. Version 1 cuts positions 3..177 into five 35-character slices, and
        /// version 2 cuts the same span into one 70-character slice and three 35-character slices.
        /// Reading up to position 177 needs a message of at least 178 characters, which an
        /// information record reaches only after its part-2 line (73 + 105). Any other version
        /// returns an empty string.
        /// </summary>
        private static String TranslateCommunication_001(String strMessage, String strCodaVersion)
        {
            String returnMessage = String.Empty;


			switch (strCodaVersion)
			{
				case "1" :			
					returnMessage = OBRALIX.Resources.Strings.Str409 + " : " + strMessage.Substring(0, 3) + " " + OBRALIX.Resources.Strings.Str605 + System.Environment.NewLine;
					returnMessage += strMessage.Substring(3, 35) + System.Environment.NewLine;
					returnMessage += strMessage.Substring(38, 35) + System.Environment.NewLine;
					returnMessage += strMessage.Substring(73, 35) + System.Environment.NewLine;
					returnMessage += strMessage.Substring(108, 35) + System.Environment.NewLine;
					returnMessage += strMessage.Substring(143, 35) + System.Environment.NewLine;
					break;
				case "2" :
					returnMessage = OBRALIX.Resources.Strings.Str409 + " : " + strMessage.Substring(0, 3) + " " + OBRALIX.Resources.Strings.Str605 + System.Environment.NewLine;
					returnMessage += strMessage.Substring(3, 70) + System.Environment.NewLine;
                    returnMessage += strMessage.Substring(73, 35) + System.Environment.NewLine;
					returnMessage += strMessage.Substring(108, 35) + System.Environment.NewLine;
					returnMessage += strMessage.Substring(143, 35) + System.Environment.NewLine;
					break;
			}

			return returnMessage;
        }

        #endregion
    }
}
