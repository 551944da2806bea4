/*
 * Reads one VAT declaration from the host Omnis application into an in-memory record by calling
 * named Omnis procedures, one per value. ComponentInit stores the outgoing wrapper and builds a
 * database connection object and a diagnostic tracer from it. Run then uses the wrapper and tracer
 * to fill a private VATData holder through four typed fetch helpers, each of which builds a
 * "$I_Get" procedure name and writes a trace line. ComponentInit must succeed before Run, and
 * ReleaseResources drops all three shared references, so Run needs a fresh ComponentInit
 * afterwards.
 */
using CalmeVia.CoreSystem.OmnisExternalComponents.Diagnostic;
using System;

namespace CalmeVia.CoreSystem.OmnisExternalComponents.InterVATContainer.InterVatExportComponent
{
    /// <summary>
    /// This component reads the VAT declaration data from Omnis.
    /// </summary>
    public class InterVatExportComponent : IOmnisClrComponentObject
    {
        #region Members

        /// <summary>
        /// Connection details object created from the wrapper in ComponentInit. In this file it is
        /// only read for the server, database, user and language values written to the startup
        /// trace.
        /// </summary>
        OmnisDataBaseConnection m_objOmnisDataBaseConnection;
        /// <summary>
        /// Tracer created in ComponentInit. Run uses it for its failure message and passes it into
        /// every fetch helper, so it must be non-null before Run.
        /// </summary>
        OmnisDiagnostic m_objOmnisDiagnostics;
        /// <summary>
        /// Wrapper handed in by Omnis. Every value read in CreateVATData goes through it, and it is
        /// the source from which the other two members are built.
        /// </summary>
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
            // The wrapper is stored before the null check so both factories below can be given the
            // member. A null wrapper ends initialization at once with false, and nothing else is
            // created.
            m_objOmnisOutgoing = outgoingWrapper;
            if (m_objOmnisOutgoing == null)
                return false;

            // Created before the tracer. If this factory yields null, initialization stops and the
            // tracer member stays unset, so no trace can be written.
            m_objOmnisDataBaseConnection = OmnisDataBaseConnection.CreateOmnisDataBaseConnection(m_objOmnisOutgoing);
            if (m_objOmnisDataBaseConnection == null)
                return false;

            m_objOmnisDiagnostics = OmnisDiagnostic.CreateOmnisDiagnostic(m_objOmnisOutgoing);
            if (m_objOmnisDiagnostics == null)
                return false;

            // Both the connection and the tracer are needed here, which is why this trace comes
            // only after both null checks. The four values are joined with newlines into a single
            // trace message labelled with this method's name.
            m_objOmnisDiagnostics.Trace("Establishing connection.\nServer name: " + m_objOmnisDataBaseConnection.ServerName +
                                        "\nData base name: " + m_objOmnisDataBaseConnection.DataBaseName +
                                        "\nUser name: " + m_objOmnisDataBaseConnection.UserName +
                                        "\nUser language: " + m_objOmnisDataBaseConnection.UserLanguageCode, "InterVatExportComponent.ComponentInit");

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
            // Any exception thrown by an Omnis procedure call during CreateVATData lands in the
            // catch below. A failure on one value therefore abandons the whole record rather than
            // returning a partly filled one.
            try
            {
                // Passes the members explicitly. If ReleaseResources has run since ComponentInit,
                // both are null and the first fetch throws, which the catch turns into a message
                // box and a false result.
                VATData objVatData = CreateVATData(m_objOmnisOutgoing, m_objOmnisDiagnostics);
                if (objVatData == null)
                {
                    m_objOmnisDiagnostics.Trace("Creation VAT Data object failed", "InterVatExportComponent.Run");
                    return false;
                }

                // The filled record is not stored or returned from Run. The only outcome visible
                // to the caller is the true or false result and the trace lines written during the
                // fetches.
                return true;
            }
            catch (Exception e)
            {
                // The message box is modal, so Run blocks until the user closes it. The tracer is
                // not used here, so the exception text reaches only the screen.
                System.Windows.Forms.MessageBox.Show(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Called to release any resources allocated for various purposes between the component initialization and the present method call.
        /// Like opened files and so on.
        /// </summary>
        public void ReleaseResources()
        {
            // After these assignments the component holds no Omnis objects. Calling Run again
            // without ComponentInit ends in the exception path of Run.
            m_objOmnisOutgoing = null;
            m_objOmnisDiagnostics = null;
            m_objOmnisDataBaseConnection = null;
        }


        #endregion Interface OmnisClrComponentObject implementation

        #region Process Methods

        /// <summary>
        /// Fetches one numeric value by procedure name. The name is the fixed prefix plus the box
        /// name, so "Box45" calls "$I_GetBox45". The string passed in must therefore match the
        /// Omnis procedure suffix exactly; the C# property name plays no part.
        /// </summary>
        private double getOmnisDBlVATData(string boxName, IOmnisOutgoingWrapper outgoing, OmnisDiagnostic diagnostic)
        {
            double boxValue;
            string strProcCallString = "$I_Get" + boxName;
            boxValue = outgoing.CallOmnisDblProc(strProcCallString);
            // double.ToString() formats with the current culture, so 1234.5 may be traced as
            // "1234,5" on a machine whose decimal separator is a comma.
            diagnostic.Trace("Setting " + boxName + " to " + boxValue.ToString(), "InterVatComponent.getOmnVATBox");

            return boxValue;
        }

        /// <summary>
        /// Same prefix rule as the numeric helper, but the value comes from the string procedure of
        /// the wrapper, so "VATNumber" calls "$I_GetVATNumber".
        /// </summary>
        private string getOmnisStringVATData(string boxName, IOmnisOutgoingWrapper outgoing, OmnisDiagnostic diagnostic)
        {
            string boxValue;
            string strProcCallString = "$I_Get" + boxName;
            boxValue = outgoing.CallOmnisStrProc(strProcCallString);
            // In C# concatenation a null string contributes nothing, so a null return from Omnis
            // still produces a trace line that ends in "to ".
            diagnostic.Trace("Setting " + boxName + " to " + boxValue, "InterVatComponent.getOmnisStringVATBox");

            return boxValue;
        }

        /// <summary>
        /// Boolean variant of the same prefix rule, so "IsRequestRefund" calls
        /// "$I_GetIsRequestRefund".
        /// </summary>
        private bool getOmnisBoolVATData(string boxName, IOmnisOutgoingWrapper outgoing, OmnisDiagnostic diagnostic)
        {
            bool boxValue;
            string strProcCallString = "$I_Get" + boxName;
            boxValue = outgoing.CallOmisBoolProc(strProcCallString);
            // Concatenating a bool writes "True" or "False" into the trace text.
            diagnostic.Trace("Setting " + boxName + " to " + boxValue, "InterVatComponent.getOmnisStringVATBox");

            return boxValue;
        }

        /// <summary>
        /// Integer variant used for the period month, quarter and year values, so "PeriodYear"
        /// calls "$I_GetPeriodYear".
        /// </summary>
        private int getOmnisIntVATData(string boxName, IOmnisOutgoingWrapper outgoing, OmnisDiagnostic diagnostic)
        {
            int boxValue;
            string strProcCallString = "$I_Get" + boxName;
            boxValue = outgoing.CallOmnisIntProc(strProcCallString);
            diagnostic.Trace("Setting " + boxName + " to " + boxValue.ToString(), "InterVatComponent.getOmnisStringVATBox");

            return boxValue;
        }

        /// <summary>
        /// Builds a readable dump of the 28 box amounts of a declaration record: a heading line,
        /// then one "BoxNN = value" line each, in the same box order that CreateVATData fetches
        /// them. If Box00 formats as 12.5, the first data line is "Box00 = 12.5" followed by a
        /// newline. Only the boxes are listed, so no declarer, period or file fields appear.
        /// </summary>
        private string InterVatExportComponentToString(InterVat.VatDeclarationRecord cmpn)
        {
            string strRv = string.Empty;

            // The heading is assigned, not appended, so the text always starts with it. Every
            // later line ends in "\n", including the last.
            strRv = "To the component folowing properties has been sent: \n";
            strRv += "Box00 = " + cmpn.Box00.ToString() + "\n";
            strRv += "Box01 = " + cmpn.Box01.ToString() + "\n";
            strRv += "Box02 = " + cmpn.Box02.ToString() + "\n";
            strRv += "Box03 = " + cmpn.Box03.ToString() + "\n";
            strRv += "Box45 = " + cmpn.Box45.ToString() + "\n";
            strRv += "Box46 = " + cmpn.Box46.ToString() + "\n";
            strRv += "Box47 = " + cmpn.Box47.ToString() + "\n";
            strRv += "Box48 = " + cmpn.Box48.ToString() + "\n";
            strRv += "Box49 = " + cmpn.Box49.ToString() + "\n";
            strRv += "Box54 = " + cmpn.Box54.ToString() + "\n";
            strRv += "Box55 = " + cmpn.Box55.ToString() + "\n";
            strRv += "Box56 = " + cmpn.Box56.ToString() + "\n";
            strRv += "Box57 = " + cmpn.Box57.ToString() + "\n";
            strRv += "Box59 = " + cmpn.Box59.ToString() + "\n";
            strRv += "Box61 = " + cmpn.Box61.ToString() + "\n";
            strRv += "Box62 = " + cmpn.Box62.ToString() + "\n";
            strRv += "Box63 = " + cmpn.Box63.ToString() + "\n";
            strRv += "Box64 = " + cmpn.Box64.ToString() + "\n";
            strRv += "Box71 = " + cmpn.Box71.ToString() + "\n";
            strRv += "Box72 = " + cmpn.Box72.ToString() + "\n";
            strRv += "Box81 = " + cmpn.Box81.ToString() + "\n";
            strRv += "Box82 = " + cmpn.Box82.ToString() + "\n";
            strRv += "Box83 = " + cmpn.Box83.ToString() + "\n";
            strRv += "Box84 = " + cmpn.Box84.ToString() + "\n";
            strRv += "Box85 = " + cmpn.Box85.ToString() + "\n";
            strRv += "Box86 = " + cmpn.Box86.ToString() + "\n";
            strRv += "Box87 = " + cmpn.Box87.ToString() + "\n";
            strRv += "Box91 = " + cmpn.Box91.ToString() + "\n";

            return strRv;
        }

        /// <summary>
        /// Fills a new VATData with 42 values fetched one after another: 28 box amounts, 8 strings,
        /// 3 integers and 3 booleans. Each fetch is a separate Omnis procedure call followed by its
        /// own trace line, so the last trace line written names the last value read successfully.
        /// Nothing here catches exceptions; they propagate to Run.
        /// </summary>
        private VATData CreateVATData(IOmnisOutgoingWrapper outgoing, OmnisDiagnostic diagnostic)
        {
            VATData objRv = new VATData();

            if (objRv != null)
            {
				// The literal passed to each helper decides which Omnis procedure is called, not
				// the property on the left. Renaming a property therefore does not change the
				// procedure name. The boxes are read in ascending number order.
				objRv.Box00 = getOmnisDBlVATData("Box00", outgoing, diagnostic);
				objRv.Box01 = getOmnisDBlVATData("Box01", outgoing, diagnostic);
				objRv.Box02 = getOmnisDBlVATData("Box02", outgoing, diagnostic);
				objRv.Box03 = getOmnisDBlVATData("Box03", outgoing, diagnostic);
				objRv.Box45 = getOmnisDBlVATData("Box45", outgoing, diagnostic);
				objRv.Box46 = getOmnisDBlVATData("Box46", outgoing, diagnostic);
				objRv.Box47 = getOmnisDBlVATData("Box47", outgoing, diagnostic);
                objRv.Box48 = getOmnisDBlVATData("Box48", outgoing, diagnostic);
				objRv.Box49 = getOmnisDBlVATData("Box49", outgoing, diagnostic);
				objRv.Box54 = getOmnisDBlVATData("Box54", outgoing, diagnostic);
				objRv.Box55 = getOmnisDBlVATData("Box55", outgoing, diagnostic);
				objRv.Box56 = getOmnisDBlVATData("Box56", outgoing, diagnostic);
				objRv.Box57 = getOmnisDBlVATData("Box57", outgoing, diagnostic);
				objRv.Box59 = getOmnisDBlVATData("Box59", outgoing, diagnostic);
				objRv.Box61 = getOmnisDBlVATData("Box61", outgoing, diagnostic);
				objRv.Box62 = getOmnisDBlVATData("Box62", outgoing, diagnostic);
				objRv.Box63 = getOmnisDBlVATData("Box63", outgoing, diagnostic);
				objRv.Box64 = getOmnisDBlVATData("Box64", outgoing, diagnostic);
				objRv.Box71 = getOmnisDBlVATData("Box71", outgoing, diagnostic);
				objRv.Box72 = getOmnisDBlVATData("Box72", outgoing, diagnostic);
				objRv.Box81 = getOmnisDBlVATData("Box81", outgoing, diagnostic);
				objRv.Box82 = getOmnisDBlVATData("Box82", outgoing, diagnostic);
				objRv.Box83 = getOmnisDBlVATData("Box83", outgoing, diagnostic);
				objRv.Box84 = getOmnisDBlVATData("Box84", outgoing, diagnostic);
				objRv.Box85 = getOmnisDBlVATData("Box85", outgoing, diagnostic);
				objRv.Box86 = getOmnisDBlVATData("Box86", outgoing, diagnostic);
				objRv.Box87 = getOmnisDBlVATData("Box87", outgoing, diagnostic);
				objRv.Box91 = getOmnisDBlVATData("Box91", outgoing, diagnostic);
				// The four declarer text values are fetched as strings and stored unchanged, with
				// no trimming or validation here.
				objRv.DeclarerAddress = getOmnisStringVATData("DeclarerAddress", outgoing, diagnostic);
				objRv.DeclarerCity = getOmnisStringVATData("DeclarerCity", outgoing, diagnostic);
				objRv.DeclarerName = getOmnisStringVATData("DeclarerName", outgoing, diagnostic);
				objRv.DeclarerPostCode = getOmnisStringVATData("DeclarerPostCode", outgoing, diagnostic);
				// The period values are read in the order month, quarter flag, quarter, year. The
				// flag and both numbers are all fetched whichever one applies, and no check here
				// ties them together.
				objRv.PeriodMonthNumber = getOmnisIntVATData("PeriodMonthNumber", outgoing, diagnostic);
				objRv.IsPeriodQuarterDeclariotion = getOmnisBoolVATData("IsPeriodQuarterDeclariotion", outgoing, diagnostic);
				objRv.PeriodQuarterNumber = getOmnisIntVATData("PeriodQuarterNumber", outgoing, diagnostic);
				objRv.PeriodYear = getOmnisIntVATData("PeriodYear", outgoing, diagnostic);
				// Two request flags, read through the boolean helper.
				objRv.IsRequestRefund = getOmnisBoolVATData("IsRequestRefund", outgoing, diagnostic);
				objRv.IsRequestForPaymentForms = getOmnisBoolVATData("IsRequestForPaymentForms", outgoing, diagnostic);
				// The last four strings carry the sending reference, VAT number, XML file name and
				// XML files folder, stored as returned.
				objRv.SendingReference = getOmnisStringVATData("SendingReference", outgoing, diagnostic);
				objRv.VATNumber = getOmnisStringVATData("VATNumber", outgoing, diagnostic);
				objRv.XMLFileName = getOmnisStringVATData("XMLFileName", outgoing, diagnostic);
                objRv.InterVATXMLFilesLocation = getOmnisStringVATData("InterVATXMLFilesLocation", outgoing, diagnostic);

                // Returned to Run, which only checks it for null.
                return objRv;
            }
            else
                return null;
        }

        #endregion Process Methods

        /// <summary>
        /// Private holder for one declaration: 28 double box amounts, declarer text, period values,
        /// request flags and file settings. Each is exposed as an internal property over a backing
        /// field with no checks. Unset numbers stay 0 and unset flags stay false.
        /// </summary>
        private class VATData
        {
            /// <summary>
            /// Backing fields for the box amounts. Each maps to exactly one BoxNN property below
            /// with the same number.
            /// </summary>
            private double m_dbBox00;
            private double m_dbBox01;
            private double m_dbBox02;
            private double m_dbBox03;
            private double m_dbBox45;
            private double m_dbBox46;
            private double m_dbBox47;
            private double m_dbBox48;
            private double m_dbBox49;
            private double m_dbBox54;
            private double m_dbBox55;
            private double m_dbBox56;
            private double m_dbBox57;
            private double m_dbBox59;
            private double m_dbBox61;
            private double m_dbBox62;
            private double m_dbBox63;
            private double m_dbBox64;
            private double m_dbBox71;
            private double m_dbBox72;
            private double m_dbBox81;
            private double m_dbBox82;
            private double m_dbBox83;
            private double m_dbBox84;
            private double m_dbBox85;
            private double m_dbBox86;
            private double m_dbBox87;
            private double m_dbBox91;
            /// <summary>
            /// Period and flag fields default to 0 and false until CreateVATData assigns them.
            /// </summary>
            private int m_iPeriodMonthNumber;
            private bool m_boolIsPeriodQuarterDeclariotion;
            private int m_iPeriodQuarterNumber;
            private int m_iPeriodYear;
            private bool m_boolIsRequestRefund;
            private bool m_boolIsRequestForPaymentForms;

            /// <summary>
            /// Plain get and set with no range check, so negative or fractional amounts from Omnis
            /// are kept as given. The same pattern repeats for every box property below.
            /// </summary>
            internal double Box00
            {
                get
                {
                    return m_dbBox00;
                }
                set
                {
                    m_dbBox00 = value;
                }
            }

            internal double Box01
            {
                get
                {
                    return m_dbBox01;
                }
                set
                {
                    m_dbBox01 = value;
                }
            }

            internal double Box02
            {
                get
                {
                    return m_dbBox02;
                }
                set
                {
                    m_dbBox02 = value;
                }
            }

            internal double Box03
            {
                get
                {
                    return m_dbBox03;
                }
                set
                {
                    m_dbBox03 = value;
                }
            }

            internal double Box45
            {
                get
                {
                    return m_dbBox45;
                }
                set
                {
                    m_dbBox45 = value;
                }
            }

            internal double Box46
            {
                get
                {
                    return m_dbBox46;
                }
                set
                {
                    m_dbBox46 = value;
                }
            }

            internal double Box47
            {
                get
                {
                    return m_dbBox47;
                }
                set
                {
                    m_dbBox47 = value;
                }
            }

            internal double Box48
            {
                get
                {
                    return m_dbBox48;
                }
                set
                {
                    m_dbBox48 = value;
                }
            }

            internal double Box49
            {
                get
                {
                    return m_dbBox49;
                }
                set
                {
                    m_dbBox49 = value;
                }
            }

            internal double Box54
            {
                get
                {
                    return m_dbBox54;
                }
                set
                {
                    m_dbBox54 = value;
                }
            }

            internal double Box55
            {
                get
                {
                    return m_dbBox55;
                }
                set
                {
                    m_dbBox55 = value;
                }
            }

            internal double Box56
            {
                get
                {
                    return m_dbBox56;
                }
                set
                {
                    m_dbBox56 = value;
                }
            }

            internal double Box57
            {
                get
                {
                    return m_dbBox57;
                }
                set
                {
                    m_dbBox57 = value;
                }
            }

            internal double Box59
            {
                get
                {
                    return m_dbBox59;
                }
                set
                {
                    m_dbBox59 = value;
                }
            }

            internal double Box61
            {
                get
                {
                    return m_dbBox61;
                }
                set
                {
                    m_dbBox61 = value;
                }
            }

            internal double Box62
            {
                get
                {
                    return m_dbBox62;
                }
                set
                {
                    m_dbBox62 = value;
                }
            }

            internal double Box63
            {
                get
                {
                    return m_dbBox63;
                }
                set
                {
                    m_dbBox63 = value;
                }
            }

            internal double Box64
            {
                get
                {
                    return m_dbBox64;
                }
                set
                {
                    m_dbBox64 = value;
                }
            }

            internal double Box71
            {
                get
                {
                    return m_dbBox71;
                }
                set
                {
                    m_dbBox71 = value;
                }
            }

            internal double Box72
            {
                get
                {
                    return m_dbBox72;
                }
                set
                {
                    m_dbBox72 = value;
                }
            }

            internal double Box81
            {
                get
                {
                    return m_dbBox81;
                }
                set
                {
                    m_dbBox81 = value;
                }
            }

            internal double Box82
            {
                get
                {
                    return m_dbBox82;
                }
                set
                {
                    m_dbBox82 = value;
                }
            }

            internal double Box83
            {
                get
                {
                    return m_dbBox83;
                }
                set
                {
                    m_dbBox83 = value;
                }
            }

            internal double Box84
            {
                get
                {
                    return m_dbBox84;
                }
                set
                {
                    m_dbBox84 = value;
                }
            }

            internal double Box85
            {
                get
                {
                    return m_dbBox85;
                }
                set
                {
                    m_dbBox85 = value;
                }
            }

            internal double Box86
            {
                get
                {
                    return m_dbBox86;
                }
                set
                {
                    m_dbBox86 = value;
                }
            }

            internal double Box87
            {
                get
                {
                    return m_dbBox87;
                }
                set
                {
                    m_dbBox87 = value;
                }
            }

            internal double Box91
            {
                get
                {
                    return m_dbBox91;
                }
                set
                {
                    m_dbBox91 = value;
                }
            }

            /// <summary>
            /// Starts as an empty string rather than null, so reading it before CreateVATData
            /// assigns it gives "". The city, name, post code, reference, VAT number and file name
            /// fields follow the same rule.
            /// </summary>
            private string m_strDeclarerAddress = string.Empty;

            internal string DeclarerAddress
            {
                get
                {
                    return m_strDeclarerAddress;
                }
                set
                {
                    m_strDeclarerAddress = value;
                }
            }

            private string m_strDeclarerCity = string.Empty;

            internal string DeclarerCity
            {
                get
                {
                    return m_strDeclarerCity;
                }
                set
                {
                    m_strDeclarerCity = value;
                }
            }

            private string m_strDeclarerName = string.Empty;

            internal string DeclarerName
            {
                get
                {
                    return m_strDeclarerName;
                }
                set
                {
                    m_strDeclarerName = value;
                }
            }

            private string m_strDeclarerPostCode = string.Empty;

            internal string DeclarerPostCode
            {
                get
                {
                    return m_strDeclarerPostCode;
                }
                set
                {
                    m_strDeclarerPostCode = value;
                }
            }

            /// <summary>
            /// Stored as given, with no range such as 1 to 12 enforced here.
            /// </summary>
            internal int PeriodMonthNumber
            {
                get
                {
                    return m_iPeriodMonthNumber;
                }
                set
                {
                    m_iPeriodMonthNumber = value;
                }
            }

            /// <summary>
            /// Read from Omnis under a procedure suffix spelled exactly as this property.
            /// </summary>
            internal bool IsPeriodQuarterDeclariotion
            {
                get
                {
                    return m_boolIsPeriodQuarterDeclariotion;
                }
                set
                {
                    m_boolIsPeriodQuarterDeclariotion = value;
                }
            }

            /// <summary>
            /// Stored as given; nothing here ties it to the quarter flag or limits it to 1 to 4.
            /// </summary>
            internal int PeriodQuarterNumber
            {
                get
                {
                    return m_iPeriodQuarterNumber;
                }
                set
                {
                    m_iPeriodQuarterNumber = value;
                }
            }

            internal int PeriodYear
            {
                get
                {
                    return m_iPeriodYear;
                }
                set
                {
                    m_iPeriodYear = value;
                }
            }

            /// <summary>
            /// Plain flag with no link to any other field in this class.
            /// </summary>
            internal bool IsRequestRefund
            {
                get
                {
                    return m_boolIsRequestRefund;
                }
                set
                {
                    m_boolIsRequestRefund = value;
                }
            }

            internal bool IsRequestForPaymentForms
            {
                get
                {
                    return m_boolIsRequestForPaymentForms;
                }
                set
                {
                    m_boolIsRequestForPaymentForms = value;
                }
            }

            private string m_strSendingReference = string.Empty;

            internal string SendingReference
            {
                get
                {
                    return m_strSendingReference;
                }
                set
                {
                    m_strSendingReference = value;
                }
            }

            private string m_strVATNumber = string.Empty;

            internal string VATNumber
            {
                get
                {
                    return m_strVATNumber;
                }
                set
                {
                    m_strVATNumber = value;
                }
            }

            private string m_strXMLFileName = string.Empty;

            internal string XMLFileName
            {
                get
                {
                    return m_strXMLFileName;
                }
                set
                {
                    m_strXMLFileName = value;
                }
            }
            
            /// <summary>
            /// Unlike the other string fields, this one has no initializer, so it is null until
            /// assigned.
            /// </summary>
            private string m_strInterVATXMLFilesLocation;

            internal string InterVATXMLFilesLocation
            {
                // Short-form accessors that behave the same as the expanded ones above.
                get { return m_strInterVATXMLFilesLocation; }
                set { m_strInterVATXMLFilesLocation = value; }
            }
        }
    }
}
