/*
 * Runs two host components through their component interface, each against a scripted host built
 * from answer lines. Each test calls ComponentInit, then Run, and then checks the reads the
 * component made, which the host records in Calls. Dialogs intercepts any window or message the
 * run raises, so a test never waits on the UI.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CalmeVia.CoreSystem.OmnisExternalComponents;
using CalmeVia.CoreSystem.OmnisExternalComponents.InterVATContainer.InterVatExportComponent;
using CalmeVia.CoreSystem.OmnisExternalComponents.InterVATContainer.VATDeclarationsComponent;
using InterVat;
using OmnisHost;
using Xunit;

namespace Tests
{
    public class OmnisComponentTests
    {
        /// <summary>The host's answers: the connection and diagnostics every component reads, then the given lines.</summary>
        internal static AnswersWrapper Host(params string[] lines) =>
            new AnswersWrapper(Exports.Write(new[] { "$I_UserName=admin", "$I_DBName=Boekhouding", "$I_DBServerName=127.0.0.1", "$I_UserLanguageCode=EN" }.Concat(lines).ToArray()), TextWriter.Null);

        [Fact]
        public void VatDeclarationsComponentOpensTheMergeWindowOnTheHostsFolder()
        {
            string folder = Path.GetTempPath();
            AnswersWrapper host = Host("$I_GetInterVATXMLFilesLocation=" + folder);
            IOmnisClrComponentObject component = new VATDeclarationsComponent();
            Assert.True(component.ComponentInit(host));
            Form shown = null;
            // The callback receives the form the component shows and keeps it, so its type can be
            // checked after Run returns.
            using (new Dialogs((System.Action<Form>)(form => shown = form)))
                Assert.True(component.Run(0));
            component.ReleaseResources();

            Assert.IsType<VATDeclarations_2_0_7>(shown);
            // Each recorded call reads "type name -> value", so this shows the folder came from
            // the host's answer line.
            Assert.Contains("Str $I_GetInterVATXMLFilesLocation -> " + folder, host.Calls);
            Assert.Contains("Str $I_UserLanguageCode -> EN", host.Calls);
        }

        [Fact]
        public void InterVatExportComponentReadsAndTracesTheReturnAndKeepsNothing()
        {
            // Runs the same export under diagnostics level 0 and level 1 to compare what reaches
            // the user.
            foreach (string level in new[] { "0", "1" })
            {
                AnswersWrapper host = Host("$I_GetDiagnosticsLevel=" + level, "$I_GetBox03=21000.5", "$I_GetPeriodYear=2024", "$I_GetIsRequestForPaymentForms=true", "$I_GetVATNumber=0123456749");
                IOmnisClrComponentObject component = new InterVatExportComponent();
                using (var dialogs = new Dialogs())
                {
                    Assert.True(component.ComponentInit(host));
                    Assert.True(component.Run(0));
                    // At level 0 no message may appear; at level 1 at least one must.
                    Assert.Equal(level == "0", dialogs.Texts.Count == 0);
                }
                Assert.Contains("Dbl $I_GetBox03 -> 21000.5", host.Calls);
                Assert.Contains("Int $I_GetPeriodYear -> 2024", host.Calls);
                Assert.Contains("Bool $I_GetIsRequestForPaymentForms -> True", host.Calls);
                Assert.Contains("Str $I_GetVATNumber -> 0123456749", host.Calls);
                // Box91 has no answer line, yet a read is recorded and it returned 0.
                Assert.Contains("Dbl $I_GetBox91 -> 0", host.Calls);
            }
        }
    }
}
