/*
 * Turns a parsed listing text file into client listing XML. Convert parses the text through
 * TxtVatList and builds a ClientListingConsignment root holding one Representative and one
 * ClientListing. It writes the result as UTF-8 and then offers to open the upload site. The
 * builder methods read _txtVatList and write into _doc, and both are set inside Convert, so the
 * builders only work when called from it. The common prefix and namespace URI are declared once on
 * the root and reused for every prefixed element.
 */
using System;
using System.Xml;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Windows.Forms;
using VatList.Properties;

namespace VatList
{
    public class VATListingXmlConverter
    {
        private TxtVatList _txtVatList;
        private XmlDocument _doc;
        private string _commonPrefix;
        private string _commonNamespaceURI;

        public VATListingXmlConverter()
        {
            _txtVatList = null;
            _doc = null;
            _commonPrefix = "common";
            _commonNamespaceURI = "http://www.minfin.fgov.be/InputCommon";
        }

        /// <summary>
        /// When the text file is missing, nothing is written and only a message box is shown. Any
        /// error from parsing, writing or deleting is not caught here.
        /// </summary>
        public void Convert(string txtFileName, string xmlFileName, bool deleteTxtFile)
        {
            if (File.Exists(txtFileName))
            {
                _txtVatList = new TxtVatList();
                _txtVatList.Parse(txtFileName);

                _doc = new XmlDocument();

                XmlElement root = _doc.CreateElement(@"ClientListingConsignment");
                _doc.AppendChild(root);
                AddClientListingConsignmentAttributes(ref root);

                root.AppendChild(CreateRepresentative());
                root.AppendChild(CreateClientListing());

                // UTF8Encoding(false) writes no byte order mark. The text file is deleted only
                // after the save returns, so a failed write leaves the source file in place.
                StreamWriter sw = new StreamWriter(xmlFileName, false, new UTF8Encoding(false));
                _doc.Save(sw);
                sw.Close();

                if (deleteTxtFile)
                {
                    File.Delete(txtFileName);
                }

                // Asked only after the XML is written, so answering No ends Convert with the
                // output already saved.
                if (MessageBox.Show(Resources.QuestionUploadFile, Resources.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // launch belgian VAT website
                    System.Diagnostics.Process p = new System.Diagnostics.Process();
                    p.EnableRaisingEvents = false;

                    VatList.Properties.Settings.Default.Reload();   // by default, Settings.Default retrieves the value from the 
                                                                    // config file that existed when the app started,
                                                                    // so you need to reload it every time you need fresh value
                    p = System.Diagnostics.Process.Start(VatList.Properties.Settings.Default.UploadSite);
                }
            }
            else
            {
                MessageBox.Show("VatList.exe could not find the file: '" + txtFileName + "'");
            }
        }

        /// <summary>
        /// Declares the default listing namespace, the common prefix with the URI used for prefixed
        /// child elements, and the XML Schema instance namespace. ClientListingsNbr is fixed at 1,
        /// which matches the single ClientListing that Convert appends.
        /// </summary>
        private void AddClientListingConsignmentAttributes(ref XmlElement node)
        {
            node.SetAttribute("ClientListingsNbr", "1");
            node.SetAttribute("xmlns", @"http://www.minfin.fgov.be/ClientListingConsignment");
            node.SetAttribute("xmlns:" + _commonPrefix, _commonNamespaceURI);
            node.SetAttribute("xmlns:xsi", @"http://www.w3.org/2001/XMLSchema-instance");
        }

        /// <summary>
        /// Builds the Representative from the declarer's data. RepresentativeID carries the company
        /// number, with the declarer's country as issuer and NVAT as the identification type.
        /// </summary>
        private XmlNode CreateRepresentative()
        {
            XmlElement representative = _doc.CreateElement(@"Representative");
            XmlElement child;

            child = _doc.CreateElement(_commonPrefix, @"RepresentativeID", _commonNamespaceURI);
            child.SetAttribute("issuedBy", _txtVatList.Declarer.CountryISO2);
            child.SetAttribute("identificationType", "NVAT");
            child.InnerText = _txtVatList.Declarer.CompanyNumber;
            representative.AppendChild(child);

            child = _doc.CreateElement(_commonPrefix, @"Name", _commonNamespaceURI);
            child.InnerText = _txtVatList.Declarer.Name;
            representative.AppendChild(child);

            child = _doc.CreateElement(_commonPrefix, @"Street", _commonNamespaceURI);
            child.InnerText = _txtVatList.Declarer.StreetAndNumber;
            representative.AppendChild(child);

            child = _doc.CreateElement(_commonPrefix, @"PostCode", _commonNamespaceURI);
            child.InnerText = _txtVatList.Declarer.ZipCode;
            representative.AppendChild(child);

            child = _doc.CreateElement(_commonPrefix, @"City", _commonNamespaceURI);
            child.InnerText = _txtVatList.Declarer.City;
            representative.AppendChild(child);

            child = _doc.CreateElement(_commonPrefix, @"CountryCode", _commonNamespaceURI);
            child.InnerText = _txtVatList.Declarer.CountryISO2;
            representative.AppendChild(child);

            child = _doc.CreateElement(_commonPrefix, @"EmailAddress", _commonNamespaceURI);
            child.InnerText = _txtVatList.Declarer.Email;
            representative.AppendChild(child);

            // The Phone element is appended even when the declarer's phone is empty, and in that
            // case it has no text. Otherwise only digits are kept and a leading plus is restored,
            // so "+32 9 123 45 67" becomes "+3291234567".
            child = _doc.CreateElement(_commonPrefix, @"Phone", _commonNamespaceURI);
            if (!String.IsNullOrEmpty(_txtVatList.Declarer.Phone))
            {
                string phone = Regex.Replace(_txtVatList.Declarer.Phone, "[^0-9]", String.Empty);
                if (_txtVatList.Declarer.Phone.StartsWith("+"))
                {
                    phone = "+" + phone;
                }
                child.InnerText = phone;
            }
            representative.AppendChild(child);

            return representative;
        }

        /// <summary>
        /// Builds the ClientListing with its summary attributes, then a Declarant block repeating
        /// the declarer's data, then Period from the declarer's year, then one Client per parsed
        /// client line in file order. ClientsNbr counts every client record. The sum attributes use
        /// the totals accumulated while those same records were parsed, so they match the sum of
        /// the Client amounts.
        /// </summary>
        private XmlNode CreateClientListing()
        {
            XmlElement clientListing = _doc.CreateElement(@"ClientListing");
            clientListing.SetAttribute("SequenceNumber", "1");
            clientListing.SetAttribute("ClientsNbr", _txtVatList.Clients.Count.ToString());
            clientListing.SetAttribute("TurnOverSum", FormatToAmountWithDecimals(_txtVatList.SumRecord.TotalTurnover));
            clientListing.SetAttribute("VATAmountSum", FormatToAmountWithDecimals(_txtVatList.SumRecord.TotalVATAmount));

            // <Declarant> (1 to 1)
            XmlElement declarer = _doc.CreateElement(@"Declarant");
            clientListing.AppendChild(declarer);

            XmlElement child = _doc.CreateElement(_commonPrefix, "VATNumber", _commonNamespaceURI);
            child.InnerText = _txtVatList.Declarer.CompanyNumber;
            declarer.AppendChild(child);

            child = _doc.CreateElement(_commonPrefix, "Name", _commonNamespaceURI);
            child.InnerText = _txtVatList.Declarer.Name;
            declarer.AppendChild(child);

            child = _doc.CreateElement(_commonPrefix, "Street", _commonNamespaceURI);
            child.InnerText = _txtVatList.Declarer.StreetAndNumber;
            declarer.AppendChild(child);

            child = _doc.CreateElement(_commonPrefix, "PostCode", _commonNamespaceURI);
            child.InnerText = _txtVatList.Declarer.ZipCode;
            declarer.AppendChild(child);

            child = _doc.CreateElement(_commonPrefix, "City", _commonNamespaceURI);
            child.InnerText = _txtVatList.Declarer.City;
            declarer.AppendChild(child);

            child = _doc.CreateElement(_commonPrefix, "CountryCode", _commonNamespaceURI);
            child.InnerText = _txtVatList.Declarer.CountryISO2;
            declarer.AppendChild(child);

            child = _doc.CreateElement(_commonPrefix, "EmailAddress", _commonNamespaceURI);
            child.InnerText = _txtVatList.Declarer.Email;
            declarer.AppendChild(child);

            // Same phone handling as in the Representative: empty stays empty, otherwise only
            // digits are kept plus any leading plus sign.
            child = _doc.CreateElement(_commonPrefix, "Phone", _commonNamespaceURI);
            if (!String.IsNullOrEmpty(_txtVatList.Declarer.Phone))
            {
                string phone = Regex.Replace(_txtVatList.Declarer.Phone, "[^0-9]", String.Empty);
                if (_txtVatList.Declarer.Phone.StartsWith("+"))
                {
                    phone = "+" + phone;
                }
                child.InnerText = phone;
            }
            declarer.AppendChild(child);

            // <Period> (1 to 1)
            child = _doc.CreateElement("Period");
            child.InnerText = _txtVatList.Declarer.Year;
            clientListing.AppendChild(child);

            // <Client> (0 to n)
            foreach (ClientRecord rcd in _txtVatList.Clients)
            {
                XmlElement client = _doc.CreateElement(@"Client");
                // The sequence comes from the client line itself, not from this loop's position.
                client.SetAttribute("SequenceNumber", rcd.Sequence.ToString());
                clientListing.AppendChild(client);

                child = _doc.CreateElement("CompanyVATNumber");
                child.SetAttribute("issuedBy", rcd.CountryISO2);
                child.InnerText = rcd.CompanyNumber;
                client.AppendChild(child);

                // <TurnOver> (0 to 1)
                child = _doc.CreateElement("TurnOver");
                child.InnerText = FormatToAmountWithDecimals(rcd.Turnover);
                client.AppendChild(child);

                // <VATAmount> (0 to 1)
                child = _doc.CreateElement("VATAmount");
                child.InnerText = FormatToAmountWithDecimals(rcd.Amount);
                client.AppendChild(child);
            }

            return clientListing;
        }

        /// <summary>
        /// Treats the input as euro cents and prints euros with exactly two decimals. The invariant
        /// culture keeps a period as the separator whatever culture the process runs in. For
        /// example, 1234567 gives "12345.67", 5 gives "0.05" and -250 gives "-2.50".
        /// </summary>
        private string FormatToAmountWithDecimals(long amountInEurCents)
        {
            decimal eur = (decimal)amountInEurCents / 100;
            string s = eur.ToString("#0.00", CultureInfo.InvariantCulture);
            return s;
        }
    }
}
