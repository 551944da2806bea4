// Stand-in for the EU VIES checkVat SOAP service: a small working replacement that answers
// checkVat requests on 127.0.0.1 from its own registry file. A registered number is valid, with
// its name and address; any other number of a served country is not valid; a country it does not
// serve gets a SOAP fault, as VIES answers INVALID_INPUT.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace ViesService
{
    public class ViesServer : IDisposable
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Types = "urn:ec.europa.eu:taxud:vies:services:checkVat:types";
        private static readonly string[] Countries =
            { "AT", "BE", "BG", "CY", "CZ", "DE", "DK", "EE", "EL", "ES", "FI", "FR", "HR", "HU", "IE", "IT", "LT", "LU", "LV", "MT", "NL", "PL", "PT", "RO", "SE", "SI", "SK", "XI" };

        private readonly Dictionary<string, string[]> _registry = new Dictionary<string, string[]>();
        private readonly HttpListener _listener = new HttpListener();

        /// <summary>
        /// The registry holds one company a line: country, number, name and address, separated
        /// by tabs; "\n" in the address separates its lines, as VIES gives them.
        /// </summary>
        public ViesServer(string registryFile, int port)
        {
            foreach (string line in File.ReadAllLines(registryFile).Where(l => l.Trim().Length > 0))
            {
                string[] fields = line.Split('\t');
                _registry[fields[0] + fields[1]] = new[] { fields[2], fields[3].Replace("\\n", "\n") };
            }
            Url = "http://127.0.0.1:" + port + "/taxation_customs/vies/services/checkVatService";
            // The listener prefix is the port's root, so this stub answers a checkVat request at
            // any path, not only the path in Url; the public VIES service is reached over HTTPS.
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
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
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                XDocument reply;
                try
                {
                    XElement request = XDocument.Load(context.Request.InputStream).Descendants(Types + "checkVat").Single();
                    reply = CheckVat((string)request.Element(Types + "countryCode"), (string)request.Element(Types + "vatNumber"));
                    context.Response.StatusCode = reply.Descendants(Soap + "Fault").Any() ? 500 : 200;
                }
                catch (Exception e)
                {
                    reply = Fault("INVALID_INPUT: " + e.Message);
                    context.Response.StatusCode = 500;
                }
                byte[] body = Encoding.UTF8.GetBytes(reply.ToString(SaveOptions.DisableFormatting));
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private XDocument CheckVat(string country, string number)
        {
            if (!Countries.Contains(country))
            {
                // Every fault here reads INVALID_INPUT, alone or with an exception message; the
                // public VIES service also faults with codes such as MS_UNAVAILABLE or TIMEOUT
                // when a member state's system does not answer, which this stub never does.
                return Fault("INVALID_INPUT");
            }
            string[] company;
            bool valid = _registry.TryGetValue(country + number, out company);
            return new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body",
                new XElement(Types + "checkVatResponse",
                    new XElement(Types + "countryCode", country),
                    new XElement(Types + "vatNumber", number),
                    new XElement(Types + "requestDate", DateTime.Today.ToString("yyyy-MM-dd")),
                    new XElement(Types + "valid", valid ? "true" : "false"),
                    new XElement(Types + "name", valid ? company[0] : "---"),
                    new XElement(Types + "address", valid ? company[1] : "---")))));
        }

        private static XDocument Fault(string message) =>
            new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body",
                new XElement(Soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", message)))));

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
