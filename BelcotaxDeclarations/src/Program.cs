/*
 * Runs a BelcotaxDeclarationsForm as the main window until it closes.
 */
using System;
using System.Windows.Forms;

namespace BelcotaxDeclarations
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new BelcotaxDeclarationsForm());
        }
    }
}
