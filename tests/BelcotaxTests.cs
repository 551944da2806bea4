/*
 * Tests the conversion of a tab-separated Belcotax export to XML and the form that merges
 * converted declarations. Export writes a declarer line and numbered fiche lines to a file through
 * Exports.Write and returns its path. Converted runs BelcotaxXmlConverter on such a file and
 * returns the XML path, which the form tests load through Browse. Private state (fichesTotal,
 * dtDeclaration) is read by reflection to check grouping and to set divisions straight in the
 * declaration table.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Belcotax;
using BelcotaxDeclarations;
using Xunit;

namespace Tests
{
    public class BelcotaxTests
    {
        /// <summary>A Belcotax export: the declarer line, then fiche lines with their total amount in cents.</summary>
        internal static string Export(string companyNumber, string year, params (string receiverType, string nationalNumber, string name, string zip, string city, string country, int total)[] fiches)
        {
            // The company number fills the last two declarer fields; the year is the income year
            // that the merge later compares.
            var lines = new List<string> { string.Join("\t", "000000", year, "15/01/2025", "Brouwerij NV", "Kerkstraat 1", "9000", "Gent", "09 123 45 67", "09 123 45 68", "Jan Peeters", "1", "info@test.be", companyNumber, companyNumber) };
            int sequence = 1;
            foreach (var f in fiches)
                lines.Add(string.Join("\t", sequence++, "1", f.receiverType, f.nationalNumber, f.name, "Piet", "", "Markt 1", f.zip, f.city, f.country, "", "", "Architect", "", "", "0", "0", "0", "0", f.total, "0", ""));
            return Exports.Write(lines.ToArray());
        }

        /// <summary>
        /// The two Peeters fiches share an address and sum to 14000; Societe SA is a foreign
        /// receiver with a national number; Janssens alone totals 5000.
        /// </summary>
        static readonly (string, string, string, string, string, string, int)[] Fiches =
        {
            ("1", "", "Peeters", "9000", "Gent", "", 8000),
            ("1", "", "Peeters", "9000", "Gent", "", 6000),
            ("2", "FR12345678901", "Societe SA", "75001", "Paris", "FR", 20000),
            ("1", "", "Janssens", "2000", "Antwerpen", "", 5000),
        };

        [Fact]
        public void ConvertWritesTheFichesOfTheGroupsThatReachTheThreshold()
        {
            string txt = Export("0123456749", "2024", Fiches);
            string xml = txt + ".xml";
            // With true the source file is gone after an XML is written, as the next assertion
            // checks; when nothing is written it stays (see the low totals below).
            new BelcotaxXmlConverter().Convert(txt, xml, true);

            Assert.False(File.Exists(txt));
            XElement[] fiches = XDocument.Load(xml).Descendants("Fiche28150").ToArray();
            // Janssens (5000) is left out. The Belgian receiver has its postcode in f2016 and
            // country 0. The French one leaves f2016 empty, has country 111 and its postcode in
            // f2112.
            Assert.Equal(new[] { "Peeters|9000|0|14000", "Societe SA||111|20000" },
                fiches.Select(f => string.Join("|", (string)f.Element("f2013_naam"), (string)f.Element("f2016_postcodebelgisch"), (string)f.Element("f2018_landwoonplaats"), (string)f.Element("f50_2064_totaal"))));
            Assert.Equal("75001", (string)fiches[1].Element("f2112_buitenlandspostnummer"));
            // The control total counts only the written fiches: 14000 + 20000 = 34000.
            Assert.Equal("34000", XDocument.Load(xml).Descendants("r8012_controletotaal").Single().Value);
        }

        [Fact]
        public void GroupingIsByAddressOrNationalNumberAndSmallGroupsGiveNoFile()
        {
            var converter = new BelcotaxXmlConverter();
            var txt = new TxtBelcotax();
            // The extra Societe SA fiche has another zip and city but the same national number, so
            // it joins that group: 20000 + 100 = 20100.
            txt.Parse(Export("0123456749", "2024", Fiches.Concat(new[] { ("2", "FR12345678901", "Societe SA", "75002", "Paris 2", "FR", 100) }).ToArray()));
            converter.TotalizeFiches(txt.Fiches);
            var totals = (List<Fiche28150Record>)typeof(BelcotaxXmlConverter).GetField("fichesTotal", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(converter);
            // Groups keep the order they first appear in, and Janssens's 5000 is still here, so
            // the threshold only acts in Convert.
            Assert.Equal(new[] { "Peeters:14000", "Societe SA:20100", "Janssens:5000" }, totals.Select(f => f.Name + ":" + f.TotalAmount));

            // 12499 is too little both as one fiche and as 8000 + 4499 in one group, so the
            // threshold is on the group total.
            foreach (string low in new[]
            {
                Export("0123456749", "2024", ("1", "", "Janssens", "2000", "Antwerpen", "", 12499)),
                Export("0123456749", "2024", ("1", "", "Janssens", "2000", "Antwerpen", "", 8000), ("1", "", "Janssens", "2000", "Antwerpen", "", 4499)),
            })
            {
                using (var dialogs = new Dialogs())
                {
                    new BelcotaxXmlConverter().Convert(low, low + ".xml", true);
                    // The only dialog is the message that there is nothing to declare; the source
                    // file is kept and no XML is created.
                    Assert.Contains("There are no transactions", Assert.Single(dialogs.Texts));
                }
                Assert.True(File.Exists(low));
                Assert.False(File.Exists(low + ".xml"));
            }
        }

        [Fact]
        public void CompanyNumberCheckIsMod97OverTheFirstEightDigits()
        {
            // The last two digits are 97 minus the first eight mod 97: 01234567 mod 97 = 48 and 97
            // - 48 = 49; 12345678 mod 97 = 3, giving 94. Dots are ignored, an empty number passes,
            // a wrong check (48) or nine digits fail.
            Assert.True(BelcotaxDeclarationsForm.ValidCompanyNumber("0123456749"));
            Assert.True(BelcotaxDeclarationsForm.ValidCompanyNumber("1234567894"));
            Assert.True(BelcotaxDeclarationsForm.ValidCompanyNumber("0123.456.749"));
            Assert.True(BelcotaxDeclarationsForm.ValidCompanyNumber(string.Empty));
            Assert.False(BelcotaxDeclarationsForm.ValidCompanyNumber("0123456748"));
            Assert.False(BelcotaxDeclarationsForm.ValidCompanyNumber("012345674"));
        }

        static string Converted(string companyNumber, string year)
        {
            string txt = Export(companyNumber, year, Fiches);
            new BelcotaxXmlConverter().Convert(txt, txt + ".xml", true);
            return txt + ".xml";
        }

        static DataTable Declarations(Form form) =>
            (DataTable)typeof(BelcotaxDeclarationsForm).GetField("dtDeclaration", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        [Fact]
        public void MergeCopiesTheTickedDeclarationsWithTheirDivisions()
        {
            string merged = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            using (var form = new BelcotaxDeclarationsForm())
            {
                form.Show();
                // Two files share company 0123456749; ticking rows 0 and 2 picks those, and the
                // form takes its company number and country BE from them.
                form.Browse(Converted("0123456749", "2024"), Converted("0412345678", "2024"), Converted("0123456749", "2024"));
                form.Tick(0, 2);
                Assert.Equal("0123456749|BE", form.Find("txtCompanyNumber").Text + "|" + form.Find("lkeCountry").Text);

                DataTable declarations = Declarations(form);
                // With no division entered the merge is refused; then rows 0 and 2 both set to 1
                // are refused as duplicates.
                Assert.Contains("A division is not entered.", form.Refusal());
                declarations.Rows[0]["Division"] = "1";
                declarations.Rows[1]["Division"] = "2";
                declarations.Rows[2]["Division"] = "1";
                Assert.Contains("The column 'Division' contains values that are not unique.", form.Refusal());
                declarations.Rows[2]["Division"] = "3";
                // Press clicks OK and answers the dialogs that follow in turn: Yes, the target
                // path, then No.
                form.Press("btnOK", DialogResult.Yes, merged, DialogResult.No);
            }

            XElement sending = XDocument.Load(merged).Root.Element("Verzending");
            Assert.Equal("0123456749", (string)sending.Element("v0024_nationaalnr"));
            // There is one a1007 division for each ticked declaration (1 and 3), and each one's
            // two written fiches (Peeters, Societe SA) carry that division; row 1, with division
            // 2, is not merged.
            Assert.Equal(new[] { "1", "3" }, sending.Descendants("a1007_division").Select(d => d.Value));
            Assert.Equal(new[] { "1", "1", "3", "3" }, sending.Descendants("f2007_division").Select(d => d.Value));
        }

        [Fact]
        public void AnUnreadableFileIsReportedAndMergeRefusesNoTickAndMixedIncomeYears()
        {
            string unreadable = Path.GetTempFileName() + ".xml";
            File.WriteAllText(unreadable, "<Verzendingen><Verzending/></Verzendingen>");
            using (var form = new BelcotaxDeclarationsForm())
            {
                form.Show();
                // The file holds an empty Verzending; browsing to it is answered with OK and adds
                // no row, as the count of two after the two readable files shows.
                form.Press("btnBrowse", unreadable, DialogResult.OK);
                form.Browse(Converted("0123456749", "2024"), Converted("0123456749", "2023"));
                Assert.Equal(2, Declarations(form).Rows.Count);
                Assert.Contains("No sending is checked.", form.Refusal());
                form.Tick(0, 1);
                // Divisions are filled so the refusal cannot come from a missing division; the two
                // files differ only in income year.
                Declarations(form).Rows[0]["Division"] = "1";
                Declarations(form).Rows[1]["Division"] = "2";
                Assert.Contains("The checked sendings are of different income years.", form.Refusal());
            }
        }
    }
}
