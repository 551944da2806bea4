/*
 * Checks the merge windows of the VatIntra and VatList listings and the VAT number check they
 * share with the InterVat merge window. Each merge test converts three exports to XML, loads them,
 * ticks two, checks the fields filled from the ticked files and one refusal, then presses OK and
 * reads the merged file back.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using InterVat;
using VatIntraDeclarations;
using VatListDeclarations;
using Xunit;
using static Tests.Exports;

namespace Tests
{
    public class ListingMergeTests
    {
        static string Merged() => Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");

        [Fact]
        public void VatIntraMergeJoinsTheTickedListingsUnderOneAgent()
        {
            // The first and third listings share a VAT number, and those two are the ones ticked.
            string[] files = new[] { "0123456749", "0412345678", "0123456749" }.Select(vat =>
            {
                string txt = Write(VatIntraTests.Declarer("032024", vat), VatIntraTests.Client(1, "FR", "12345678901", "L", "0000000012345", "000000"), VatIntraTests.Sum("0000000012345", 1));
                new VatIntra.VATIntra_1_3_0_XmlConverter().Convert(txt, txt + ".xml", true);
                return txt + ".xml";
            }).ToArray();
            string merged = Merged();

            using (var form = new VatIntra_1_3_0_DeclarationsForm())
            {
                form.Show();
                form.Browse(files);
                form.Tick(0, 2);
                // The city field holds postcode and city run together.
                Assert.Equal("BE 0123.456.749|Brouwerij NV|9000Gent", form.Find("txtVATNumber").Text + "|" + form.Find("txtName").Text + "|" + form.Find("txtCity").Text);

                form.Find("txtStreet").Text = string.Empty;
                Assert.Contains("The street is not entered.", form.Refusal());
                form.Find("txtStreet").Text = "Kerkstraat 1";
                form.Press("btnOK", DialogResult.Yes, merged, DialogResult.No);
            }

            XNamespace ns = "http://www.minfin.fgov.be/VatIntra";
            XElement root = XDocument.Load(merged).Root;
            // DecNumber counts the two ticked listings, and VATNum is the bare number after BE
            // with no spaces or dots.
            Assert.Equal("2", (string)root.Element(ns + "AgentRepr").Attribute("DecNumber"));
            Assert.Equal("BE0123456749", (string)root.Element(ns + "AgentRepr").Element(ns + "CompanyInfo").Element(ns + "VATNum"));
            Assert.Equal(new[] { "1", "2" }, root.Elements(ns + "DeclarantList").Select(d => (string)d.Attribute("SequenceNum")));
        }

        [Fact]
        public void VatListMergeRenumbersTheTickedListings()
        {
            string[] files = new[] { "0123456749", "0123456749", "0412345678" }.Select(vat =>
            {
                string txt = VatListTests.Export(vat);
                using (new Dialogs())
                    new VatList.VATListingXmlConverter().Convert(txt, txt + ".xml", true);
                return txt + ".xml";
            }).ToArray();
            string merged = Merged();

            using (var form = new VatListDeclarationsForm())
            {
                form.Show();
                form.Browse(files);
                // The first two, with the same VAT number, are ticked.
                form.Tick(0, 1);
                Assert.Equal("BE 0123.456.749|9000", form.Find("txtVATNumber").Text + "|" + form.Find("txtZipCode").Text);

                form.Find("txtZipCode").Text = string.Empty;
                Assert.Contains("The postcode is not entered.", form.Refusal());
                form.Find("txtZipCode").Text = "9000";
                form.Find("txtPhone").Text = "09 123 45 67";
                form.Find("txtEmail").Text = "info@test.be";
                form.Press("btnOK", DialogResult.Yes, merged, DialogResult.No);
            }

            XNamespace ns = "http://www.minfin.fgov.be/ClientListingConsignment";
            XElement root = XDocument.Load(merged).Root;
            Assert.Equal("2", (string)root.Attribute("ClientListingsNbr"));
            Assert.Equal(new[] { "1", "2" }, root.Elements(ns + "ClientListing").Select(l => (string)l.Attribute("SequenceNumber")));
            // Each ClientListing inherits the namespace rather than declaring it again.
            Assert.DoesNotContain("<ClientListing xmlns", File.ReadAllText(merged));
        }

        [Fact]
        public void EveryMergeWindowChecksTheVatNumberMod97()
        {
            using (var interVat = new VATDeclarations_2_0_7("en", Path.GetTempPath()))
            using (var vatIntra = new VatIntra_1_3_0_DeclarationsForm())
            using (var vatList = new VatListDeclarationsForm())
            {
                // The three windows' checks run against the same cases.
                foreach (var check in new System.Func<string, bool>[] { interVat.ValidVatNumber, vatIntra.ValidVatNumber, vatList.ValidVatNumber })
                {
                    // The last two digits are 97 minus the first eight modulo 97: 1234567 mod 97
                    // is 48 and 97 - 48 = 49, and 12345678 mod 97 is 3, giving 94.
                    Assert.True(check("BE 0123.456.749"));
                    Assert.True(check("BE 1234.567.894"));
                    // An empty number is accepted.
                    Assert.True(check(string.Empty));
                    // A wrong check digit or a missing digit fails.
                    Assert.False(check("BE 0123.456.748"));
                    Assert.False(check("BE 0123.456.74"));
                }
            }
        }
    }
}
