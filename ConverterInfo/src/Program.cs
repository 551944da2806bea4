/*
 * Runs the Windows Forms message loop until the ConverterInfoForm it opens is closed.
 */
using System;
using System.Windows.Forms;

namespace ConverterInfo
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new ConverterInfoForm());
        }
    }
}
