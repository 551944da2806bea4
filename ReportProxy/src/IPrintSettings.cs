namespace ReportProxy
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using System.Windows.Forms;

    /// <summary>
    /// This interface describes the print setttings of the report.
    /// </summary>
    public interface IPrintSettings
    {

        string PrinterName
        {
            get;
            set;
        }

        bool Collate
        {
            get;
            set;
        }

        /// <summary>
        /// Held as a short, so the largest number of copies that can be set is 32767.
        /// </summary>
        short NumberCopies
        {
            get;
            set;
        }


    }
}
