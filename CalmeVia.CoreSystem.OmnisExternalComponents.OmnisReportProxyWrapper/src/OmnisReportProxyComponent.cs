/*
 * Acts as an external component the host calls to print a report through the ReportProxy engine.
 * ComponentInit must run first: it stores the outgoing wrapper and builds the diagnostic logger,
 * and Run relies on both. Run pulls eight string settings from the host through named
 * string-procedure callbacks. It picks the engine language from one of them, copies the rest into
 * the engine's list and report settings, and then prints. ReleaseResources drops both host
 * references, so the instance needs a new ComponentInit before further use.
 */
using System;
using CalmeVia.CoreSystem.OmnisExternalComponents.Diagnostic;
using ReportProxy;

// Wrapper 
namespace CalmeVia.CoreSystem.OmnisExternalComponents.OmnisReportProxyWrapper
{
    public class OmnisReportProxyComponent : IOmnisClrComponentObject
    {
        /// <summary>
        /// Host callback channel set by ComponentInit; getInformationFromTordeDor reads every
        /// setting through it.
        /// </summary>
        private IOmnisOutgoingWrapper m_objOmnisOutgoing;
        /// <summary>
        /// Logger built from the outgoing wrapper; it stays null until ComponentInit gets that far.
        /// </summary>
        private OmnisDiagnostic m_objOmnisDiagnostics;

        // Information retrieved from Omnis
        private string urlPrintSettings;
        /// <summary>
        /// These fields are refilled by getInformationFromTordeDor at each Run and keep their last
        /// retrieved values between runs.
        /// </summary>
        private string printSettingsTypeName;
        private string uiLanguage;
        private string reportServerName;
        private string reportDbName;
        private string reportDbUser;
        private string reportDbPasw;
        private string urlReportParameters;

        // ReportProxy Engine
        private IReportEngine repEngine;

        #region Methods

        /// <summary>
        /// Release the resources associated to this instance
        /// </summary>
		public void ReleaseResources()
		{
            // Traces before clearing, because the logger is itself one of the references being
            // dropped.
            m_objOmnisDiagnostics.Trace("Resources releasing", "Release resources");
            m_objOmnisOutgoing = null;
            m_objOmnisDiagnostics = null;
		}

        /// <summary>
		/// Create the Wrappers
		/// </summary>
		/// <param name="outgoingWrapper"></param>
		/// <returns></returns>
		public bool ComponentInit(IOmnisOutgoingWrapper outgoingWrapper)
		{
			// Stored before the null test, so a null argument leaves the field null and the method
			// returns false.
			m_objOmnisOutgoing = outgoingWrapper;
			if(m_objOmnisOutgoing == null){
				return false;
            }

			// Obtain an instance of the new class OmnisDiagnostic that is defined in the diagnostic component
			// It is used to record log messages
			m_objOmnisDiagnostics = OmnisDiagnostic.CreateOmnisDiagnostic(m_objOmnisOutgoing);
			// A logger that can't be built is reported through the false return, not an exception,
			// so the host has to check the result.
			if (m_objOmnisDiagnostics == null)
			{
				return false;
			}

			m_objOmnisDiagnostics.Trace("Comoponent initialized", "OmnisCodaWrapper.Init");
			return true;
        }
        
        /// <summary>
		/// Main method of the component
		/// </summary>
		/// <param name="iComponentExecCode">Not used in this version, can be used to execute different methods in the same external component</param>
		/// <returns></returns>
		public bool Run(int iComponentExecCode)
        {
            // Must come first: the language and connection fields used below are set by this call,
            // and it throws if any callback fails.
            getInformationFromTordeDor(); //Get info from tordeDor

            // Only an exact "nl" or "fr" after trimming selects those languages, since the
            // comparison is case-sensitive. Any other value, such as "NL" or an empty string,
            // falls back to English.
            if (uiLanguage.Trim() == "nl")
                        {
                // The language goes to the constructor and is also written as its enum name, for
                // example "NL", into the list settings.
                repEngine = new ReportProxy.ReportEngine(UILanguage.NL);
                repEngine.ReportListSettings.ReportLanguage = UILanguage.NL.ToString();
            }
            else if (uiLanguage.Trim() == "fr")
            {
                repEngine = new ReportProxy.ReportEngine(UILanguage.FR);
                repEngine.ReportListSettings.ReportLanguage = UILanguage.FR.ToString();
            }
            else
            {
                repEngine = new ReportProxy.ReportEngine(UILanguage.EN);
                repEngine.ReportListSettings.ReportLanguage = UILanguage.EN.ToString();
            }

            if (repEngine == null)
            {
                throw new Exception("Report engine creation failed");
            }

                        // The print-settings XML location and type name from the host go to the
                        // list settings, while the database connection values go to the report
                        // settings.
                        repEngine.ReportListSettings.XmlLocationPath = urlPrintSettings;
                        repEngine.ReportListSettings.TypeName = printSettingsTypeName;

                        
                        repEngine.ReportSettings.DatabaseName = reportDbName;
                        repEngine.ReportSettings.ServerName = reportServerName;
                        repEngine.ReportSettings.UserName = reportDbUser;
                        repEngine.ReportSettings.Password = reportDbPasw;
                        repEngine.ReportSettings.XmlForParameter = urlReportParameters;

                        // Both flags are set true on every run, whatever the host returned.
                        repEngine.ReportSettings.CheckOurOidTable = true;
            repEngine.ReportSettings.OnlyMissingParameters = true;

            // Run the report and show the results
            try
            {
                // Run report without own report viewer (using the reportmanager exe instead)
                repEngine.Print(true);

                // Extra logging purposes 
                // 2015-07-14: Needed for extra logging to resolve a memory access violation
                m_objOmnisDiagnostics.Trace("ReportProxy processing finished.", "OmnisReportProxyWrapper.Run");
                // Keeps this instance and the engine reachable up to this point, so the collector
                // cannot reclaim them before Print and the trace have finished.
                System.GC.KeepAlive(this);
                System.GC.KeepAlive(repEngine);
            }
            catch (Exception e)
            {
                // Rethrows to the host caller, so Run returns true only when Print completes
                // without throwing.
                throw e;
            }
            

			return true;
        }

        //*********************************************************************************************
        //* Retrieve the report settings from the host application
        //*********************************************************************************************
        private void getInformationFromTordeDor()
        {
            // Any callback failure is wrapped in one exception carrying the inner message.
            // Settings read before the failure keep their new values, and later ones keep those of
            // the previous run.
            try
            {
                // Each setting is read by a fixed procedure name and traced right away, so the log
                // shows how far retrieval got.
                urlPrintSettings = m_objOmnisOutgoing.CallOmnisStrProc("$I_GetRPPrintSettingsPath");
                m_objOmnisDiagnostics.Trace("urlPrintSettings XML: " + urlPrintSettings,
                    "OmnisReportProxyWrapper.getInformationFromTordeDor");

                printSettingsTypeName = m_objOmnisOutgoing.CallOmnisStrProc("$I_GetRPPrintSettingsTypeName");
                m_objOmnisDiagnostics.Trace("PrintSettings TypeName: " + printSettingsTypeName,
                    "OmnisReportProxyWrapper.getInformationFromTordeDor");

                uiLanguage = m_objOmnisOutgoing.CallOmnisStrProc("$I_GetRPLanguage");
                m_objOmnisDiagnostics.Trace("UI-Language: " + uiLanguage,
                    "OmnisReportProxyWrapper.getInformationFromTordeDor");

                reportServerName = m_objOmnisOutgoing.CallOmnisStrProc("$I_GetRPServerName");
                m_objOmnisDiagnostics.Trace("reportServerName: " + reportServerName,
                    "OmnisReportProxyWrapper.getInformationFromTordeDor");
                reportDbName = m_objOmnisOutgoing.CallOmnisStrProc("$I_GetRPDbName");
                m_objOmnisDiagnostics.Trace("reportDbName: " + reportDbName,
                    "OmnisReportProxyWrapper.getInformationFromTordeDor");
                reportDbUser = m_objOmnisOutgoing.CallOmnisStrProc("$I_GetRPUser");
                m_objOmnisDiagnostics.Trace("reportDbUser: " + reportDbUser,
                    "OmnisReportProxyWrapper.getInformationFromTordeDor");
                reportDbPasw = m_objOmnisOutgoing.CallOmnisStrProc("$I_GetRPPassword");
                // The password is replaced by asterisks in the trace, while the other settings are
                // logged as received.
                m_objOmnisDiagnostics.Trace("reportDbPasw: ********",
                    "OmnisReportProxyWrapper.getInformationFromTordeDor");
                urlReportParameters = m_objOmnisOutgoing.CallOmnisStrProc("$I_GetRPReportParametersPath");
                m_objOmnisDiagnostics.Trace("urlReportParameters: " + urlReportParameters,
                    "OmnisReportProxyWrapper.getInformationFromTordeDor");
            }
            catch (Exception e)
            {
                throw new Exception("Callback to TordeDor failed! Error code:\n" + e.Message);
            }
        }
    }
    #endregion Methods
}
