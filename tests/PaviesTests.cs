/*
 * Before each test, starts a local VIES server on a free port, loaded with one line per registered
 * VAT number, and points the PAVIES settings at its URL. The tests call frmVIES's CheckVatNbr
 * directly and its private CheckAutoNbrs by reflection. They check how numbers are normalised, how
 * addresses are split per country, and what malformed, unknown or refused input yields.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using PAVIES;
using ViesService;
using Xunit;

namespace Tests
{
    /// <summary>Runs frmVIES's checks against the VIES stand-in, which each test starts on a free port.</summary>
    public sealed class PaviesTests : IDisposable
    {
        private readonly ViesServer _vies;

        public PaviesTests()
        {
            // Port 0 gives a free port; the probe is stopped so the server can bind it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // Each line is tab-separated into country, number, name and address, with a
            // backslash-n between street and place where the address has two lines.
            _vies = new ViesServer(Exports.Write(
                "BE\t0123456749\tBROUWERIJ TEST NV\tKerkstraat 1\\n9000 Gent",
                "AT\tU12345678\tWien Handels GmbH\tRingstrasse 1\\nA-1010 Wien",
                "LV\t40003000000\tRIGAS SIA\tBrivibas iela 1, Riga, LV-1010",
                "NL\t123456789B01\tHANDEL B.V.\tDAMRAK 00001\\n1012LG AMSTERDAM",
                "FI\t12345678\tHELSINKI OY\tMannerheimintie 1"), port);
            // The settings class is loaded by its type name through reflection, and its indexer is
            // set to the local server's URL before any form is built.
            var settings = (ApplicationSettingsBase)typeof(frmVIES).Assembly.GetType("PAVIES.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["checkVatService_Url"] = _vies.Url;
        }

        public void Dispose() => _vies.Dispose();

        /// <summary>
        /// Joins the fields a check fills so that one string compares them all.
        /// </summary>
        static string Fields(frmVIES.stVatNumberInfo info) =>
            string.Join("|", info.VatNr, info.IsValid, info.Name, info.Street1, info.PostalCode, info.City, info.Country);

        [Fact]
        public void CheckVatNbrAsksViesAndSplitsTheAddressByCountry()
        {
            using (var form = new frmVIES())
            {
                // Case, spaces and dots are normalised, so "be 0123.456.749" becomes BE0123456749;
                // the second address line splits into postcode 9000 and city Gent.
                Assert.Equal("BE0123456749|True|BROUWERIJ TEST NV|Kerkstraat 1|9000|Gent|BE", Fields(form.CheckVatNbr("be 0123.456.749")));
                // The A- before 1010 is dropped from the postcode.
                Assert.Equal("ATU12345678|True|Wien Handels GmbH|Ringstrasse 1|1010|Wien|AT", Fields(form.CheckVatNbr("ATU12345678")));
                // The Latvian address is split at commas, and " Riga" keeps its leading space; the
                // postcode 1010 comes from LV-1010.
                Assert.Equal("LV40003000000|True|RIGAS SIA|Brivibas iela 1|1010| Riga|LV", Fields(form.CheckVatNbr("LV40003000000")));
                // For NL every name and address field stays empty, though the server holds them.
                Assert.Equal("NL123456789B01|True|||||NL", Fields(form.CheckVatNbr("NL123456789B01")));
                // With no second address line, postcode and city stay empty.
                Assert.Equal("FI12345678|True|HELSINKI OY|Mannerheimintie 1|||FI", Fields(form.CheckVatNbr("FI12345678")));
                var unknown = form.CheckVatNbr("BE0412345678");
                // A number the server does not hold comes back invalid with "Invalid VAT number".
                Assert.Equal("BE0412345678|False|Invalid VAT number", unknown.VatNr + "|" + unknown.IsValid + "|" + unknown.ErrorMessage);
            }
        }

        [Fact]
        public void MalformedNumbersAreInvalidAndAnUnservedCountryIsAFault()
        {
            using (var form = new frmVIES())
            {
                var tooShort = form.CheckVatNbr("X.");
                // "X." is cut to "X" and rejected as too short.
                Assert.Equal("X|False|Invalid VAT number", tooShort.VatNr + "|" + tooShort.IsValid + "|" + tooShort.ErrorMessage);
                using (var dialogs = new Dialogs())
                {
                    // The service refuses a country it does not serve; the result is invalid, and
                    // one message containing INVALID_INPUT is shown.
                    Assert.False(form.CheckVatNbr("US123456").IsValid);
                    Assert.Contains("INVALID_INPUT", Assert.Single(dialogs.Texts));
                }
            }
        }

        [Fact]
        public void CheckAutoNbrsWritesOneResultLineANumber()
        {
            // Each line is a code and a number separated by "|"; C004 has no number.
            string input = Exports.Write("C001|BE0123.456.749", "C002|BE0412345678", "C003|X", "C004");
            string output = input + "_Result.txt";
            using (var form = new frmVIES())
            {
                var check = typeof(frmVIES).GetMethod("CheckAutoNbrs", BindingFlags.NonPublic | BindingFlags.Instance);
                Assert.True((bool)check.Invoke(form, new object[] { input, output }));
            }
            // Writes one tab-separated line per input: code, normalised number, 1 or 0, then the
            // address fields, with an empty column after the street. An invalid or missing number
            // keeps only its code and number.
            Assert.Equal("C001\tBE0123456749\t1\tBROUWERIJ TEST NV\tKerkstraat 1\t\t9000\tGent\tBE\r\nC002\tBE0412345678\t0\t\t\t\t\t\t\r\nC003\tX\t0\t\t\t\t\t\t\r\nC004\t\t0\t\t\t\t\t\t\r\n",
                File.ReadAllText(output));
        }
    }
}
