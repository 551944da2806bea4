/*
 * Finds the installed Prirero client through the registry, keeps a copy of its CIS_Module.dll next
 * to the application that is no older than the installed one, and drives one CIS exchange through
 * a CisWrapper session. A typical order is CheckForLatestPrireroModule, BeginSession,
 * SetWorkingFolder, AddRequest and AddAttachment, CallExecute, then GetResponseFile or the
 * attachment getters, and finally EndSession. The wrapper object is created only in BeginSession,
 * so the other session calls rely on it having run. Each wrapper call shares the session handle
 * and records the last error code and message in fields, resetting them to 0 and "" on success. A
 * CisWrapperException becomes a false or empty result plus those fields, while other system
 * exceptions are shown in a message box.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using SolreVel;
using Microsoft.Win32;

namespace BradaVo
{
    class clsClientPrirero
    {
        public const string cst_applicationIdValue = "APPLICATION_ID_PLACEHOLDER";

        public const string cst_serviceVersionValue = "1";

        /// <summary>
        /// Created lazily by BeginSession and then reused for every later session of this instance.
        /// </summary>
        private CisWrapper m_CISWrapper;
        /// <summary>
        /// IntPtr.Zero means no open session; EndSession and CallExecute test it, and a failed
        /// CallExecute sets it back to zero.
        /// </summary>
        private IntPtr m_CISSession = default(IntPtr);
        private string m_szErrorMessage;
        /// <summary>
        /// Last status code, where 0 means success; ShowCurrentError reads it and ErrorCode exposes
        /// it.
        /// </summary>
        private long m_nCode;
        /// <summary>
        /// Set true by a successful BeginSession and cleared by EndSession on every path.
        /// </summary>
        private bool lIsConnected;
        /// <summary>
        /// Set true only by a successful CallExecute; EndSession and a failed CallExecute clear it.
        /// </summary>
        private bool lHasResponseFile;

        /// <summary>
        /// Full path of the installed module, formed as the InstallRoot value plus
        /// "\CIS_Module.dll".
        /// </summary>
        private string m_strCISAssemblyValue = "";
        private clsErrorMsgs clsErrors;

        public clsClientPrirero()
        {
            clsErrors = new clsErrorMsgs();
        }


        /// <summary>
        /// Returns true when an InstallRoot value is found, passing it back in strValue and any
        /// exception text in strError. The caller must pass strValue as "", because a non-empty
        /// value skips the fallback lookup and counts as installed.
        /// </summary>
        public bool CISClientIsInstalled(out string strError, ref string strValue)
        {
            strError = "";
            bool lInstalled;
            try
            {
                RegistryKey objRegistry = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Prirero\\IOS");

                string[] regEntries = objRegistry != null ? objRegistry.GetValueNames() : new string[0];
                // Value names are compared exactly, so a name such as "installroot" in another
                // case is not matched.
                foreach (string strKey in regEntries)
                {
                    if (strKey == "InstallRoot")
                    {
                        strValue = Convert.ToString(objRegistry.GetValue(strKey));
                    }

                }

                // If no InstallRoot value is found under the native key, the 32-bit registry view
                // is searched next. If the first key is missing, it is treated as having no
                // values, so this fallback still runs.
                if (strValue == "")
                {
                    //  64Bit seulement
                    objRegistry = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\Prirero\\IOS");
                    regEntries = objRegistry.GetValueNames();
                    foreach (string strKey in regEntries)
                    {
                        if (strKey == "InstallRoot")
                        {
                            strValue = Convert.ToString(objRegistry.GetValue(strKey));
                        }

                    }
                }
            }
            catch (Exception exp)
            {
                strError = exp.Message;
            }
            finally
            {
                // Runs even after an exception, so a value found before the failure still yields
                // true, with strError also set. An InstallRoot that is an empty string counts as
                // not installed.
                if (strValue == "")
                {
                    lInstalled = false;
                }
                else
                {
                    lInstalled = true;
                }
            }
            return lInstalled;
        }

        /// <summary>
        /// Returns true when the local module copy is in place and current. Every failure is
        /// reported to the user in a message box before false is returned.
        /// </summary>
        public bool CheckForLatestPrireroModule()
        {
            string strErr = "";
            string strValue = "";

            bool lReturn = false;

            if (CISClientIsInstalled(out strErr, ref strValue))
            {
                m_strCISAssemblyValue = strValue + "\\CIS_Module.dll";

                // With no local copy, the installed module is copied without any version check.
                if (!(File.Exists(Application.StartupPath + "\\CIS_Module.dll")))
                {
                    try
                    {
                        System.IO.File.Copy(m_strCISAssemblyValue, Application.StartupPath + "\\CIS_Module.dll", true);
                        if (System.IO.File.Exists(Application.StartupPath + "\\CIS_Module.dll"))
                        {
                            // Clears attributes such as read-only that may come with the copy, so
                            // that a later overwrite of this file can succeed.
                            System.IO.File.SetAttributes(Application.StartupPath + "\\CIS_Module.dll", System.IO.FileAttributes.Normal);
                        }
                        lReturn = true;
                    }
                    catch
                    {
                        System.Windows.Forms.MessageBox.Show(RscPrireroGo.MsgCannotCopyLatestModuleDLL, "BradaVo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        lReturn = false;
                    }

                }
                else
                {
                    // Must check whether CIS_Module.Dll is latest
                    FileVersionInfo verNiveauSup;
                    FileVersionInfo verAppCourant;

                    try
                    {
                        // Only FileNotFoundException is caught here; other errors while reading
                        // version data propagate to the caller.
                        verNiveauSup = FileVersionInfo.GetVersionInfo(m_strCISAssemblyValue);
                        verAppCourant = FileVersionInfo.GetVersionInfo(Application.StartupPath + "\\CIS_Module.dll");
                    }
                    catch (FileNotFoundException)
                    {
                        System.Windows.Forms.MessageBox.Show(RscPrireroGo.MsgCannotCopyLatestModuleDLL, "BradaVo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    // The copy happens only when the installed module's version is strictly
                    // greater, compared part by part.
                    if (new Version(verNiveauSup.FileMajorPart, verNiveauSup.FileMinorPart, verNiveauSup.FileBuildPart, verNiveauSup.FilePrivatePart) >
                        new Version(verAppCourant.FileMajorPart, verAppCourant.FileMinorPart, verAppCourant.FileBuildPart, verAppCourant.FilePrivatePart))
                    {
                        try
                        {
                            // Attributes are reset before the copy because an overwriting copy
                            // fails when the target is read-only.
                            System.IO.File.SetAttributes(Application.StartupPath + "\\CIS_Module.dll", System.IO.FileAttributes.Normal);
                            System.IO.File.Copy(m_strCISAssemblyValue, Application.StartupPath + "\\CIS_Module.dll", true);
                            lReturn = true;
                        }
                        catch
                        {
                            System.Windows.Forms.MessageBox.Show(RscPrireroGo.MsgCannotCopyLatestModuleDLL, "BradaVo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            lReturn = false;
                        }
                    }
                    else
                    {
                        // The local copy is equal or newer, so it counts as current and nothing is
                        // copied.
                        lReturn = true;
                    }

                    verNiveauSup = null;
                    verAppCourant = null;
                }

            }
            else
            {
                // The registry exception text is appended to the message and is empty when no
                // exception occurred.
                System.Windows.Forms.MessageBox.Show(RscPrireroGo.MsgPrireroNotInstalled + "\n" + strErr);
                lReturn = false;
            }

            return lReturn;
        }

        /// <summary>
        /// Opens a session on the wrapper and marks the client as connected. On failure the session
        /// handle keeps its previous value.
        /// </summary>
        public bool BeginSession()
        {
            m_szErrorMessage = "";
            m_nCode = 0;

            try
            {
                if (m_CISWrapper == null)
                {
                    m_CISWrapper = new CisWrapper();
                }

                m_CISSession = m_CISWrapper.BeginSession();
                m_szErrorMessage = "";
                m_nCode = 0;
                lIsConnected = true;
                return true;
            }
            catch (CisWrapperException exp)
            {
                m_szErrorMessage = exp.CisErrorMessage;
                m_nCode = exp.CisErrorCode;
                return false;
            }
            catch (Exception exp)
            {
                // A non-wrapper exception is shown as its type name and then its message, and the
                // code and message fields stay reset.
                MessageBox.Show(exp.GetType().ToString());
                MessageBox.Show(exp.Message);
                return false;
            }
        }

        public void EndSession()
        {
            try
            {
                // The wrapper is asked to end a session only when a handle is held, but all state
                // below is reset either way.
                if (m_CISSession != IntPtr.Zero)
                {
                    m_CISWrapper.EndSession(m_CISSession);
                }
                m_CISSession = IntPtr.Zero;
                m_szErrorMessage = "";
                m_nCode = 0;
                lIsConnected = false;
                lHasResponseFile = false;
            }
            catch (CisWrapperException exp)
            {
                m_szErrorMessage = exp.CisErrorMessage;
                m_nCode = exp.CisErrorCode;
                lIsConnected = false;
                lHasResponseFile = false;
            }
            catch (SystemException exp)
            {
                MessageBox.Show(exp.Message);
                lIsConnected = false;
                lHasResponseFile = false;
            }
        }

        /// <summary>
        /// Opens a session on demand when none is held, then runs the exchange. On success it marks
        /// that a response document is available.
        /// </summary>
        public bool CallExecute()
        {
            if (m_CISSession == IntPtr.Zero)
            {
                BeginSession();
            }

            try
            {
                m_CISWrapper.Call(m_CISSession);
                m_szErrorMessage = "";
                m_nCode = 0;
                lHasResponseFile = true;
                return true;
            }
            catch (CisWrapperException exp)
            {
                m_szErrorMessage = exp.CisErrorMessage;
                m_nCode = exp.CisErrorCode;
                lHasResponseFile = false;
                // Dropping the handle after a wrapper error makes the next CallExecute begin a new
                // session.
                m_CISSession = IntPtr.Zero;
                return false;
            }
            catch (SystemException exp)
            {
                MessageBox.Show(exp.Message);
                lHasResponseFile = false;
                return false;
            }
        }

        /// <summary>
        /// Returns the user name the wrapper reports for the session, or "" when the call fails.
        /// </summary>
        public void ConnectedKpIUser(out string strConnectedUser)
        {

            strConnectedUser = "";
            try
            {

                string strUser = m_CISWrapper.GetConnectedPkiUser(m_CISSession);
                strConnectedUser = strUser;
                m_szErrorMessage = "";
                m_nCode = 0;

            }
            catch (CisWrapperException exp)
            {
                m_szErrorMessage = exp.CisErrorMessage;
                m_nCode = exp.CisErrorCode;

            }
            catch (SystemException exp)
            {
                MessageBox.Show(exp.Message);

            }

        }

        /// <summary>
        /// Passes a request document file to the session; expected before CallExecute.
        /// </summary>
        public bool AddRequest(string strRequestFile)
        {
            try
            {
                m_CISWrapper.SetRequestDocument(m_CISSession, strRequestFile);
                m_szErrorMessage = "";
                m_nCode = 0;
                return true;
            }
            catch (CisWrapperException exp)
            {
                m_szErrorMessage = exp.CisErrorMessage;
                m_nCode = exp.CisErrorCode;
                return false;
            }
            catch (SystemException exp)
            {
                MessageBox.Show(exp.Message);
                return false;
            }
        }

        /// <summary>
        /// Adds one attachment file to the session, so repeated calls attach several files.
        /// </summary>
        public bool AddAttachment(string strAttachmentFile)
        {
            try
            {
                m_CISWrapper.AddAttachment(m_CISSession, strAttachmentFile);
                m_szErrorMessage = "";
                m_nCode = 0;
                return true;
            }
            catch (CisWrapperException exp)
            {
                m_szErrorMessage = exp.CisErrorMessage;
                m_nCode = exp.CisErrorCode;
                return false;
            }
            catch (SystemException exp)
            {
                MessageBox.Show(exp.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns what the wrapper gives as the response document, meaningful after a successful
        /// CallExecute. On failure strResponseFile stays "".
        /// </summary>
        public bool GetResponseFile(out string strResponseFile)
        {
            strResponseFile = "";
            try
            {

                string strrek = m_CISWrapper.GetResponseDocument(m_CISSession);
                strResponseFile = strrek;
                m_szErrorMessage = "";
                m_nCode = 0;
                return true;
            }
            catch (CisWrapperException exp)
            {
                m_szErrorMessage = exp.CisErrorMessage;
                m_nCode = exp.CisErrorCode;
                return false;
            }
            catch (SystemException exp)
            {
                MessageBox.Show(exp.Message);
                return false;
            }
        }

        /// <summary>
        /// Sets the folder the wrapper works in for this session; failures only update the error
        /// fields or show a message.
        /// </summary>
        public void SetWorkingFolder(string strWorkingDirectory)
        {
            try
            {
                m_CISWrapper.SetWorkingDirectory(m_CISSession, strWorkingDirectory);
                m_szErrorMessage = "";
                m_nCode = 0;
            }
            catch (CisWrapperException exp)
            {
                m_szErrorMessage = exp.CisErrorMessage;
                m_nCode = exp.CisErrorCode;
            }
            catch (SystemException exp)
            {
                MessageBox.Show(exp.Message);
            }
        }

        /// <summary>
        /// Deletes request, response and support files from a working folder. An empty path or a
        /// missing folder leaves nothing to do.
        /// </summary>
        public void CleanWorkingFolder(string strWorkingDirectory)
        {
            if (strWorkingDirectory.Length > 0 & Directory.Exists(strWorkingDirectory))
            {
                DirectoryInfo objDirectoryInfo = new DirectoryInfo(strWorkingDirectory);
                FileInfo[] objFilesInfo = objDirectoryInfo.GetFiles();

                foreach (FileInfo objFileInfo in objFilesInfo)
                {
                    // ((getxxx.xml) or  (rekxxx.xml) or *.cer or *.txt or *.xsd)
                    if (objFileInfo.Extension.ToLower() == ".cer" || objFileInfo.Extension.ToLower() == ".txt" || objFileInfo.Extension.ToLower() == ".xsd" ||
                        objFileInfo.Extension.ToLower() == ".xml" & objFileInfo.Name.StartsWith("get") ||
                        (objFileInfo.Extension.ToLower() == ".xml" & objFileInfo.Name.ToLower().StartsWith("rek")))
                    {
                        objFileInfo.Delete();
                    }
                }
            }
        }

        /// <summary>
        /// Writes the attachment count from the wrapper into nbAttachment, which stays 0 when the
        /// call fails.
        /// </summary>
        public void GetNumberAttachment(out long nbAttachment)
        {
            nbAttachment = 0;
            try
            {
                nbAttachment = m_CISWrapper.GetNumberOfAttachments(m_CISSession);
                m_szErrorMessage = "";
                m_nCode = 0;
            }
            catch (CisWrapperException exp)
            {
                m_szErrorMessage = exp.CisErrorMessage;
                m_nCode = exp.CisErrorCode;
            }
            catch (SystemException exp)
            {
                MessageBox.Show(exp.Message);
            }
        }

        /// <summary>
        /// Returns the file name the wrapper gives for the attachment at the index, or "" on
        /// failure.
        /// </summary>
        public string GetAttachment(int AttachmentIndex)
        {
            string strFilename = "";
            try
            {
                strFilename = m_CISWrapper.GetAttachment(m_CISSession, AttachmentIndex);
                m_szErrorMessage = "";
                m_nCode = 0;
            }
            catch (CisWrapperException exp)
            {
                m_szErrorMessage = exp.CisErrorMessage;
                m_nCode = exp.CisErrorCode;
            }
            catch (SystemException exp)
            {
                MessageBox.Show(exp.Message);
            }

            return strFilename;
        }


        /// <summary>
        /// Reloads the last error code from the wrapper and returns true when it is non-zero. The
        /// stored message is taken from the local error table for that code. Wrapper exceptions are
        /// not caught here.
        /// </summary>
        public bool GetErrorStatus()
        {
            m_nCode = m_CISWrapper.GetLastErrorCode(m_CISSession);
            m_szErrorMessage = m_CISWrapper.GetLastErrorMessage(m_CISSession);
            m_szErrorMessage = clsErrors.ErrorCodeToMessage(m_nCode);
            return m_nCode != 0;
        }

        private void ResetErrorStatus()
        {
            m_nCode = 0;
            m_szErrorMessage = "";
        }


        /// <summary>
        /// The code -2999 is left unchanged instead of being reloaded from the wrapper. Any other
        /// code is refreshed first, and a non-zero code is shown with its message on a second line.
        /// </summary>
        public void ShowCurrentError()
        {
            if (m_nCode != -2999)
            {
                GetErrorStatus();
            }

            if (m_nCode != 0)
            {
                m_szErrorMessage = clsErrors.ErrorCodeToMessage(m_nCode);
                MessageBox.Show(m_nCode + "\n" + m_szErrorMessage);
            }
        }

        public void ShowLongError(string strShortError)
        {
            m_szErrorMessage = clsErrors.LongStatusMessage(strShortError);
            MessageBox.Show(m_szErrorMessage);
        }

        public void ShowLongError(string strShortError, string strFilename)
        {
            // The long status text is used as a format string, so a {0} placeholder in it receives
            // the file name.
            m_szErrorMessage = string.Format(clsErrors.LongStatusMessage(strShortError), strFilename);
            MessageBox.Show(m_szErrorMessage);
        }
        public string GetLongError(string strError)
        {
            return clsErrors.LongStatusMessage(strError);
        }

        public string GetLongStatus(string strStatus)
        {
            return clsErrors.LongFileStatus(strStatus);
        }

        /// <summary>
        /// Despite its name, the parameter is a numeric code that is passed straight to the error
        /// table.
        /// </summary>
        public string GetErrorFromCode(long strErrorCode)
        {
            return clsErrors.ErrorCodeToMessage(strErrorCode);
        }

        public bool IsConnected()
        {
            return lIsConnected;
        }

        public bool HasResponseFile()
        {
            return lHasResponseFile;
        }

        /// <summary>
        /// Raw session handle; IntPtr.Zero means no session is open.
        /// </summary>
        public IntPtr CISSession
        {
            get
            {
                return m_CISSession;
            }
        }

        /// <summary>
        /// Last status code recorded by the most recent session call, with 0 for success.
        /// </summary>
        public long ErrorCode
        {
            get
            {
                return m_nCode;
            }
        }


    }
}
