/*
 * Opens a window of 640 × 480 that fills with a report viewer showing the given report, with the
 * report's name as its title.
 */
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;

namespace ReportProxy
{
    /// <summary>
    /// The preview window: the report in a report viewer.
    /// </summary>
    public class Preview : Form
    {
        public Preview(string selectedUILanguage, ReportDocument report)
        {
            // Sets the UI culture for the whole calling thread before the viewer is created.
            Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(selectedUILanguage);
            CrystalReportViewer viewer = new CrystalReportViewer();
            viewer.Dock = DockStyle.Fill;
            viewer.ReportSource = report;
            Text = report.Name;
            ClientSize = new Size(640, 480);
            Controls.Add(viewer);
        }
    }
}
