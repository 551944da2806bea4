/*
 * Runs the company lookup component against a local company server loaded from companies.xml,
 * answering the component's host reads with scripted lines. A Dialogs callback handles the window
 * the component opens: it records the listed firms and the status message, then selects the last
 * firm as the user's choice. The host's recorded Proc calls then show what was written back. Other
 * tests check how request URLs are built and how language codes are mapped.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CalmeVia.CoreSystem.OmnisExternalComponents;
using CalmeVia.CoreSystem.OmnisExternalComponents.OutcomeCompanies;
using CalmeVia.Outcome;
using OmnisHost;
using OutcomeService;
using Xunit;

namespace Tests
{
    public class OutcomeTests
    {
        /// <summary>
        /// companies.xml is looked up beside the server's assembly, so it has to be deployed with
        /// the test output.
        /// </summary>
        static readonly string CompanyFile = Path.Combine(Path.GetDirectoryName(typeof(OutcomeServer).Assembly.Location), "companies.xml");

        static (AnswersWrapper host, string[] shown) Run(params string[] answers)
        {
            AnswersWrapper host = OmnisComponentTests.Host(answers);
            IOmnisClrComponentObject component = new OutcomeCompaniesComponent();
            string[] shown = null;
            // The port that OutcomeCompanies.config beside the component names.
            using (new OutcomeServer(CompanyFile, "demo", "demo", 8732))
            using (new Dialogs((System.Action<Form>)(form =>
            {
                var firms = (ListView)form.Controls.Find("lvwFirms", true).Single();
                // shown holds each firm's text followed by the message label, for example two firm
                // names and then "2 firm(s)".
                shown = firms.Items.Cast<ListViewItem>().Select(item => item.Text).Concat(new[] { form.Controls.Find("lblMessage", true).Single().Text }).ToArray();
                // Selecting the last row makes it the chosen firm; with an empty list nothing is
                // selected and nothing is sent back.
                if (firms.Items.Count > 0)
                    firms.Items[firms.Items.Count - 1].Selected = true;
            })))
            {
                Assert.True(component.ComponentInit(host));
                Assert.True(component.Run(0));
            }
            return (host, shown);
        }

        [Fact]
        public void TheChosenFirmGoesBackToTheHost()
        {
            // Searches by the name "bakkerij" and postcode 2000, with the VAT search turned off.
            var (host, shown) = Run("$I_GetOutcomeUserName=demo", "$I_GetOutcomePswd=demo", "$I_IsDataReturn=true", "$I_GetLangCode=FR",
                "$I_IsOnVat=false", "$I_GetCompanyName=bakkerij", "$I_GetPostCode=2000");
            Assert.Equal(new[] { "Bakkerij De Molen BV", "Bakkerij Het Zuid BV", "2 firm(s)" }, shown);
            // Substring(5, Length - 9) drops the "Proc " prefix and the last four characters of
            // each call, which leaves the procedure and its argument; the writes must come in this
            // order.
            Assert.Equal(new[] { "$I_SetCompanyName('Bakkerij Het Zuid BV')", "$I_SetStreet('Zuidlaan')", "$I_SetHomeNumber('3')", "$I_SetCity('Antwerpen')", "$I_SetPostCode('2000')", "$I_SetVAT('0876543210')" },
                host.Calls.Where(c => c.StartsWith("Proc ")).Select(c => c.Substring(5, c.Length - 9)));
        }

        [Fact]
        public void AnUnknownNumberOrAWrongPasswordSendsNothingBack()
        {
            var (host, shown) = Run("$I_GetOutcomeUserName=demo", "$I_GetOutcomePswd=demo", "$I_IsDataReturn=true", "$I_IsOnVat=true", "$I_GetVAT=0999999999");
            Assert.Equal(new[] { "0 firm(s)" }, shown);
            // An unknown number lists no firm, so no Proc call is made.
            Assert.DoesNotContain(host.Calls, c => c.StartsWith("Proc "));

            (host, shown) = Run("$I_GetOutcomeUserName=demo", "$I_GetOutcomePswd=wrong", "$I_IsDataReturn=true", "$I_IsOnVat=true", "$I_GetVAT=0123456749");
            // With a wrong password no firm is listed, so shown holds only the message, and that
            // message is not a firm count.
            Assert.DoesNotContain("firm(s)", Assert.Single(shown));
            Assert.DoesNotContain(host.Calls, c => c.StartsWith("Proc "));
        }

        class DefaultsUri : OutcomeURI
        {
            /// <summary>
            /// A config path that does not exist makes the URLs fall back to the built-in defaults.
            /// </summary>
            public DefaultsUri() : base("l o", "p&w") { InitURLs("no-such.config"); }
        }

        [Fact]
        public void RequestsComeFromTheConfigFileElseFromTheDefaults()
        {
            // Host and port come from the config beside the component; the login and password are
            // URL-escaped, so a space becomes %20 and & becomes %26.
            Assert.Equal("http://127.0.0.1:8732/odmcompanydata_onvat.asp?login=l%20o&pswd=p%26w&vat=0123456749",
                new OutcomeURI("l o", "p&w").CreateHTTPRequest(OutcomeURI.OutcomeHTTPRequestType.CompanyData_OnVat, "0123456749"));
            // A null postcode gives an empty pc parameter.
            Assert.Equal("http://odm.companydata.example/odmcompanyandpubdata_onnameandorpc.asp?login=l%20o&pswd=p%26w&name=De%20Molen&pc=",
                new DefaultsUri().CreateHTTPRequest(OutcomeURI.OutcomeHTTPRequestType.CompanyAndPubData_OnNameAndOrPostCode, "De Molen", null));
        }

        [Fact]
        public void LanguageCodesMapToFrEnNlAndElseNl()
        {
            // GetLangCode is private, so it is reached by reflection.
            var map = typeof(OutcomeCompaniesComponent).GetMethod("GetLangCode", BindingFlags.NonPublic | BindingFlags.Instance);
            // Every code other than FR, EN or NL maps to NL, as DE shows.
            Assert.Equal(new object[] { CalmeVia.Dictionary.LanguageCode.FR, CalmeVia.Dictionary.LanguageCode.EN, CalmeVia.Dictionary.LanguageCode.NL, CalmeVia.Dictionary.LanguageCode.NL },
                new[] { "FR", "EN", "NL", "DE" }.Select(code => map.Invoke(new OutcomeCompaniesComponent(), new object[] { code })));
        }
    }
}
