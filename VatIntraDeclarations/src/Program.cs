/*
 * Runs a VatIntra_1_3_0_DeclarationsForm as the main window until it is closed.
 */
using System;
using System.Windows.Forms;

namespace VatIntraDeclarations
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new VatIntra_1_3_0_DeclarationsForm());
        }
    }
}
