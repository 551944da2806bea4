using System;

namespace CodaWrapper
    {
    /// <summary>
    /// This interface represents the details of a financial statement
    /// </summary>
    public interface IFinancialDetail
        {
        /// <summary>
        /// Amount of the financial detail line, expressed in bank currency.
        /// </summary>
        decimal Amount { get; }
        /// <summary>
        /// Counter party bank account number.
        /// </summary>
        String BankAccount { get; }
        /// <summary>
        /// Counter party bank account BIC number.
        /// </summary>
        String Bic { get; }
        /// <summary>
        /// Transaction currency.
        /// </summary>
        String Currency { get; }
        /// <summary>
        /// Indicates whether the counter party bank account is an IBAN number.
        /// </summary>
        bool IsBankAccountIBAN { get; }
        /// <summary>
        /// Indicates whether the message of the financial detail line is an OGM(OptischGraphisch Memo).
        /// </summary>
        bool IsMessageOGM { get; }
        /// <summary>
        /// Message of the financial detail line.
        /// </summary>
        String Message { get; }
        /// <summary>
        /// Translated Message of the financial detail line.
        /// </summary>
        String TranslatedMessage { get; }
        /// <summary>
        /// Additional reference of the financial detail line.
        /// </summary>
        String Reference { get; }
        /// <summary>
        /// Valuta date for the financial detail line.
        /// </summary>
        DateTime ValutaDate { get; }
        /// <summary>
        /// Counter party name.
        /// </summary>
        String OtherPartyName { get; }
        /// <summary>
        /// Transaction currency in foreign currency.
        /// </summary>
        String ForeignCurrency { get; }
        /// <summary>
        /// Amount of the tranasaction in foreign currency.
        /// </summary>
        decimal ForeignAmount { get; }
        /// <summary>
        /// Type of bank account for the financial detail line.
        /// </summary>
        int BankAccountType { get; }
        /// <summary>
        /// Extension of bank account number for the financial detail line.
        /// </summary>
        String BankAccountExtention { get; }
        /// <summary>
        /// Foreign currency used.
        /// </summary>
        String InfoForeignCurrency { get; }
        /// <summary>
        /// Amount in foreign currency of debit/credit in EUR.
        /// </summary>
        decimal InfoForeignAmount { get; }
        /// <summary>
        /// Exchange rate used in foreign currency transactions.
        /// </summary>
        decimal InfoForeignExchangeRate { get; }
        }
    }
