/*
 * Builds fixed-width intra-community exports record by record (a declarer, clients, then a 999999
 * sum record), writes them to a temporary file and converts it to XML. The first test reads the
 * result back. The second shows that with no clients no XML is written and the export is kept.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using VatIntra;
using Xunit;
using static Tests.Exports;

namespace Tests
{
    public class VatIntraTests
    {
        static readonly XNamespace Ns = "http://www.minfin.fgov.be/IntraConsignment";
        static readonly XNamespace Common = "http://www.minfin.fgov.be/InputCommon";

        /// <summary>
        /// The declarer record starts with sequence 000000; the second argument to each F call is a
        /// field width, and the period is inserted as given.
        /// </summary>
        internal static string Declarer(string period, string vat = "0123456749") =>
            "000000" + F("Brouwerij NV", 200) + F("Kerkstraat 1", 200) + F("9000", 4) + F("Gent", 196) + "B " + F(vat, 10)
            + F("", 16) + period + "E" + "0001" + F("+32 (0)9/123.45.67", 20) + "info@test.be";

        /// <summary>
        /// The client record holds a six-digit sequence, name, street, city, country, number, a
        /// one-letter code, a 13-character amount that may end in a minus sign, and a period.
        /// </summary>
        internal static string Client(int seq, string country, string vat, string code, string amount, string period) =>
            seq.ToString("000000") + F("Klant", 200) + F("Straat", 200) + F("75001 Paris", 200) + country + F(vat, 12) + code + amount + period;

        /// <summary>
        /// The sum record holds 999999, the declarer's number, the total and a six-digit client
        /// count.
        /// </summary>
        internal static string Sum(string total, int clients) => "999999" + F("", 84) + "BE0123456749" + "   " + total + clients.ToString("000000");

        [Fact]
        public void ConvertWritesIntraConsignment()
        {
            // Amounts carry two implied decimals: 0000000012345 is 123.45, 000000000500- is -5.00,
            // and the sum 0000000011845 is their total, 118.45.
            string txt = Write(Declarer("322024"),
                Client(1, "FR", "12345678901", "L", "0000000012345", "000000"),
                Client(2, "DE", "123456789", "S", "000000000500-", "122023"),
                Sum("0000000011845", 2));
            string xml = txt + ".xml";
            // With true, a successful conversion removes the export, as the next check shows.
            using (new Dialogs())
                new VATIntra_2_0_7_XmlConverter().Convert(txt, xml, true);

            Assert.False(File.Exists(txt));
            XElement root = XDocument.Load(xml).Root;
            Assert.Equal("BE", (string)root.Element(Ns + "Representative").Element(Common + "RepresentativeID").Attribute("issuedBy"));
            XElement listing = root.Element(Ns + "IntraListing");
            // The phone keeps only the plus sign and digits, so "+32 (0)9/123.45.67" becomes
            // +32091234567.
            Assert.Equal("+32091234567", (string)listing.Element(Ns + "Declarant").Element(Common + "Phone"));
            Assert.Equal("2", (string)listing.Attribute("ClientsNbr"));
            Assert.Equal("118.45", (string)listing.Attribute("AmountSum"));
            // The declarer period 322024 is written as 2 and 2024.
            Assert.Equal("2|2024", string.Join("|", listing.Element(Ns + "Period").Elements().Select(e => e.Value)));
            // The first client's period 000000 adds no period elements; the second's 122023
            // becomes 12 and 2023.
            Assert.Equal(new[] { "FR|12345678901|L|123.45", "DE|123456789|S|-5.00|12|2023" },
                listing.Elements(Ns + "IntraClient").Select(c => (string)c.Element(Ns + "CompanyVATNumber").Attribute("issuedBy") + "|"
                    + string.Join("|", c.Descendants().Where(e => !e.HasElements).Select(e => e.Value))));
        }

        [Fact]
        public void NoClientsWritesNothingAndKeepsTheExport()
        {
            string txt = Write(Declarer("012024"), Sum("0000000000000", 0));
            using (var dialogs = new Dialogs())
            {
                new VATIntra_2_0_7_XmlConverter().Convert(txt, txt + ".xml", true);
                Assert.Contains("There are no transactions", Assert.Single(dialogs.Texts));
            }
            // No XML was written, so the export is kept even though the flag was true.
            Assert.True(File.Exists(txt));
            Assert.False(File.Exists(txt + ".xml"));
        }
    }
}
