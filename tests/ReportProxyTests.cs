/*
 * Tests the ReportProxy report engine and its Omnis component on the sample reports in the folder
 * of the ReportProxy assembly. Dialogs answers the report list, parameter and preview windows the
 * engine opens, in the order they open, and its actions read or fill those windows. Exported
 * returns the text of an export file and Printed the console output of a print. Error tests check
 * ReportProxy's own exception types and messages. The database tests start a TdsServer on a fresh
 * temporary folder, load Reports.sql into its Reports database, save report files into that
 * catalogue and read them back through ReportListSettings.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CalmeVia.CoreSystem.OmnisExternalComponents;
using CalmeVia.CoreSystem.OmnisExternalComponents.OmnisReportProxyWrapper;
using OmnisHost;
using ReportProxy;
using SqlServer;
using Xunit;

namespace Tests
{
    public class ReportProxyTests
    {
        /// <summary>
        /// Balance and Customers are relative paths, found because the constructor makes this
        /// folder the current directory.
        /// </summary>
        static readonly string Folder = Path.GetDirectoryName(typeof(ReportEngine).Assembly.Location);
        const string Balance = "Reports/Balance.rpt";
        const string Customers = "Reports/Customers.rpt";
        static readonly string BalanceParameters = Path.Combine(Folder, "Reports", "BalanceParameters.xml");

        /// <summary>
        /// xUnit creates a new instance for each test, so the current directory is set again before
        /// every test.
        /// </summary>
        public ReportProxyTests()
        {
            // The report list names its reports relative to the folder it is run from.
            Environment.CurrentDirectory = Folder;
        }

        /// <summary>Gives the range parameter shown in the parameters window the range from..to, bounds included.</summary>
        static Action<Form> GiveRange(string from, string to) => form =>
        {
            form.Find<TextBox>("textBoxStart").Text = from;
            form.Find<TextBox>("textBoxEnd").Text = to;
            form.Find<CheckBox>("checkBoxIncludeStart").Checked = true;
            form.Find<CheckBox>("checkBoxIncludeEnd").Checked = true;
            // Both bounds are included before the range is added, so GiveRange("1", "6") shows as
            // Period = [1..6] in the preview.
            form.Find<Button>("btnAddRange").PerformClick();
        };

        static string Exported(ReportEngine engine, string type)
        {
            // Each call exports into a new temporary file and returns that file's text.
            engine.ExportSettings.SelectedExportType = type;
            engine.ExportSettings.ExportFileLocation = Path.GetTempFileName();
            engine.Print(ActionOfReport.export, false);
            return File.ReadAllText(engine.ExportSettings.ExportFileLocation);
        }

        static string Printed(Action print)
        {
            // Console.Out is restored in finally even when the print throws, and only the text
            // written during the print is returned.
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try { print(); }
            finally { Console.SetOut(console); }
            return output.ToString();
        }

        [Fact]
        public void OmnisComponentPreviewsTheReportPickedFromTheListWithTheHostsParametersAndAsksForTheMissingOne()
        {
            // The host answers these four settings, including the language and the parameters file
            // the engine uses.
            AnswersWrapper host = OmnisComponentTests.Host("$I_GetRPPrintSettingsPath=PrintSettings.xml", "$I_GetRPPrintSettingsTypeName=Accounting", "$I_GetRPLanguage=nl", "$I_GetRPReportParametersPath=" + BalanceParameters);
            IOmnisClrComponentObject component = new OmnisReportProxyComponent();
            string[] listed = null, asked = null;
            string preview = null;
            // The three answers go to the report list, where the names are recorded and Balans
            // chosen, then to the parameters window, where the asked parameters are recorded and
            // Period is given 1 to 6, then to the preview, whose first control's text is kept.
            using (new Dialogs(
                (Action<Form>)(form => { listed = form.Find<ListBox>("listBoxReports").Items.Cast<string>().ToArray(); form.Find<ListBox>("listBoxReports").SelectedItem = "Balans"; }),
                (Action<Form>)(form => { asked = form.Find<TreeView>("treeViewReportList").Nodes[0].Nodes.Cast<TreeNode>().Select(node => node.Text).ToArray(); GiveRange("1", "6")(form); }),
                (Action<Form>)(form => preview = form.Controls[0].Text)))
            {
                // ComponentInit must succeed before Run.
                Assert.True(component.ComponentInit(host));
                Assert.True(component.Run(0));
            }

            Assert.Equal(new[] { "Balans", "Klanten" }, listed);
            // Year, Journal and Currency come from the parameters file, so Period is the only one
            // asked.
            Assert.Equal(new[] { "Period" }, asked);
            Assert.Contains("Report: Balance (Balance.rpt)", preview);
            Assert.Contains("Year = 2024", preview);
            // A parameter with several values is shown with its values joined by "; ".
            Assert.Contains("Journal = VK; AK", preview);
            Assert.Contains("Currency = EUR", preview);
            Assert.Contains("Period = [1..6]", preview);
        }

        [Fact]
        public void PrintGoesToTheDefaultPrinterOrThroughThePrintDialog()
        {
            var engine = new ReportEngine(UILanguage.EN);
            engine.ReportSettings.LocationPath = Customers;
            engine.PrintSettings.NumberCopies = 2;
            engine.PrintSettings.Collate = false;
            // Without the dialog the report goes straight to the printer with the copies and
            // collation set here.
            string printed = Printed(() => engine.Print(ActionOfReport.print, false));
            Assert.Contains("copies: 2, collated: False", printed);
            // The engine's EN interface language does not change the Language = NL line in the
            // printed report.
            Assert.Contains("Report: Customers (Customers.rpt)" + Environment.NewLine + "Language = NL", printed);

            using (new Dialogs(DialogResult.Cancel))
                Assert.Equal("", Printed(() => engine.Print(ActionOfReport.print, true)));
        }

        [Fact]
        public void ExportWritesTheReportSilentlyOrThroughTheExportDialog()
        {
            var engine = new ReportEngine(UILanguage.EN);
            engine.ReportSettings.LocationPath = Balance;
            engine.ReportSettings.XmlForParameter = BalanceParameters;
            engine.ReportSettings.addRangeParameter("Period", "1", "12", true, false, false, false);
            string exported = Exported(engine, "pdf");
            // The export type pdf is written as the PortableDocFormat format.
            Assert.StartsWith("Format: PortableDocFormat" + Environment.NewLine + "Report: Balance (Balance.rpt)", exported);
            Assert.Contains("Year = 2024", exported);
            Assert.Contains("Period = [1..12)", exported);

            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".rtf");
            engine.ExportSettings.SelectedExportType = "rtf";
            // With no file set, the export dialog opens and Dialogs types the file name into it.
            engine.ExportSettings.ExportFileLocation = null;
            using (new Dialogs(file))
                engine.Print(ActionOfReport.export, false);
            Assert.StartsWith("Format: RichText", File.ReadAllText(file));
            // After the dialog export, EnableSelectedExportType is false.
            Assert.False(engine.ExportSettings.EnableSelectedExportType);
        }

        [Fact]
        public void ExportTypesAndTheirChecks()
        {
            // With no user interface allowed, a missing setting cannot be asked for and throws
            // instead.
            var engine = new ReportEngine(UILanguage.EN) { AllowUserInterfaces = false };
            engine.ReportSettings.LocationPath = Customers;
            engine.ExportSettings.SelectedExportType = "xls";
            // An export type without a file throws the location exception, a null type throws the
            // type exception, and true as the second argument throws the parameters exception.
            var noFile = Assert.Throws<ReportProxyExportLocationException>(() => engine.Print(ActionOfReport.export, false));
            Assert.StartsWith("The report Reports/Customers.rpt can't be exported: no export file is set", noFile.Message);
            engine.ExportSettings.SelectedExportType = null;
            Assert.Throws<ReportProxyExportTypeException>(() => engine.Print(ActionOfReport.export, false));
            Assert.Throws<ReportProxyExportParametersException>(() => engine.Print(ActionOfReport.export, true));
        }

        [Fact]
        public void ParameterSourcesApplyInTurnAndOnlyWhatIsStillMissingIsAsked()
        {
            // The same checks run with OnlyMissingParameters on and off.
            foreach (bool onlyMissing in new[] { true, false })
            {
                var engine = new ReportEngine(UILanguage.EN);
                engine.ReportSettings.LocationPath = Balance;
                engine.ReportSettings.XmlForParameter = BalanceParameters;
                engine.ReportSettings.OnlyMissingParameters = onlyMissing;
                engine.ReportSettings.addDiscreteParameter("Journal", "MK");
                engine.ReportSettings.addDiscreteParameter("Currency", "USD");
                // Unknown is not a parameter of the report and causes no error.
                engine.ReportSettings.addDiscreteParameter("Unknown", "x");
                string[] asked = null;
                // The parameters window records its asked parameters and closes with OK; the next
                // window is cancelled.
                using (new Dialogs((Action<Form>)(form => asked = form.Find<TreeView>("treeViewReportList").Nodes[0].Nodes.Cast<TreeNode>().Select(node => node.Text).ToArray()), DialogResult.Cancel))
                    engine.Print(ActionOfReport.screen, false);
                // With only missing parameters asked, Period alone is shown, since neither the
                // added values nor the file give it; otherwise all four are asked.
                Assert.Equal(onlyMissing ? new[] { "Period" } : new[] { "Year", "Journal", "Currency", "Period" }, asked);
                // The value added in code comes first, followed by the file's VK and AK.
                Assert.Equal(new object[] { "MK", "VK", "AK" }, engine.ReportDoc.ParameterFields["Journal"].CurrentValues.Cast<CrystalDecisions.Shared.ParameterDiscreteValue>().Select(value => value.Value));
                // The added USD is the only currency value; no value from the file is added after
                // it.
                Assert.Equal("USD", engine.ReportDoc.ParameterFields["Currency"].CurrentValues.Single().ToString());
            }
        }

        [Fact]
        public void RangeBoundsAndNullValuesReachTheReport()
        {
            var engine = new ReportEngine(UILanguage.EN);
            engine.ReportSettings.LocationPath = Balance;
            // The text NULL becomes a null value, which makes the report field accept null.
            engine.ReportSettings.addDiscreteParameter("Year", "NULL");
            engine.ReportSettings.addDiscreteParameter("Journal", "VK");
            engine.ReportSettings.addRangeParameter("Period", "1", "6", false, true, true, false);
            string exported = Exported(engine, "pdf");
            Assert.Contains("Year = (null)", exported);
            Assert.True(engine.ReportDoc.ParameterFields["Year"].EnableNullValue);
            Assert.Contains("Period = (..6]", exported);
            // The four flags are include start, include end, no lower bound and no upper bound:
            // false, true, true, false gives (..6], and false, true, false, true gives (1..).
            Assert.Equal("(..6]", new ParameterRange("Period", "1", "6", false, true, true, false).DisplayName);
            Assert.Equal("(1..)", new ParameterRange("Period", "1", "6", false, true, false, true).DisplayName);
        }

        [Fact]
        public void MissingFilesAndMissingUserInterfacesGiveReportProxysOwnMessages()
        {
            var engine = new ReportEngine(UILanguage.EN) { AllowUserInterfaces = false };
            engine.ReportSettings.LocationPath = "Missing.rpt";
            // The message names the file, then the path, and ends with the underlying code text.
            var missing = Assert.Throws<ReportProxyReportfileNotFoundException>(() => engine.Print(ActionOfReport.screen, false));
            Assert.StartsWith("The report file Missing.rpt was not found." + Environment.NewLine + "Path: ", missing.Message);
            Assert.EndsWith("Code:The Report-file does not exists!", missing.Message);
            Assert.Equal("Report", missing.Title);

            engine.ReportSettings.LocationPath = Balance;
            // Balance needs Period, and with no interface it cannot be asked.
            Assert.Throws<ReportProxyParametersException>(() => engine.Print(ActionOfReport.screen, false));
            engine.ReportSettings.LocationPath = null;
            engine.ReportDoc.Close();
            // With no report path, Print() goes to the report list, which needs a user interface.
            Assert.Contains("no user interface is allowed", Assert.Throws<ReportProxyReportListException>(() => engine.Print()).Message);

            var listEngine = new ReportEngine(UILanguage.EN);
            listEngine.ReportListSettings.XmlLocationPath = "NoSuchList.xml";
            // A list file that does not exist gives its own exception type, distinct from the
            // report-file one.
            Assert.StartsWith("The XML file NoSuchList.xml was not found.", Assert.Throws<ReportProxyXmlFileNotFoundException>(() => listEngine.Print()).Message);
        }
        /// <summary>A report engine on the catalogue in the stand-in's database Reports, type Accounting, in English.</summary>
        static ReportEngine OnDatabase(TdsServer server, string password = "secret", string reportName = null) =>
            new ReportEngine(UILanguage.EN) { ReportListSettings = new ReportListSettings("Reports", "127.0.0.1," + server.Port, "sa", password, "Accounting", reportName, "EN", false) };

        /// <summary>
        /// Opens a connection as sa on the given database and runs the SQL as one non-query
        /// command.
        /// </summary>
        internal static void Run(TdsServer server, string database, string sql)
        {
            using (var connection = new System.Data.SqlClient.SqlConnection("Data Source=127.0.0.1," + server.Port + ";Initial Catalog=" + database + ";User Id=sa;Password=secret"))
            {
                connection.Open();
                new System.Data.SqlClient.SqlCommand(sql, connection).ExecuteNonQuery();
            }
        }

        static TdsServer Server()
        {
            // Port 0 lets the server choose; server.Port gives the port actually used, and each
            // server gets a new random data folder.
            var server = new TdsServer(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()), "sa", "secret", 0);
            // Reports.sql creates the catalogue in the Reports database before any report is
            // saved.
            Run(server, "Reports", File.ReadAllText(Path.Combine(Folder, "Reports.sql")));
            return server;
        }

        static void Save(TdsServer server, string file, string name)
        {
            // Save stores the file in the catalogue under the given name through the saveRptDb
            // action.
            ReportEngine engine = OnDatabase(server, reportName: name);
            engine.ReportSettings.LocationPath = file;
            engine.Print(ActionOfReport.saveRptDb, false);
        }

        [Fact]
        public void SavingAReportInsertsItIntoTheCatalogueOrUpdatesItsRow()
        {
            using (TdsServer server = Server())
            {
                string balance = Path.GetTempFileName();
                // A copy of Balance is saved, so it can be changed without touching the sample.
                File.Copy(Balance, balance, true);
                Save(server, balance, "Balance");
                Save(server, Customers, "Customers");
                File.AppendAllText(balance, "<!-- changed -->");
                // Saving Balance again after the change updates its row: only two rows remain.
                Save(server, balance, "Balance");

                var rows = new System.Data.DataTable();
                new System.Data.SqlClient.SqlDataAdapter("SELECT reportName, typeName, language, url, rptFile FROM Reports ORDER BY reportName",
                    "Data Source=127.0.0.1," + server.Port + ";Initial Catalog=Reports;User Id=sa;Password=secret").Fill(rows);
                // Each row is compared as name, type, language, url and stored byte count joined
                // by "|", and the count matches the changed file's length, so the update replaced
                // the stored bytes.
                Assert.Equal(new[] { "Balance|Accounting|EN|" + balance + "|" + new FileInfo(balance).Length, "Customers|Accounting|EN|" + Customers + "|" + new FileInfo(Customers).Length },
                    rows.Rows.Cast<System.Data.DataRow>().Select(row => string.Join("|", row[0], row[1], row[2], row[3], ((byte[])row[4]).Length)));
            }
        }

        [Fact]
        public void TheDatabaseCataloguePreviewsTheSavedReportWithTheDataOfItsQuery()
        {
            using (TdsServer server = Server())
            {
                Save(server, Balance, "Balance");
                Save(server, Customers, "Customers");
                // The same name under another type, listed first, is not the report of type Accounting.
                Run(server, "Reports", "INSERT INTO Reports (reportName, typeName, language, url) VALUES ('Customers', 'Aankoop', 'EN', 'Aankoop.rpt')");
                // The report's data lives in a separate database, Boekhouding, reached through the
                // query settings below.
                Run(server, "Boekhouding", "CREATE TABLE Customers (name nvarchar(50), city nvarchar(50)); INSERT INTO Customers VALUES ('Janssens', 'Gent'); INSERT INTO Customers VALUES ('Peeters', 'Luik')");
                // File.Delete does nothing when no .moved file is left over, and moving Customers
                // away forces the preview to use the bytes stored in the catalogue.
                File.Delete(Customers + ".moved");
                File.Move(Customers, Customers + ".moved");
                try
                {
                    ReportEngine engine = OnDatabase(server);
                    // The preview names its report file report.rpt, not the catalogue's url.
                    engine.ReportSettings.MapThatICanUse = Path.GetTempPath();
                    engine.ReportSettings.QueryForMakingDataSet = "SELECT name, city FROM Customers ORDER BY name";
                    engine.ReportSettings.ServerNameForQuery = "127.0.0.1," + server.Port;
                    engine.ReportSettings.DatabaseNameForQuery = "Boekhouding";
                    engine.ReportSettings.UserNameForQuery = "sa";
                    engine.ReportSettings.PasswordForQuery = "secret";
                    string[] listed = null;
                    string preview = null;
                    using (new Dialogs(
                        (Action<Form>)(form => { listed = form.Find<ListBox>("listBoxReports").Items.Cast<string>().ToArray(); form.Find<ListBox>("listBoxReports").SelectedItem = "Customers"; }),
                        (Action<Form>)(form => preview = form.Controls[0].Text)))
                        engine.Print(ActionOfReport.screen, false);

                    // The Aankoop row is not listed; each name appears once.
                    Assert.Equal(new[] { "Balance", "Customers" }, listed);
                    Assert.Contains("Report: Customers (report.rpt)", preview);
                    // The preview lists the query's rows under the table name, one row per line
                    // with tab-separated columns.
                    Assert.Contains("Table Customers\r\n  Janssens\tGent\r\n  Peeters\tLuik", preview);
                }
                finally
                {
                    // Customers is moved back in finally so later tests find the sample file.
                    File.Move(Customers + ".moved", Customers);
                }
            }
        }

        [Fact]
        public void SavingAMissingReportOrWithAWrongPasswordGivesReportProxysMessages()
        {
            using (TdsServer server = Server())
            {
                ReportEngine engine = OnDatabase(server, reportName: "Missing");
                engine.ReportSettings.LocationPath = "Missing.rpt";
                // A missing report file is refused before anything reaches the database.
                Assert.Throws<ReportProxyReportfileNotFoundException>(() => engine.Print(ActionOfReport.saveRptDb, false));

                engine = OnDatabase(server, "wrong", "Balance");
                engine.ReportSettings.LocationPath = Balance;
                var refused = Assert.Throws<ReportProxySqlConnectionException>(() => engine.Print(ActionOfReport.saveRptDb, false));
                // The message names the database and server, then the server's login error after a
                // blank line.
                Assert.StartsWith("No connection to the database Reports on the server 127.0.0.1," + server.Port + "." + Environment.NewLine + Environment.NewLine + "Code:Login failed for user 'sa'.", refused.Message);
            }
        }
    }
}
