/*
 * Holds one parsed CODA statement as fixed-width text fields, and works out typed values and
 * descriptions from those fields each time they are read. A HeaderRecord owns the old balance, the
 * new balance, the trailer, the transactions and the free messages, and each TransactionRecord
 * owns its information records. Every record keeps the CODA version it was created with, and
 * HeadingOf and TranslationOf pass it to the term lookups, so the same code can read differently
 * in each version. Nothing is cached: after a raw field changes, the next read of its T-prefixed
 * or translated property reflects the change.
 */
using System;
using System.Collections.Generic;

namespace OBRALIX.Utils
{
    public partial class CodaStatement : ICodaStatement
    {
        /// <summary>
        /// Kinds of raw fixed-width fields that UnformattedValue turns into typed values.
        /// </summary>
        public enum StatementTypes { Date, Hour, Amount12_3, Amount8_4, Amount3_2, Amount2_3, Rate, Sign, Text }

        /// <summary>
        /// One record of a CODA file, read in the layout of the version of the header above it.
        /// </summary>
        public class BaseRecord : IBaseRecord
        {
            /// <summary>
            /// Set once by the constructor and never changed afterwards; it is the version that
            /// TermTransactionCode, TermHeading and TermMessage receive.
            /// </summary>
            protected readonly string codaVersion;

            public BaseRecord(string codaVersion)
            {
                this.codaVersion = codaVersion;
            }

            public string Identification { get; set; } = "";

            /// <summary>
            /// -1 for "1" (debit), else 1.
            /// </summary>
            protected static double SignOf(string sign)
            {
                return Convert.ToDouble(UnformattedValue(sign, StatementTypes.Sign));
            }

            /// <summary>
            /// The amount with its sign: "1" (debit) makes it negative.
            /// </summary>
            protected static double SignedAmount(string sign, string amount)
            {
                // Worked case: with sign "1" and an amount worth 250, the result is -1 × 250 =
                // -250; with any other sign it is +250.
                return SignOf(sign) * Convert.ToDouble(UnformattedValue(amount, StatementTypes.Amount12_3));
            }

            /// <summary>
            /// A DDMMYY date; an empty field gives DateTime.MinValue.
            /// </summary>
            protected static DateTime DateOf(string date)
            {
                // Parsed again on every call; an unreadable field throws from the conversion and
                // does not return a default.
                return Convert.ToDateTime(UnformattedValue(date, StatementTypes.Date));
            }

            /// <summary>
            /// The descriptions of the type, family, transaction and category of an 8-character
            /// transaction code (type 1, family 2, transaction 2, category 3).
            /// </summary>
            protected string HeadingOf(string transactionCode)
            {
                string strFamily;
                string strTransaction;
                // The code must have at least 8 characters; a shorter one makes Substring throw
                // ArgumentOutOfRangeException. For "10150000" the family is "01" and the
                // transaction is "50".
                TermTransactionCode(transactionCode.Substring(1, 2), transactionCode.Substring(3, 2), out strFamily, out strTransaction, codaVersion);
                // For "10150000" the parts are type "1" and category "000", and the four
                // descriptions are joined as "type - family - transaction - category".
                return TermType(transactionCode.Substring(0, 1)) + " - " + strFamily + " - " + strTransaction + " - " + TermHeading(transactionCode.Substring(5, 3), codaVersion);
            }

            /// <summary>
            /// A structured communication ("1") translated after its type, a free one as it is.
            /// </summary>
            protected string TranslationOf(string standardFormatMessage, string message)
            {
                // Only the exact value "1" triggers translation; "0", an empty string or any other
                // value returns the message untouched.
                return standardFormatMessage == "1" ? TermMessage(message, codaVersion) : message;
            }
        }

        /// <summary>
        /// The root of a statement: every other record is reached through its properties and lists.
        /// </summary>
        public class HeaderRecord : BaseRecord, IHeaderRecord
        {
            public HeaderRecord(string codaVersion) : base(codaVersion) { }

            public string CreationDate { get; set; } = "";
            public string ProtocolNumber { get; set; } = "";
            public string ApplicationCode { get; set; } = "";
            public string Duplicata { get; set; } = "";
            public string RegistrationNumber { get; set; } = "";
            public string AddresseeName { get; set; } = "";
            public string AddresseeNumber { get; set; } = "";
            public string AccountHolderNumber { get; set; } = "";
            public string SeparateApplicationCode { get; set; } = "";
            public string CodaVersion { get; set; } = "";
            public string BIC { get; set; } = "";
            /// <summary>
            /// These three have no initializer, so they stay null until they are assigned, and a
            /// reader must check them first.
            /// </summary>
            public OldBalanceRecord OldBalance { get; set; }
            public NewBalanceRecord NewBalance { get; set; }
            public TrailerRecord Trailer { get; set; }
            /// <summary>
            /// The lists are created with the record and can't be replaced, only filled. The Count
            /// and Get members index into them, so an index outside 0 to Count-1 throws
            /// ArgumentOutOfRangeException.
            /// </summary>
            public List<TransactionRecord> Transactions { get; } = new List<TransactionRecord>();
            public List<FreeMessageRecord> FreeMessages { get; } = new List<FreeMessageRecord>();

            public int TransactionsCount { get { return Transactions.Count; } }
            public TransactionRecord GetTransaction(int Index) { return Transactions[Index]; }
            public int FreeMessagesCount { get { return FreeMessages.Count; } }
            public FreeMessageRecord GetFreeMessage(int Index) { return FreeMessages[Index]; }
            /// <summary>
            /// Reparses CreationDate on each read; an empty field gives DateTime.MinValue, as
            /// DateOf states.
            /// </summary>
            public DateTime TCreationDate { get { return DateOf(CreationDate); } }
        }

        public class OldBalanceRecord : BaseRecord, IOldBalanceRecord
        {
            public OldBalanceRecord(string codaVersion) : base(codaVersion) { }

            public string PaperSequenceNumber { get; set; } = "";
            public string AccountNumber { get; set; } = "";
            public string AccountExtention { get; set; } = "";
            public string InternalCode { get; set; } = "";
            public string ExtensionZone { get; set; } = "";
            public string Sign { get; set; } = "";
            public string Amount { get; set; } = "";
            public string ValueDate { get; set; } = "";
            public string HolderAccountName { get; set; } = "";
            public string AccountSpecification { get; set; } = "";
            public string CodeSequenceNumber { get; set; } = "";
            public string AccountStructure { get; set; } = "";
            public string Currency { get; set; } = "";

            /// <summary>
            /// TSign is the factor alone, while TAmount already includes it; multiplying TAmount by
            /// TSign again would undo the sign.
            /// </summary>
            public double TSign { get { return SignOf(Sign); } }
            public double TAmount { get { return SignedAmount(Sign, Amount); } }
            public DateTime TValueDate { get { return DateOf(ValueDate); } }
        }

        public class NewBalanceRecord : BaseRecord, INewBalanceRecord
        {
            public NewBalanceRecord(string codaVersion) : base(codaVersion) { }

            public string PaperSequenceNumber { get; set; } = "";
            public string AccountNumber { get; set; } = "";
            public string InternalCode { get; set; } = "";
            public string ExtensionZone { get; set; } = "";
            public string Sign { get; set; } = "";
            public string Amount { get; set; } = "";
            public string ValueDate { get; set; } = "";
            public string BilateralZone { get; set; } = "";
            public string Currency { get; set; } = "";

            public double TSign { get { return SignOf(Sign); } }
            public double TAmount { get { return SignedAmount(Sign, Amount); } }
            public DateTime TValueDate { get { return DateOf(ValueDate); } }
        }

        /// <summary>
        /// Counts and turnovers stay as raw text; there is no typed view, so callers convert them
        /// themselves.
        /// </summary>
        public class TrailerRecord : BaseRecord, ITrailerRecord
        {
            public TrailerRecord(string codaVersion) : base(codaVersion) { }

            public string NumberOfRecords { get; set; } = "";
            public string DebitTurnover { get; set; } = "";
            public string CreditTurnOver { get; set; } = "";
            public string MultipleFileCode { get; set; } = "";
        }

        /// <summary>
        /// Unlike the information and transaction records, this one has no TranslatedMessage, so
        /// its StandardFormatMessage is not acted on here.
        /// </summary>
        public class FreeMessageRecord : BaseRecord, IFreeMessageRecord
        {
            public FreeMessageRecord(string codaVersion) : base(codaVersion) { }

            public string SequenceNumber { get; set; } = "";
            public string DetailNumber { get; set; } = "";
            public string BankReferenceNumber { get; set; } = "";
            public string BankReferenceNumberExtension { get; set; } = "";
            public string StandardFormatMessage { get; set; } = "";
            public string Message { get; set; } = "";
            public string ExecuteMessage { get; set; } = "";
        }

        public class InformationRecord : BaseRecord, IInformationRecord
        {
            public InformationRecord(string codaVersion) : base(codaVersion) { }

            public string SequenceNumber { get; set; } = "";
            public string DetailNumber { get; set; } = "";
            public string BankReferenceNumber { get; set; } = "";
            public string BankReferenceNumberExtension { get; set; } = "";
            public string TransactionCode { get; set; } = "";
            public string StandardFormatMessage { get; set; } = "";
            public string Message { get; set; } = "";

            /// <summary>
            /// These three substrings cut the code at the same positions as HeadingOf, so they need
            /// the same minimum of 8 characters.
            /// </summary>
            public string Type { get { return TransactionCode.Substring(0, 1); } }
            public string Familly { get { return TransactionCode.Substring(1, 2); } }
            public string Transaction { get { return TransactionCode.Substring(3, 2); } }
            public string Heading { get { return HeadingOf(TransactionCode); } }
            public string TranslatedMessage { get { return TranslationOf(StandardFormatMessage, Message); } }
        }

        public class TransactionRecord : BaseRecord, ITransactionRecord
        {
            public TransactionRecord(string codaVersion) : base(codaVersion) { }

            /// <summary>
            /// Information records that belong to this movement; like the header's lists, the list
            /// can be filled but not replaced.
            /// </summary>
            public List<InformationRecord> Informations { get; } = new List<InformationRecord>();
            public int InformationsCount { get { return Informations.Count; } }
            public InformationRecord GetInformation(int Index) { return Informations[Index]; }

            public string ForeignCurrency { get; set; } = "";
            /// <summary>
            /// Typed directly rather than kept as text, so these start at 0 until they are set.
            /// </summary>
            public decimal ForeignAmount { get; set; }
            public decimal ForeignExchangeRate { get; set; }
            public string SequenceNumber { get; set; } = "";
            public string DetailNumber { get; set; } = "";
            public string BankReferenceNumber { get; set; } = "";
            public string BankReferenceNumberExtension { get; set; } = "";
            public string Sign { get; set; } = "";
            public string Amount { get; set; } = "";
            public string ValueDate { get; set; } = "";
            public string TransactionCode { get; set; } = "";
            public string StandardFormatMessage { get; set; } = "";
            public string Message { get; set; } = "";
            public string EntryDate { get; set; } = "";
            public string PaperSequenceNumber { get; set; } = "";
            public string GlobalisationCode { get; set; } = "";
            public string CodeLink { get; set; } = "";
            public string ClientReference { get; set; } = "";
            public string OriginalTransactionCurrency { get; set; } = "";
            public string OriginalTransactionAmount { get; set; } = "";
            /// <summary>
            /// Kept apart from OtherPartyAccountNumber; only the latter appears in
            /// TranslatedOtherParty.
            /// </summary>
            public string OtherPartyAccountNumberAll { get; set; } = "";
            public string OtherPartyAccountNumber { get; set; } = "";
            public string OtherPartyInternalCode { get; set; } = "";
            public string OtherPartyAccountNumberExtension { get; set; } = "";
            public string OtherPartyName { get; set; } = "";
            public string OtherPartyAddress { get; set; } = "";
            public string OtherPartyPostCode { get; set; } = "";
            public string OtherPartyAccountNumberCurrency { get; set; } = "";
            public string OtherPartyAccountNumberCountry { get; set; } = "";
            public string BIC { get; set; } = "";

            /// <summary>
            /// The same derived views as on the balance records, plus TEntryDate; each is
            /// recomputed from the raw fields on every read.
            /// </summary>
            public double TSign { get { return SignOf(Sign); } }
            public double TAmount { get { return SignedAmount(Sign, Amount); } }
            public DateTime TValueDate { get { return DateOf(ValueDate); } }
            public DateTime TEntryDate { get { return DateOf(EntryDate); } }
            public string Type { get { return TransactionCode.Substring(0, 1); } }
            public string Familly { get { return TransactionCode.Substring(1, 2); } }
            public string Transaction { get { return TransactionCode.Substring(3, 2); } }
            public string Heading { get { return HeadingOf(TransactionCode); } }
            public string TranslatedMessage { get { return TranslationOf(StandardFormatMessage, Message); } }

            /// <summary>
            /// The other party's name, address, post code, account and BIC, one a line, the empty
            /// ones left out.
            /// </summary>
            public string TranslatedOtherParty
            {
                get
                {
                    // The order is fixed: name, address, post code, account, then BIC.
                    List<string> lines = new List<string>();
                    // A field set to null would make Trim throw NullReferenceException; the
                    // default "" does not.
                    foreach (string line in new string[] { OtherPartyName, OtherPartyAddress, OtherPartyPostCode, OtherPartyAccountNumber, BIC })
                        if (line.Trim() != String.Empty)
                            lines.Add(line.Trim());
                    // Example: name "X  ", address "", post code "1000", account "123" and BIC ""
                    // give three lines "X", "1000" and "123"; if all five are blank the result is
                    // an empty string.
                    return String.Join(Environment.NewLine, lines.ToArray());
                }
            }
        }
    }
}
