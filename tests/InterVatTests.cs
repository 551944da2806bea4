/*
 * Tests the InterVat converter, which turns one tab-separated declaration line into XML, and the
 * window that merges such files under one representative. Export writes a 64-column line to a
 * temporary file, Declaration and Amounts read back the declaration and its grid values, and
 * Dialogs answers the windows the converter opens.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using InterVat;
using Xunit;

namespace Tests
{
    public class InterVatTests
    {
        static readonly XNamespace Ns = "http://www.minfin.fgov.be/VATConsignment";
        static readonly XNamespace Common = "http://www.minfin.fgov.be/InputCommon";

        /// <summary>One tab-separated InterVat line: boxes 00, 03, 59 and 91 set, in cents.</summary>
        static string Export(int month, int quarter, int year, string vat = "0123456749", string name = "Brouwerij NV")
        {
            // Every column starts at 0, so any box not set below reads as zero.
            string[] columns = Enumerable.Repeat("0", 64).ToArray();
            // The first 23 columns hold declarer and representative identity, then quarter, month
            // and year at 16 to 18; a monthly period has quarter 0 and a quarterly one month 0.
            new[] { vat, name, "Kerkstraat 1", "9000", "Gent", "BE", "20240401120000", "0", "", "1", vat, name, "Kerkstraat 1", "9000", "Gent", "BE",
                quarter.ToString(), month.ToString(), year.ToString(), "0", "1", "0", "test" }.CopyTo(columns, 0);
            // Cents: 100000 comes out as grid 0 = 1000.00, 2100000 as grid 3 = 21000.00 and 21000
            // as grid 59 = 210.00.
            columns[23] = "100000";
            columns[26] = "2100000";
            columns[37] = "21000";
            // The December advance, offered as 1500 by the advance window.
            columns[52] = "150000";
            columns[53] = "09/123.45.67";
            columns[54] = "info@test.be";
            return Exports.Write(string.Join("\t", columns));
        }

        static XElement Declaration(string xml) => XDocument.Load(xml).Root.Element(Ns + "VATDeclaration");

        static string Amounts(XElement declaration) =>
            string.Join(" ", declaration.Element(Ns + "Data").Elements().Select(a => (string)a.Attribute("GridNumber") + "=" + a.Value));

        [Fact]
        public void ConvertWritesVatConsignment()
        {
            string txt = Export(3, 0, 2024);
            string xml = txt + ".xml";
            Assert.True(new VatDeclaration_2_0_7_XmlConverter("nl").Convert(txt, xml, true));

            // In this call the source text file is removed once the XML is written.
            Assert.False(File.Exists(txt));
            Assert.Equal("0123456749", (string)XDocument.Load(xml).Root.Element(Ns + "Representative").Element(Common + "RepresentativeID"));
            XElement declaration = Declaration(xml);
            Assert.Equal("3|2024", string.Join("|", declaration.Element(Ns + "Period").Elements().Select(e => e.Value)));
            Assert.Equal("0=1000.00 3=21000.00 59=210.00 71=0.00", Amounts(declaration));
            Assert.Equal("NO|YES", (string)declaration.Element(Ns + "Ask").Attribute("Restitution") + "|" + (string)declaration.Element(Ns + "Ask").Attribute("Payment"));
        }

        [Fact]
        public void DecemberAdvanceUnderTheGeneralRuleGoesIntoGrid91()
        {
            // Quarter 4 of 2019 opens the December advance window; the answer checks the 1500
            // offered, picks the general rule and raises it to 1750.
            string txt = Export(0, 4, 2019);
            using (new Dialogs((Action<Form>)(form =>
            {
                var advance = (AdvanceDecemberForm)form;
                Assert.Equal(1500m, advance.DecemberAdvanceAmount);
                ((RadioButton)form.Controls["radGeneralRule"]).Checked = true;
                advance.DecemberAdvanceAmount = 1750m;
            })))
                Assert.True(new VatDeclaration_2_0_7_XmlConverter("nl").Convert(txt, txt + ".xml", false));

            // The amount entered in the window, not the 1500 from the file, lands in grid 91,
            // written last.
            Assert.EndsWith("91=1750.00", Amounts(Declaration(txt + ".xml")));
        }

        [Fact]
        public void CancelledDecemberOrSaveWindowWritesNothingAndFrom2020ThereIsNoWindow()
        {
            string unsaved = Export(3, 0, 2024);
            // With an empty output path the first window is the save window; cancelling it returns
            // false and keeps the source.
            using (new Dialogs(DialogResult.Cancel))
                Assert.False(new VatDeclaration_2_0_7_XmlConverter("nl").Convert(unsaved, string.Empty, true));
            Assert.True(File.Exists(unsaved));


            // Month 12 of 2019 opens the December window; cancelling it stops the conversion, so
            // one window is shown and no XML is written.
            string txt = Export(12, 0, 2019);
            using (var dialogs = new Dialogs(DialogResult.Cancel))
            {
                Assert.False(new VatDeclaration_2_0_7_XmlConverter("nl").Convert(txt, txt + ".xml", true));
                Assert.Single(dialogs.Texts);
            }
            Assert.True(File.Exists(txt));
            Assert.False(File.Exists(txt + ".xml"));

            // From 2020 a fourth quarter opens no window and grid 91 is left out.
            txt = Export(0, 4, 2020);
            using (var dialogs = new Dialogs())
            {
                Assert.True(new VatDeclaration_2_0_7_XmlConverter("nl").Convert(txt, txt + ".xml", true));
                Assert.Empty(dialogs.Texts);
            }
            Assert.DoesNotContain("91=", Amounts(Declaration(txt + ".xml")));
        }

        [Fact]
        public void AShortRecordKeepsTheColumnsItHas()
        {
            var shortRecord = new VatDeclarationRecord();
            // Only two columns: the name is read and the missing year stays 0.
            shortRecord.Parse("0412345678\tOther");
            Assert.Equal("Other|0", shortRecord.DeclarerName + "|" + shortRecord.PeriodYear);
        }

        [Fact]
        public void MergeRenumbersTheTickedDeclarationsUnderTheRepresentative()
        {
            string[] files = new[] { Export(3, 0, 2024), Export(5, 0, 2024, "0412345678", "Andere BV"), Export(0, 4, 2020) }
                .Select(txt => { new VatDeclaration_2_0_7_XmlConverter("nl").Convert(txt, txt + ".xml", true); return txt + ".xml"; }).ToArray();
            string merged = Path.GetTempFileName() + ".xml";

            using (var form = new VATDeclarations_2_0_7("en", Path.GetTempPath()))
            {
                form.Show();
                form.Browse(files);
                form.Tick(0);
                // Ticking the first file fills the VAT number, formatted with BE and dots from
                // 0123456749.
                Assert.Equal("BE 0123.456.749", form.Find("txtVatNr").Text);
                form.Tick(2);

                // Refusal lists what blocks the merge: a missing phone number here, then an
                // invalid VAT number once the field is cleared.
                Assert.Contains("The phone number is not entered.", form.Refusal());
                form.Find("txtVatNr").Text = string.Empty;
                Assert.Contains("The VAT number is not valid.", form.Refusal());
                form.Find("txtVatNr").Text = "BE 0123.456.749";

                form.Find("txtPhone").Text = "+32 9 123 45 67";
                form.Find("txtEmail").Text = "info@test.be";
                // The answers go, in order, to a confirmation, the save dialog given the merged
                // path, and a last question answered No.
                form.Press("btnOK", DialogResult.Yes, merged, DialogResult.No);
            }

            XElement root = XDocument.Load(merged).Root;
            Assert.Equal("2", (string)root.Attribute("VATDeclarationsNbr"));
            Assert.Equal("+32 9 123 45 67", (string)root.Element(Ns + "Representative").Element(Common + "Phone"));
            // The two ticked declarations are renumbered 1 and 2; the first period value is the
            // month 3 of one and the quarter 4 of the other.
            Assert.Equal(new[] { "1:3", "2:4" }, root.Elements(Ns + "VATDeclaration")
                .Select(d => (string)d.Attribute("SequenceNumber") + ":" + d.Element(Ns + "Period").Elements().First().Value));
        }
    }
}
