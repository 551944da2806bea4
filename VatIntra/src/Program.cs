/*
 * Reads up to four command-line arguments, sets the UI culture from the first, and runs one of two
 * converter classes on the text file. It picks the class by whether today falls before a fixed
 * cut-off day.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;

namespace VatIntra
{
    static class Program
    {
        /// <summary>
        /// De hoofdingang voor de toepassing.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            string language = "nl";             // use dutch messages for error messages, unless specified otherwise
            string sourceFile = string.Empty;
            string destinationFile = string.Empty;
            bool  deleteTxtFile = true;         // default behaviour: delete the source file

            if (args.Length >= 1)
            {
                language = args[0].ToLower();
            }

            if (args.Length >= 2)
            {
                sourceFile = args[1];
            }

            if (args.Length >= 3)
            {
                destinationFile = args[2];
            }

            // Only a fourth argument equal to "FALSE", in any letter case, keeps the source file.
            // Any other value, or no fourth argument, leaves deletion on.
            if (args.Length >= 4 && args[3].ToUpper()=="FALSE")
            {
                deleteTxtFile = false;
            }
            
            
            // The culture name comes straight from the first argument. The Resources strings later
            // shown in message boxes are looked up for this UI culture.
            Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(language);

            if (DateTime.Today < new DateTime(2012,2,7))
            {
                VATIntra_1_3_0_XmlConverter converter = new VATIntra_1_3_0_XmlConverter();
                converter.Convert(sourceFile, destinationFile, deleteTxtFile);
            }
            else
            {
                VATIntra_2_0_7_XmlConverter converter = new VATIntra_2_0_7_XmlConverter();
                converter.Convert(sourceFile, destinationFile, deleteTxtFile);

            }
        }
    }
}
