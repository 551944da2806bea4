using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;

namespace AlternativeGeneralAccountsHistorics
{
	/// <summary>
	/// The preview window: the report in a report viewer, under the caption given.
	/// </summary>
	public class PrintPreviewForm : System.Windows.Forms.Form
	{
		public PrintPreviewForm(ReportDocument Report, string Caption)
		{
			CrystalReportViewer viewer = new CrystalReportViewer();
			viewer.Dock = DockStyle.Fill;
			viewer.ReportSource = Report;
			Text = Caption;
			ClientSize = new Size(640, 480);
			Controls.Add(viewer);
		}
	}
}
