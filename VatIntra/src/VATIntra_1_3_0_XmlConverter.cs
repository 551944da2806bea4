/*
 * Turns a parsed fixed-width declaration into an XML file. Convert loads the text through
 * TxtVatIntra, stops with a message box when the totals record reports no clients, and otherwise
 * builds a VatIntra root whose attributes, AgentRepr element and DeclarantList element are filled
 * from the declarer, totals and client records. All builders share the doc and txtVatIntra fields,
 * so they only work after Convert has set both; CreateDeclarantList reads the root's ControlRef
 * attribute, so AddVatIntraAttributes must run first. Each builder derives on its own from the
 * declarer's period whether the newer layout applies, which switches version, VAT number prefix,
 * field lengths, period format and the per-client Code element.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;
using System.Windows.Forms;

namespace VatIntra
{
  public class VATIntra_1_3_0_XmlConverter
  {
    #region Private fields
    /// <summary>
    /// Both fields stay null until Convert fills them, and each call to Convert replaces them.
    /// </summary>
    private TxtVatIntra txtVatIntra;
    private XmlDocument doc;
    #endregion

    #region Constructor
    public VATIntra_1_3_0_XmlConverter()
    {
      txtVatIntra = null;
      doc = null;
    }
    #endregion

    #region Public methods
    /// <summary>
    /// Nothing is written when the text file is missing or holds no clients; the text file is
    /// deleted only after the XML has been saved and the writer closed.
    /// </summary>
    public void Convert(string txtFileName, string xmlFileName, bool deleteTxtFile)
    {
      if (File.Exists( txtFileName ) )
      {
          txtVatIntra = new TxtVatIntra();
          txtVatIntra.Parse(txtFileName);
          // The client count from the totals record decides alone whether output is produced; the
          // message repeats the same notice in three languages.
          if (txtVatIntra.SumRecord.NrOfClients == 0)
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
            MessageBox.Show(sb.ToString(), string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return;
          }
          else
          {
            // The root is attached to the document before the builders run, because
            // CreateDeclarantList looks it up through doc.DocumentElement.
            doc = new XmlDocument();
            XmlNode vatIntra = doc.CreateNode(XmlNodeType.Element, "VatIntra", string.Empty);
            doc.AppendChild(vatIntra);
            AddVatIntraAttributes(ref vatIntra);
            vatIntra.AppendChild(CreateAgentRepr());
            vatIntra.AppendChild(CreateDeclarantList());
            // UTF8Encoding(false) writes UTF-8 without a byte order mark, and false as the second
            // argument overwrites any existing file.
            StreamWriter writer = new StreamWriter( xmlFileName, false, new UTF8Encoding( false ) );
            doc.Save(writer);
            writer.Close();
            if (deleteTxtFile) { File.Delete(txtFileName); }
          }
      }
      else
      {
        MessageBox.Show("VatIntra.exe could not find the file: '" + txtFileName + "'");
      }
    }
    #endregion

    #region Private methods
    /// <summary>
    /// Sets the namespace, sender, control reference, send date and version attributes on the root.
    /// The period check treats a trimmed six-character period as two characters followed by a
    /// four-digit year: "012011" gives 2011 and the newer layout; any other length keeps the older
    /// layout, and a non-numeric year makes Convert.ToInt32 throw a FormatException.
    /// </summary>
    private void AddVatIntraAttributes( ref XmlNode node )
    {
        bool useCountryCode = false;
        string periodText = txtVatIntra.Declarer.Period.Trim();
        if (periodText.Length == 6)
        {
            string yearText = periodText.Substring(2, 4);
            int year = System.Convert.ToInt32(yearText);
            if (year >= 2010) { useCountryCode = true; }
        }

        XmlAttribute attribute = doc.CreateAttribute("xmlns");
        attribute.Value = "http://www.minfin.fgov.be/VatIntra";
        node.Attributes.Append(attribute);

        attribute = doc.CreateAttribute("xmlns:xsi");
        attribute.Value = "http://www.w3.org/2001/XMLSchema-instance";
        node.Attributes.Append(attribute);

        // The country code is put in front of the company number only when the declarer's country
        // is not BE.
        attribute = doc.CreateAttribute("SenderId");
        if (txtVatIntra.Declarer.CountryISO2 != "BE")
        {
            attribute.Value = txtVatIntra.Declarer.CountryISO2;
        }
        attribute.Value += txtVatIntra.Declarer.CompanyNumber;
        node.Attributes.Append(attribute);

        // Company number followed by the current hour and minute, each padded to two digits, so
        // 09:05 appends "0905"; DeclarantNum later extends this value.
        attribute = doc.CreateAttribute("ControlRef");
        string strH = DateTime.Now.Hour.ToString().PadLeft(2, '0');
        string strM = DateTime.Now.Minute.ToString().PadLeft(2, '0');
        attribute.Value = txtVatIntra.Declarer.CompanyNumber + strH + strM;
        node.Attributes.Append(attribute);

        attribute = doc.CreateAttribute("SenderDate");
        string strYear = DateTime.Today.Year.ToString().PadLeft(4, '0');
        string strMonth = DateTime.Today.Month.ToString().PadLeft(2, '0');
        string strDay = DateTime.Today.Day.ToString().PadLeft(2, '0');
        attribute.Value = strYear + "-" + strMonth + "-" + strDay;
        node.Attributes.Append(attribute);

        // 1.3 for the newer layout, 1.2 otherwise.
        attribute = doc.CreateAttribute("VersionTech");
        if (useCountryCode)
        { attribute.Value = "1.3"; }
        else
        { attribute.Value = "1.2"; }
        node.Attributes.Append(attribute);
    }

    /// <summary>
    /// Builds the declarer block. In the newer layout the VAT number is prefixed with the country
    /// code and Name, Street and CityAndZipCode are cut to 200 characters; otherwise they are cut
    /// to 32, 24 and 50.
    /// </summary>
    private XmlNode CreateAgentRepr()
    {
        bool useCountryCode = false;
        string periodText = txtVatIntra.Declarer.Period.Trim();
        if (periodText.Length == 6)
        {
            string yearText = periodText.Substring(2, 4);
            int year = System.Convert.ToInt32(yearText);
            if (year >= 2010) { useCountryCode = true; }
        }
        
        XmlNode agentRepr = doc.CreateNode(XmlNodeType.Element, "AgentRepr", string.Empty);
        XmlAttribute attribute = doc.CreateAttribute("DecNumber");
        attribute.Value = "1";
        agentRepr.Attributes.Append(attribute);

      XmlNode companyInfo = doc.CreateNode(XmlNodeType.Element, "CompanyInfo", string.Empty);
      agentRepr.AppendChild(companyInfo);

      XmlNode vatNum = doc.CreateNode(XmlNodeType.Element, "VATNum", string.Empty);
      if (useCountryCode)
      { vatNum.InnerText = txtVatIntra.Declarer.CountryISO2 + txtVatIntra.Declarer.CompanyNumber; }
      else
      { vatNum.InnerText = txtVatIntra.Declarer.CompanyNumber; }
      companyInfo.AppendChild(vatNum);
      
      XmlNode name = doc.CreateNode(XmlNodeType.Element, "Name", string.Empty);
      if ( useCountryCode )
      { name.InnerText = TruncateToPositions(txtVatIntra.Declarer.Name, 200); }
      else
      { name.InnerText = TruncateToPositions(txtVatIntra.Declarer.Name, 32); }
      companyInfo.AppendChild(name);

      XmlNode street = doc.CreateNode(XmlNodeType.Element, "Street", string.Empty);
      if ( useCountryCode)
      { street.InnerText = TruncateToPositions(txtVatIntra.Declarer.StreetAndNumber, 200); }
      else
      { street.InnerText = TruncateToPositions(txtVatIntra.Declarer.StreetAndNumber, 24); }
      companyInfo.AppendChild(street);

      XmlNode cityAndZipCode = doc.CreateNode(XmlNodeType.Element, "CityAndZipCode", string.Empty);
      // Zip code and city are joined with no separator before truncation.
      if (useCountryCode)
      { cityAndZipCode.InnerText = TruncateToPositions(txtVatIntra.Declarer.Zipcode + txtVatIntra.Declarer.City, 200); }
      else
      { cityAndZipCode.InnerText = TruncateToPositions(txtVatIntra.Declarer.Zipcode + txtVatIntra.Declarer.City, 50); }
      companyInfo.AppendChild(cityAndZipCode);

      XmlNode country = doc.CreateNode(XmlNodeType.Element, "Country", string.Empty);
      country.InnerText = txtVatIntra.Declarer.CountryISO2;
      companyInfo.AppendChild(country);

      return agentRepr;
    }

    /// <summary>
    /// Builds the list with its totals attributes, the declarer block, the period and one
    /// ClientList per client record in enumeration order; SequenceNum is fixed at 1.
    /// </summary>
    private XmlNode CreateDeclarantList()
    {
        bool useCountryCode = false;
        string periodText = txtVatIntra.Declarer.Period.Trim();
        if (periodText.Length == 6)
        {
            string yearText = periodText.Substring(2, 4);
            int year = System.Convert.ToInt32(yearText);
            if (year >= 2010) { useCountryCode = true; }
        }

      XmlNode declarantList = doc.CreateNode(XmlNodeType.Element, "DeclarantList", string.Empty);

      XmlAttribute attribute = doc.CreateAttribute("SequenceNum");
      attribute.Value = "1";
      declarantList.Attributes.Append(attribute);

      // ControlRef plus the current second in two digits and millisecond in three: a ControlRef
      // ending in "0905" read at 12 seconds and 7 ms yields that value followed by "12" and "007".
      attribute = doc.CreateAttribute("DeclarantNum");
      string strS = DateTime.Now.Second.ToString().PadLeft(2, '0');
      string strF = DateTime.Now.Millisecond.ToString().PadLeft(3, '0');
      attribute.Value = doc.DocumentElement.Attributes["ControlRef"].Value + strS + strF;
      declarantList.Attributes.Append(attribute);

      attribute = doc.CreateAttribute("ClientNbr");
      attribute.Value = txtVatIntra.SumRecord.NrOfClients.ToString();
      declarantList.Attributes.Append(attribute);

      attribute = doc.CreateAttribute("AmountSum");
      attribute.Value = txtVatIntra.SumRecord.TotalAmount.ToString();
      declarantList.Attributes.Append(attribute);

      XmlNode companyInfo = doc.CreateNode(XmlNodeType.Element, "CompanyInfo", string.Empty);
      declarantList.AppendChild(companyInfo);

      // Unlike in AgentRepr, the VAT number here never gets the country prefix.
      XmlNode vatNum = doc.CreateNode(XmlNodeType.Element, "VATNum", string.Empty);
      vatNum.InnerText = txtVatIntra.Declarer.CompanyNumber;
      companyInfo.AppendChild(vatNum);

      XmlNode name = doc.CreateNode(XmlNodeType.Element, "Name", string.Empty);
      if (useCountryCode)
      { name.InnerText = TruncateToPositions(txtVatIntra.Declarer.Name, 200); }
      else
      { name.InnerText = TruncateToPositions(txtVatIntra.Declarer.Name, 32); }
      companyInfo.AppendChild(name);
      
      XmlNode street = doc.CreateNode(XmlNodeType.Element, "Street", string.Empty);
      if (useCountryCode)
      { street.InnerText = TruncateToPositions(txtVatIntra.Declarer.StreetAndNumber, 200); }
      else
      { street.InnerText = TruncateToPositions(txtVatIntra.Declarer.StreetAndNumber, 24); }
      companyInfo.AppendChild(street);

      XmlNode cityAndZipCode = doc.CreateNode(XmlNodeType.Element, "CityAndZipCode", string.Empty);
      if (useCountryCode)
      { cityAndZipCode.InnerText = TruncateToPositions(txtVatIntra.Declarer.Zipcode + txtVatIntra.Declarer.City, 200); }
      else
      { cityAndZipCode.InnerText = TruncateToPositions(txtVatIntra.Declarer.Zipcode + txtVatIntra.Declarer.City, 50); }
      companyInfo.AppendChild(cityAndZipCode);

      XmlNode country = doc.CreateNode(XmlNodeType.Element, "Country", string.Empty);
      country.InnerText = txtVatIntra.Declarer.CountryISO2;
      companyInfo.AppendChild(country);

      // The newer layout copies the period untrimmed; the older one drops the first character of a
      // six-character period ("012009" becomes "12009") and keeps a five-character one; any other
      // length leaves the element empty, but it is still appended.
      XmlNode period = doc.CreateNode(XmlNodeType.Element, "Period", string.Empty);
      if (useCountryCode)
      { period.InnerText = txtVatIntra.Declarer.Period; }
      else if (txtVatIntra.Declarer.Period.Trim().Length == 6)
      { period.InnerText = txtVatIntra.Declarer.Period.Trim().Substring(1); }
      else if (txtVatIntra.Declarer.Period.Trim().Length == 5)
      { period.InnerText = txtVatIntra.Declarer.Period.Trim(); }
      declarantList.AppendChild(period);

      foreach (ClientRecord record in txtVatIntra.Clients)
      {
        XmlNode clientList = doc.CreateNode(XmlNodeType.Element, "ClientList", string.Empty);
        declarantList.AppendChild(clientList);

        attribute = doc.CreateAttribute("SequenceNum");
        attribute.Value = record.Sequence.ToString();
        clientList.Attributes.Append(attribute);

        XmlNode clientCompanyInfo = doc.CreateNode(XmlNodeType.Element, "CompanyInfo", string.Empty);
        clientList.AppendChild(clientCompanyInfo);

        vatNum = doc.CreateNode(XmlNodeType.Element, "VATNum", string.Empty);
        vatNum.InnerText = record.CompanyNumber;
        clientCompanyInfo.AppendChild(vatNum);

        country = doc.CreateNode(XmlNodeType.Element, "Country", string.Empty);
        country.InnerText = record.CountryISO2;
        clientCompanyInfo.AppendChild(country);

        // A client period of "000000" or empty produces no Period element; otherwise the same
        // formatting rules as for the declarer period apply.
        if (record.Period != "000000" && !string.IsNullOrEmpty(record.Period))
        {
          period = doc.CreateNode(XmlNodeType.Element, "Period", string.Empty);
          if (useCountryCode)
          { period.InnerText = record.Period; }
          else if (record.Period.Trim().Length == 6)
          { period.InnerText = record.Period.Trim().Substring(1); }
          else if (record.Period.Trim().Length == 5)
          { period.InnerText = record.Period.Trim(); }
          clientList.AppendChild(period);
        }

        XmlNode amount = doc.CreateNode(XmlNodeType.Element, "Amount", string.Empty);
        amount.InnerText = record.Amount.ToString();
        clientList.AppendChild(amount);

        // The Code element appears only in the newer layout.
        if (useCountryCode)
        {
            XmlNode code = doc.CreateNode(XmlNodeType.Element, "Code", string.Empty);
            code.InnerText = record.Code;
            clientList.AppendChild(code);
        }
       }

      return declarantList;
    }
    
    /// <summary>
    /// Returns the first numberOfPositions characters, or the value unchanged when it is not
    /// longer.
    /// </summary>
    private string TruncateToPositions(string value, int numberOfPositions)
    {
      if (value.Length > numberOfPositions) { value = value.Substring(0, numberOfPositions); }
      return value;
    }
    #endregion
  }
}
