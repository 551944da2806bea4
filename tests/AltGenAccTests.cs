/*
 * Drives the alternative general accounts historics component end to end. Run starts a TdsServer
 * in a temp folder and loads the component's schema script plus periods and accounts. It passes
 * the connection settings to the component through a host answers file and runs the component
 * while Dialogs hands its window to the test's action. The actions work the window through its
 * controls. PressOk turns the OK button into either the report preview's text or the one message
 * shown. Results are kept in locals inside the action and asserted after Run returns.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CalmeVia.CoreSystem.OmnisExternalComponents;
using CalmeVia.CoreSystem.OmnisExternalComponents.AltGenAccHistOmnCmpn;
using OmnisHost;
using SqlServer;
using Xunit;

namespace Tests
{
    public class AltGenAccTests
    {
        /// <summary>Runs the component on a database holding book years 2023 and 2024 (four periods each), two schemes and four accounts; the action drives its window.</summary>
        static void Run(Action<Form> window)
        {
            using (var server = new TdsServer(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()), "sa", "secret", 0))
            {
                string folder = Path.GetDirectoryName(typeof(AlternativeGeneralAccountsHistorics.SearchResult).Assembly.Location);
                // Each year gets four periods starting in months 01, 04, 07 and 10 (period * 3 -
                // 2, so period 3 gives 2024-07-01); of the four accounts, exactly two start with
                // 60.
                ReportProxyTests.Run(server, "Boekhouding", File.ReadAllText(Path.Combine(folder, "AlternativeGeneralAccountsHistorics.sql"))
                    + "INSERT INTO Parameter VALUES (1, '2024', 2);"
                    + string.Concat(new[] { "2023", "2024" }.SelectMany(year => Enumerable.Range(1, 4).Select(period => "INSERT INTO Period VALUES ('" + year + "', " + period + ", '" + year + "-" + (period * 3 - 2).ToString("00") + "-01');")))
                    + "INSERT INTO AlternativeGeneralAccount VALUES ('600000', 'Raw materials'); INSERT INTO AlternativeGeneralAccount VALUES ('604000', 'Goods');"
                    + "INSERT INTO AlternativeGeneralAccount VALUES ('610000', 'Services'); INSERT INTO AlternativeGeneralAccount VALUES ('700000', 'Sales');");
                AnswersWrapper host = new AnswersWrapper(Exports.Write("$I_DBServerName=127.0.0.1," + server.Port, "$I_DBName=Boekhouding", "$I_UserName=sa", "$I_UserPswd=secret", "$I_UserLanguageCode=EN", "$I_ApplicationPath=" + Path.GetTempPath()), TextWriter.Null);
                IOmnisClrComponentObject component = new AltGenAccHistOmnCmpn();
                Assert.True(component.ComponentInit(host));
                using (var dialogs = new Dialogs(window))
                {
                    Assert.True(component.Run(0));
                    // The outer Dialogs must record exactly one text, the main window's caption,
                    // so every search box or message the action raises has to be caught by a
                    // Dialogs object the action opens itself.
                    Assert.Equal(new[] { "Alternative general accounts historics" }, dialogs.Texts);
                }
            }
        }

        /// <summary>Presses OK on the window and gives back the preview's text, or the message shown instead.</summary>
        static string PressOk(Form form)
        {
            string shown = null;
            // A preview window yields its first control's text; any other dialog resets shown to
            // null, so a message after a preview makes the result fall back to the recorded texts.
            using (var dialogs = new Dialogs((Action<Form>)(dialog => shown = dialog is AlternativeGeneralAccountsHistorics.PrintPreviewForm ? dialog.Controls[0].Text : null)))
            {
                form.Find<Button>("btnOK").PerformClick();
                // Single() fails the test when no preview came and the recorded messages are not
                // exactly one.
                return shown ?? dialogs.Texts.Single();
            }
        }

        [Fact]
        public void OmnisComponentPreviewsTheReportForARangeFoundThroughTheSearchAndForAList()
        {
            string range = null, list = null, unknown = null;
            string[] searched = null;
            string[] found = null;
            Run(form =>
            {
                // The defaults match the '2024' in the Parameter row and that year's four periods.
                Assert.Equal(("2024", "1", "4", "1"), (form.Find<ComboBox>("cmbFinancialYear").Text, form.Find<TextBox>("txtFromPeriod").Text, form.Find<TextBox>("txtToPeriod").Text, form.Find<ComboBox>("cmbAlternativeAccount").Text));
                form.Find<TextBox>("txtFromSelection").Text = "60";
                form.Find<TextBox>("txtToSelection").Text = "700000";
                // Leaving the account boxes: an unknown code opens the search, an exact one is kept.
                using (new Dialogs((Action<Form>)(search =>
                {
                    ListView accounts = search.Find<ListView>("lvwAccounts");
                    // 60 matches no account exactly, so the search lists the two codes starting
                    // with 60; picking index 1 puts 604000 in the from box, as the range
                    // [604000..700000] asserted below shows.
                    found = accounts.Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();
                    accounts.Items[1].Selected = true;
                    search.Find<Button>("btnOK").PerformClick();
                })))
                    form.ValidateChildren();
                // The simple report type makes the preview name Simplified.rpt.
                form.Find<RadioButton>("radReportTypeSimple").Checked = true;
                range = PressOk(form);

                // Semicolons, commas and spaces all separate codes; the duplicate 600000 is
                // dropped and the list comes out sorted as 600000; 604000; 610000, with ByList
                // True although radSelectionList is not ticked here.
                form.Find<TextBox>("txtSelectionList").Text = "610000;600000,600000 604000";
                list = PressOk(form);

                // An unknown code after a pick opens the search again; cancelled, the box is emptied.
                form.Find<TextBox>("txtFromSelection").Text = "999";
                // The search is answered with Cancel; only its title is recorded, and the from box
                // ends up empty.
                using (var search = new Dialogs(DialogResult.Cancel))
                {
                    form.ValidateChildren();
                    searched = search.Texts.ToArray();
                }
                unknown = form.Find<TextBox>("txtFromSelection").Text;
            });

            Assert.Equal(new[] { "600000", "604000" }, found);
            Assert.Equal(new[] { "Alternative general accounts" }, searched);
            Assert.Equal("", unknown);
            Assert.StartsWith("Report: Alternative general accounts historics - simplified (Simplified.rpt)", range);
            Assert.Contains("AlternativeScheme = 1\r\nPeriodRange = [1..4]\r\nAlternativeGeneralAccountByList = False", range);
            Assert.Contains("AlternativeGeneralAccountRange = [604000..700000]\r\nReportLanguage = EN", range);
            Assert.Contains("Connection: 127.0.0.1,", range);
            Assert.Contains("AlternativeGeneralAccountByList = True\r\nAlternativeGeneralAccountList = 600000; 604000; 610000", list);
        }

        [Fact]
        public void EntriesAreCheckedBeforeTheReport()
        {
            var refused = new System.Collections.Generic.List<string>();
            Run(form =>
            {
                // From period 4 after a last period of 3 is out of order, yet with list mode and
                // an empty list the first refusal is about the list, so that check runs before the
                // period check.
                form.Find<TextBox>("txtToPeriod").Text = "3";
                form.Find<TextBox>("txtFromPeriod").Text = "4";
                form.Find<RadioButton>("radSelectionList").Checked = true;
                refused.Add(PressOk(form));
                form.Find<TextBox>("txtSelectionList").Text = "600000";
                refused.Add(PressOk(form));
                // With the periods in order again and range mode on, an empty first account is
                // refused next; then 700000 to 600000 is refused as reversed.
                form.Find<TextBox>("txtFromPeriod").Text = "1";
                form.Find<RadioButton>("radSelectionFromTo").Checked = true;
                refused.Add(PressOk(form));
                form.Find<TextBox>("txtFromSelection").Text = "700000";
                form.Find<TextBox>("txtToSelection").Text = "600000";
                refused.Add(PressOk(form));
                // Changing the book year refills the period boxes with 2023's first and last
                // period, recorded as 1..4 in place of a refusal.
                form.Find<ComboBox>("cmbFinancialYear").SelectedValue = "2023";
                refused.Add(form.Find<TextBox>("txtFromPeriod").Text + ".." + form.Find<TextBox>("txtToPeriod").Text);
            });
            Assert.Equal(new[] { "Enter the list of accounts.", "The last period comes before the first period.", "Enter the first account.", "The last account comes before the first account.", "1..4" }, refused);
        }
    }
}
