/*
 * Starts a Windows Forms app: turns on visual styles, finds the entry assembly's folder, and runs
 * an InterVat.VATDeclarations_2_0_7 form built from "nl" and that folder.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

namespace InterVatDeclarationsUI
{
    public class Program
    {
        [STAThread]
        static void Main()
        {
            // Must run before any form or control is created, so it comes before the form is
            // constructed.
            Application.EnableVisualStyles();

            var entryAssembly = Assembly.GetEntryAssembly();
            var startupPath = Path.GetDirectoryName(entryAssembly.Location);

            var frm = new InterVat.VATDeclarations_2_0_7("nl", startupPath);
            Application.Run(frm);
        }
    }
}
