/*
 * Fetches database connection settings from the host Omnis application through an
 * IOmnisOutgoingWrapper and exposes them as read-only properties. CreateOmnisDataBaseConnection
 * constructs the object and runs Init. Init calls one Omnis procedure per setting and stops with
 * an ApplicationException when a required value comes back empty. User name, database name and
 * server name are required. The language code falls back to a default, and the password is taken
 * as returned. All properties hold empty strings until Init completes.
 */
using System;

namespace CalmeVia.CoreSystem.OmnisExternalComponents
{
    /// <summary>

    /// Summary description for OmnisDataBaseConnection.
    /// </summary>
    public class OmnisDataBaseConnection
    {
        #region private member variables
        /// <summary>
        /// Fallback used by Init when Omnis returns an empty language code.
        /// </summary>
        private const string constDefaultUserLanguageCode = "NL";

        /// <summary>
        /// The only source of settings; Init throws if it is null.
        /// </summary>
        private IOmnisOutgoingWrapper m_objOmnisOutgoing = null;
        private string m_strServerName = string.Empty;
        private string m_strUserName = string.Empty;
        private string m_strUserPswd = string.Empty;
        private string m_strDataBaseName = string.Empty;
        private string m_strUserLanguageCode = string.Empty;
        #endregion

        #region constructors
        public OmnisDataBaseConnection(IOmnisOutgoingWrapper objOmnisOutgong)
        {
            m_objOmnisOutgoing = objOmnisOutgong;
        }

        ~OmnisDataBaseConnection()
        {
            m_objOmnisOutgoing = null;
        }
        #endregion

        #region Properties
        public string ServerName { get { return m_strServerName; } }
        public string UserName { get { return m_strUserName; } }
        public string UserPswd { get { return m_strUserPswd; } }
        public string DataBaseName { get { return m_strDataBaseName; } }
        public string UserLanguageCode { get { return m_strUserLanguageCode; } }
        #endregion

        #region Methods
        private string GetServerNameFromOmnis()
        {
            // Each Get method reads one value by procedure name and returns it unchanged; all
            // checks are done in Init.
            return m_objOmnisOutgoing.CallOmnisStrProc("$I_DBServerName");
        }
        private string GetUserNameFromOmnis()
        {
            return m_objOmnisOutgoing.CallOmnisStrProc("$I_UserName");
        }
        private string GetUserPswdFormOmnis()
        {
            return m_objOmnisOutgoing.CallOmnisStrProc("$I_UserPswd");
        }
        private string GetDataBaseNameFromOmnis()
        {
            return m_objOmnisOutgoing.CallOmnisStrProc("$I_DBName");
        }
        private string GetUserLanguageCodeFromOmnis()
        {
            return m_objOmnisOutgoing.CallOmnisStrProc("$I_UserLanguageCode");
        }
        public void Init()
        {
            if (m_objOmnisOutgoing == null)
            {
                throw (new System.ApplicationException("Omnis Data connection initialization failed. Can't create Omnis outgoing interface."));
            }
            // Required values are checked in this order: user name, then database name, then
            // server name. The error therefore names the first one that came back empty, and
            // fields read before that point keep their values.
            m_strUserName = GetUserNameFromOmnis();
            if (m_strUserName == string.Empty)
            {
                throw (new System.ApplicationException("Omnis Data connection initialization failed. Can't get User Name from the Omins application."));
            }
            m_strDataBaseName = GetDataBaseNameFromOmnis();
            if (m_strDataBaseName == string.Empty)
            {
                throw (new System.ApplicationException("Omnis Data connection initialization failed. Can't get Database Name from the Omnis application."));
            }
            m_strServerName = GetServerNameFromOmnis();
            if (m_strServerName == string.Empty)
            {
                throw (new System.ApplicationException("Omnis Data connection initialization failed. Can't get Server Name from the Omnis application."));
            }
            m_strUserLanguageCode = GetUserLanguageCodeFromOmnis();
            // Example: if Omnis returns an empty string, the field is set to
            // constDefaultUserLanguageCode; any other value is kept as returned.
            if (m_strUserLanguageCode == string.Empty)
            {
                m_strUserLanguageCode = constDefaultUserLanguageCode;
            }
            // Read last and with no empty check, so an empty password does not stop
            // initialization.
            m_strUserPswd = GetUserPswdFormOmnis();
        }

        public static OmnisDataBaseConnection CreateOmnisDataBaseConnection(IOmnisOutgoingWrapper outgoing)
        {
            OmnisDataBaseConnection db = new OmnisDataBaseConnection(outgoing);
            try
            {
                // Any failure in Init is rethrown, so the caller receives a connection only when
                // all required values were present.
                db.Init();
                return db;
            }
            catch (System.Exception ex)
            {
                throw (ex);
            }

        }   

        #endregion
    }
}
