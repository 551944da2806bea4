// Stand-in for CrystalDecisions.Windows.Forms (Crystal Reports): the viewer shows the report it
// is given as text.
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : TextBox
    {
        private object reportSource;

        public CrystalReportViewer()
        {
            Multiline = true;
            ReadOnly = true;
            ScrollBars = ScrollBars.Both;
        }

        public object ReportSource
        {
            get { return reportSource; }
            set
            {
                reportSource = value;
                Text = (value as ReportDocument)?.Render().Replace("\n", "\r\n").Replace("\r\r", "\r");
            }
        }
    }
}
