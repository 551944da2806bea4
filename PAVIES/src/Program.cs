using System;
using System.Windows.Forms;

namespace PAVIES
{
    /// <summary>Starts as a Visual Basic application whose start window is frmVIES.</summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new frmVIES());
        }
    }
}
