/*
 * Turns a parsed intracommunity text file into an IntraConsignment XML document and writes it to
 * disk. Convert drives the run: it parses the text file into _txtVatIntra and stops with a message
 * when the sum record counts no clients. Otherwise it builds the root, the Representative block
 * and the IntraListing block, saves the file, optionally deletes the source and offers to open the
 * upload site. The builder methods share _doc and _txtVatIntra, so they work only after Convert
 * has set both, and every common element uses the one prefix and namespace set in the constructor.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Xml;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Globalization;
using VatIntra.Properties;

namespace VatIntra
{
    public class VATIntra_2_0_7_XmlConverter
    {
        private TxtVatIntra _txtVatIntra;
        private XmlDocument _doc;
        /// <summary>
        /// Prefix and namespace for the shared elements. AddIntraConsignmentAttributes declares
        /// this pair on the root, and every CreateElement call for a common element passes the same
        /// two values.
        /// </summary>
        private string _commonPrefix;
        private string _commonNamespaceURI;


        public VATIntra_2_0_7_XmlConverter()
        {
            _txtVatIntra = null;
            _doc = null;
            _commonPrefix = "common";
            _commonNamespaceURI = "http://www.minfin.fgov.be/InputCommon";
        }

        public void Convert(String txtFileName, String xmlFileName, bool deleteTxtFile)
        {
            if (File.Exists(txtFileName))
            {
                _txtVatIntra = new TxtVatIntra();
                _txtVatIntra.Parse(txtFileName);

                // The check uses the client count from the sum record, not the number of client
                // lines parsed. When it is zero, no XML is written and the source file is left in
                // place.
                if (_txtVatIntra.SumRecord.NrOfClients == 0)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("Er zijn géén handelingen voor deze Intracommunautaire opgave.");
                    sb.AppendLine("Het XML-bestand wordt derhalve niet aangemaakt.");
                    sb.AppendLine();
                    sb.AppendLine("Il y a pas des transaction pour cette déclaration Intracom.");
                    sb.AppendLine("Le fichier XML n'est pas générer.");
                    sb.AppendLine();
                    sb.AppendLine("There are no transactions for this Intracom statement");
                    sb.AppendLine("The XML file will not be generated.");

                    MessageBox.Show(sb.ToString(), string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error );

                    return;
                }

                _doc = new XmlDocument();
                XmlElement root = _doc.CreateElement("IntraConsignment");
                _doc.AppendChild(root);

                // Children are appended in this order, so Representative comes before IntraListing
                // in the output.
                AddIntraConsignmentAttributes(ref root);
                root.AppendChild(CreateRepresentative());
                root.AppendChild(CreateIntraListing());

                // Overwrites any existing file and writes UTF-8 without a byte order mark.
                StreamWriter writer = new StreamWriter(xmlFileName, false, new UTF8Encoding(false));
                _doc.Save(writer);
                writer.Close();

                // The source is deleted only after the XML has been saved, so an exception while
                // building or saving leaves it on disk.
                if (deleteTxtFile)
                {
                    File.Delete(txtFileName);
                }

                // The question is shown in the UI culture chosen in Main. On Yes, the settings are
                // reloaded from storage and the UploadSite setting is passed to Process.Start.
                if (MessageBox.Show(Resources.QuestionUploadFile, Resources.ApplicationName,MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                   
                    Process p = new Process();
                    p.EnableRaisingEvents = false;
                    Properties.Settings.Default.Reload();
                    p = Process.Start(Properties.Settings.Default.UploadSite);
                }
            }
            else
            {
                MessageBox.Show("VatIntra.exe could not find the file: '" + txtFileName + "'");
            }
        }

        /// <summary>
        /// IntraListingsNbr is fixed at 1 because exactly one IntraListing element is built, with
        /// SequenceNumber 1. The namespace declarations are written as ordinary attributes on an
        /// element created without a namespace.
        /// </summary>
        private void AddIntraConsignmentAttributes(ref XmlElement node)
        {
            node.SetAttribute("IntraListingsNbr", "1");
            node.SetAttribute("xmlns", "http://www.minfin.fgov.be/IntraConsignment");
            node.SetAttribute("xmlns:" + _commonPrefix, _commonNamespaceURI);
            node.SetAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
        }

        /// <summary>
        /// Builds the Representative block from the declarer fields. RepresentativeID carries the
        /// company number, with issuedBy set to the declarer country, so a one-letter "B" from the
        /// file already appears here as "BE".
        /// </summary>
        private XmlElement CreateRepresentative()
        {
            XmlElement elemRepresentative = _doc.CreateElement("Representative");
            XmlElement elemCommon;

            elemCommon = _doc.CreateElement(_commonPrefix, "RepresentativeID", _commonNamespaceURI);
            elemCommon.SetAttribute("issuedBy", _txtVatIntra.Declarer.CountryISO2);
            elemCommon.SetAttribute("identificationType", "NVAT");
            elemCommon.InnerText = _txtVatIntra.Declarer.CompanyNumber;
            elemRepresentative.AppendChild(elemCommon);

            elemCommon = _doc.CreateElement(_commonPrefix, "Name", _commonNamespaceURI);
            elemCommon.InnerText = _txtVatIntra.Declarer.Name;
            elemRepresentative.AppendChild(elemCommon);

            elemCommon = _doc.CreateElement(_commonPrefix, "Street", _commonNamespaceURI);
            elemCommon.InnerText = _txtVatIntra.Declarer.StreetAndNumber;
            elemRepresentative.AppendChild(elemCommon);

            elemCommon = _doc.CreateElement(_commonPrefix, "PostCode", _commonNamespaceURI);
            elemCommon.InnerText = _txtVatIntra.Declarer.Zipcode;
            elemRepresentative.AppendChild(elemCommon);

            elemCommon = _doc.CreateElement(_commonPrefix, "City", _commonNamespaceURI);
            elemCommon.InnerText = _txtVatIntra.Declarer.City;
            elemRepresentative.AppendChild(elemCommon);

            elemCommon = _doc.CreateElement(_commonPrefix, "CountryCode", _commonNamespaceURI);
            elemCommon.InnerText = _txtVatIntra.Declarer.CountryISO2;
            elemRepresentative.AppendChild(elemCommon);

            elemCommon = _doc.CreateElement(_commonPrefix, "EmailAddress", _commonNamespaceURI);
            elemCommon.InnerText = _txtVatIntra.Declarer.Email;
            elemRepresentative.AppendChild(elemCommon);
            
            // The Phone element is always added, and stays empty when no phone was read. Otherwise
            // non-digits are stripped and a leading '+' is restored, so "+12 (3) 456.78.90"
            // becomes "+1234567890".
            elemCommon = _doc.CreateElement(_commonPrefix, "Phone", _commonNamespaceURI);
            if (!string.IsNullOrEmpty(_txtVatIntra.Declarer.Phone))
            {
                string phone = Regex.Replace(_txtVatIntra.Declarer.Phone, "[^0-9]", string.Empty);
                if (_txtVatIntra.Declarer.Phone.StartsWith("+"))
                {
                    phone = "+" + phone;
                }
                elemCommon.InnerText = phone;
            }
            elemRepresentative.AppendChild(elemCommon);

            return elemRepresentative;
        }

        /// <summary>
        /// Builds the single IntraListing: the declarant block, then the period, then one
        /// IntraClient per parsed client in file order. ClientsNbr counts the parsed client lines
        /// while AmountSum comes from the sum record's total, so neither attribute is computed from
        /// the other.
        /// </summary>
        private XmlElement CreateIntraListing()
        {
            XmlElement elemIntraListing = _doc.CreateElement("IntraListing");
            XmlElement elemCommon;
            elemIntraListing.SetAttribute("SequenceNumber","1");
            elemIntraListing.SetAttribute("ClientsNbr", _txtVatIntra.Clients.Count.ToString());
            elemIntraListing.SetAttribute("AmountSum", FormatToAmountWithDecimals(_txtVatIntra.SumRecord.TotalAmount));

            XmlElement elemDeclarant = _doc.CreateElement("Declarant");
            elemIntraListing.AppendChild(elemDeclarant);

            elemCommon =  _doc.CreateElement(_commonPrefix, "VATNumber", _commonNamespaceURI);
            elemCommon.InnerText = _txtVatIntra.Declarer.CompanyNumber;
            elemDeclarant.AppendChild(elemCommon);

            elemCommon = _doc.CreateElement(_commonPrefix, "Name", _commonNamespaceURI);
            elemCommon.InnerText = _txtVatIntra.Declarer.Name;
            elemDeclarant.AppendChild(elemCommon);

            elemCommon = _doc.CreateElement(_commonPrefix, "Street", _commonNamespaceURI);
            elemCommon.InnerText = _txtVatIntra.Declarer.StreetAndNumber;
            elemDeclarant.AppendChild(elemCommon);

            elemCommon = _doc.CreateElement(_commonPrefix, "PostCode", _commonNamespaceURI);
            elemCommon.InnerText = _txtVatIntra.Declarer.Zipcode;
            elemDeclarant.AppendChild(elemCommon);

            elemCommon = _doc.CreateElement(_commonPrefix, "City", _commonNamespaceURI);
            elemCommon.InnerText = _txtVatIntra.Declarer.City;
            elemDeclarant.AppendChild(elemCommon);

            elemCommon = _doc.CreateElement(_commonPrefix, "CountryCode", _commonNamespaceURI);
            elemCommon.InnerText = _txtVatIntra.Declarer.CountryISO2;
            elemDeclarant.AppendChild(elemCommon);

            elemCommon = _doc.CreateElement(_commonPrefix, "EmailAddress", _commonNamespaceURI);
            elemCommon.InnerText = _txtVatIntra.Declarer.Email;
            elemDeclarant.AppendChild(elemCommon);

            // Same phone cleanup as in CreateRepresentative, so both blocks carry the same number
            // only while the two copies match.
            elemCommon = _doc.CreateElement(_commonPrefix, "Phone", _commonNamespaceURI);

            if (!string.IsNullOrEmpty(_txtVatIntra.Declarer.Phone))
            {
                string phone = Regex.Replace(_txtVatIntra.Declarer.Phone, "[^0-9]", string.Empty);
                if (_txtVatIntra.Declarer.Phone.StartsWith("+"))
                {
                    phone = "+" + phone;
                }
                elemCommon.InnerText = phone;
            }
            elemDeclarant.AppendChild(elemCommon);

            elemIntraListing.AppendChild(CreatePeriod("Period", _txtVatIntra.Declarer.Period));

            XmlElement elemClient;

            foreach (ClientRecord client in _txtVatIntra.Clients)
            {
                elemClient = _doc.CreateElement("IntraClient");
                elemClient.SetAttribute("SequenceNumber", client.Sequence.ToString());
                
                elemIntraListing.AppendChild(elemClient);

                // Client elements are created without the common prefix, unlike the declarant
                // fields.
                elemCommon = _doc.CreateElement("CompanyVATNumber");
                elemCommon.SetAttribute("issuedBy", client.CountryISO2);
                elemCommon.InnerText = client.CompanyNumber;
                elemClient.AppendChild(elemCommon);

                elemCommon = _doc.CreateElement("Code");
                elemCommon.InnerText = client.Code;
                elemClient.AppendChild(elemCommon);

                elemCommon = _doc.CreateElement("Amount");
                elemCommon.InnerText = FormatToAmountWithDecimals(client.Amount);
                elemClient.AppendChild(elemCommon);

                // A period of "000000", or an empty one, adds no element. Any other value is
                // written as a CorrectingPeriod.
                if (client.Period != "000000" && !string.IsNullOrEmpty(client.Period))
                {
                    elemClient.AppendChild(CreatePeriod("CorrectingPeriod", client.Period));
                }
            }


            return elemIntraListing;
        }

        /// <summary>
        /// Reads the first two characters of a six-character period in one of three ways: as a
        /// month, as '3' plus a quarter digit, or as "00" for a whole year. The last four
        /// characters are the year. Examples: "05" gives Month 05, "34" gives Quarter 4, and "00"
        /// gives only a Year element.
        /// </summary>
        private XmlElement CreatePeriod(string elementName, string sPeriod)
        {
            PeriodType periodType = PeriodType.Month;
            string quarterOrMonth = sPeriod.Substring(0, 2);

            // The '3' test runs before the "00" test and before the month default, so a first
            // character of '3' always means a quarter.
            if (quarterOrMonth.Substring(0, 1) == "3")
            {
                periodType = PeriodType.Quarter;
                quarterOrMonth = quarterOrMonth.Substring(1, 1);
            }
            else if (quarterOrMonth.Substring(0, 2) == "00")
            {
                periodType = PeriodType.Year;
            }

            XmlElement elemPeriod = _doc.CreateElement(elementName);
            XmlElement elemMonthOrQuarter;

            switch (periodType)
            {
                case PeriodType.Month:
                    elemMonthOrQuarter = _doc.CreateElement("Month");
                    elemMonthOrQuarter.InnerText = quarterOrMonth;
                    elemPeriod.AppendChild(elemMonthOrQuarter);
                    break;
                case PeriodType.Quarter:
                    elemMonthOrQuarter = _doc.CreateElement("Quarter");
                    elemMonthOrQuarter.InnerText = quarterOrMonth;
                    elemPeriod.AppendChild(elemMonthOrQuarter);
                    break;
            }

            // Year is added for every period type, and Substring(2, 4) throws if the period is
            // shorter than six characters.
            elemMonthOrQuarter = _doc.CreateElement("Year");
            elemMonthOrQuarter.InnerText = sPeriod.Substring(2, 4);
            elemPeriod.AppendChild(elemMonthOrQuarter);

            return elemPeriod;
        }

        private string TruncateToPositions(string value, int numberOfPositions)
        {
             if (value.Length > numberOfPositions)
             {
                 value = value.Substring(0, numberOfPositions);
             }
             return value;
        }

        /// <summary>
        /// Divides cents by 100 as a decimal, so no rounding occurs, and formats with a dot
        /// separator whatever the culture: 5 gives "0.05", -1250 gives "-12.50", and 123456 gives
        /// "1234.56".
        /// </summary>
        private string FormatToAmountWithDecimals(long amountInEurCents)
        {
            decimal dValue = (decimal)amountInEurCents / 100;
            string strResult = dValue.ToString("#0.00",CultureInfo.InvariantCulture);
            return strResult;
        }

        /// <summary>
        /// Year has no switch branch in CreatePeriod, so it yields only the Year child.
        /// </summary>
        private enum PeriodType
        {
            Month,
            Quarter,
            Year
        }


    }
}
