/*
 * Turns a parsed Belcotax text file into an XML statement. Convert parses the text into a declarer
 * and a list of fiche records. TotalizeFiches merges those records into one total per receiver,
 * and IsEmptyConsignment stops the run when no total reaches the 12500 threshold. Otherwise
 * CreateVerzending, CreateAangiften, CreateOpgaven and CreateOpgave32550 nest inside each other,
 * each building its element in the shared doc and passing the fiche count and control totals back
 * up through out parameters for the closing r80xx and r90xx records. UseFiche and the two sum
 * methods apply the threshold, and GetRSZCountryCode maps foreign country codes through a lookup
 * file that is loaded on first use. The instance fields carry state between these calls, so
 * TotalizeFiches must run before IsEmptyConsignment and the Create methods.
 */
namespace Belcotax
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Reflection;
	using System.Windows.Forms;
	using System.Xml;

	/// <summary>
	/// BelcotaxXmlConverter class
	/// </summary>
	public class BelcotaxXmlConverter
	{
		#region " Variable Declarations "

		/// <summary>
		/// Parsed input of the current run, set in Convert; the Create methods read every declarer
		/// field from it.
		/// </summary>
		private TxtBelcotax txtBelcotax;
		/// <summary>
		/// Output document for the current run. Every node is created through it, since an
		/// XmlDocument only accepts nodes that it created itself.
		/// </summary>
		private XmlDocument doc;
		/// <summary>
		/// Cache for the country lookup file, loaded on the first foreign fiche and then kept for
		/// the life of this converter instance.
		/// </summary>
		private XmlDocument countriesDoc;
		/// <summary>
		/// Merged fiches, one per receiver, built by TotalizeFiches. IsEmptyConsignment and
		/// CreateOpgave32550 iterate it, so they throw while it is still null.
		/// </summary>
		private List<Fiche28150Record> fichesTotal;

		#endregion

		#region " Constructor "
		/// <summary>
		/// Starts with no parsed input, output or country cache; fichesTotal stays at its default
		/// null until TotalizeFiches runs.
		/// </summary>
		public BelcotaxXmlConverter()
		{
			// Reinitialize.
			txtBelcotax = null;
			doc = null;
			countriesDoc = null;
		}
		#endregion

		#region " Methods "

		/// <summary>
		/// Convert the txt-file to XML.
		/// </summary>
		public void Convert(string txtFileName, string xmlFileName, bool deleteTxtFile)
		{
			// When the text file is missing, only a message is shown; nothing is parsed, written
			// or deleted.
			if (File.Exists(txtFileName))
			{
				this.txtBelcotax = new TxtBelcotax();
				this.txtBelcotax.Parse(txtFileName);

				// Totalizing must come before the empty check and the XML build. Both read
				// fichesTotal, and the threshold applies to the merged amounts rather than to
				// single records.
				this.TotalizeFiches(this.txtBelcotax.Fiches);

				// Is this a empty consignment?
				if (this.IsEmptyConsignment())
				{
					// When no total passes UseFiche, a warning in Dutch, French and English is
					// shown, and the method returns before any XML file is written or the text
					// file is deleted.
					System.Text.StringBuilder msg = new System.Text.StringBuilder();
					msg.AppendLine("Er zijn géén handelingen voor deze 'Belcotax on Web' opgave.");
					msg.AppendLine("Het XML-bestand wordt derhalve niet aangemaakt.");
					msg.AppendLine();
					msg.AppendLine("Il y a pas des transaction pour cette déclaration 'Belcotax on Web'.");
					msg.AppendLine("Le fichier XML n'est pas générer.");
					msg.AppendLine();
					msg.AppendLine("There are no transactions for this 'Belcotax on Web' statement");
					msg.AppendLine("The XML file will not be generated.");

					MessageBox.Show(msg.ToString(), string.Empty,
						MessageBoxButtons.OK, MessageBoxIcon.Hand);

					return;
				}

				// A fresh document is created for each run, so a second Convert on the same
				// instance does not add to the previous output.
				this.doc = new XmlDocument();

				XmlNode verzendingenNode = doc.CreateNode(XmlNodeType.Element, "Verzendingen", string.Empty);
				doc.AppendChild(verzendingenNode);

				// The whole tree hangs under one Verzending element, which CreateVerzending builds
				// and fills.
				verzendingenNode.AppendChild(this.CreateVerzending());

				// An existing file is overwritten, not appended to, and the output is encoded as
				// UTF-8.
				StreamWriter sw = new StreamWriter(xmlFileName, false, System.Text.Encoding.UTF8);
				doc.Save(sw);
				sw.Close();

				// The text file is removed only after Save has returned. If building or saving
				// throws, the exception leaves the source file in place.
				if (deleteTxtFile)
				{
					File.Delete(txtFileName);
				}
			}
			else
			{
				// Reached only when the text file is absent; the message names the path that was
				// tried.
				MessageBox.Show("Belcotax.exe could not find the file: '" + txtFileName + "'");
			}
		}
		
		/// <summary>
		/// Creates new fiches totals from the singles.
		/// </summary>
		public void TotalizeFiches(List<Fiche28150Record> singleFiches)
		{
			// Groups the records by receiver. The first record of each group is itself added to
			// fichesTotal, and later matching records have their six amounts added into it, so the
			// records passed in are modified. Example: two type 1 records with the same name and
			// address and TotalAmount 7000 and 6000 leave one total with TotalAmount 13000.
			this.fichesTotal = new List<Fiche28150Record>();
			bool foundTotal = false;
			foreach (Fiche28150Record single in singleFiches)
			{
				foundTotal = false;

				// Loop over all the tota fiches.
				foreach (Fiche28150Record total in this.fichesTotal)
				{
					// Totals for natural persons, and for type 2 receivers without a national
					// number, are matched on name, street, zipcode and city. The single record's
					// own type is not checked in this branch.
					if ((total.RecieverType == "1" ||
						(total.RecieverType == "2" && string.IsNullOrEmpty(total.NationalNumber))))
					{
						if (single.StreetAndNumber == total.StreetAndNumber &&
							single.Name == total.Name &&
							single.StreetAndNumber == total.StreetAndNumber &&
							single.Zipcode == total.Zipcode &&
							single.City == total.City)
						{
							total.Commission += single.Commission;
							total.HonorarySalary += single.HonorarySalary;
							total.AdvantageAllTypes += single.AdvantageAllTypes;
							total.CostForReciever += single.CostForReciever;
							total.TotalAmount += single.TotalAmount;
							total.PayedAmount += single.PayedAmount;
							foundTotal = true;
						}
					}
					// Tatal based on NationalNumber.
					else if (total.RecieverType == "2" && !string.IsNullOrEmpty(total.NationalNumber) &&
						single.NationalNumber == total.NationalNumber && single.RecieverType == "2")
					{
						// A type 2 total with a national number takes only type 2 singles that
						// carry the same number, whatever their name or address.
						total.Commission += single.Commission;
						total.HonorarySalary += single.HonorarySalary;
						total.AdvantageAllTypes += single.AdvantageAllTypes;
						total.CostForReciever += single.CostForReciever;
						total.TotalAmount += single.TotalAmount;
						total.PayedAmount += single.PayedAmount;
						foundTotal = true;
					}
				}

				// Is this a new total fiche?
				if (!foundTotal)
				{
					// A record that matched no existing total starts a new group, so totals keep
					// the order in which each receiver first appears.
					this.fichesTotal.Add(single);
					foundTotal = false;
				}
			}
		}
		#endregion

		#region " Private Methods "
		/// <summary>
		/// XML
		/// </summary>
		private XmlNode CreateVerzending()
		{
			// Builds the outer record: first the v00xx header from the declarer, then the nested
			// Aangiften, then the r90xx trailer. The trailer's counts and control totals can only
			// be filled after CreateAangiften returns them. Elements without a value are still
			// appended, so each tag appears in the output even when empty.
			XmlNode verzending = this.doc.CreateNode(XmlNodeType.Element, "Verzending", string.Empty);

			XmlNode xmlEl = this.doc.CreateNode(XmlNodeType.Element, "v0002_inkomstenjaar", string.Empty);
			// The declarer's income year is repeated in v0002, a1002, r8002, r9002 and every
			// f2002.
			xmlEl.InnerText = this.txtBelcotax.Declarer.Year;
			verzending.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "v0010_bestandtype", string.Empty);
			xmlEl.InnerText = "BELCOTAX";
			verzending.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "v0011_aanmaakdatum", string.Empty);
			// Slashes in the creation date become dashes, so dd/mm/yyyy is written as dd-mm-yyyy.
			xmlEl.InnerText = this.txtBelcotax.Declarer.DateOfCreation.Replace("/", "-");
			verzending.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "v0012_sequentieelnr", string.Empty);
			xmlEl.InnerText = "1";
			verzending.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "v0013_hoofdkantoor", string.Empty);
			verzending.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "v0014_naam", string.Empty);
			xmlEl.InnerText = this.txtBelcotax.Declarer.Name;
			verzending.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "v0015_adres", string.Empty);
			xmlEl.InnerText = this.txtBelcotax.Declarer.StreetAndNumber;
			verzending.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "v0016_postcode", string.Empty);
			xmlEl.InnerText = this.txtBelcotax.Declarer.Zipcode;
			verzending.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "v0017_gemeente", string.Empty);
			xmlEl.InnerText = this.txtBelcotax.Declarer.City;
			verzending.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "v0018_telefoonnummer", string.Empty);
			xmlEl.InnerText = this.txtBelcotax.Declarer.Phone;
			verzending.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "v0019_faxnummer", string.Empty);
			xmlEl.InnerText = this.txtBelcotax.Declarer.Fax;
			verzending.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "v0020_identificatie", string.Empty);
			verzending.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "v0021_contactpersoon", string.Empty);
			xmlEl.InnerText = this.txtBelcotax.Declarer.ContactPerson;
			verzending.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "v0022_taalcode", string.Empty);
			xmlEl.InnerText = this.txtBelcotax.Declarer.LanguageCode;
			verzending.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "v0023_emailadres", string.Empty);
			xmlEl.InnerText = this.txtBelcotax.Declarer.Email;
			verzending.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "v0024_nationaalnr", string.Empty);
			xmlEl.InnerText = this.txtBelcotax.Declarer.NationalNumber;
			verzending.AppendChild(xmlEl);


			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "v0025_typeenvoi", string.Empty);
			xmlEl.InnerText = "0";
			verzending.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "v0026_referte", string.Empty);
			verzending.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "v0027_postcodebuitenl", string.Empty);
			verzending.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "v0028_landwoonplaats", string.Empty);
			xmlEl.InnerText = "0";
			verzending.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "v0030_nationaalnummer", string.Empty);
			verzending.AppendChild(xmlEl);

			long numberOfFiches = 0;
			long totalAmount8011 = 0;
			long totalAmount8012 = 0;
			long totalAmount8013 = 0;
			// The out values come from CreateOpgave32550 through CreateOpgaven and
			// CreateAangiften; totalAmount8013 always comes back as 0.
			verzending.AppendChild(this.CreateAangiften(
				out numberOfFiches, out totalAmount8011, out totalAmount8012, out totalAmount8013));

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "r9002_inkomstenjaar", string.Empty);
			xmlEl.InnerText = this.txtBelcotax.Declarer.Year;
			verzending.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "r9010_aantallogbestanden", string.Empty);
			xmlEl.InnerText = "3";
			verzending.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "r9011_totaalaantalrecords", string.Empty);
			// Example: three fiches kept above the threshold give 3 + 4 = 7.
			xmlEl.InnerText = (numberOfFiches + 4).ToString();
			verzending.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "r9012_controletotaal", string.Empty);
			// Receives the sum of the f2009 sequence numbers, the same value that is written to
			// r8011.
			xmlEl.InnerText = totalAmount8011.ToString();
			verzending.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "r9013_controletotaal", string.Empty);
			// Receives the sum of the f50_2059 control amounts, the same value that is written to
			// r8012.
			xmlEl.InnerText = totalAmount8012.ToString();
			verzending.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "r9014_controletotaal", string.Empty);
			xmlEl.InnerText = totalAmount8013.ToString();
			verzending.AppendChild(xmlEl);

			return verzending;
		}

		/// <summary>
		/// Creates the XML Aangiften.
		/// </summary>
		/// <returns>Created XMLNode Aangiften</returns>
		private XmlNode CreateAangiften(out long numberOfFiches, out long totalAmount8011, out long totalAmount8012, out long totalAmount8013)
		{
			// C# requires every out parameter to be assigned before the method returns.
			// CreateOpgaven supplies only the other three, so this one is fixed at 0.
			totalAmount8013 = 0;

			// The method returns this wrapper, which holds a single Aangifte element.
			XmlNode aangiften = this.doc.CreateNode(XmlNodeType.Element, "Aangiften", string.Empty);

			XmlNode aangifte = doc.CreateNode(XmlNodeType.Element, "Aangifte", string.Empty);
			aangiften.AppendChild(aangifte);

			XmlNode xmlEl = this.doc.CreateNode(XmlNodeType.Element, "a1002_inkomstenjaar", string.Empty);
			xmlEl.InnerText = this.txtBelcotax.Declarer.Year;
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "a1005_registratienummer", string.Empty);
			// The declarer's company number fills a1005, r8005 and every f2005.
			xmlEl.InnerText = this.txtBelcotax.Declarer.CompanyNumber;
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "a1007_division", string.Empty);
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "a1010_schrappingcode", string.Empty);
			xmlEl.InnerText = "0";
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "a1011_naamnl1", string.Empty);
			xmlEl.InnerText = this.txtBelcotax.Declarer.Name;
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "a1012_naamnl2", string.Empty);
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "a1013_adresnl", string.Empty);
			xmlEl.InnerText = this.txtBelcotax.Declarer.StreetAndNumber;
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "a1014_postcodebelgisch", string.Empty);
			xmlEl.InnerText = this.txtBelcotax.Declarer.Zipcode;
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "a1015_gemeente", string.Empty);
			xmlEl.InnerText = this.txtBelcotax.Declarer.City;
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "a1016_landwoonplaats", string.Empty);
			xmlEl.InnerText = "0";
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "a1017_telefoonnummer", string.Empty);
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "a1018_faxnummer", string.Empty);
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "a1019_contactpersoon", string.Empty);
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "a1020_taalcode", string.Empty);
			xmlEl.InnerText = this.txtBelcotax.Declarer.LanguageCode;
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "a1021_ontvangkantoor", string.Empty);
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "a1022_naamtaxatiedienst", string.Empty);
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "a1023_taxatiedienst", string.Empty);
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "a1024_bijkantoor", string.Empty);
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "a1025_aansluitingsnr", string.Empty);
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "a1026_postcodebuitenl", string.Empty);
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "a1027_naamfr1", string.Empty);
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "a1028_naamfr2", string.Empty);
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "a1029_adresfr", string.Empty);
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "a1030_gemeentefr", string.Empty);
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "a1031_taalfr", string.Empty);
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "a1032_naamde1", string.Empty);
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "a1033_naamde2", string.Empty);
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "a1034_adresde", string.Empty);
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "a1035_gemeentede", string.Empty);
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "a1036_taalde", string.Empty);
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "a1037_nationaalnr", string.Empty);
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "a1038_emailadres", string.Empty);
			aangifte.AppendChild(xmlEl);

			// The fiches are built here, in the middle of the Aangifte, because the r80xx records
			// that follow need their count and sums.
			aangifte.AppendChild(this.CreateOpgaven(out numberOfFiches, out totalAmount8011, out totalAmount8012));

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "r8002_inkomstenjaar", string.Empty);
			xmlEl.InnerText = this.txtBelcotax.Declarer.Year;
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "r8005_registratienummer", string.Empty);
			xmlEl.InnerText = this.txtBelcotax.Declarer.CompanyNumber;
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "r8007_division", string.Empty);
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "r8010_aantalrecords", string.Empty);
			// Example: three kept fiches give 3 + 2 = 5.
			xmlEl.InnerText = (numberOfFiches + 2).ToString();
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "r8011_controletotaal", string.Empty);
			xmlEl.InnerText = totalAmount8011.ToString();
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "r8012_controletotaal", string.Empty);
			xmlEl.InnerText = totalAmount8012.ToString();
			aangifte.AppendChild(xmlEl);

			xmlEl = this.doc.CreateNode(XmlNodeType.Element, "r8013_totaalvoorheffingen", string.Empty);
			xmlEl.InnerText = "0";
			aangifte.AppendChild(xmlEl);

			return aangiften;
		}

		/// <summary>
		/// Creates Opgaven.
		/// </summary>
		private XmlNode CreateOpgaven(out long numberOfFiches, out long totalAmount2009, out long totalAmount50_2059)
		{
			// Only a wrapper: it holds a single Opgave32550 and passes that method's out values
			// straight through.
			XmlNode opgaven = doc.CreateNode(XmlNodeType.Element, "Opgaven", string.Empty);

			opgaven.AppendChild(this.CreateOpgave32550(out numberOfFiches, out totalAmount2009, out totalAmount50_2059));

			return opgaven;
		}

		/// <summary>
		/// Creates Opgave
		/// </summary>
		private XmlNode CreateOpgave32550(out long numberOfFiches, out long totalAmount2009, out long totalAmount50_2059)
		{
			// Emits one Fiche28150 element for each total that passes UseFiche, in fichesTotal
			// order, and builds the two control sums that are returned to the callers.
			XmlNode opgave = doc.CreateNode(XmlNodeType.Element, "Opgave32550", string.Empty);

			totalAmount2009 = 0;
			totalAmount50_2059 = 0;

			// Sequence numbers start at 1 and advance only for kept fiches, so they run from 1 to
			// n without gaps. totalAmount2009 is their sum; for example, three fiches give 1 + 2 +
			// 3 = 6.
			long fam2009 = 1;
			foreach (Fiche28150Record fiche in this.fichesTotal)
			{
				// Do not add a fiche below the threshold.
				if (this.UseFiche(this.fichesTotal, fiche))
				{
					XmlNode f28150 = doc.CreateNode(XmlNodeType.Element, "Fiche28150", string.Empty);
					opgave.AppendChild(f28150);

					XmlNode xmlEl = doc.CreateNode(XmlNodeType.Element, "f2002_inkomstenjaar", string.Empty);
					xmlEl.InnerText = this.txtBelcotax.Declarer.Year;
					f28150.AppendChild(xmlEl);

					xmlEl = doc.CreateNode(XmlNodeType.Element, "f2005_registratienummer", string.Empty);
					xmlEl.InnerText = this.txtBelcotax.Declarer.CompanyNumber;
					f28150.AppendChild(xmlEl);

					xmlEl = doc.CreateNode(XmlNodeType.Element, "f2007_division", string.Empty);
					f28150.AppendChild(xmlEl);

					// Typefiche.
					xmlEl = doc.CreateNode(XmlNodeType.Element, "f2008_typefiche", string.Empty);
					// FicheType is written in its ToString form.
					xmlEl.InnerText = fiche.FicheType.ToString();
					f28150.AppendChild(xmlEl);

					xmlEl = doc.CreateNode(XmlNodeType.Element, "f2009_volgnummer", string.Empty);
					xmlEl.InnerText = fam2009.ToString();
					f28150.AppendChild(xmlEl);
					totalAmount2009 = totalAmount2009 + fam2009;
					fam2009++;

					xmlEl = doc.CreateNode(XmlNodeType.Element, "f2010_referentie", string.Empty);
					f28150.AppendChild(xmlEl);

					// Nationaal nr
					xmlEl = doc.CreateNode(XmlNodeType.Element, "f2011_nationaalnr", string.Empty);
					// For type 2 receivers this is also the key used for grouping and for the
					// threshold sum.
					xmlEl.InnerText = fiche.NationalNumber;
					f28150.AppendChild(xmlEl);

					// Birthdate
					xmlEl = doc.CreateNode(XmlNodeType.Element, "f2012_geboortedatum", string.Empty);
					xmlEl.InnerText = fiche.BirthDate;
					f28150.AppendChild(xmlEl);

					// Name
					xmlEl = doc.CreateNode(XmlNodeType.Element, "f2013_naam", string.Empty);
					xmlEl.InnerText = fiche.Name;
					f28150.AppendChild(xmlEl);

					// Name partner.
					xmlEl = doc.CreateNode(XmlNodeType.Element, "f2014_naampartner", string.Empty);
					xmlEl.InnerText = fiche.NamePartner;
					f28150.AppendChild(xmlEl);

					// Street and number.
					xmlEl = doc.CreateNode(XmlNodeType.Element, "f2015_adres", string.Empty);
					xmlEl.InnerText = fiche.StreetAndNumber;
					f28150.AppendChild(xmlEl);

					// Zipcode
					xmlEl = doc.CreateNode(XmlNodeType.Element, "f2016_postcodebelgisch", string.Empty);
					// Belgian or unspecified addresses put the zipcode here. Foreign addresses
					// leave this element empty and use f2112 instead.
					if (string.IsNullOrEmpty(fiche.Country) || fiche.Country == "BE")
					{
						xmlEl.InnerText = fiche.Zipcode;
					}
					f28150.AppendChild(xmlEl);

					// City
					xmlEl = doc.CreateNode(XmlNodeType.Element, "f2017_gemeente", string.Empty);
					xmlEl.InnerText = fiche.City;
					f28150.AppendChild(xmlEl);

					// Landcode verblijfplaats.
					xmlEl = doc.CreateNode(XmlNodeType.Element, "f2018_landwoonplaats", string.Empty);
					if (string.IsNullOrEmpty(fiche.Country) || fiche.Country == "BE")
					{
						xmlEl.InnerText = "0";
					}
					else
					{
						// A foreign country code is translated through the lookup file; an unknown
						// code yields 0, the same value written for Belgium.
						xmlEl.InnerText = this.GetRSZCountryCode(fiche.Country);
					}
					f28150.AppendChild(xmlEl);

					// Taalcode.
					xmlEl = doc.CreateNode(XmlNodeType.Element, "f2027_taalcode", string.Empty);
					f28150.AppendChild(xmlEl);

					// Type trearment.
					xmlEl = doc.CreateNode(XmlNodeType.Element, "f2028_typetraitement", string.Empty);
					xmlEl.InnerText = "0";
					f28150.AppendChild(xmlEl);

					// Verview on pager yes/no.
					xmlEl = doc.CreateNode(XmlNodeType.Element, "f2029_enkelopgave325", string.Empty);
					xmlEl.InnerText = "0";
					f28150.AppendChild(xmlEl);

					xmlEl = doc.CreateNode(XmlNodeType.Element, "f2105_birthplace", string.Empty);
					xmlEl.InnerText = fiche.BirthPlace;
					f28150.AppendChild(xmlEl);

					// Zipcode 
					xmlEl = doc.CreateNode(XmlNodeType.Element, "f2112_buitenlandspostnummer", string.Empty);

					// This test is the mirror of the f2016 test, so exactly one of the two zipcode
					// elements receives the zipcode.
					if (!string.IsNullOrEmpty(fiche.Country) && fiche.Country != "BE")
					{
						xmlEl.InnerText = fiche.Zipcode;
					}
					f28150.AppendChild(xmlEl);

					// Voornamen
					xmlEl = doc.CreateNode(XmlNodeType.Element, "f2114_voornamen", string.Empty);
					// FirstName must not be null, because Trim is called on it. A blank name gives
					// nb for type 1 receivers and an empty element for any other type, while a
					// non-blank name is written untrimmed.
					if (string.IsNullOrEmpty(fiche.FirstName.Trim()))
					{
						if (fiche.RecieverType == "1")
						{
							xmlEl.InnerText = "nb";
						}
					}
					else
					{
						xmlEl.InnerText = fiche.FirstName;
					}
					f28150.AppendChild(xmlEl);

					// Aardpersoon, 1= om één natuurlijke persoon, 2= om een rechtspersoon.
					xmlEl = doc.CreateNode(XmlNodeType.Element, "f50_2030_aardpersoon", string.Empty);
					// The receiver type drives both the grouping in TotalizeFiches and the
					// threshold rule in UseFiche, and it is written here unchanged.
					xmlEl.InnerText = fiche.RecieverType;
					f28150.AppendChild(xmlEl);

					// Nihil, leeg of het bedrag is 0.
					xmlEl = doc.CreateNode(XmlNodeType.Element, "f50_2031_nihil", string.Empty);
					// The nihil flag is 1 only when the paid amount is exactly 0; the other
					// amounts do not affect it.
					if (fiche.PayedAmount != 0)
					{
						xmlEl.InnerText = "0";
					}
					else
					{
						xmlEl.InnerText = "1";
					}
					f28150.AppendChild(xmlEl);

					// Totaalcontrole
					xmlEl = doc.CreateNode(XmlNodeType.Element, "f50_2059_totaalcontrole", string.Empty);
					// Adds all six amounts, TotalAmount and PayedAmount included, and holds the
					// result in an int. Example: 100 commission, 200 fees, 0 benefits, 50 costs,
					// 350 total and 350 paid give 1050, which is also added to the running control
					// sum.
					int total2059 = fiche.Commission + fiche.HonorarySalary +
						fiche.AdvantageAllTypes + fiche.CostForReciever + fiche.TotalAmount + fiche.PayedAmount;
					xmlEl.InnerText = total2059.ToString();
					f28150.AppendChild(xmlEl);
					totalAmount50_2059 = totalAmount50_2059 + total2059;

					// Commission
					xmlEl = doc.CreateNode(XmlNodeType.Element, "f50_2060_commissies", string.Empty);
					xmlEl.InnerText = fiche.Commission.ToString();
					f28150.AppendChild(xmlEl);

					// honorary or session attendance fee
					xmlEl = doc.CreateNode(XmlNodeType.Element, "f50_2061_erelonenofvacatie", string.Empty);
					xmlEl.InnerText = fiche.HonorarySalary.ToString();
					f28150.AppendChild(xmlEl);

					// Benefits of any kind
					xmlEl = doc.CreateNode(XmlNodeType.Element, "f50_2062_voordelenaardbedrag", string.Empty);
					xmlEl.InnerText = fiche.AdvantageAllTypes.ToString();
					f28150.AppendChild(xmlEl);

					// Professional or trade related or other cost charged to the employer	
					xmlEl = doc.CreateNode(XmlNodeType.Element, "f50_2063_kosten", string.Empty);
					xmlEl.InnerText = fiche.CostForReciever.ToString();
					f28150.AppendChild(xmlEl);

					// Total of 2060+2061+2062+2063
					xmlEl = doc.CreateNode(XmlNodeType.Element, "f50_2064_totaal", string.Empty);
					xmlEl.InnerText = fiche.TotalAmount.ToString();
					f28150.AppendChild(xmlEl);

					// Actually paid sum.
					xmlEl = doc.CreateNode(XmlNodeType.Element, "f50_2065_werkelijkbetaaldb", string.Empty);
					xmlEl.InnerText = fiche.PayedAmount.ToString();
					f28150.AppendChild(xmlEl);

					// Remuneration of a sportperson
					xmlEl = doc.CreateNode(XmlNodeType.Element, "f50_2066_sportremuneration", string.Empty);
					f28150.AppendChild(xmlEl);

					// Remuneration of the sportmanager remuneration.
					xmlEl = doc.CreateNode(XmlNodeType.Element, "f50_2067_managerremuneration", string.Empty);
					f28150.AppendChild(xmlEl);

					// Comment
					xmlEl = doc.CreateNode(XmlNodeType.Element, "f50_2099_comment", string.Empty);
					xmlEl.InnerText = fiche.Comment;
					f28150.AppendChild(xmlEl);

					// Profession
					xmlEl = doc.CreateNode(XmlNodeType.Element, "f50_2107_uitgeoefendberoep", string.Empty);
					xmlEl.InnerText = fiche.Profession;
					f28150.AppendChild(xmlEl);

					// Fiscal identification
					xmlEl = doc.CreateNode(XmlNodeType.Element, "f50_2109_fiscaalidentificat", string.Empty);
					xmlEl.InnerText = fiche.FiscalIdentification;
					f28150.AppendChild(xmlEl);

					// KBO number
					xmlEl = doc.CreateNode(XmlNodeType.Element, "f50_2110_kbonbr", string.Empty);
					xmlEl.InnerText = fiche.KBONumber;
					f28150.AppendChild(xmlEl);

					opgave.AppendChild(f28150);
				}
			}

			// Counts the Fiche28150 children, which equals the number of totals that passed
			// UseFiche.
			numberOfFiches = opgave.ChildNodes.Count;
			return opgave;
		}

		/// <summary>
		/// Decides if this fiche has to be used. Only fiches whose summed total is 12500 or greater are considered.
		/// </summary>
		private bool UseFiche(List<Fiche28150Record> allfiches, Fiche28150Record fiche)
		{
			// Receivers of any type other than 1 or 2 fall through both branches and are always
			// kept.
			bool result = true;

			// The branches follow the same split as TotalizeFiches. Natural persons and type 2
			// receivers without a national number are summed by name and address, and the other
			// type 2 receivers by national number. Example: a sum of 12499 is skipped, while 12500
			// is kept.
			if ((fiche.RecieverType == "1") ||
				(fiche.RecieverType == "2" && string.IsNullOrEmpty(fiche.NationalNumber)))
			{
				// Skip this one, the sum is below 12500.
				if (this.GetSumOnNameStreetAndNumberZipCodeCity(allfiches, fiche.Name, fiche.StreetAndNumber,
					fiche.Zipcode, fiche.City) < 12500)
				{
					result = false;
				}
			}
			else if (fiche.RecieverType == "2")
			{
				// Skip this one, the sum is below 12500.
				if (this.GetSumOnCompanyNumber(allfiches, fiche.NationalNumber) < 12500)
				{
					result = false;
				}
			}

			return result;
		}

		/// <summary>
		/// Returns the sum of all the fiches with the same companynumber.
		/// </summary>
		private decimal GetSumOnCompanyNumber(List<Fiche28150Record> allfiches, string companyNumber)
		{
			// Matches records on NationalNumber alone, whatever their receiver type, and adds only
			// TotalAmount. Returns 0 when no record matches.
			decimal result;
			result = 0;
			foreach (Fiche28150Record f in allfiches)
			{
				if (f.NationalNumber == companyNumber)
				{
					result = result + f.TotalAmount;
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the sum of all the fiches with the same name, streetandnumber etc.
		/// </summary>
		private decimal GetSumOnNameStreetAndNumberZipCodeCity(List<Fiche28150Record> allfiches,
			string companyName, string streetAndNumber, string zipcode, string city)
		{
			// All four fields must match with ordinal, case-sensitive string equality, and only
			// TotalAmount is added; returns 0 when nothing matches.
			decimal result;
			result = 0;

			foreach (Fiche28150Record fiche in allfiches)
			{
				if (fiche.Name == companyName &&
					fiche.StreetAndNumber == streetAndNumber &&
					fiche.Zipcode == zipcode &&
					fiche.City == city)
				{
					result = result + fiche.TotalAmount;
				}
			}
			return result;
		}

		/// <summary>
		/// Loads the countries.xml if not yet done and returns the NIS
		/// code based on the fiche country'ies ISO code.
		/// </summary>
		private string GetRSZCountryCode(string countryISOcode)
		{
			// The lookup file is read once per converter instance and then reused from
			// countriesDoc.
			if (this.countriesDoc == null)
			{
				// The file is looked up beside the executing assembly, not in the current working
				// directory.
				string filename = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
				filename += "\\BelcotaxCountries.xml";

				if (File.Exists(filename))
				{
					this.countriesDoc = new XmlDocument();
					this.countriesDoc.Load(filename);
				}
				else
				{
					// A missing lookup file aborts the conversion with an exception, since nothing
					// in this class catches it.
					throw new Exception("Could not load the file: '" + filename + "'");
				}
			}

			XmlNode node = null;
			// The first Country element whose ISO attribute equals the code exactly, case
			// included, is used; elements without an ISO attribute are skipped.
			foreach (XmlNode country in this.countriesDoc.SelectNodes("//Countries/Country"))
			{
				XmlAttribute iso = country.Attributes["ISO"];
				if (iso != null && iso.Value == countryISOcode)
				{
					node = country;
					break;
				}
			}

			string result = "0";
			if (node != null)
			{
				// A matched element must carry an NIS attribute; otherwise reading its value
				// throws.
				result = node.Attributes["NIS"].Value;
			}
			return result;
		}

		/// <summary>
		/// Checks if at least one fiche can be used.
		/// </summary>
		private bool IsEmptyConsignment()
		{
			// Starts as empty and turns false once any total passes UseFiche, so an empty
			// fichesTotal counts as an empty consignment.
			bool result = true;
			foreach (Fiche28150Record fiche in this.fichesTotal)
			{
				if (this.UseFiche(this.fichesTotal, fiche))
				{
					result = false;
				}
			}
			return result;
		}
		#endregion
	}
}
