using CalmeVia.CoreSystem.OmnisExternalComponents.Diagnostic;
using System;
using System.Windows.Forms;

namespace CalmeVia.CoreSystem.OmnisExternalComponents.InterVATContainer.VATDeclarationsComponent
{
    /// <summary>
    /// This is implementation of VAT Declarations Component for InterVAT application form intended to present to user invocation of VAT return application on EU tax sybmitions base exather windows or web
    /// </summary>
    public class VATDeclarationsComponent : IOmnisClrComponentObject
    {
        #region Members

        OmnisDataBaseConnection m_objOmnisDataBaseConnection;
        OmnisDiagnostic m_objOmnisDiagnostics;
        IOmnisOutgoingWrapper m_objOmnisOutgoing;

        #endregion Members

        #region Interface OmnisClrComponentObject implementation

        /// <summary>
        /// Initializes the component.
        /// </summary>
        /// <param name="outgoingWrapper">Omnis outgoing wrapper object passed by the Omnis.</param>
        /// <returns>True if initialization succeeded false otherwise. If false is returned by the initialization procedure remaining methods like Run() and
        /// ReleaseResources() will not be called and the local Omnis client instance will be aborted by the client.</returns>
        public bool ComponentInit(IOmnisOutgoingWrapper outgoingWrapper)
        {
            m_objOmnisOutgoing = outgoingWrapper;
            if (m_objOmnisOutgoing == null)
                return false;

            m_objOmnisDataBaseConnection = OmnisDataBaseConnection.CreateOmnisDataBaseConnection(m_objOmnisOutgoing);
            if (m_objOmnisDataBaseConnection == null)
                return false;

            m_objOmnisDiagnostics = OmnisDiagnostic.CreateOmnisDiagnostic(m_objOmnisOutgoing);
            if (m_objOmnisDiagnostics == null)
                return false;

            return true;
        }

        /// <summary>
        /// Method used to execute component functionality.
        /// </summary>
        /// <param name="iComponentExecCode">Environment specific argument used to determine the component action. Also as in
        /// Omnis external component can be used to perform multiple actions.</param>
        /// <returns>Function returns true if function executed successfully false if function call failed.If false
        /// is returned then the method will not be invoked any more and local Omnis instance (client) exeuting the call will
        /// be aborted by the client.</returns>
        public bool Run(int iComponentExecCode)
        {
            // The folder is read before the try block, so an exception from this host call is not
            // caught by the message box handler below.
            string strOmnisInterVATXMLFilesLocation = m_objOmnisOutgoing.CallOmnisStrProc("$I_GetInterVATXMLFilesLocation");
            m_objOmnisDiagnostics.Trace("InterVAT XML FilesLocation: " + strOmnisInterVATXMLFilesLocation, "VATDeclarationsComponent.Run");

            try
            {


                // The form version depends only on the machine's current date, not on the
                // declaration period. Before 7 February 2012 the 1.6.0 window opens, and on or
                // after that date the 2.0.7 window opens.
                if (DateTime.Today < new DateTime(2012, 2, 7))
                {
                    InterVat.VATDeclarations_1_6_0 hsvbFormInterVatComponentWindow = new InterVat.VATDeclarations_1_6_0(m_objOmnisDataBaseConnection.UserLanguageCode, strOmnisInterVATXMLFilesLocation);
                    if (hsvbFormInterVatComponentWindow == null)
                        return false;

                    // ShowDialog blocks until the user closes the window, so Run returns only
                    // after the declaration window is gone.
                    hsvbFormInterVatComponentWindow.ShowDialog();

                    // Keeps the form referenced until the modal dialog has returned.
                    GC.KeepAlive(hsvbFormInterVatComponentWindow);
                }
                else
                {
                    InterVat.VATDeclarations_2_0_7 hsvbFormInterVatComponentWindow = new InterVat.VATDeclarations_2_0_7(m_objOmnisDataBaseConnection.UserLanguageCode, strOmnisInterVATXMLFilesLocation);
                    if (hsvbFormInterVatComponentWindow == null)
                        return false;

                    hsvbFormInterVatComponentWindow.ShowDialog();

                    GC.KeepAlive(hsvbFormInterVatComponentWindow);
                }
               

                // Keeps this component, and with it the host wrapper it holds, alive until the
                // dialog has closed.
                GC.KeepAlive(this);

                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "VAT Declarations view creation failed");
                return false;
            }
        }

        /// <summary>
        /// Called to release any resources allocated for various purposes between the component initialization and the present method call.
        /// Like opened files and so on.
        /// </summary>
        public void ReleaseResources()
        {
            m_objOmnisOutgoing = null;
            m_objOmnisDiagnostics = null;
            m_objOmnisDataBaseConnection = null;
        }

        #endregion Interface OmnisClrComponentObject implementation

        #region Process Methods

        /// <summary>
        /// The procedure name here lacks the underscore used in Run's
        /// "$I_GetInterVATXMLFilesLocation".
        /// </summary>
        private string GetInterVATXMLFilesLocationFromOmnis()
        {
            return m_objOmnisOutgoing.CallOmnisStrProc("$IGetInterVATXMLFilesLocation");
        }

        #endregion Process Methods
    }
}
