// Stand-in for the Outcome company-data HTTP service: a small working replacement on 127.0.0.1
// that serves the .asp requests OutcomeURI builds. It checks the login and password, searches its
// own company file (a <Companies> document of <firm> elements) by VAT number, or by name and post
// code, and answers in the same XML; the "companydata" requests get the firms without their
// publications. A wrong login gets an empty list with the refusal in its Message.
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml.Linq;

namespace OutcomeService
{
    public class OutcomeServer : IDisposable
    {
        private readonly XElement[] _firms;
        private readonly string _login;
        private readonly string _password;
        private readonly HttpListener _listener = new HttpListener();

        public OutcomeServer(string companyFile, string login, string password, int port)
        {
            _firms = XDocument.Load(companyFile).Root.Elements("firm").ToArray();
            _login = login;
            _password = password;
            Url = "http://127.0.0.1:" + port + "/";
            _listener.Prefixes.Add(Url);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Url { get; }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                XElement reply = Answer(context.Request.Url.AbsolutePath.Trim('/'), HttpUtility.ParseQueryString(context.Request.Url.Query));
                context.Response.StatusCode = reply == null ? 404 : 200;
                byte[] body = Encoding.UTF8.GetBytes(reply == null ? "Not found" : reply.ToString());
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private XElement Answer(string page, NameValueCollection query)
        {
            Func<XElement, bool> match;
            switch (page)
            {
                case "odmcompanyandpubdata_onvat.asp":
                case "odmcompanydata_onvat.asp":
                case "lastpub.asp":
                    match = firm => (string)firm.Element("Vat") == query["vat"];
                    break;
                case "odmcompanydata_onnameandorpc.asp":
                case "odmcompanyandpubdata_onnameandorpc.asp":
                    match = firm => ((string)firm.Element("Name")).IndexOf(query["name"] ?? string.Empty, StringComparison.OrdinalIgnoreCase) >= 0
                        && (string.IsNullOrEmpty(query["pc"]) || (string)firm.Element("PostalCode") == query["pc"]);
                    break;
                default:
                    return null;
            }
            if (query["login"] != _login || query["pswd"] != _password)
            {
                return new XElement("Companies", new XAttribute("Count", 0), new XAttribute("Message", "Access denied: unknown login or password"));
            }
            XElement[] found = _firms.Where(match).Select(firm => new XElement(firm)).ToArray();
            if (page.StartsWith("odmcompanydata"))
            {
                found.SelectMany(firm => firm.Elements("Publications")).ToList().ForEach(publications => publications.Remove());
            }
            return new XElement("Companies", new XAttribute("Count", found.Length), new XAttribute("Message", string.Empty), found);
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
