/*
 * Reads a bank statement file through a parsing engine and writes each statement and its
 * transactions into the host application through named procedure calls on the outgoing wrapper.
 * ComponentInit must succeed first: it stores the wrapper and builds the diagnostic tracer that
 * Run and ReleaseResources use. Run asks the host for the file name, a language code and a
 * separator flag, picks number formats from the flag, and passes control to ProcessCodaFile. For
 * each statement that has details, the host gets a clear call that returns an ID, the statement
 * setters, then a clear, set and add sequence per transaction, and finally an add for the
 * statement. Text values travel as host string expressions built by ToOmnisStringExpression.
 */
using System;
using CodaWrapper;

namespace CalmeVia.CoreSystem.OmnisExternalComponents.OmnisCodaWrapper
{
    public class OmnisCodaWrapperComponent : IOmnisClrComponentObject
    {
        #region Attributes

        /// <summary>
        /// Host callback wrapper set in ComponentInit; every procedure call goes through it, and
        /// ReleaseResources sets it back to null.
        /// </summary>
        private IOmnisOutgoingWrapper m_objOmnisOutgoing;
        /// <summary>
        /// Tracer built from the wrapper in ComponentInit; Run and the processing methods call it
        /// without a null check, so they depend on a successful init.
        /// </summary>
        private CalmeVia.CoreSystem.OmnisExternalComponents.Diagnostic.OmnisDiagnostic m_objOmnisDiagnostics;

        /// <summary>
        /// Separator flag stored by Run; ProcessTransactionStatement reads it to build the
        /// exchange-rate format, so Run must set it before processing starts.
        /// </summary>
        private bool commaDot;

        #endregion

        /// <summary>
        /// Interface Methods
        /// </summary>
        #region Interface methods

        public bool ComponentInit(IOmnisOutgoingWrapper outgoingWrapper)
        {
            // The wrapper is stored before the check, so a null argument leaves the field null and
            // the method returns false.
            m_objOmnisOutgoing = outgoingWrapper;

            if (m_objOmnisOutgoing == null)
                return false;

            // The tracer is created from the stored wrapper; if creation yields null, init reports
            // failure.
            m_objOmnisDiagnostics = CalmeVia.CoreSystem.OmnisExternalComponents.Diagnostic.OmnisDiagnostic.CreateOmnisDiagnostic(m_objOmnisOutgoing);
            if (m_objOmnisDiagnostics == null)
                return false;

            m_objOmnisDiagnostics.Trace("Comoponent initialized", "OmnisCodaWrapper.Init");
            return true;
        }

        /// <summary>
        /// Collects the file name, language code and separator flag from the host, then processes
        /// the file; it returns true once processing ends, and exceptions from processing reach the
        /// caller.
        /// </summary>
        public bool Run(int iComponentExecCode)
        {
            // Get Coda filename including path
            string fileName = m_objOmnisOutgoing.CallOmnisStrProc("$I_GetFileName");
            m_objOmnisDiagnostics.Trace("File Name: " + fileName, "OmnisCodaWrapper.Run");
            // Get omnis language code for number formatting
            string langCode = m_objOmnisOutgoing.CallOmnisStrProc("$I_GetUserLanguageCode");
            m_objOmnisDiagnostics.Trace("Language code: " + langCode, "OmnisCodaWrapper.Run");
            // Used remote settings 
            bool commaDot = m_objOmnisOutgoing.CallOmisBoolProc("$I_GetSeparatorCommaDot");
            // Copied into the field so the per-transaction exchange-rate format can be built
            // without passing the flag down.
            this.commaDot = commaDot;
            m_objOmnisDiagnostics.Trace("Decimals separator dot: " + commaDot, "OmnisCodaWrapper.Run");
            // Initialize number format
            System.Globalization.NumberFormatInfo nfi = BuildNumberFormatInfo(commaDot);
            // Start to process the coda file
            try
            {
                m_objOmnisDiagnostics.Trace("Coda file processing.", "OmnisCodaWrapper.Run");
                ProcessCodaFile(fileName, langCode, nfi);
                m_objOmnisDiagnostics.Trace("Coda file processing finished.", "OmnisCodaWrapper.Run");
                // Keeps this component reachable until processing has returned.
                GC.KeepAlive(this);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return true;
        }

        /// <summary>
        /// Traces before clearing the fields; after this, Run would dereference null references
        /// until ComponentInit is called again.
        /// </summary>
        public void ReleaseResources()
        {
            m_objOmnisDiagnostics.Trace("Resources releasing", "Release resources");
            m_objOmnisOutgoing = null;
            m_objOmnisDiagnostics = null;
        }
        #endregion

        /// <summary>
        /// Private methods
        /// </summary>
        #region Private

        /// <summary>
        /// Processes the coda file, calling the appropriate OMNIS PCodes to write in the tables
        /// </summary>
        /// <param name="fileName">File name to be parsed.</param>
        /// <param name="langCode">Language code to be processed.</param>
        /// <param name="nfi">Number format used for amounts.</param>
        /// <exception cref="Exception">Indicates that there is an error in process</exception>
        private void ProcessCodaFile(string fileName, string langCode, System.Globalization.NumberFormatInfo nfi)
        {
            // Read CODA file.
            ICODAEngine objCodaEngine = new CODAEngine();
            if (objCodaEngine == null)
                throw new Exception("Coda engine creation failed");

            // The engine is given the language code along with the path; a false result aborts the
            // whole run with an exception before anything is sent to the host.
            if (!objCodaEngine.ParseCodaFile(fileName, langCode))
                throw new Exception("Processing coda file failed");

            int iBankStatementID;
            // Statements without details are skipped entirely, so the host never gets a clear or
            // add call for them.
            foreach (IFinancialStatement statement in objCodaEngine.Statements)
            {
                // Process only statements contained transactions.
                if (statement.Details.Count > 0)
                {
                    // Generate IDBANKSTATEMENT.
                    iBankStatementID = m_objOmnisOutgoing.CallOmnisIntProc("$I_ClearBankStatement()");
                    // The ID returned by the clear call just above is handed to every transaction
                    // of this statement.
                    m_objOmnisDiagnostics.Trace("Detail statements:" + statement.Details.Count.ToString(), "OmnisCodaWrapper.ProcessCodaFile");
                    ProcessBankStatement(statement, nfi);

                    // For each transaction the host gets a clear call, then all setters, then the
                    // add call; this order keeps one transaction's values apart from the next.
                    foreach (IFinancialDetail transaction in statement.Details)
                    {
                        m_objOmnisOutgoing.CallOmnisIntProc("$I_ClearTransactionStatement()");
                        ProcessTransactionStatement(iBankStatementID, transaction, nfi);
                        m_objOmnisOutgoing.CallOmnisStrProc("$I_AddTransactionStatement()");
                    }
                    // The statement itself is added only after all of its transactions.
                    m_objOmnisOutgoing.CallOmnisStrProc("$I_AddBankStatement()");
                    }
            }
            // Keeps the engine reachable until the loop over its statements is complete.
            GC.KeepAlive(objCodaEngine);
        }

        /// <summary>
        /// New version with execution of functions in a single code .
        /// </summary>
        /// <param name="finStatement">Coda statement on process.</param>
        /// <returns>Always return true.</returns>
        private bool ProcessBankStatement(IFinancialStatement finStatement, System.Globalization.NumberFormatInfo nfi)
        {
            // Set the numeric parametes as indicated by the l_settings
            m_objOmnisOutgoing.CallOmnisStrProc("$I_SetBalanceStart(\"" + finStatement.BalanceStart.ToString("N", nfi) + "\")");
            // Balances use the "N" format of the chosen culture; for example 1234.5 becomes
            // "1,234.50" with en-US and "1.234,50" with nl-BE.
            m_objOmnisOutgoing.CallOmnisStrProc("$I_SetBalanceEnd(\"" + finStatement.BalanceEnd.ToString("N", nfi) + "\")");
            m_objOmnisOutgoing.CallOmnisStrProc("$I_SetBankAccountType(\"" + finStatement.BankAccountType.ToString() + "\")");
            // Text fields go through ToOmnisStringExpression so an embedded double quote cannot
            // end the literal, while numbers and dates are wrapped in plain quotes.
            m_objOmnisOutgoing.CallOmnisStrProc("$I_SetBankAccount(" + ToOmnisStringExpression(finStatement.BankAccount) + ")");
            m_objOmnisOutgoing.CallOmnisStrProc("$I_SetBankAccountExtention(" + ToOmnisStringExpression(finStatement.BankAccountExtention) + ")");
            m_objOmnisOutgoing.CallOmnisStrProc("$I_SetCurrency(" + ToOmnisStringExpression(finStatement.Currency) + ")");
            // Dates are always sent as dd/MM/yyyy. The invariant culture keeps "/" as the
            // date separator.
            m_objOmnisDiagnostics.Trace("I_SetCreationDate date being passed: " + finStatement.CreationDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture), finStatement.BankAccount);
            m_objOmnisOutgoing.CallOmnisStrProc("$I_SetCreationDate(\"" + finStatement.CreationDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "\")");
            m_objOmnisOutgoing.CallOmnisStrProc("$I_SetNumber(\"" + finStatement.Number.ToString() + "\")");
            m_objOmnisDiagnostics.Trace(finStatement.BankAccount, "Generated Add Bank Statement function");

            // The caller ignores this result.
            return true;
        }

        /// <summary>
        /// NEw version with execution of function calling individual methods to write in the bank tables
        /// </summary>
        /// <param name="bankStatementID">Bank statement ID generated previously.</param>
        /// <param name="finTransaction">Transaction to process.</param>
        /// <returns>Always return true.</returns>
        private bool ProcessTransactionStatement(int bankStatementID, IFinancialDetail finTransaction, System.Globalization.NumberFormatInfo nfi)
        {
            // Carriage returns and line feeds become spaces so the message stays on one line
            // inside the expression; "a\r\nb" becomes "a  b" with two spaces.
            string strMessage = finTransaction.Message.Replace('\r', ' ');
            strMessage = strMessage.Replace('\n', ' ');
            
            // XRate has requirements of more decimal digits
            System.Globalization.NumberFormatInfo XRatenfi = BuildXRateNumberFormatInfo(commaDot);

            // Set the numeric parametes as indicated by the l_settings
            m_objOmnisDiagnostics.Trace("I_SetTForeignCurrencyCode being passed: " + finTransaction.InfoForeignCurrency, bankStatementID.ToString());
            m_objOmnisOutgoing.CallOmnisStrProc("$I_SetTInfoForeignCurrencyCode(" + ToOmnisStringExpression(finTransaction.InfoForeignCurrency) + ")");
            m_objOmnisOutgoing.CallOmnisStrProc("$I_SetTInfoForeignAmount(\"" + finTransaction.InfoForeignAmount.ToString("N", nfi) + "\")");
            // Uses the 8-digit format, so a rate of 1.2345 is sent as "1.23450000" under en-US
            // instead of being rounded to two decimals.
            m_objOmnisOutgoing.CallOmnisStrProc("$I_SetTInfoForeignExchangeRate(\"" + finTransaction.InfoForeignExchangeRate.ToString("N", XRatenfi) + "\")");
            // The statement ID is sent as a quoted string, like the other numeric values.
            m_objOmnisOutgoing.CallOmnisStrProc("$I_SetTBankStatementID(\"" + bankStatementID.ToString() + "\")");
            m_objOmnisOutgoing.CallOmnisStrProc("$I_SetTAmount(\"" + finTransaction.Amount.ToString("N", nfi) + "\")");
            m_objOmnisOutgoing.CallOmnisStrProc("$I_SetTBankAccount(" + ToOmnisStringExpression(finTransaction.BankAccount) + ")");
            m_objOmnisOutgoing.CallOmnisStrProc("$I_SetTBIC(" + ToOmnisStringExpression(finTransaction.Bic) + ")");
            // Booleans are sent as "1" for true and "0" for false through Convert.ToInt16.
            m_objOmnisOutgoing.CallOmnisStrProc("$I_SetTIsIBAN(\"" + Convert.ToInt16(finTransaction.IsBankAccountIBAN).ToString() + "\")");
            m_objOmnisOutgoing.CallOmnisStrProc("$I_SetTIsMessageOGM(\"" + Convert.ToInt16(finTransaction.IsMessageOGM).ToString() + "\")");
            m_objOmnisOutgoing.CallOmnisStrProc("$I_SetTMessage(" + ToOmnisStringExpression(strMessage) + ")");
            m_objOmnisOutgoing.CallOmnisStrProc("$I_SetTReference(" + ToOmnisStringExpression(finTransaction.Reference) + ")");
            // The value date follows the same dd/MM/yyyy invariant format as the creation date.
            m_objOmnisOutgoing.CallOmnisStrProc("$I_SetTValutaDate(\"" + finTransaction.ValutaDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "\")");
            m_objOmnisOutgoing.CallOmnisStrProc("$I_SetTOtherPartyName(" + ToOmnisStringExpression(finTransaction.OtherPartyName) + ")");
            m_objOmnisDiagnostics.Trace(bankStatementID.ToString(), "Generated Add Bank Transaction statement");

            return true;
        }

        /// <summary>
        /// Builds a single add call with balances, account, creation date and number as arguments;
        /// the date is concatenated with its default ToString and wrapped in dat(), so its text
        /// follows the current culture.
        /// </summary>
        private string GenerateAddBankStatementFunc(IFinancialStatement finStatement, System.Globalization.NumberFormatInfo nfi)
        {
            string strReturn = "$I_AddBankStatement('" +
                finStatement.BalanceStart.ToString("N", nfi) + "','" +
                finStatement.BalanceEnd.ToString("N", nfi) + "'," +
                ToOmnisStringExpression(finStatement.BankAccount) + ",dat('" +
                finStatement.CreationDate + "'),'" +
                finStatement.Number.ToString() +
                "')";

			m_objOmnisDiagnostics.Trace(strReturn, "Generated Add Bank Statement function");
			return strReturn; 
		}

        /// <summary>
        /// Builds a single add-transaction call carrying every field as one argument list, with the
        /// message flattened the same way as in ProcessTransactionStatement and the value date
        /// wrapped in dat().
        /// </summary>
        private string GenerateAddBankTransactionFunc(int bankStatementID, IFinancialDetail finTransaction, System.Globalization.NumberFormatInfo nfi)
        {
            string strMessage = finTransaction.Message.Replace('\r', ' ');
            strMessage = strMessage.Replace('\n', ' ');
            string strReturn = "$I_AddBankTransaction(\"" + bankStatementID.ToString() + "\",\"" +
                finTransaction.Amount.ToString("N", nfi) + "\"," +
                ToOmnisStringExpression(finTransaction.BankAccount) + "," +
                ToOmnisStringExpression(finTransaction.Bic) + ",\"" +
                Convert.ToInt16(finTransaction.IsBankAccountIBAN).ToString() + "\",\"" +
                Convert.ToInt16(finTransaction.IsMessageOGM).ToString() + "\"," +
                ToOmnisStringExpression(strMessage) + "," +
                ToOmnisStringExpression(finTransaction.Reference) + ",dat('" +
                finTransaction.ValutaDate + "')," +
                ToOmnisStringExpression(finTransaction.OtherPartyName) +
                ")";
			
            m_objOmnisDiagnostics.Trace(strReturn, "Generated Add Bank Transaction statement");
			return strReturn;
        } 

        /// <summary>
        /// Builds an Omnis expression that yields the given text, with double quotes supplied through chr(34).
        /// </summary>
        private static string ToOmnisStringExpression(string value)
        {
            // A null value is treated as empty and produces con("").
            if (value == null)
                value = string.Empty;
            // Each double quote splits the literal around chr(34); for example ab"c becomes
            // con("ab",chr(34),"c").
            return "con(\"" + value.Replace("\"", "\",chr(34),\"") + "\")";
        }

        /// <summary>
        /// True selects en-US (dot decimal, comma grouping) and false selects nl-BE (comma decimal,
        /// dot grouping); passing false to CultureInfo ignores user overrides of the machine
        /// settings.
        /// </summary>
        private System.Globalization.NumberFormatInfo BuildNumberFormatInfo(bool isSeparatorCommaDot)
        {
            System.Globalization.NumberFormatInfo nfi = null;
            if (isSeparatorCommaDot == true)
            {
                nfi = new System.Globalization.CultureInfo("en-US", false).NumberFormat;
            }
            else
            {
                nfi = new System.Globalization.CultureInfo("nl-be", false).NumberFormat;
            }
            return nfi;
        }

        /// <summary>
        /// Same two cultures as the amount format but with eight decimal digits; each call creates
        /// a new writable CultureInfo, so changing NumberDecimalDigits does not touch the amount
        /// format.
        /// </summary>
        private System.Globalization.NumberFormatInfo BuildXRateNumberFormatInfo(bool isSeparatorCommaDot)
        {
            System.Globalization.NumberFormatInfo nfi = null;
            if (isSeparatorCommaDot == true)
            {
                nfi = new System.Globalization.CultureInfo("en-US", false).NumberFormat;
                nfi.NumberDecimalDigits = 8;
            }
            else
            {
                nfi = new System.Globalization.CultureInfo("nl-be", false).NumberFormat;
                nfi.NumberDecimalDigits = 8;
            }
            return nfi;
        }
        #endregion
    }
}
