/*
 * Declares the source side of a report: a file path or loaded DataSet, one set of connection
 * details for the report and a second for queries, a list of Value parameters, a query, a
 * selection formula and several flags. Parameters are added through the two add methods and
 * removed by index or all at once. LoadDataSet fills DataSetReport from XML read from a path or a
 * stream. LocationOfReports names the two places a report can come from.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace ReportProxy
{
    public interface IReportSettings
    {
        string LocationPath
        {
            get;
            set;
        }

        DataSet DataSetReport
        {
            get;
            set;
        }

        string DatabaseName
        {
            get;
            set;
        }

        string UserName
        {
            get;
            set;
        }

        string Password
        {
            get;
            set;
        }

        string ServerName
        {
            get;
            set;
        }

        string DatabaseNameForQuery
        {
            get;
            set;
        }

        string UserNameForQuery
        {
            get;
            set;
        }

        string PasswordForQuery
        {
            get;
            set;
        }

        string ServerNameForQuery
        {
            get;
            set;
        }

        string XmlForParameter
        {
            get;
            set;
        }

        /// <summary>
        /// In ReportSettings, assigning this appends to the current list instead of replacing it.
        /// </summary>
        List<Value> ValueParameters
        {
            get;
            set;
        }

        bool ContentFromDatabase
        {
            get;
            set;
        }

        string MapThatICanUse
        {
            get;
            set;
        }

        string QueryForMakingDataSet
        {
            get;
            set;
        }

        string SelectionFormula
        {
            get;
            set;
        }

        bool CheckOurOidTable
        {
            get;
            set;
        }

        bool ReportFileFoundInDb
        {
            get;
            set;
        }

        bool OnlyMissingParameters
        {
            get;
            set;
        }

        /// <summary>
        /// Adds one single-valued parameter under the given name.
        /// </summary>
        void addDiscreteParameter(
            string parameterName,
            string parameterValue);

        /// <summary>
        /// Adds a range parameter; the two NoBound flags leave either end open, as
        /// ParameterRange.DisplayName renders it.
        /// </summary>
        void addRangeParameter(
            string parameterName,
            string parameterStart,
            string parameterEnd,
            bool parameterIncludeStart,
            bool parameterIncludeEnd,
            bool parameterNoLowerBound,
            bool parameterNoUpperBound);

        /// <summary>
        /// The index is a position in ValueParameters.
        /// </summary>
        void DeleteParameter(int index);

        void ClearParameter();

        /// <summary>
        /// Both overloads read XML into DataSetReport, creating the DataSet first if none exists.
        /// </summary>
        void LoadDataSet(string xmlLocationPath);

        void LoadDataSet(Stream stream);

    }

    public enum LocationOfReports
    {
        xml,
        database
    }
}
