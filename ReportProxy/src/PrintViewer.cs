/*
 * Opens a print dialog preset from the PrintSettings and copies the printer, number of copies and
 * collation back into them, but only when the user confirms with OK.
 */
using System.Windows.Forms;

namespace ReportProxy
{
    /// <summary>
    /// The print dialog: printer, number of copies and collation, kept in the print settings.
    /// </summary>
    public class PrintViewer
    {
        public DialogResult Show_PrintSet(PrintSettings printSettings)
        {
            PrintDialog printDialog = new PrintDialog();
            printDialog.PrinterSettings = new System.Drawing.Printing.PrinterSettings();
            printDialog.PrinterSettings.PrinterName = printSettings.PrinterName;
            printDialog.PrinterSettings.Copies = printSettings.NumberCopies;
            printDialog.PrinterSettings.Collate = printSettings.Collate;
            DialogResult result = printDialog.ShowDialog();
            // On Cancel the settings stay exactly as they were passed in.
            if (result == DialogResult.OK)
            {
                printSettings.PrinterName = printDialog.PrinterSettings.PrinterName;
                printSettings.NumberCopies = printDialog.PrinterSettings.Copies;
                printSettings.Collate = printDialog.PrinterSettings.Collate;
            }
            return result;
        }
    }
}
