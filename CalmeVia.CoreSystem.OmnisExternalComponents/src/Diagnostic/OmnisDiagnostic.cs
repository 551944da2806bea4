/*
 * Reads diagnostic settings from the host Omnis application through an IOmnisOutgoingWrapper and
 * uses them to decide whether trace messages are shown. CreateOmnisDiagnostic builds the object
 * and runs Init. Init calls three Omnis procedures in turn to fill the level, the logging flag and
 * the log path. Until Init runs, these keep their defaults of Off, false and an empty string, so
 * Trace calls must come after Init to follow the Omnis settings.
 */
using System;




namespace CalmeVia.CoreSystem.OmnisExternalComponents.Diagnostic
{
    /// <summary>
    /// Omnis Diagnostic class
    /// </summary>
    public class OmnisDiagnostic
    {
        #region private member variables
        /// <summary>
        /// Wrapper given to the constructor. Init throws if it is null, and every Omnis read goes
        /// through it.
        /// </summary>
        private IOmnisOutgoingWrapper m_objOmnisOutgoing = null;
        /// <summary>
        /// Held as an int, so a value from Omnis outside 0 to 3 is kept as is and falls to the
        /// default branch in Trace.
        /// </summary>
        private int m_intDiagnosticLevel = (int)DiagnosticLevelConstant.Off;
        private bool m_boolLoggingEnabled = false;
        private string m_strLogPath = string.Empty;
        #endregion
        #region constructors
        public OmnisDiagnostic(IOmnisOutgoingWrapper objOmnisOutgong)
        {
            m_objOmnisOutgoing = objOmnisOutgong;
        }

        ~OmnisDiagnostic()
        {
            m_objOmnisOutgoing = null;
        }
        #endregion

        #region Properties
        public IOmnisOutgoingWrapper OmnisOutgoing { get { return m_objOmnisOutgoing; } }
        public int DiagnosticLevel { get { return m_intDiagnosticLevel; } }
        public bool LoggingEnabled { get { return m_boolLoggingEnabled; } }
        public string LogPath { get { return m_strLogPath; } }
        #endregion 

        #region Methods
        //*************************************
        private int GetDiagnosticLevelFromOmnis()
        {
            // Each reader calls one named Omnis procedure and returns its result unchanged;
            // neither these readers nor Init check the range or emptiness of the values.
            return m_objOmnisOutgoing.CallOmnisIntProc("$I_GetDiagnosticsLevel");
        }
        private bool GetLoggingEnabledFromOmnis()
        {
            return m_objOmnisOutgoing.CallOmisBoolProc("$I_GetLoggingEnabled");
        }
        private string GetLogPathFromOmnis()
        {
            return m_objOmnisOutgoing.CallOmnisStrProc("$I_GetLogPath");
        }

        //*************************************
        public void Init()
        {
            // Checked before any Omnis call, so a missing wrapper gives an ApplicationException
            // rather than a NullReferenceException on the first read.
            if (m_objOmnisOutgoing == null)
            {
                throw (new System.ApplicationException("Omnis Data connection initialization failed. Can't create Omnis outgoing interface."));
            }
            // Reads happen in this order; if one throws, fields already read keep their new values
            // while the rest keep their defaults.
            m_intDiagnosticLevel = GetDiagnosticLevelFromOmnis();
            m_boolLoggingEnabled = GetLoggingEnabledFromOmnis();
            m_strLogPath = GetLogPathFromOmnis();
        }

        //***********************************************************
        public static OmnisDiagnostic CreateOmnisDiagnostic(IOmnisOutgoingWrapper outgoing)
        {
            OmnisDiagnostic db = new OmnisDiagnostic(outgoing);
            try
            {
                // Any exception from Init is rethrown, so a caller gets either an initialized
                // object or no object at all.
                db.Init();
                return db;
            }
            catch (System.Exception ex)
            {
                throw (ex);
            }

        }

        //***********************************************************
        private void TraceMsgBox(string source,string msg)
        {
            // MessageBox.Show takes the text first and the caption second, so the parameter named
            // source becomes the box text and msg becomes its caption.
            System.Windows.Forms.MessageBox.Show(source, msg);
        }

        //***********************************************************
        public void Trace(string header, string msg, string source, int level)
        {
            // Branches on the level stored by Init. Example: if Omnis returned 1, Low matches and
            // a message box appears; 0, 2, 3 or any other value shows nothing.
            switch (m_intDiagnosticLevel)
            {
                case (int)DiagnosticLevelConstant.Off :
                    break;
                case (int)DiagnosticLevelConstant.Low :
                    // The caller's msg goes into TraceMsgBox's source parameter and is shown as
                    // the box text, with the caller's source as the caption.
                    TraceMsgBox(msg, source);
                    break;
                case (int)DiagnosticLevelConstant.Medium :
                    break;
                case (int)DiagnosticLevelConstant.High :
                    break;
                default :
                    break;
            }
            return;
        }


       //***********************************************************
        public void Trace(string msg, string source)
        {
            // Short form with a null header and Off as the level; whether anything is shown still
            // depends only on the level stored by Init.
            this.Trace((string)null, msg, source, (int)DiagnosticLevelConstant.Off);
        }

        #endregion
        #region public enums
       //***********************************************************
        public enum DiagnosticLevelConstant
        {
            /// <summary>
            /// Trace compares these values with the int returned by $I_GetDiagnosticsLevel.
            /// </summary>
            Off=0,
            Low=1,
            Medium=2,
            High=3

        }
        #endregion
    }
}
