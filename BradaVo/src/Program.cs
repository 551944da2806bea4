using System;
using System.Windows.Forms;

namespace BradaVo
{
    static class Program
    {
        /// <summary>
        /// BradaVo.exe &lt;administration's XML file&gt; [NL|FR|EN] [feedback address]
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new frmMain(args));
        }

        /// <summary>
        /// The last length characters of value, or all of it when it is shorter.
        /// </summary>
        public static string Right(string value, int length)
        {
            return value.Length <= length ? value : value.Substring(value.Length - length);
        }
    }
}
