using System;
using System.Threading;
using System.Globalization;

namespace VatList
{
    /// <summary>
    /// Arguments are positional: language, text file, XML file, delete flag. Missing trailing ones
    /// fall back to "nl", empty paths and deleting the text file.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // call this exe with the following arguments
            // _languageCode        ex: "nl"  / "fr" / "en" / "de"
            // _txtFileName         ex: "d:\btw\10R_000000000_201711.txt"
            // _xmlFileName         ex: "d:\btw\10R_000000000_201711.xml"
            // _deleteTxtFile =     ex: "true" / "false"

            string languageCode = "nl";
            string txtFileName = String.Empty;
            string xmlFileName = String.Empty;
            bool deleteTxtFile = true;

            if (args.Length >= 1)
            {
                languageCode = args[0].ToLower();
            }
            if (args.Length >= 2)
            {
                txtFileName = args[1];
            }
            if (args.Length >= 3)
            {
                xmlFileName = args[2];
            }
            if (args.Length >= 4)
            {
                // Only a case-insensitive "false" keeps the text file. Any other value deletes it.
                if (args[3].ToUpper() == "FALSE")
                {
                    deleteTxtFile = false;
                }
            }

            // The UI culture selects the localized resource strings. An unknown code makes
            // CreateSpecificCulture throw before any conversion runs.
            Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(languageCode);
            VATListingXmlConverter converter = new VATListingXmlConverter();
            converter.Convert(txtFileName, xmlFileName, deleteTxtFile);
        }
    }
}
