/*
 * Declares the contract of a report engine that holds a Crystal Reports document along with its
 * print, export, list and source settings, two SQL connections and a UI language string, and runs
 * it through three Print overloads. The second connection is kept separate for queries.
 * SelectedAction has only a setter, so the chosen action can be assigned but not read back through
 * this interface.
 */
using System.Data.SqlClient;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;

namespace ReportProxy
{
    public interface IReportEngine
    {
        ReportDocument ReportDoc
        {
            get;
            set;
        }

        string SelectedUILanguage
        {
            get;
            set;
        }

        PrintSettings PrintSettings
        {
            get;
            set;
        }

        ExportSettings ExportSettings
        {
            get;
            set;
        }

        ReportListSettings ReportListSettings
        {
            get;
            set;
        }

        ReportSettings ReportSettings
        {
            get;
            set;
        }

        SqlConnection SqlConnection
        {
            get;
            set;
        }

        SqlConnection SqlConnectionForQuery
        {
            get;
            set;
        }

        ActionOfReport SelectedAction
        {
            set;
        }

        bool AllowUserInterfaces
        {
            get;
            set;
        }

        void Print(ActionOfReport action,bool show);

        void Print();

        void Print(bool show);
        
    }
}
