/*
 * An exception that carries its own error message and integer code, exposed through virtual
 * read-only properties. Both values survive serialization: GetObjectData writes them under fixed
 * keys, and the protected constructor reads them back.
 */
using System;

namespace SolreVel
{
    [Serializable]
    public class CisWrapperException : Exception
    {
        //error message
        private string m_LastError;

        //error code
        private int m_nErrCode;

        protected CisWrapperException(System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // These keys must match the names written in GetObjectData, or deserialization fails.
            m_nErrCode = info.GetInt32("m_nErrCode");
            m_LastError = info.GetString("m_LastError");
        }
        //create empty exception 
        public CisWrapperException()
            : base()
        {
            // Empty rather than null, so CisErrorMessage returns "" and CisErrorCode stays 0.
            m_LastError = "";
        }

        public CisWrapperException(String message, Exception exception)
            : base(message)
        {
            String eMessage = exception.Message;
            m_LastError = eMessage;
            // The given exception's message comes first, joined with no separator; for example,
            // "Timeout" and " at login" become "Timeout at login".
            m_LastError = eMessage + message;
        }

        //create new exception object with message specified
        public CisWrapperException(String message)
            : base(message)
        {
            // Constructors without a code argument leave CisErrorCode at its default of 0.
            m_LastError = message;
        }

        //create new exception object with message and code specified
        public CisWrapperException(String message, int code)
            : base(message)
        {
            m_LastError = message;
            m_nErrCode = code;
        }
        //accessor for error message
        public virtual String CisErrorMessage
        {
            get { return m_LastError; }
        }

        //accessor for error code
        public virtual int CisErrorCode
        {
            get { return m_nErrCode; }
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context)
        {
            // The key names here mirror the reads in the deserialization constructor.
            info.AddValue("m_nErrCode", m_nErrCode);
            info.AddValue("m_LastError", m_LastError);
            base.GetObjectData(info, context);
        }

    }
}
