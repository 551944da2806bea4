/*
 * Opens a company search dialog from an Omnis host and writes the chosen company back to it.
 * ComponentInit must run first, because it stores the outgoing wrapper and builds the diagnostic
 * tracer from it, and Run uses both. Run reads the credentials, search criteria and flags through
 * Omnis procs and opens CompaniesViewX, searching either by VAT or by name and postcode. Only when
 * the user confirms with OK does it send the selected firm's fields back through Omnis setter
 * procs. ReleaseResources then drops the wrapper reference.
 */
using System;
using System.Collections.Generic;

using CalmeVia.Outcome;
using CalmeVia.CoreSystem.OmnisExternalComponents.Diagnostic;
using System.Windows.Forms;

namespace CalmeVia.CoreSystem.OmnisExternalComponents.OutcomeCompanies
{
    public class OutcomeCompaniesComponent : IOmnisClrComponentObject
    {
        //--------------------------------------------------------

        #region Private members

        private IOmnisOutgoingWrapper   m_objOmnisOutgoing = null;
        /// <summary>
        /// Created from the wrapper in ComponentInit; Run and SendDataToOmnis trace through it.
        /// </summary>
        private OmnisDiagnostic         m_objOmnisDiagnostics = null;

        #endregion

        //--------------------------------------------------------

        #region Class Constructors

        /// <summary>
        ///  Constructor
        /// </summary>
        public OutcomeCompaniesComponent() { }

        #endregion

        //--------------------------------------------------------

        #region IOMISClrComponentObject Members

        /// <summary>
        /// Component Initialisation
        /// </summary>
        /// <param name="outgoingWrapper">Outgoing wrapper Object</param>
        /// <returns>True if successfull otherwise False</returns>
        public bool ComponentInit(IOmnisOutgoingWrapper outgoingWrapper)
        {
            m_objOmnisOutgoing = outgoingWrapper;
            // A null wrapper fails initialisation before any tracer exists, so the host must not
            // call Run after a false return.
            if (m_objOmnisOutgoing == null)
                return false;

            // The factory result is checked too, because every later step calls Trace on it
            // without a null test.
            m_objOmnisDiagnostics = OmnisDiagnostic.CreateOmnisDiagnostic(m_objOmnisOutgoing);
            if (m_objOmnisDiagnostics == null)
                return false;

            return true;
        }

        /// <summary>
        /// Generic method of component
        /// </summary>
        /// <param name="iComponentExecCode">Execution code</param>
        /// <returns>True if successfull otherwise False</returns>
        public bool Run(int iComponentExecCode)
        {
            // COMPANIES View
            // ---------------
            CompaniesViewX firmsView = null;
            
            // Retrieve data passed from Omnis
            
            string OutcomeUserName = m_objOmnisOutgoing.CallOmnisStrProc("$I_GetOutcomeUserName");
            // Each input is fetched by a named Omnis proc and traced at once with the same method
            // tag.
            m_objOmnisDiagnostics.Trace("OutcomeUserName: " + OutcomeUserName, "OutcomeCompaniesComponent.Run");

            string OutcomePswd = m_objOmnisOutgoing.CallOmnisStrProc("$I_GetOutcomePswd");
            // Only a mask is traced, so the password value is never written to the diagnostics.
            m_objOmnisDiagnostics.Trace("OutcomePswd: ********", "OutcomeCompaniesComponent.Run");

            string Proxy = m_objOmnisOutgoing.CallOmnisStrProc("$I_GetProxy");
            m_objOmnisDiagnostics.Trace("Proxy: " + Proxy, "OutcomeCompaniesComponent.Run");

            string ProxyPort = m_objOmnisOutgoing.CallOmnisStrProc("$I_GetProxyPort");
            m_objOmnisDiagnostics.Trace("ProxyPort: " + ProxyPort, "OutcomeCompaniesComponent.Run");

            // Flags come through the bool variant of the proc call, the rest as strings.
            bool IsDataReturn = m_objOmnisOutgoing.CallOmisBoolProc("$I_IsDataReturn");
            m_objOmnisDiagnostics.Trace("IsDataReturn: " + IsDataReturn.ToString(), "OutcomeCompaniesComponent.Run");

            string LangCode = m_objOmnisOutgoing.CallOmnisStrProc("$I_GetLangCode");
            m_objOmnisDiagnostics.Trace("LangCode: " + LangCode, "OutcomeCompaniesComponent.Run");

            bool IsOnVat = m_objOmnisOutgoing.CallOmisBoolProc("$I_IsOnVat");
            m_objOmnisDiagnostics.Trace("IsOnVat: " + IsOnVat.ToString(), "OutcomeCompaniesComponent.Run");

            string PostCode = m_objOmnisOutgoing.CallOmnisStrProc("$I_GetPostCode");
            m_objOmnisDiagnostics.Trace("PostCode: " + PostCode, "OutcomeCompaniesComponent.Run");

            string CompanyName = m_objOmnisOutgoing.CallOmnisStrProc("$I_GetCompanyName");
            m_objOmnisDiagnostics.Trace("CompanyName: " + CompanyName, "OutcomeCompaniesComponent.Run");

            // VAT is read in every case; the view below gets it only when IsOnVat is true, and
            // otherwise gets CompanyName and PostCode.
            string VAT = m_objOmnisOutgoing.CallOmnisStrProc("$I_GetVAT");
            m_objOmnisDiagnostics.Trace("VAT: " + VAT, "OutcomeCompaniesComponent.Run");

            // Instanciate the View
            // -----------------------
            if (IsOnVat)
                firmsView = new CompaniesViewX(OutcomeUserName, OutcomePswd, VAT, GetLangCode(LangCode));
            else
                firmsView = new CompaniesViewX(OutcomeUserName, OutcomePswd, CompanyName, PostCode, GetLangCode(LangCode));
            
            if (firmsView != null)
            {
     
                // The flag is set before ShowDialog so the view has it when the modal dialog
                // opens.
                firmsView.IsDataReturn = IsDataReturn;
                // Any result other than OK skips sending and goes straight to returning true.
                if (firmsView.ShowDialog() == DialogResult.OK)
                {
                    m_objOmnisDiagnostics.Trace("Before sending data to Omnis", "OutcomeCompaniesComponent.Run");
                    CalmeVia.Outcome.Companies.Firm firm = firmsView.CurrentData;
                    // Without braces, the first else belongs to the SendDataToOmnis test and the
                    // second to the null check on firm.
                    if (firm != null)
                        if (SendDataToOmnis(firm, m_objOmnisOutgoing))
                            m_objOmnisDiagnostics.Trace("Selected data passed to Omnis", "OutcomeCompaniesComponent.Run");
                        else
                            MessageBox.Show("Unable to pass selected data to Omnis", "OutcomeCompaniesComponent.Run");
                    else
                        m_objOmnisDiagnostics.Trace("Unable to get selected data from the view", "OutcomeCompaniesComponent.Run");
                    GC.KeepAlive(firm);
                }
            }

            // GC.KeepAlive keeps the view and this component reachable until this point.
            GC.KeepAlive(firmsView);
            GC.KeepAlive(this);

            // Run returns true whether the user confirmed, cancelled or the send failed;
            // iComponentExecCode is not read.
            return true;
        }


        /// <summary>
        /// Release component resources
        /// </summary>
        public void ReleaseResources()
        {
            // Only the wrapper is cleared. A later Run would throw NullReferenceException at its
            // first CallOmnisStrProc unless ComponentInit runs again.
            m_objOmnisOutgoing = null;
        }

        #endregion

        //--------------------------------------------------------

        #region Private Methods
 
        private Dictionary.LanguageCode GetLangCode(string LangCodeFromOmnis)
        {
            // The comparison is exact and case-sensitive, so "fr", null or any unknown code falls
            // back to NL.
            if (LangCodeFromOmnis == "FR")
                return Dictionary.LanguageCode.FR;
            else if (LangCodeFromOmnis == "EN")
                return Dictionary.LanguageCode.EN;
            else if (LangCodeFromOmnis == "NL")
                return Dictionary.LanguageCode.NL;
            else
                return Dictionary.LanguageCode.NL;
        }

        /// <summary>
        /// Makes six setter calls in a fixed order, each with one quoted literal argument, and
        /// returns true after the last.
        /// </summary>
        private bool SendDataToOmnis(CalmeVia.Outcome.Companies.Firm firm, IOmnisOutgoingWrapper outgoing)
        {
            // A name such as O'Brien goes out as $I_SetCompanyName("O'Brien") because it contains
            // a single quote.
            outgoing.CallOmnisProc("$I_SetCompanyName(" + QuoteForOmnis(firm.Name) + ")");
            m_objOmnisDiagnostics.Trace("Sending CompanyName: " + firm.Name, "OutcomeCompaniesComponent.Run");

            outgoing.CallOmnisProc("$I_SetStreet(" + QuoteForOmnis(firm.Street) + ")");
            m_objOmnisDiagnostics.Trace("Sending SetStreet: " + firm.Street, "OutcomeCompaniesComponent.Run");

            outgoing.CallOmnisProc("$I_SetHomeNumber(" + QuoteForOmnis(firm.Nr) + ")");
            m_objOmnisDiagnostics.Trace("Sending HomeNumber: " + firm.Nr, "OutcomeCompaniesComponent.Run");

            outgoing.CallOmnisProc("$I_SetCity(" + QuoteForOmnis(firm.City) + ")");
            m_objOmnisDiagnostics.Trace("Sending City: " + firm.City, "OutcomeCompaniesComponent.Run");

            outgoing.CallOmnisProc("$I_SetPostCode(" + QuoteForOmnis(firm.PostalCode) + ")");
            m_objOmnisDiagnostics.Trace("Sending PostCode: " + firm.PostalCode, "OutcomeCompaniesComponent.Run");

            outgoing.CallOmnisProc("$I_SetVAT(" + QuoteForOmnis(firm.Vat) + ")");
            m_objOmnisDiagnostics.Trace("Sending VAT: " + firm.Vat, "OutcomeCompaniesComponent.Run");
    
            return true;
        }

        /// <summary>
        /// Builds an Omnis string literal with a quote character the value doesn't contain
        /// </summary>
        private static string QuoteForOmnis(object data)
        {
            // A null field becomes an empty string here, which is sent as ''.
            string value = Convert.ToString(data);
            // Single quotes are used when the value has none, e.g. Smith gives 'Smith'.
            if (value.IndexOf('\'') < 0)
                return "'" + value + "'";
            // A value with a single quote but no double quote is wrapped in double quotes, so no
            // character needs escaping.
            if (value.IndexOf('"') < 0)
                return "\"" + value + "\"";
            // When both quote kinds are present, the single quotes are removed: It's "x" becomes
            // 'Its "x"'.
            return "'" + value.Replace("'", string.Empty) + "'";
        }
        #endregion
    }
}
