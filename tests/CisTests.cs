using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Xml;
using SolreVel;
using Xunit;

namespace Tests
{
    public class CisTests
    {
        /// <summary>A copy of the sample bank folder, for the module to work on.</summary>
        internal static string Bank()
        {
            string bank = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string sample = Path.Combine(Path.GetDirectoryName(typeof(CisTests).Assembly.Location), "..", "..", "..", "..", "stubs", "CisModule", "samples", "Bank");
            Directory.CreateDirectory(Path.Combine(bank, "coda"));
            foreach (string file in Directory.GetFiles(sample, "*", SearchOption.AllDirectories))
                File.Copy(file, Path.Combine(bank, file.Substring(sample.Length + 1)));
            Environment.SetEnvironmentVariable("CIS_MODULE_BANK", bank);
            return bank;
        }

        /// <summary>A request document as clsProcessPrirero writes one: the tns root in its namespace and plain child elements.</summary>
        static string Request(string folder, string root, string ns, string body)
        {
            string file = Path.Combine(folder, root + "_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(file, "<tns:" + root + " xmlns:tns=\"http://www.prirero.be/cis/" + ns + "\"><serviceVersion>1</serviceVersion><applicationId>YOUR-APPLICATION-ID</applicationId>"
                + "<clientRequestId>1</clientRequestId>" + body + "</tns:" + root + ">");
            return file;
        }

        /// <summary>Sends the request and gives back the response document with ns2 bound to its namespace.</summary>
        static (XmlDocument document, XmlNamespaceManager names) Send(CisWrapper cis, IntPtr session, string request)
        {
            cis.SetRequestDocument(session, request);
            cis.Call(session);
            var document = new XmlDocument();
            document.Load(cis.GetResponseDocument(session));
            var names = new XmlNamespaceManager(document.NameTable);
            names.AddNamespace("ns2", document.DocumentElement.NamespaceURI);
            return (document, names);
        }

        static string Text(XmlDocument document, XmlNamespaceManager names, string path) => document.SelectSingleNode(path, names)?.InnerText;

        [Fact]
        public void ASessionReadsContractsAndAccountsUploadsWithFeedbackAndDownloadsCoda()
        {
            string bank = Bank();
            string work = Directory.CreateDirectory(Path.Combine(bank, "work")).FullName;
            using (var cis = new CisWrapper())
            {
                IntPtr session = cis.BeginSession();
                cis.SetWorkingDirectory(session, work);
                Assert.Equal("JANSSENS.P", cis.GetConnectedPkiUser(session));

                var (contracts, c) = Send(cis, session, Request(work, "getContractInfoRequest", "contract_info", ""));
                Assert.Equal("OK", Text(contracts, c, "//ns2:getContractInfoResponse/statusCode"));
                Assert.StartsWith("JANSSENS.P.", Text(contracts, c, "//ns2:getContractInfoResponse/uniqueRequestId"));
                Assert.Equal("C1001", Text(contracts, c, "//ns2:getContractInfoResponse/contracts/contractInfo/ebankingContractId"));
                Assert.Equal(new[] { "UPLOAD:XMLCT", "UPLOAD:XMLDD", "DWNLD:CODA" }, contracts.SelectNodes("//allowedActionsList/action", c).Cast<XmlNode>()
                    .Select(action => action["name"].InnerText + ":" + action.SelectSingleNode("properties/property[key='FileFormat']/value").InnerText));

                var (accounts, a) = Send(cis, session, Request(work, "getAccountsRequest", "accounts", ""));
                Assert.Equal(new[] { "BE68539007547034|IBAN|C1001", "BE71096123456769|IBAN|C1001" }, accounts.SelectNodes("//ns2:getAccountsResponse/accounts/account", a).Cast<XmlNode>()
                    .Select(account => account.SelectSingleNode("representations/forDisplay/account").InnerText + "|" + account.SelectSingleNode("representations/forDisplay/accountType").InnerText + "|" + account["ebankingContractId"].InnerText));

                string payment = Path.Combine(work, "payment.xml");
                File.WriteAllText(payment, "<Document><CstmrCdtTrfInitn/></Document>");
                string hash;
                using (var sha1 = SHA1.Create())
                    hash = Convert.ToBase64String(sha1.ComputeHash(File.ReadAllBytes(payment)));
                cis.SetRequestDocument(session, Request(work, "uploadRequest", "upload", "<knownFile><ebankingUserId>U2001</ebankingUserId><ebankingContractId>C1001</ebankingContractId><fileProperties><localFileName>"
                    + payment + "</localFileName><fileFormat>XMLCT</fileFormat><reference>payment.xml</reference></fileProperties><testFlag>P</testFlag><controlInfo><hashAlgo>SHA1</hashAlgo><hashValue>" + hash + "</hashValue></controlInfo></knownFile>"));
                cis.AddAttachment(session, payment);
                cis.Call(session);
                var uploaded = new XmlDocument();
                uploaded.Load(cis.GetResponseDocument(session));
                Assert.Equal("BF000001", uploaded.DocumentElement["bankingFileId"].InnerText);
                Assert.True(File.Exists(Path.Combine(bank, "uploads", "BF000001_payment.xml")));

                var (feedback, f) = Send(cis, session, Request(work, "uploadFeedBackRequest", "upload_feedback", "<ebankingUserId>U2001</ebankingUserId><ebankingContractId>C1001</ebankingContractId><bankingFileIds><bankingFileId>BF000001</bankingFileId></bankingFileIds>"));
                Assert.Equal("ST_VALIDATION_OK", Text(feedback, f, "//ns2:uploadFeedBackResponse/feedback/bankingFileFeedback/bankingFileList/bankingFile/status"));

                string available = "<ebankingUserId>U2001</ebankingUserId><ebankingContractId>C1001</ebankingContractId><dateRange><from>01012024</from><to>31122024</to></dateRange><fileFormat>CODA</fileFormat><status>NOT DOWNLOADED</status>";
                var (files, l) = Send(cis, session, Request(work, "getAvailableReportFilesRequest", "download", available));
                XmlNode file = files.SelectSingleNode("//ns2:getAvailableReportFilesResponse/availableFiles/file", l);
                Assert.Equal(("BE68539007547034_20241201.cod", "01122024", "NOT DOWNLOADED"), (file["fileId"].InnerText, file["receptionDate"].InnerText, file["downloadStatus"].InnerText));

                Send(cis, session, Request(work, "downloadReportFilesRequest", "download", "<ebankingUserId>U2001</ebankingUserId><ebankingContractId>C1001</ebankingContractId><fileIds><fileId>BE68539007547034_20241201.cod</fileId></fileIds>"));
                Assert.Equal(1, cis.GetNumberOfAttachments(session));
                Assert.StartsWith("0000001122472505", File.ReadAllText(cis.GetAttachment(session, 0)));
                var (after, l2) = Send(cis, session, Request(work, "getAvailableReportFilesRequest", "download", available));
                Assert.Null(after.SelectSingleNode("//ns2:getAvailableReportFilesResponse/availableFiles/file", l2));

                cis.SetRequestDocument(session, Request(work, "getAccountsRequest", "accounts", ""));
                File.WriteAllText(Path.Combine(bank, "card-removed"), "");
                var removed = Assert.Throws<CisWrapperException>(() => cis.Call(session));
                Assert.Equal((-1018, -1018), (removed.CisErrorCode, cis.GetLastErrorCode(session)));
                cis.EndSession(session);
            }
        }

        [Fact]
        public void TheModulesRefusalsBecomeCisWrapperExceptionsWithItsCodes()
        {
            string bank = Bank();
            using (var cis = new CisWrapper())
            {
                IntPtr session = cis.BeginSession();
                Assert.Equal(-1006, Assert.Throws<CisWrapperException>(() => cis.GetResponseDocument(session)).CisErrorCode);
                Assert.Equal(-1002, Assert.Throws<CisWrapperException>(() => cis.Call(session)).CisErrorCode);
                cis.SetRequestDocument(session, Request(bank, "getAccountsRequest", "accounts", ""));
                cis.Call(session);
                Assert.Equal(-1005, Assert.Throws<CisWrapperException>(() => cis.Call(session)).CisErrorCode);
                var outOfRange = Assert.Throws<CisWrapperException>(() => cis.GetAttachment(session, 0));
                Assert.Equal((-1008, "Argument out of range"), (outOfRange.CisErrorCode, outOfRange.CisErrorMessage));
                cis.SetRequestDocument(session, Request(bank, "deleteReportFilesRequest", "download", ""));
                Assert.Equal(-1011, Assert.Throws<CisWrapperException>(() => cis.Call(session)).CisErrorCode);
            }
            Environment.SetEnvironmentVariable("CIS_MODULE_BANK", Path.Combine(bank, "none"));
            using (var cis = new CisWrapper())
                Assert.Equal(-2999, Assert.Throws<CisWrapperException>(() => cis.BeginSession()).CisErrorCode);
        }
    }
}
