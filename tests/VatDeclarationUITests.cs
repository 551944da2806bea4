/*
 * Fills the declaration tool's fields as a user types them, exports one XML file and reads it
 * back, then opens the merge window from the same tool.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using InterVat;
using VatDeclarationUI;
using Xunit;

namespace Tests
{
    public class VatDeclarationUITests
    {
        [Fact]
        public void ExportWritesTheEnteredDeclarationAndDeclarationsOpensTheMergeWindow()
        {
            XNamespace ns = "http://www.minfin.fgov.be/VATConsignment";
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            using (var tool = new InterVatTool())
            {
                tool.Show();
                tool.Find("txtYear").Text = "2024";
                tool.Find("txtBox54").Text = "2100";
                tool.Find("txtXmlPath").Text = folder;
                tool.Find("txtXmlFileName").Text = "one.xml";
                ((Button)tool.Find("btnExport")).PerformClick();

                XElement declaration = XDocument.Load(Path.Combine(folder, "one.xml")).Root.Element(ns + "VATDeclaration");
                // Only the year is entered, and the period is written as 12 and 2024.
                Assert.Equal("12|2024", string.Join("|", declaration.Element(ns + "Period").Elements().Select(e => e.Value)));
                // The entered 2100 is written to grid 54 as 21.00, with two implied decimals.
                Assert.Equal("21.00", declaration.Element(ns + "Data").Elements().Single(a => (string)a.Attribute("GridNumber") == "54").Value);

                ((Button)tool.Find("btnDeclarations")).PerformClick();
                // The click leaves the merge window open without blocking, so it is found among
                // the open forms and closed before the tool is disposed.
                Form merge = Application.OpenForms.OfType<VATDeclarations_2_0_7>().Single();
                merge.Close();
            }
        }
    }
}
