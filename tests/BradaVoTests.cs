/*
 * Exercises the BradaVo banking module on a copy of the sample bank. Connect gives each test a
 * session client and a processor that share one working folder. Answer sends a request the
 * processor built through the client and returns the response that the processor's Read methods
 * then parse. Window builds a main window without running its constructor and sets only the
 * private fields a test names, and Call runs the window's private methods by reflection. Dialogs
 * answers the message boxes those methods open and records their texts, while the last tests check
 * bank file recognition, upload filters, the working-folder check and the download history.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using BradaVo;
using DevExpress.XtraEditors;
using Xunit;

namespace Tests
{
    public class BradaVoTests
    {
        /// <summary>A copy of the sample bank for the module, a working folder, and the client and processor BradaVo connects with.</summary>
        static (clsClientPrirero client, clsProcessPrirero process, string work) Connect()
        {
            string bank = CisTests.Bank();
            // CreateDirectory returns the existing folder without error, so a work folder left in
            // the bank copy does not make Connect fail.
            string work = Directory.CreateDirectory(Path.Combine(bank, "work")).FullName;
            var client = new clsClientPrirero();
            // The session must be open before the working folder is set; the processor is given
            // the same folder through WorkingDir.
            Assert.True(client.BeginSession());
            client.SetWorkingFolder(work);
            return (client, new clsProcessPrirero { WorkingDir = work }, work);
        }

        /// <summary>A main window with the given fields set and nothing else (its constructor needs the registry and the bank).</summary>
        static frmMain Window(params (string field, object value)[] fields)
        {
            // GetUninitializedObject runs no constructor and no field initializer, so every field
            // the test does not list stays null or default, and a method that reaches another
            // field fails with a null reference.
            var form = (frmMain)FormatterServices.GetUninitializedObject(typeof(frmMain));
            foreach (var (field, value) in fields)
                typeof(frmMain).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, value);
            return form;
        }

        /// <summary>
        /// Invoke wraps any exception from the method in a TargetInvocationException, and values
        /// the method writes to ref or out parameters are copied back into the arguments array,
        /// which the history test relies on.
        /// </summary>
        static object Call(frmMain form, string method, params object[] arguments) =>
            typeof(frmMain).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, arguments);

        static string Answer(clsClientPrirero client, string request, params string[] attachments)
        {
            // Each step is asserted, so a refused call fails the test where it happens: request
            // first, then attachments, then execute, then the response.
            Assert.True(client.AddRequest(request));
            foreach (string attachment in attachments)
                Assert.True(client.AddAttachment(attachment));
            Assert.True(client.CallExecute());
            string response;
            // The response is passed unchanged to the processor's Read methods.
            Assert.True(client.GetResponseFile(out response));
            return response;
        }

        [Fact]
        public void ConnectReadsTheContractsAndAccountsOnTheCard()
        {
            var (client, process, work) = Connect();
            string request, status, message;
            // The contract request comes first; Single then requires exactly one contract in
            // DictContracts.
            Assert.True(process.GetContractInfoRequest(out request));
            Assert.True(process.ReadContracts(Answer(client, request), out status, out message));
            stContractInfo contract = process.DictContracts.Values.Single();
            Assert.Equal(("C1001", "U2001", "JANSSENS"), (contract.Sc_EbankingContractId, contract.Sc_EbankingUserId, contract.Sc_PKIUser));
            // Each allowed action is compared as its ActionName and ActionPropertyValue joined by
            // a space, in row order, for example UPLOAD and XMLCT give "UPLOAD XMLCT".
            Assert.Equal(new[] { "UPLOAD XMLCT", "UPLOAD XMLDD", "DWNLD CODA" }, contract.Sc_AllowedActionsList.Rows.Cast<DataRow>().Select(row => row["ActionName"] + " " + row["ActionPropertyValue"]));

            Assert.True(process.GetAccountsRequest(out request));
            Assert.True(process.ReadAccounts(Answer(client, request), out status, out message));
            // Each account is compared by the Account of its first representation row, in the
            // dictionary's order.
            Assert.Equal(new[] { "BE68539007547034", "BE71096123456769" }, process.DictAccounts.Values.Select(account => account.Sa_Representations.Rows[0]["Account"].ToString()));
            client.EndSession();
        }

        [Fact]
        public void AnUploadedFileGetsItsIdAndItsFeedbackFollowsItsHash()
        {
            var (client, process, work) = Connect();
            string payment = Path.Combine(work, "payment.xml");
            File.WriteAllText(payment, "<Document><CstmrCdtTrfInitn/></Document>");
            // The hash is computed from the payment file before the upload request is built from
            // this record.
            var file = new stFileForUpload { Stu_EbankingUserId = "U2001", Stu_EbankingContractId = "C1001", Stu_LocalFileName = payment, Stu_FileFormat = "XMLCT", Stu_Reference = payment, Stu_Locale = "nl:BE", Stu_FeedBackAddress = "", Stu_HashValue = process.GetHashValue(payment) };
            string request, status, message;
            Assert.True(process.GetUploadRequest(out request, file));
            // The payment file goes along as the one attachment, and the response yields the
            // single file id BF000001.
            Assert.Equal(new object[] { "BF000001" }, process.ReadUploadResponse(Answer(client, request, payment), out status, out message).ToArray());

            var uploads = new DataTable();
            uploads.Columns.Add("FileId");
            uploads.Rows.Add("BF000001");
            // A row whose table has only a FileId column is enough to build the feedback request.
            Assert.True(process.GetUploadFeedbackRequest(out request, uploads.Rows[0], "C1001", "U2001"));
            Assert.Equal("ST_VALIDATION_OK", process.ReadUploadFeedBackResponse(Answer(client, request), out status, out message).Rows[0]["Status"]);

            // The same file sent as CIRI_FBF still gives a request, but its response yields no
            // file id and the status ERROR.
            file.Stu_FileFormat = "CIRI_FBF";
            Assert.True(process.GetUploadRequest(out request, file));
            Assert.Empty(process.ReadUploadResponse(Answer(client, request, payment), out status, out message));
            Assert.Equal("ERROR", status);
        }

        [Fact]
        public void CodaFilesAreListedForTheirDatesAndStatusAndDownloaded()
        {
            var (client, process, work) = Connect();
            var available = new DataTable();
            foreach (string column in new[] { "FileId", "FileName", "FileSize", "FileFormat", "ReceptionDate", "BankId", "Reference", "DownloadStatus", "ContractId", "UserId" })
                available.Columns.Add(column);
            // Selected is the only typed column; the response reader adds its rows to this table
            // through the ref argument.
            available.Columns.Add("Selected", typeof(bool));
            // Both dates are eight-digit day, month, year strings, and only files with the status
            // NOT DOWNLOADED are asked for.
            var contract = new stContractAndBankingId { Scb_EbankingContractId = "C1001", Scb_EbankingUserId = "U2001", Scb_FromDate = "01122024", Scb_ToDate = "31122024", Scb_Status = "NOT DOWNLOADED" };
            string request, status, message;
            Assert.True(process.GetAvailableReportFilesRequest(out request, contract));
            process.ReadAvailableReportFilesResponse(Answer(client, request), contract, ref available, out status, out message);
            // Single requires the listing to hold exactly one file for this contract and period.
            DataRow file = available.Rows.Cast<DataRow>().Single();
            Assert.Equal(("CODA", "01122024", "NOT DOWNLOADED", "C1001"), (file["FileFormat"], file["ReceptionDate"], file["DownloadStatus"], file["ContractId"]));

            Assert.True(process.GetDownloadReportFilesRequest(out request, new stFileForDownload { Std_EbankingContractId = "C1001", Std_EbankingUserId = "U2001", Std_FileId = file["FileId"].ToString() }));
            Answer(client, request);
            long count;
            // The download comes back as one attachment, whose path is read for the account of the
            // CODA file.
            client.GetNumberAttachment(out count);
            Assert.Equal(1, count);
            string attachment = client.GetAttachment(0);
            Assert.Equal("BE68539007547034", new clsTordeDor().ReadBankAccountFromCodaFile(attachment));

            // A file of that name already in the backup folder: the copy fails, is reported, and the attachment stays.
            string backup = Directory.CreateDirectory(Path.Combine(work, "backup")).FullName;
            File.WriteAllText(Path.Combine(backup, "a.cod"), "earlier");
            // Copying the download needs only the client field of the window.
            frmMain form = Window(("clsPrirero", client));
            Assert.False(form.CopyDownloadFiletoAnotherDir(backup, "a.cod"));
            Assert.True(File.Exists(attachment));
            // A free file name succeeds, and afterwards the attachment no longer exists.
            Assert.True(form.CopyDownloadFiletoAnotherDir(backup, "b.cod"));
            Assert.False(File.Exists(attachment));
        }

        [Fact]
        public void WithNoContractOnTheCardThereAreNoDownloadsToList()
        {
            var (client, process, work) = Connect();
            // The CIS_MODULE_BANK environment variable must be set, or Path.Combine throws on the
            // null folder.
            File.WriteAllText(Path.Combine(Environment.GetEnvironmentVariable("CIS_MODULE_BANK"), "bank.xml"), "<Bank pkiUser=\"JANSSENS.P\" bankId=\"KREDBEBB\" bankName=\"Demo Bank\" bankProtocolNumber=\"725\" />");
            frmMain form = Window(("clsPrirero", client), ("clsProcess", process), ("gridLookUpEditBankAccount", new GridLookUpEdit()), ("dtPrireroDownload", new DataTable()));
            // Every dialog is answered OK and its text recorded.
            using (var dialogs = new Dialogs(System.Windows.Forms.DialogResult.OK))
            {
                Assert.False((bool)Call(form, "CIS_ManageBankAccounts"));
                Call(form, "GetAllAvailableDownloads");
                // Only one text is recorded, so CIS_ManageBankAccounts returned false without
                // opening any dialog.
                Assert.Equal(new[] { "No files are available." }, dialogs.Texts);
            }
            client.EndSession();
        }

        [Fact]
        public void BankFilesAreRecognisedWithTheirAccountAndOldNumbersBecomeIban()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            // Writes the content to a file of that name and returns the type and the account
            // joined by a space, or "refused" when GetBankFileInfo returns false; so "CIRI_FBF "
            // with a trailing space means accepted with an empty account.
            string Check(string name, string content)
            {
                string path = Path.Combine(folder, name);
                File.WriteAllText(path, content);
                string account, type;
                return new clsTordeDor().GetBankFileInfo(path, out account, out type) ? type + " " + account : "refused";
            }
            // A pain.001 document is read as XMLCT from the debtor account's IBAN, and a pain.008
            // document as XMLDD from the creditor account's.
            Assert.Equal("XMLCT BE68539007547034", Check("ct.xml", "<Document xmlns=\"urn:iso:std:iso:20022:tech:xsd:pain.001.001.02\"><pain.001.001.02><PmtInf><DbtrAcct><Id><IBAN>BE68539007547034</IBAN></Id></DbtrAcct></PmtInf></pain.001.001.02></Document>"));
            Assert.Equal("XMLDD BE71096123456769", Check("dd.xml", "<Document xmlns=\"urn:iso:std:iso:20022:tech:xsd:pain.008.001.01\"><pain.008.001.01><PmtInf><CdtrAcct><Id><IBAN>BE71096123456769</IBAN></Id></CdtrAcct></PmtInf></pain.008.001.01></Document>"));
            // In this fixed-width line the twelve digits after the three zeros come back converted
            // to the IBAN BE68539007547034.
            Assert.Equal("CIRI_FBF BE68539007547034", Check("fbf.txt", "00 00" + new string(' ', 9) + "01" + new string(' ', 7) + "000" + "539007547034" + new string(' ', 30)));
            // Five characters are too short to be recognised at all.
            Assert.Equal("refused", Check("short.txt", "00000"));
            // A number whose check digits fail keeps the type but gives no account.
            Assert.Equal("CIRI_FBF ", Check("badcheck.txt", "00 00" + new string(' ', 9) + "01" + new string(' ', 7) + "000" + "539007547035" + new string(' ', 30)));
        }
        [Fact]
        public void AllInAnUploadFilterLeavesThatFieldUnfiltered()
        {
            var fileType = new ComboBoxEdit();
            // Index 0 of each combo is "All".
            fileType.Properties.Items.AddRange(new object[] { "All", "XMLCT", "XMLDD" });
            var status = new ComboBoxEdit();
            status.Properties.Items.AddRange(new object[] { "All", "To be sent", "Sent" });
            var view = new DevExpress.XtraGrid.Views.Grid.GridView();
            frmMain form = Window(("m_CurrentBankAccount", "BE68539007547034"), ("cmbFileType", fileType), ("cmbStatus", status), ("gridViewUL", view));
            // Sets both combo indexes, rebuilds the grid filter through the private method and
            // returns the grid's filter text.
            string Filter(int type, int state)
            {
                fileType.SelectedIndex = type;
                status.SelectedIndex = state;
                Call(form, "SetGridNewFilesActiveFilterString");
                return view.ActiveFilterString;
            }

            // Index 1 adds the file type by its text; the bank account is always in the filter.
            Assert.Equal("BankAccount='BE68539007547034' AND BankFileFormat='XMLCT'", Filter(1, 0));
            Assert.Equal("BankAccount='BE68539007547034'", Filter(0, 0));
            // Status "Sent" at index 2 gives StatusId='1', so the status is filtered by an id and
            // not by its text.
            Assert.Equal("BankAccount='BE68539007547034' AND StatusId='1'", Filter(0, 2));
        }

        [Fact]
        public void TheWorkingFolderIsCheckedByWritingInIt()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            // This call is made outside a Dialogs block, so it must open no modal message box or
            // the test would block.
            Assert.True(new clsSettings().CheckForWritableWorkingDirectory(folder));
            using (var dialogs = new Dialogs(System.Windows.Forms.DialogResult.OK))
            {
                // A subfolder that does not exist cannot be written in, which gives false and one
                // message.
                Assert.False(new clsSettings().CheckForWritableWorkingDirectory(Path.Combine(folder, "missing")));
                Assert.Equal(new[] { "The working folder cannot be written to." }, dialogs.Texts);
            }
        }

        [Fact]
        public void ADownloadKeptInTheHistoryIsFoundByTheNextWindow()
        {
            // Only a path is chosen here; InitDAL is given this file as the administration.
            string administration = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            var downloaded = new DataTable();
            foreach (string column in new[] { "BankAccount", "FileFormat", "ContractId", "UserId", "FileId", "FileName", "DownloadFolder", "ReceptionDate" })
                downloaded.Columns.Add(column);
            downloaded.Rows.Add("BE68539007547034", "CODA", "C1001", "U2001", "F1", "a.cod", "/tmp/a", "01122024");
            // Each call makes a new window with only the history collection and opens the same
            // administration file, so the second window can find the download only through that
            // file.
            frmMain Opened()
            {
                frmMain window = Window(("xpCollectionHistory", new DevExpress.Xpo.XPCollection { ObjectType = typeof(PrireroHistory) }));
                Call(window, "InitDAL", administration);
                return window;
            }

            Call(Opened(), "AddDownloadToPrireroHistory", downloaded.Rows[0]);
            // The account and folder slots start as null and are filled through the method's ref
            // or out parameters, which Invoke copies back into this array.
            object[] lookUp = { "a.cod", null, null };
            Call(Opened(), "GetBankAccountInfoFromHistory", lookUp);
            Assert.Equal(new object[] { "a.cod", "BE68539007547034", "/tmp/a" }, lookUp);
        }
    }
}
