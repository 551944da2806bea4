/*
 * Builds a fixed-width client listing: a declarer, two clients and a closing 999999 record with a
 * comment. It converts the listing to XML and checks the counts, sums and each client's values.
 * Another test checks the single message shown for a missing export.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using VatList;
using Xunit;
using static Tests.Exports;

namespace Tests
{
    public class VatListTests
    {
        static readonly XNamespace Ns = "http://www.minfin.fgov.be/ClientListingConsignment";

        /// <summary>
        /// Turnover and VAT amount are 13 digits with two implied decimals; 0000000050050 becomes
        /// 500.50.
        /// </summary>
        static string Client(int seq, string vat, string turnover, string vatAmount) =>
            seq.ToString("000000") + F("Klant", 200) + F("Straat", 200) + F("2000 Antwerpen", 200) + "BE" + F(vat, 10) + turnover + vatAmount;

        /// <summary>A listing of two clients by the given declarer.</summary>
        internal static string Export(string vat = "0123456749") => Write(
            "000000" + F("Brouwerij NV", 200) + F("Kerkstraat 1", 200) + F("9000", 4) + F("Gent", 196) + "BE" + F(vat, 10) + "2024" + F("09/123.45.67", 20) + "info@test.be",
            Client(1, "0987654321", "0000000100000", "0000000021000"),
            Client(2, "0412345678", "0000000050050", "0000000010511"),
            "999999" + F("", 32) + F("comment", 2000));

        [Fact]
        public void ConvertWritesClientListingWithSummedTotals()
        {
            string txt = Export();
            string xml = txt + ".xml";
            using (new Dialogs())
                new VATListingXmlConverter().Convert(txt, xml, false);

            Assert.True(File.Exists(txt));
            XElement listing = XDocument.Load(xml).Root.Element(Ns + "ClientListing");
            // The sums are 1000.00 + 500.50 = 1500.50 turnover and 210.00 + 105.11 = 315.11 VAT.
            Assert.Equal("2|1500.50|315.11", string.Join("|", new[] { "ClientsNbr", "TurnOverSum", "VATAmountSum" }.Select(a => (string)listing.Attribute(a))));
            Assert.Equal("2024", (string)listing.Element(Ns + "Period"));
            Assert.Equal(new[] { "0987654321|1000.00|210.00", "0412345678|500.50|105.11" },
                listing.Elements(Ns + "Client").Select(c => string.Join("|", c.Elements().Select(e => e.Value))));
        }

        [Fact]
        public void MissingExportOnlySaysSo()
        {
            // A temporary name deleted at once gives a path with no file, so the last check shows
            // that no XML was created.
            string xml = Path.GetTempFileName();
            File.Delete(xml);
            using (var dialogs = new Dialogs())
            {
                new VATListingXmlConverter().Convert("no-such-export.txt", xml, true);
                Assert.Equal("VatList.exe could not find the file: 'no-such-export.txt'", Assert.Single(dialogs.Texts));
            }
            Assert.False(File.Exists(xml));
        }
    }
}
