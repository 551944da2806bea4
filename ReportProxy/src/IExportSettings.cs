using CrystalDecisions.Shared;
using System.Windows.Forms;

namespace ReportProxy
{
    /// <summary>
    /// This class describes the export setttings of the report.
    /// </summary>
    public interface IExportSettings
    {
        /// <summary>
        /// The export type is held as a string, not as an ExportTypes value.
        /// </summary>
        string SelectedExportType { get;set;}

        string ExportFileLocation { get;set;}

        bool EnableSelectedExportType { get;set;}

        /// <summary>
        /// Get-only. Callers change the options through the set methods below, not by replacing the
        /// object.
        /// </summary>
        ExportOptions ExportOptions { get;}

        void setHtmlOptions();

        void setExcelOptions();

        void setPdfRtfWordOptions();

        
    }
}
