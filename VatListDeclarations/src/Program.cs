/*
 * Runs VatListDeclarationsForm, which loads, checks and exports declaration files, as the main
 * window until it closes.
 */
using System;
using System.Windows.Forms;

namespace VatListDeclarations
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new VatListDeclarationsForm());
        }
    }
}
