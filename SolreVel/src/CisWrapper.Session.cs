/*
 * Each public session method passes the module pointer m_pCISModule and a session handle to the
 * matching NativeModule function and hands back any out value. Check turns a nonzero return code
 * into a CisWrapperException that carries the module's last error message for that session.
 * BeginSession is the one call that yields the handle the other methods take. FinalizeModule
 * releases the native module and nulls the pointer that every call shares.
 */
using System;

namespace SolreVel
{
    /// <summary>
    /// The session calls, each handed on to the CIS module; a failure of the module becomes a
    /// CisWrapperException with the module's message and code.
    /// </summary>
    unsafe public partial class CisWrapper
    {
        /// <summary>
        /// Zero is success; for any other code the module is asked for its last error on the same
        /// session, so the exception holds both the module's message and the code that failed.
        /// </summary>
        private void Check(int code, IntPtr session)
        {
            if (code != 0)
            {
                string message;
                NativeModule.GetLastError(m_pCISModule, session, out message);
                throw new CisWrapperException(message, code);
            }
        }

        public IntPtr BeginSession()
        {
            IntPtr session;
            // No session exists yet when beginning fails, so the error is looked up with
            // IntPtr.Zero instead of a handle.
            Check(NativeModule.BeginSession(m_pCISModule, out session), IntPtr.Zero);
            return session;
        }

        public void EndSession(IntPtr session)
        {
            Check(NativeModule.EndSession(m_pCISModule, session), session);
        }

        public void Call(IntPtr session)
        {
            Check(NativeModule.Call(m_pCISModule, session), session);
        }

        public string GetConnectedPkiUser(IntPtr session)
        {
            string user;
            Check(NativeModule.GetConnectedPkiUser(m_pCISModule, session, out user), session);
            return user;
        }

        public void SetRequestDocument(IntPtr session, string requestDocument)
        {
            Check(NativeModule.SetRequestDocument(m_pCISModule, session, requestDocument), session);
        }

        public void AddAttachment(IntPtr session, string attachment)
        {
            Check(NativeModule.AddAttachment(m_pCISModule, session, attachment), session);
        }

        public string GetResponseDocument(IntPtr session)
        {
            string responseDocument;
            Check(NativeModule.GetResponseDocument(m_pCISModule, session, out responseDocument), session);
            return responseDocument;
        }

        public void SetWorkingDirectory(IntPtr session, string workingDirectory)
        {
            Check(NativeModule.SetWorkingDirectory(m_pCISModule, session, workingDirectory), session);
        }

        public int GetNumberOfAttachments(IntPtr session)
        {
            int count;
            Check(NativeModule.GetNumberOfAttachments(m_pCISModule, session, out count), session);
            return count;
        }

        public string GetAttachment(IntPtr session, int index)
        {
            string attachment;
            Check(NativeModule.GetAttachment(m_pCISModule, session, index, out attachment), session);
            return attachment;
        }

        /// <summary>
        /// Unlike the other calls this never throws: the code is GetLastError's own return value
        /// and the message is dropped.
        /// </summary>
        public int GetLastErrorCode(IntPtr session)
        {
            string message;
            return NativeModule.GetLastError(m_pCISModule, session, out message);
        }

        /// <summary>
        /// A separate GetLastError call from GetLastErrorCode, so reading code and message takes
        /// two calls to the module.
        /// </summary>
        public string GetLastErrorMessage(IntPtr session)
        {
            string message;
            NativeModule.GetLastError(m_pCISModule, session, out message);
            return message;
        }

        private void DestroyModule()
        {
            FinalizeModule();
        }

        /// <summary>
        /// The null check makes a repeated call do nothing: after destruct and delete the pointer
        /// is set to null, so neither native call runs twice on the same module.
        /// </summary>
        private void FinalizeModule()
        {
            if (m_pCISModule != null)
            {
                NativeModule.DestructModuleWrapper(m_pCISModule);
                NativeModule.delete(m_pCISModule);
                m_pCISModule = null;
            }
        }
    }
}
