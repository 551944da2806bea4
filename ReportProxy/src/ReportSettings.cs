/*
 * Stores everything needed to locate and feed a report as plain get/set properties over private
 * fields. These cover the file path, the DataSet, connection details for the report plus a
 * separate set for queries, parameter values, a query, a selection formula and flags. The
 * parameter list starts null and is created only on the first add or assignment, so
 * ValueParameters returns null until then. The two LoadDataSet overloads create the DataSet if
 * needed and read XML into it through readers configured by SafeXmlSettings.
 */
using System.Collections.Generic;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using System.Xml;

namespace ReportProxy
{
    /// <summary>
    /// This class implements the interface IReportSettings, which describes the report source.
    /// </summary>
    public class ReportSettings : IReportSettings
    {
        #region private fields and constructor

        private string locationPath;
        private DataSet dataSetReport;
        private string databaseName;
        private string userName;
        private string password;
        private string serverName;
        private string databaseNameForQuery; //usually it should be same as above 4
        private string userNameForQuery;
        private string passwordForQuery;
        private string serverNameForQuery;
        private string xmlForParameter;
        private bool contentFromDatabase;       
        /// <summary>
        /// Holds ParameterDiscrete and ParameterRange entries behind the Value base type, in the
        /// order they were added, and stays null until the first add or assignment.
        /// </summary>
        private List<Value> parameters;    
        private string mapThatICanUse;
        private string queryForMakingDataSet; //for embedded sql
        private string selectionFormula;
        private bool checkOurOidTable;
        private bool reportFileFoundInDb;
        private bool onlyMissingParameters;



        /// <summary>
        /// Every value set here equals the field's default: strings and collections null, flags
        /// false.
        /// </summary>
        public ReportSettings() {
            locationPath = null;
            dataSetReport = null;
            databaseName = null;
            userName = null;
            password = null;
            serverName = null;
            databaseNameForQuery = null;
            userNameForQuery = null;
            passwordForQuery = null;
            serverNameForQuery = null;
            xmlForParameter = null;
            contentFromDatabase = false;
            parameters = null;
            mapThatICanUse = null;
            queryForMakingDataSet = null;
            selectionFormula = null;
            checkOurOidTable = false;
            onlyMissingParameters = false;            
        }
        #endregion

        #region implementation of IReportSettings

        public string LocationPath
        {
            get { return locationPath; }
            set { locationPath = value; }
        }
            

        public DataSet DataSetReport
        {
            get { return this.dataSetReport; }
            set { dataSetReport = value; }
        }

        public string DatabaseName
        {
            get { return databaseName; }
            set { databaseName = value; }
        }

        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public string ServerName
        {
            get { return serverName; }
            set { serverName = value; }
        }

        public string DatabaseNameForQuery
        {
            get { return databaseNameForQuery; }
            set { databaseNameForQuery = value; }
        }

        public string UserNameForQuery
        {
            get { return userNameForQuery; }
            set { userNameForQuery = value; }
        }

        public string PasswordForQuery
        {
            get { return passwordForQuery; }
            set { passwordForQuery = value; }
        }

        public string ServerNameForQuery
        {
            get { return serverNameForQuery; }
            set { serverNameForQuery = value; }
        }
        

        public string XmlForParameter
        {
            get { return xmlForParameter; }
            set { xmlForParameter = value; }
        }

        public List<Value> ValueParameters
        {
            get { return parameters; }
            set { 
                // The assigned list is appended, so assigning two lists of three entries each
                // leaves six entries. A null value makes AddRange throw ArgumentNullException
                // after the empty list has already been created.
                List<Value> added = value;
                if (parameters == null)parameters = new List<Value>();
                parameters.AddRange(added);
            }

        }

        public bool ContentFromDatabase
        {
            get { return contentFromDatabase; }
            set { contentFromDatabase = value; }
        }

        public string MapThatICanUse
        {
            get { return mapThatICanUse; }
            set { mapThatICanUse = value; }
        }

        public string QueryForMakingDataSet
        {
            get { return queryForMakingDataSet; }
            set { queryForMakingDataSet = value; }
        }

        public string SelectionFormula
        {
            get { return selectionFormula; }
            set { selectionFormula = value; }
        }

        public bool CheckOurOidTable
        {
            get { return checkOurOidTable; }
            set { checkOurOidTable = value; }
        }

        public bool ReportFileFoundInDb
        {
            get { return reportFileFoundInDb; }
            set { reportFileFoundInDb = value; }
        }

        public bool OnlyMissingParameters
        {
            get { return onlyMissingParameters; }
            set { onlyMissingParameters = value; }
        }


        public void addDiscreteParameter(string parameterName, string parameterValue)
        {
            // Creates the list on first use. Names are not checked for duplicates, so the same
            // name can be added twice.
            if(parameters==null)parameters = new List<Value>();
            parameters.Add(new ParameterDiscrete(parameterName, parameterValue));
        }

        public void addRangeParameter(string parameterName, string parameterStart, string parameterEnd,
                                        bool parameterIncludeStart, bool parameterIncludeEnd,
                                        bool parameterNoLowerBound, bool parameterNoUpperBound) 
        {
            // Uses the same lazy creation as addDiscreteParameter and passes the seven arguments
            // to ParameterRange in the same order.
            if(parameters==null)parameters = new List<Value>();
            parameters.Add(new ParameterRange(parameterName,parameterStart,parameterEnd,
                                                parameterIncludeStart,parameterIncludeEnd,
                                                parameterNoLowerBound,parameterNoUpperBound));
        }

        public void DeleteParameter(int index)
        {
            // parameters is not checked for null, so this throws NullReferenceException if nothing
            // has been added yet. An index outside 0 to Count-1 throws
            // ArgumentOutOfRangeException.
            parameters.RemoveAt(index);
        }

        public void ClearParameter()
        {
            // Empties the list but keeps the instance, so ValueParameters afterwards returns an
            // empty list instead of null. Does nothing if no list exists yet.
            if(parameters!=null)parameters.Clear();
        }

        public void LoadDataSet(string xmlLocationPath)
        {
            // An existing DataSet is reused, so the rows read here are added to whatever it
            // already holds.
            if (dataSetReport == null) dataSetReport = new DataSet();
            // ReadXml without a mode uses XmlReadMode.Auto, which reads an inline schema or infers
            // one from the data. The using block disposes the reader even if reading throws.
            using (XmlReader reader = XmlReader.Create(xmlLocationPath, SafeXmlSettings()))
                dataSetReport.ReadXml(reader);

        }

        public void LoadDataSet(Stream stream)
        {
            if (dataSetReport == null) dataSetReport = new DataSet();
            // The DataSet is created before this check, so a null stream still leaves
            // DataSetReport non-null. XmlReadMode.ReadSchema then lets an inline schema in the
            // stream define the tables.
            if (stream == null) return;
            using (XmlReader reader = XmlReader.Create(stream, SafeXmlSettings()))
                dataSetReport.ReadXml(reader, XmlReadMode.ReadSchema);
        }
        #endregion

        /// <summary>
        /// Builds the reader settings that both LoadDataSet overloads share. DtdProcessing.Ignore
        /// skips DOCTYPE declarations instead of processing them, and a null XmlResolver stops the
        /// reader from fetching external entities or resources.
        /// </summary>
        private static XmlReaderSettings SafeXmlSettings()
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Ignore;
            settings.XmlResolver = null;
            return settings;
        }
                
    }

    

}
