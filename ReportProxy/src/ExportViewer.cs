/*
 * Shows a save dialog built from two parallel arrays of export types and file filters, and writes
 * the chosen type and file name back into the ExportSettings it receives. The settings change only
 * when the user confirms with OK.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace ReportProxy
{
    /// <summary>
    /// The export dialog: a save dialog whose file types are the export types. When the type is
    /// fixed (EnableSelectedExportType false) only that type is offered.
    /// </summary>
    public class ExportViewer
    {
        /// <summary>
        /// The two arrays are matched by index; each type must sit at the same position as its
        /// filter.
        /// </summary>
        private static readonly string[] types = { "pdf", "xls", "rtf", "doc", "html" };
        private static readonly string[] filters = { "PDF (*.pdf)|*.pdf", "Excel (*.xls)|*.xls", "Rich Text (*.rtf)|*.rtf", "Word (*.doc)|*.doc", "HTML (*.html)|*.html" };

        public ExportViewer(string selectedUILanguage)
        {
            // Sets the UI culture for the whole calling thread, not only for this dialog.
            Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(selectedUILanguage);
        }

        public DialogResult Show_ExportSet(ExportSettings exportSettings)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            // Gives -1 when the type is not listed or differs in case.
            int selected = Array.IndexOf(types, exportSettings.SelectedExportType);
            if (exportSettings.EnableSelectedExportType)
            {
                saveFileDialog.Filter = string.Join("|", filters);
                // FilterIndex counts from 1: "xls" (index 1) gives 2, and an unknown type falls
                // back to 1, the PDF filter.
                saveFileDialog.FilterIndex = Math.Max(selected, 0) + 1;
            }
            else
            {
                // With the type fixed, an unlisted type makes the index -1, and reading the array
                // with it throws.
                saveFileDialog.Filter = filters[selected];
            }
            DialogResult result = saveFileDialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                if (exportSettings.EnableSelectedExportType)
                    exportSettings.SelectedExportType = types[saveFileDialog.FilterIndex - 1];
                exportSettings.ExportFileLocation = saveFileDialog.FileName;
            }
            return result;
        }
    }
}
