// Stand-in for the bank side behind the CIS module: a small working replacement that keeps its
// state in a bank folder and answers each request document with the response document that the
// bank's e-banking server would send.
//   bank.xml      <Bank pkiUser= bankId= bankName=> with its <Contract ebankingContractId=
//                 ebankingUserId= legalEntityName= adminId=>, each with <Upload format=/>,
//                 <Download format=/> and <Account iban= holder= alias= currency=/>
//   card-removed  while this file exists, every call fails with -1018 (smart card removed)
//   uploads/      the files uploaded, as <bankingFileId>_<name>, and uploads.xml with their
//                 format, contract and the hash the request gave
//   coda/         the CODA files waiting for download; coda/downloaded.txt names those downloaded
// The smart card and the sign-in are a plain stand-in: the PKI user is the one bank.xml names.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Linq;

namespace CisModule
{
    public class Bank
    {
        private readonly string folder;
        private readonly Dictionary<IntPtr, Session> sessions = new Dictionary<IntPtr, Session>();
        private int lastSession;
        private int lastRequest;
        private int lastCode;
        private string lastMessage = "";

        public Bank(string folder)
        {
            this.folder = folder;
        }

        private XElement Settings => XDocument.Load(Path.Combine(folder, "bank.xml")).Root;

        private bool CardRemoved => File.Exists(Path.Combine(folder, "card-removed"));

        public int BeginSession(out IntPtr session)
        {
            session = IntPtr.Zero;
            if (CardRemoved)
                return Fail(-1018, "Smart card removed");
            lock (sessions)
            {
                session = (IntPtr)(++lastSession);
                sessions[session] = new Session();
            }
            lastCode = 0;
            lastMessage = "";
            return 0;
        }

        public int EndSession(IntPtr session)
        {
            lock (sessions)
                sessions.Remove(session);
            return 0;
        }

        /// <summary>Runs a call on an open session; its code, 0 when it succeeds, is the session's last error.</summary>
        public int Session(IntPtr session, Func<Session, int> call)
        {
            Session open = Open(session);
            if (open == null)
                return Fail(-1, "Valid session requested");
            open.LastCode = CardRemoved ? open.Failed(-1018, "Smart card removed") : call(open);
            return open.LastCode;
        }

        private Session Open(IntPtr session)
        {
            Session open;
            lock (sessions)
                sessions.TryGetValue(session, out open);
            return open;
        }

        private int Fail(int code, string message)
        {
            lastCode = code;
            lastMessage = message;
            return code;
        }

        /// <summary>The session's last error, or the module's when there is no such session.</summary>
        public int LastError(IntPtr session, out string message)
        {
            Session open = Open(session);
            message = open == null ? lastMessage : open.LastCode == 0 ? "" : open.Error;
            return open == null ? lastCode : open.LastCode;
        }

        public int PkiUser(out string user)
        {
            user = (string)Settings.Attribute("pkiUser");
            return 0;
        }

        /// <summary>Answers the session's request document with a response document (and attachments) in its working folder.</summary>
        public int Call(Session session)
        {
            if (session.Request == null)
                return session.Failed(-1002, "No request document");
            if (session.Called)
                return session.Failed(-1005, "Call method already executed successfully");
            XElement request;
            try
            {
                request = XDocument.Load(session.Request).Root;
            }
            catch (Exception)
            {
                return session.Failed(-1010, "Request document is not an XML document");
            }
            XElement bank = Settings;
            string kind = request.Name.LocalName;
            XNamespace ns = request.Name.Namespace;
            string requestId = (string)bank.Attribute("pkiUser") + "." + (++lastRequest);
            XElement response;
            session.Attachments.Clear();
            switch (kind)
            {
                case "getContractInfoRequest":
                    response = Response(ns + "getContractInfoResponse", requestId, new XElement("contracts", bank.Elements("Contract").Select(contract =>
                        new XElement("contractInfo",
                            new XElement("ebankingUserId", (string)contract.Attribute("ebankingUserId")),
                            new XElement("ebankingContractId", (string)contract.Attribute("ebankingContractId")),
                            new XElement("legalEntityName", (string)contract.Attribute("legalEntityName")),
                            new XElement("bankId", (string)bank.Attribute("bankId")),
                            new XElement("bankName", (string)bank.Attribute("bankName")),
                            new XElement("accountBased", "true"),
                            new XElement("adminId", (string)contract.Attribute("adminId")),
                            new XElement("allowedActionsList",
                                contract.Elements("Upload").Select(format => Action("UPLOAD", (string)format.Attribute("format"))),
                                contract.Elements("Download").Select(format => Action("DWNLD", (string)format.Attribute("format"))))))));
                    break;
                case "getAccountsRequest":
                    response = Response(ns + "getAccountsResponse", requestId, new XElement("accounts", bank.Elements("Contract").SelectMany(contract => contract.Elements("Account").Select(account =>
                        new XElement("account",
                            new XElement("alias", (string)account.Attribute("alias")),
                            new XElement("country", ((string)account.Attribute("iban")).Substring(0, 2)),
                            new XElement("explicitAllowedCurrencies", new XElement("currency", (string)account.Attribute("currency") ?? "EUR")),
                            new XElement("accountHolderName", (string)account.Attribute("holder")),
                            new XElement("ebankingContractId", (string)contract.Attribute("ebankingContractId")),
                            new XElement("bankId", (string)bank.Attribute("bankId")),
                            new XElement("bankName", (string)bank.Attribute("bankName")),
                            new XElement("bankProtocolNumber", (string)bank.Attribute("bankProtocolNumber")),
                            new XElement("representations",
                                new XElement("forDisplay", new XElement("account", (string)account.Attribute("iban")), new XElement("accountType", "IBAN"))))))));
                    break;
                case "uploadRequest":
                    response = Upload(request, ns, requestId, bank, session);
                    break;
                case "uploadFeedBackRequest":
                    response = Feedback(request, ns, requestId);
                    break;
                case "getAvailableReportFilesRequest":
                    response = AvailableFiles(request, ns, requestId, bank);
                    break;
                case "downloadReportFilesRequest":
                    response = Download(request, ns, requestId, session);
                    break;
                default:
                    return session.Failed(-1011, "Unknown document type");
            }
            session.ResponseFile = Path.Combine(session.WorkingDirectory, "rek" + kind.Replace("Request", "Response") + "_" + lastRequest + ".xml");
            new XDocument(response).Save(session.ResponseFile);
            session.Called = true;
            return 0;
        }

        private static XElement Response(XName name, string requestId, params object[] content) =>
            new XElement(name, new XAttribute(XNamespace.Xmlns + "ns2", name.NamespaceName),
                new XElement("statusCode", "OK"), new XElement("statusMessage", ""), new XElement("uniqueRequestId", requestId), content);

        private static XElement Refusal(XName name, string requestId, string message) =>
            new XElement(name, new XAttribute(XNamespace.Xmlns + "ns2", name.NamespaceName),
                new XElement("statusCode", "ERROR"), new XElement("statusMessage", message), new XElement("uniqueRequestId", requestId));

        private static XElement Action(string name, string format) =>
            new XElement("action", new XElement("name", name), new XElement("properties", new XElement("property", new XElement("key", "FileFormat"), new XElement("value", format))));

        private static XElement Contract(XElement bank, XElement request) =>
            bank.Elements("Contract").FirstOrDefault(contract => (string)contract.Attribute("ebankingContractId") == (string)request.Descendants("ebankingContractId").FirstOrDefault());

        private string Uploads => Path.Combine(folder, "uploads");

        private XDocument UploadList => File.Exists(Path.Combine(Uploads, "uploads.xml")) ? XDocument.Load(Path.Combine(Uploads, "uploads.xml")) : new XDocument(new XElement("Uploads"));

        /// <summary>Stores the attached file under a new banking file id, if the contract may upload its format.</summary>
        private XElement Upload(XElement request, XNamespace ns, string requestId, XElement bank, Session session)
        {
            XElement contract = Contract(bank, request);
            string format = (string)request.Descendants("fileFormat").FirstOrDefault();
            if (contract == null)
                return Refusal(ns + "uploadResponse", requestId, "Exception.MC_CISInvalidContractForEbUser");
            if (!contract.Elements("Upload").Any(upload => (string)upload.Attribute("format") == format))
                return Refusal(ns + "uploadResponse", requestId, "Exception.MC_CISUploadInvalidParameterUnknownSubType");
            if (session.Added.Count != 1)
                return Refusal(ns + "uploadResponse", requestId, "Exception.MC_CISUploadInvalidParameterAttachmentCountMismatch");
            Directory.CreateDirectory(Uploads);
            XDocument list = UploadList;
            string id = "BF" + (list.Root.Elements("File").Count() + 1).ToString("D6", CultureInfo.InvariantCulture);
            string name = Path.GetFileName(session.Added[0]);
            File.Copy(session.Added[0], Path.Combine(Uploads, id + "_" + name));
            list.Root.Add(new XElement("File", new XAttribute("id", id), new XAttribute("name", name), new XAttribute("format", format),
                new XAttribute("contract", (string)contract.Attribute("ebankingContractId")), new XAttribute("hash", (string)request.Descendants("hashValue").FirstOrDefault() ?? "")));
            list.Save(Path.Combine(Uploads, "uploads.xml"));
            return Response(ns + "uploadResponse", requestId, new XElement("bankingFileId", id));
        }

        /// <summary>The feedback of each file asked for: validated when the file kept matches the hash it was sent with, else not OK.</summary>
        private XElement Feedback(XElement request, XNamespace ns, string requestId)
        {
            XDocument list = UploadList;
            var feedback = new XElement("feedback");
            foreach (string id in request.Descendants("bankingFileId").Select(element => element.Value))
            {
                XElement file = list.Root.Elements("File").FirstOrDefault(known => (string)known.Attribute("id") == id);
                if (file == null)
                    return Refusal(ns + "uploadFeedBackResponse", requestId, "Exception.MC_CISUploadFeedbackBfNotFound");
                string hash;
                using (var sha1 = SHA1.Create())
                using (Stream stored = File.OpenRead(Path.Combine(Uploads, id + "_" + (string)file.Attribute("name"))))
                    hash = Convert.ToBase64String(sha1.ComputeHash(stored));
                feedback.Add(new XElement("bankingFileFeedback", new XElement("bankingFileId", id), new XElement("hashCode", hash),
                    new XElement("bankingFileList", new XElement("bankingFile", new XElement("bankingFileId", id),
                        new XElement("status", hash == (string)file.Attribute("hash") ? "ST_VALIDATION_OK" : "ST_NOT_OK")))));
            }
            return Response(ns + "uploadFeedBackResponse", requestId, feedback);
        }

        private string Coda => Path.Combine(folder, "coda");

        private HashSet<string> Downloaded => new HashSet<string>(File.Exists(Path.Combine(Coda, "downloaded.txt")) ? File.ReadAllLines(Path.Combine(Coda, "downloaded.txt")) : new string[0]);

        /// <summary>The CODA files of the contract's accounts (the IBAN in record 1) received in the date range (the header's creation date), with the status asked for.</summary>
        private IEnumerable<XElement> CodaFiles(XElement contract, DateTime from, DateTime to, string status)
        {
            HashSet<string> downloaded = Downloaded;
            var accounts = new HashSet<string>(contract.Elements("Account").Select(account => (string)account.Attribute("iban")));
            foreach (string file in (Directory.Exists(Coda) ? Directory.GetFiles(Coda, "*.cod") : new string[0]).OrderBy(name => name))
            {
                string[] lines = File.ReadAllLines(file);
                if (lines.Length < 2 || lines[1].Length < 42 || !accounts.Contains(lines[1].Substring(5, 34).Trim()))
                    continue;
                string name = Path.GetFileName(file);
                DateTime received = DateTime.ParseExact(lines[0].Substring(5, 6), "ddMMyy", CultureInfo.InvariantCulture);
                string downloadStatus = downloaded.Contains(name) ? "DOWNLOADED" : "NOT DOWNLOADED";
                if (received < from || received > to || (status != "ALL" && status != downloadStatus))
                    continue;
                yield return new XElement("file", new XElement("fileId", name), new XElement("fileName", name), new XElement("fileSize", new FileInfo(file).Length),
                    new XElement("fileFormat", "CODA"), new XElement("receptionDate", received.ToString("ddMMyyyy", CultureInfo.InvariantCulture)),
                    new XElement("bankId", lines[0].Substring(60, 11).Trim()), new XElement("reference", lines[0].Substring(24, 10).Trim()),
                    new XElement("downloadStatus", downloadStatus));
            }
        }

        private XElement AvailableFiles(XElement request, XNamespace ns, string requestId, XElement bank)
        {
            XElement contract = Contract(bank, request);
            if (contract == null)
                return Refusal(ns + "getAvailableReportFilesResponse", requestId, "Exception.MC_CISInvalidContractForEbUser");
            DateTime from = DateTime.ParseExact((string)request.Descendants("from").First(), "ddMMyyyy", CultureInfo.InvariantCulture);
            DateTime to = DateTime.ParseExact((string)request.Descendants("to").First(), "ddMMyyyy", CultureInfo.InvariantCulture);
            if (to < from)
                return Refusal(ns + "getAvailableReportFilesResponse", requestId, "Exception.MC_CISDownloadToDateAfterFromDate");
            string status = (string)request.Descendants("status").FirstOrDefault() ?? "ALL";
            return Response(ns + "getAvailableReportFilesResponse", requestId, new XElement("availableFiles", CodaFiles(contract, from, to, status)));
        }

        /// <summary>Hands each file asked for back as an attachment in the working folder, and marks it downloaded.</summary>
        private XElement Download(XElement request, XNamespace ns, string requestId, Session session)
        {
            var downloaded = new List<string>(Downloaded);
            foreach (string id in request.Descendants("fileId").Select(element => element.Value))
            {
                if (!File.Exists(Path.Combine(Coda, id)))
                    return Refusal(ns + "downloadReportFilesResponse", requestId, "Exception.MC_CISDownloadInvalidFileId");
                string attachment = Path.Combine(session.WorkingDirectory, id);
                File.Copy(Path.Combine(Coda, id), attachment, true);
                session.Attachments.Add(attachment);
                if (!downloaded.Contains(id))
                    downloaded.Add(id);
            }
            File.WriteAllLines(Path.Combine(Coda, "downloaded.txt"), downloaded);
            return Response(ns + "downloadReportFilesResponse", requestId);
        }
    }

    /// <summary>One session: its working folder, request, attachments sent and received, and response.</summary>
    public class Session
    {
        public string WorkingDirectory = Path.GetTempPath();
        public string Request;
        public readonly List<string> Added = new List<string>();
        public readonly List<string> Attachments = new List<string>();
        public bool Called;
        public string ResponseFile;
        public string Error;
        public int LastCode;

        public int Failed(int code, string message)
        {
            Error = message;
            return code;
        }

        public int SetWorkingDirectory(string folder)
        {
            if (!Directory.Exists(folder))
                return Failed(-1004, "Invalid argument (file or directory doesn't exist)");
            WorkingDirectory = folder;
            return 0;
        }

        public int SetRequest(string file)
        {
            if (string.IsNullOrEmpty(file))
                return Failed(-1003, "Empty argument");
            if (!File.Exists(file))
                return Failed(-1004, "Invalid argument (file or directory doesn't exist)");
            Request = file;
            Added.Clear();
            Called = false;
            ResponseFile = null;
            return 0;
        }

        public int AddAttachment(string file)
        {
            if (!File.Exists(file))
                return Failed(-1004, "Invalid argument (file or directory doesn't exist)");
            Added.Add(file);
            return 0;
        }

        public int Response(out string file)
        {
            file = ResponseFile;
            return Called ? 0 : Failed(-1006, "Call method not yet executed successfully");
        }

        public int AttachmentCount(out int count)
        {
            count = Attachments.Count;
            return Called ? 0 : Failed(-1006, "Call method not yet executed successfully");
        }

        public int Attachment(int index, out string file)
        {
            file = null;
            if (!Called)
                return Failed(-1006, "Call method not yet executed successfully");
            if (index < 0 || index >= Attachments.Count)
                return Failed(-1008, "Argument out of range");
            file = Attachments[index];
            return 0;
        }
    }
}
