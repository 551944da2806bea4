using System;

using CalmeVia.CoreSystem.OmnisExternalComponents.Diagnostic;

#region IOmnisClrComponentObject

namespace CalmeVia.CoreSystem.OmnisExternalComponents.AltGenAccHistOmnCmpn
{
    /// <summary>
    /// Main class of Visual C# Class Library Component
    /// </summary>
    public class AltGenAccHistOmnCmpn : IOmnisClrComponentObject
    {
        /// <summary>
        /// Omnis context wrapper.
        /// </summary>
        private IOmnisOutgoingWrapper m_objOmnisOutgoing = null;


        /// <summary>
        /// OmnisDataBaseConnection object
        /// </summary>
        private OmnisDataBaseConnection m_objOmnisDataBaseConnection = null;


        /// <summary>
        /// OmnisDiagnostics object
        /// </summary>
        private OmnisDiagnostic m_objOmnisDiagnostics = null;


        #region Constructor

        /// <summary>
        /// Component class constructor.
        /// </summary>
        public AltGenAccHistOmnCmpn()
        {
        }

        /// <summary>
        /// Extension method init.
        /// </summary>
        /// <param name="outgoingWrapper">Omnis context wrapper</param>
        /// <returns>True = success, false = failure</returns>
        public bool ComponentInit(IOmnisOutgoingWrapper outgoingWrapper)
        {
            // The field is assigned before the null check, so a null wrapper leaves it null and
            // init fails.
            m_objOmnisOutgoing = outgoingWrapper;

            // Check if outgoing wrapper is null
            if (m_objOmnisOutgoing == null)
                return false;

            // Create OmnisDataBaseConnection object
            m_objOmnisDataBaseConnection = OmnisDataBaseConnection.CreateOmnisDataBaseConnection(m_objOmnisOutgoing);

            // Check if OmnisDataBaseConnection object was created
            if (m_objOmnisDataBaseConnection == null)
                return false;

            // Create OmnisDiagnostics object
            m_objOmnisDiagnostics = OmnisDiagnostic.CreateOmnisDiagnostic(m_objOmnisOutgoing);

            // Check if OmnisDiagnostics object was created
            if (m_objOmnisDiagnostics == null)
                return false;

            // Success means the wrapper, the connection and the diagnostics object all exist.
            return true;
        }

        #endregion


        #region Exported functions

        /// <summary>
        /// Extension method run.
        /// </summary>
        /// <param name="iComponentExecCode">Execution code</param>
        /// <returns>True = success, false = failure</returns>
        public bool Run(int iComponentExecCode) 
        {
            AlternativeGeneralAccountsHistorics.AlternativeGeneralAccountsHistoricsForm objMainForm = null;

            // The host is asked for its install path on every Run, and the path is traced before
            // the form needs it.
            string strApplicationPath = m_objOmnisOutgoing.CallOmnisStrProc("$I_ApplicationPath");
            m_objOmnisDiagnostics.Trace("Application path: " + strApplicationPath, "AltGenAccHistOmnCmpn.Run");

            #region Create Form
            // Try create AlternativeGeneralAccountsHistoricsForm
            try
            {
                // Connection and user language values are read from the host connection when the
                // form is created.
                objMainForm = new AlternativeGeneralAccountsHistorics.AlternativeGeneralAccountsHistoricsForm(m_objOmnisDataBaseConnection.ServerName, m_objOmnisDataBaseConnection.DataBaseName, m_objOmnisDataBaseConnection.UserName, m_objOmnisDataBaseConnection.UserPswd, m_objOmnisDataBaseConnection.UserLanguageCode, strApplicationPath);
                // ShowDialog is modal and blocks Run until the user closes the form.
                objMainForm.ShowDialog();
            }
            catch (Exception ex)
            {
                // Any failure while building or showing the form is only reported to the user
                // here, so Run still continues to the end.
                System.Windows.Forms.MessageBox.Show(ex.Message, "Main view failed");
            }

            // GC.KeepAlive keeps the form reachable until this point, even when the dialog failed
            // to open and the reference is still null.
            GC.KeepAlive(objMainForm);
            // This keeps the component itself reachable until Run finishes, so its fields stay
            // alive while the modal dialog runs.
            GC.KeepAlive(this);
            #endregion

            // Run returns true even when the form could not be shown, because errors are handled
            // above.
            return true;
        }

        /// <summary>
        /// Extension method release resources.
        /// </summary>
        public void ReleaseResources()
        {
            m_objOmnisOutgoing = null;
            m_objOmnisDataBaseConnection = null;
        }

        #endregion


        #region Private methods

        private AlternativeGeneralAccountsHistorics.AlternativeGeneralAccountsHistoricsForm CreateMainForm(string strSQLServer, string strDataBase, string strUser, string strPswd, string strLang, string strInstallationPath)
        {
            return new AlternativeGeneralAccountsHistorics.AlternativeGeneralAccountsHistoricsForm(strSQLServer, strDataBase, strUser, strPswd, strLang, strInstallationPath);
        }

        #endregion
    }
}

#endregion IOmnisClrComponentObject
