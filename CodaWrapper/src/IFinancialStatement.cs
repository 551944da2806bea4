using System;
using System.Collections.Generic;

namespace CodaWrapper
    {
    /// <summary>
    /// This interface represents the structure of the statement
    /// </summary>
    public interface IFinancialStatement
        {
        /// <summary>
        /// End balance of the statement.
        /// </summary>
        decimal BalanceEnd { get; }
        /// <summary>
        /// Start balance of the statement.
        /// </summary>
        decimal BalanceStart { get; }
        /// <summary>
        /// Type of bank account for the statement.
        /// </summary>
        int BankAccountType { get; }
        /// <summary>
        /// Bank account number.
        /// </summary>
        String BankAccount { get; }
        /// <summary>
        /// Bank account extension.
        /// </summary>
        String BankAccountExtention { get; }
        /// <summary>
        /// Bank currency of the statement.
        /// </summary>
        String Currency { get; }
        /// <summary>
        /// Creation date of the statement.
        /// </summary>
        DateTime CreationDate { get; }
        /// <summary>
        /// Details of the statement.
        /// </summary>
        List<IFinancialDetail> Details { get; set; }
        /// <summary>
        /// Paper sequence number of the statement.
        /// </summary>
        int Number { get; }
        }
    }
