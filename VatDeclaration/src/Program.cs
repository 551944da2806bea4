using System;
using System.Text;
using System.Windows.Forms;
using InterVat;

namespace VatDeclaration
{
    static class Program
    {
        /// <summary>
        /// De ingang van de applicatie
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Default landcode = "nl"
            string countryCode = "nl";
            // Default xml bestandspad = string.Empty
            string xmlFile = string.Empty;
            // Default xsd bestandspad = string.Empty
            string xsdFile = string.Empty;
            // Default askToUpload  = true
            bool askToUpload = true;

            // Arguments are positional: country code, xml path, xsd path, upload flag. Any missing
            // argument keeps the default set above.
            if (args.Length >= 1)
            {
                // Lowercased so the country code is matched the same whatever case the user typed.
                countryCode = args[0].ToLower();
            }

            if (args.Length >= 2)
            {
                xmlFile = args[1];
            }

            if (args.Length >= 3)
            {
                xsdFile = args[2];
            }

            // Only the text "false", in any case, turns off the upload question. Any other fourth
            // argument leaves it on.
            if (args.Length >= 4 && args[3].ToUpper() == "FALSE")
            {
                askToUpload = false;            
            }

            // Indien nog voor het einde van de eerste afkondigingsperiode van de nieuwe XSD, dan kan de oude XSD
            // gebruikt worden.
            if (DateTime.Today < new DateTime(2012, 2, 7))
            {
                // Before the cutover date the 1.6.0 converter is used, and no upload handler is
                // attached to it.
                VatDeclaration_1_6_0_XmlConverter convertor = new VatDeclaration_1_6_0_XmlConverter(countryCode);
                convertor.Convert(xmlFile, xsdFile, askToUpload);
            }
            // Indien na de eerste afkondigingsperiode van de nieuwe XSD
            else
            {
                VatDeclaration_2_0_7_XmlConverter convertor = new VatDeclaration_2_0_7_XmlConverter(countryCode);
                // Handle event
                convertor.OnAskToUploadFile += convertor_OnAskToUploadFile;
                convertor.Convert(xmlFile, xsdFile, askToUpload);
            }
        }

        static bool convertor_OnAskToUploadFile(string message, string caption)
        {
            // Open form to let message boxes display topmost.
            Form form = new Form();
            form.Size = new System.Drawing.Size(1, 1);
            form.StartPosition = FormStartPosition.Manual;
            System.Drawing.Rectangle workingArea = SystemInformation.VirtualScreen;
            form.Location = new System.Drawing.Point(workingArea.Bottom + 10, workingArea.Right + 10);
            form.Show();
            form.Focus();
            form.BringToFront();
            // A 1x1 topmost owner form is shown so the message box opens in front of other
            // windows.
            form.TopMost = true;

            DialogResult result = MessageBox.Show(form, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            // The owner form is disposed once the box closes. Only Yes returns true.
            form.Dispose();

            if (result == DialogResult.Yes)
            {
                return true;
            }

            return false;
        }
    }
}
