/*
 * Turns a parsed text VAT declaration into a VATConsignment XML document and writes it to disk.
 * The file-based Convert parses the text file and passes the result to the object-based Convert.
 * On success it can delete the source and asks OnAskToUploadFile whether to open a
 * language-specific site. The object-based Convert stores the declaration in _txtInterVat and, for
 * some periods, asks about a December advance that sets _exportBox91. It then builds _doc from the
 * root down through the Create helpers, which read those shared fields, so they only work after
 * Convert has set them. Amounts arrive in cents and leave as euro strings through
 * FormatToAmountWithDecimals.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;

namespace InterVat
{
	/// <summary>
	/// Converts txt VATDeclaration records (InterVAT format) into xml VATConsignment structure.
	/// </summary>
	public class VatDeclaration_2_0_7_XmlConverter
	{
		/// <summary>
		/// Handler signature for the question asked after a successful conversion: it receives the
		/// message text and a caption and returns true to go on.
		/// </summary>
		public delegate bool AskToUploadFile (string message, string caption);
		/// <summary>
		/// Raised only by the file-based Convert after the XML has been written. With no subscriber
		/// the answer counts as false and nothing is started. With several subscribers, the
		/// multicast call returns only the last handler's result.
		/// </summary>
		public event AskToUploadFile OnAskToUploadFile;

		/// <summary>
		/// Declaration being converted. Convert(TxtVatDeclaration, string) sets it before building,
		/// and every Create helper dereferences it, so calling a helper before that throws a
		/// NullReferenceException.
		/// </summary>
		TxtVatDeclaration _txtInterVat = null;

		/// <summary>
		/// Document under construction, replaced on each conversion. The helpers use it as the
		/// factory for every element they return, so those elements can be appended into this same
		/// document.
		/// </summary>
		XmlDocument _doc = null;
		/// <summary>
		/// Prefix and namespace for the shared elements created in the Representative, Declarant
		/// and Deduction parts; AddVATConsignmentAttributes declares this same pair on the root, so
		/// both must stay in step.
		/// </summary>
		string _commonPrefix = "common";
		string _commonNamespaceURI = "http://www.minfin.fgov.be/InputCommon";
		/// <summary>
		/// Set by Convert from the period year, the period and the December dialog answer;
		/// CreateData reads it to decide whether grid 91 is written.
		/// </summary>
		bool _exportBox91 = false;

		/// <summary>
		/// The language name must be one CultureInfo.CreateSpecificCulture accepts, or it throws.
		/// For example, "fr" yields a specific French culture whose two-letter name is "fr", which
		/// later selects Config.SiteFR and the matching resource strings.
		/// </summary>
		public VatDeclaration_2_0_7_XmlConverter (string UILanguage)
		{	
			System.Threading.Thread.CurrentThread.CurrentUICulture =
				System.Globalization.CultureInfo.CreateSpecificCulture (UILanguage);
		}

		/// <summary>
		/// Returns false when the text file is missing (after a message box) or when the
		/// object-based Convert returns false. Otherwise it returns true, even if the user declines
		/// the upload question. The source is deleted only after a successful conversion.
		/// </summary>
		public bool Convert (string txtFileName, string xmlFileName, bool deleteTxtFile)
		{
			bool returnValue = false;
			if (!File.Exists(txtFileName))
			{
				MessageBox.Show("InterVat.exe could not find the file: '" + txtFileName + "'");
			}
			else
			{
				TxtVatDeclaration vatDeclaration = new TxtVatDeclaration ();
				vatDeclaration.Parse (txtFileName);
				returnValue = Convert (vatDeclaration, xmlFileName);
				if (returnValue)
				{
					if (deleteTxtFile)
					{
						// The source is removed before the upload question, so it is gone even
						// when the user answers no.
						File.Delete(txtFileName);
					}

					// Stays false without a subscriber, so nothing is launched unless a handler
					// explicitly agrees.
					bool proceed = false;
					if (OnAskToUploadFile != null)
					{
						proceed = OnAskToUploadFile(
							Properties.Resources.QuestionUploadFile,
							Properties.Resources.ApplicationName);
					}
					
					if (proceed)
					{
						Process process = new Process();
						process.EnableRaisingEvents=false;
						// Uses the UI culture the constructor set; every language other than
						// French, including Dutch or English, falls through to Config.SiteNL.
						if (System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLower() == "fr")
						{
							Process.Start(Config.SiteFR);
						}
						else
						{
							Process.Start(Config.SiteNL);
						}
					}
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Returns false when the December dialog or the save dialog is cancelled, and true once
		/// the file is written. Exceptions from file creation or saving are not caught here and
		/// reach the caller.
		/// </summary>
		public bool Convert (TxtVatDeclaration txtInterVat, string xmlFileName)
		{
			_txtInterVat = txtInterVat;

            // Before 2020, only the last month (12) or last quarter (4) of the year shows the
            // advance dialog. From 2020 on, grid 91 is never exported.
            if (_txtInterVat.VatDeclarationRecord.PeriodYear < 2020)
            {
                if ((_txtInterVat.VatDeclarationRecord.PeriodMonthNumber == 12) ||
                   (_txtInterVat.VatDeclarationRecord.PeriodQuarterNumber == 4))
                {
                    AdvanceDecemberForm AdvanceForm = new AdvanceDecemberForm();
                    // Box91 is held in cents while the dialog works in euros, so a stored 50000 is
                    // shown as 500.
                    AdvanceForm.DecemberAdvanceAmount = _txtInterVat.VatDeclarationRecord.Box91 / 100;
                    if (AdvanceForm.ShowDialog() == DialogResult.OK)
                    {
                        if (AdvanceForm.ApplyGeneralRule)
                        {
                            // The edited euro value goes back to cents because
                            // FormatToAmountWithDecimals divides by 100 again; entering 750 stores
                            // 75000, written as "750.00".
                            _txtInterVat.VatDeclarationRecord.Box91 = AdvanceForm.DecemberAdvanceAmount * 100;
                            _exportBox91 = true;
                        }
                        else
                        {
                            // Without the general rule, the advance is kept in the record but grid
                            // 91 is left out of the XML.
                            _exportBox91 = false;
                        }
                    }
                    else
                    {
                        // Cancelling the dialog stops before any XML is built or written.
                        return false;
                    }

                }
            }
            else
            {
                _exportBox91 = false;
            }

			// A new document for each call keeps elements from an earlier conversion out of this
			// one.
			_doc = new XmlDocument();
			XmlElement vatConsignmentElement = _doc.CreateElement("VATConsignment");
			_doc.AppendChild(vatConsignmentElement);
			// The namespace declarations go on the root before any child is appended, so the whole
			// tree sits under them.
			AddVATConsignmentAttributes (ref vatConsignmentElement);
			// Representative must come before VATDeclaration, because child order is the order of
			// these AppendChild calls.
			vatConsignmentElement.AppendChild(CreateRepresentative());
			vatConsignmentElement.AppendChild(CreateVATDeclaration());

			// Used only as the starting folder of the save dialog.
			string currentDirectory = Environment.CurrentDirectory;

			// An empty file name means the user picks the destination. Cancelling that dialog
			// writes nothing, and the method returns false.
			if (xmlFileName.Length == 0)
			{
				SaveFileDialog SaveFile = new SaveFileDialog();
				SaveFile.InitialDirectory = currentDirectory;
				SaveFile.RestoreDirectory = true;
				SaveFile.Filter = "xml files (*.xml)|*.xml";
				SaveFile.FileName = Path.GetFileName (xmlFileName);

				if (SaveFile.ShowDialog () == DialogResult.OK)
				{
					// UTF8Encoding(false) writes UTF-8 without a byte-order mark; closing the
					// writer flushes the document to disk.
					StreamWriter writer = new StreamWriter (SaveFile.FileName, false, new UTF8Encoding (false));
					_doc.Save (writer);
					writer.Close();
				}
				else
				{
					return false;
				}
			}
			else
			{
				// The append flag is false, so an existing file at this path is overwritten.
				StreamWriter writer = new StreamWriter (xmlFileName, false, new UTF8Encoding (false));
				_doc.Save (writer);
				writer.Close();
			}

			// True is returned once the XML file has been written.
			return true;
		}

		/// <summary>
		/// The namespaces are written as ordinary attributes on the root. VATDeclarationsNbr is
		/// fixed at 1 because Convert appends exactly one VATDeclaration.
		/// </summary>
		void AddVATConsignmentAttributes (ref XmlElement node)
		{
			node.SetAttribute ("VATDeclarationsNbr", "1");
			node.SetAttribute ("xmlns", "http://www.minfin.fgov.be/VATConsignment");
			node.SetAttribute ("xmlns:" + _commonPrefix, _commonNamespaceURI);
			node.SetAttribute ("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
		}

		/// <summary>
		/// Builds the declarer block. The declarer country fills both the issuedBy attribute and
		/// CountryCode. EmailAddress and Phone are always appended, but stay empty when the record
		/// has no value.
		/// </summary>
		XmlElement CreateRepresentative ()
		{
			XmlElement node = _doc.CreateElement ("Representative");
			XmlElement childNode;
			childNode = _doc.CreateElement (_commonPrefix, "RepresentativeID", _commonNamespaceURI);
			childNode.SetAttribute ("issuedBy", _txtInterVat.VatDeclarationRecord.DeclarerCountry);
			childNode.SetAttribute ("identificationType", "NVAT");
			childNode.InnerText = _txtInterVat.VatDeclarationRecord.DeclarerVatNumber;
			node.AppendChild(childNode);
			childNode = _doc.CreateElement (_commonPrefix, "Name", _commonNamespaceURI);
			childNode.InnerText = _txtInterVat.VatDeclarationRecord.DeclarerName;
			node.AppendChild(childNode);
			childNode = _doc.CreateElement (_commonPrefix, "Street", _commonNamespaceURI);
			childNode.InnerText = _txtInterVat.VatDeclarationRecord.DeclarerAddress;
			node.AppendChild(childNode);
			childNode = _doc.CreateElement (_commonPrefix, "PostCode", _commonNamespaceURI);
			childNode.InnerText = _txtInterVat.VatDeclarationRecord.DeclarerPostcode;
			node.AppendChild(childNode);
			childNode = _doc.CreateElement (_commonPrefix, "City", _commonNamespaceURI);
			childNode.InnerText = _txtInterVat.VatDeclarationRecord.DeclarerCity;
			node.AppendChild(childNode);
			childNode = _doc.CreateElement (_commonPrefix, "CountryCode", _commonNamespaceURI);
			childNode.InnerText = _txtInterVat.VatDeclarationRecord.DeclarerCountry;
			node.AppendChild(childNode);
			childNode = _doc.CreateElement (_commonPrefix, "EmailAddress", _commonNamespaceURI);
			if (!string.IsNullOrEmpty (_txtInterVat.VatDeclarationRecord.DeclarerEmail))
			{
				childNode.InnerText = _txtInterVat.VatDeclarationRecord.DeclarerEmail;
			}
			node.AppendChild(childNode);
			childNode = _doc.CreateElement (_commonPrefix, "Phone", _commonNamespaceURI);
			if (!string.IsNullOrEmpty (_txtInterVat.VatDeclarationRecord.DeclarerPhone))
			{
				// Every non-digit is stripped, and a "+" is put back only if the raw value starts
				// with it. For example, "+32 (0)2/123.45.67" becomes "+32021234567". With a
				// leading space, the plus sign is lost.
				string value = Regex.Replace(_txtInterVat.VatDeclarationRecord.DeclarerPhone, "[^0-9]", string.Empty);
				if (_txtInterVat.VatDeclarationRecord.DeclarerPhone.StartsWith ("+"))
				{
					value = "+" + value;
				}
				childNode.InnerText = value;
			}
			node.AppendChild(childNode);

			return node;
		}

		/// <summary>
		/// Children follow a fixed order: ReplacedVATDeclaration (when flagged), Declarant, Period,
		/// Deduction (only when ComparisonNbrYN is 1), Data, ClientListingNihil, Ask, and Comment
		/// when present. SequenceNumber is taken from Recordnumber.
		/// </summary>
		XmlElement CreateVATDeclaration ()
		{
			XmlElement node = _doc.CreateElement ("VATDeclaration");
			node.SetAttribute ("SequenceNumber", _txtInterVat.VatDeclarationRecord.Recordnumber.ToString());
			if (_txtInterVat.VatDeclarationRecord.ReplacedVATDeclarationYN)
			{
				node.AppendChild(CreateReplacedVatDeclaration());
			}
			node.AppendChild(CreateDeclarant());
			node.AppendChild(CreatePeriod());
			if (_txtInterVat.VatDeclarationRecord.ComparisonNbrYN == 1)
			{
				node.AppendChild(CreateDeduction());
			}
			node.AppendChild(CreateData());
			node.AppendChild(CreateClientListingNihil());
			node.AppendChild(CreateAsk());
			XmlElement commentNode = CreateComment();
			// CreateComment returns null for a missing or empty comment, and in that case no
			// Comment element is added.
			if (commentNode != null)
			{
				node.AppendChild(commentNode);
			}
			return node;
		}

		/// <summary>
		/// The replaced declaration reference is copied as stored, without formatting.
		/// </summary>
		XmlElement CreateReplacedVatDeclaration()
		{
			XmlElement node = _doc.CreateElement ("ReplacedVATDeclaration");
			node.InnerText = _txtInterVat.VatDeclarationRecord.ReplacedVATDeclaration;
			return node;
		}

		/// <summary>
		/// Built from the record's own identity fields rather than the declarer's. Unlike
		/// Representative, it has no PostCode, EmailAddress or Phone.
		/// </summary>
		XmlElement CreateDeclarant ()
		{
			XmlElement node = _doc.CreateElement ("Declarant");
			XmlElement childNode;

			childNode = _doc.CreateElement (_commonPrefix, "VATNumber", _commonNamespaceURI);
			childNode.InnerText = _txtInterVat.VatDeclarationRecord.VatNumber;
			node.AppendChild(childNode);
			childNode = _doc.CreateElement (_commonPrefix, "Name", _commonNamespaceURI);
			childNode.InnerText = _txtInterVat.VatDeclarationRecord.Name;
			node.AppendChild(childNode);
			childNode = _doc.CreateElement (_commonPrefix, "Street", _commonNamespaceURI);
			childNode.InnerText = _txtInterVat.VatDeclarationRecord.Address;
			node.AppendChild(childNode);
			childNode = _doc.CreateElement (_commonPrefix, "City", _commonNamespaceURI);
			childNode.InnerText = _txtInterVat.VatDeclarationRecord.City;
			node.AppendChild(childNode);
			childNode = _doc.CreateElement (_commonPrefix, "CountryCode", _commonNamespaceURI);
			childNode.InnerText = _txtInterVat.VatDeclarationRecord.Country;
			node.AppendChild(childNode);
			
			return node;
		}

		XmlElement CreatePeriod ()
		{
			XmlElement periodNode = _doc.CreateElement ("Period");
			XmlElement childNode;
						
			// A nonzero quarter wins over the month. For example, quarter 2 writes Quarter 2
			// whatever the month holds, while quarter 0 with month 3 writes Month 3.
			if (_txtInterVat.VatDeclarationRecord.PeriodQuarterNumber != 0)
			{
				childNode = _doc.CreateElement ("Quarter");
				childNode.InnerText = _txtInterVat.VatDeclarationRecord.PeriodQuarterNumber.ToString();
				periodNode.AppendChild(childNode);
			}
			else
			{
				childNode = _doc.CreateElement ("Month");
				childNode.InnerText = _txtInterVat.VatDeclarationRecord.PeriodMonthNumber.ToString();
				periodNode.AppendChild(childNode);
			}

			childNode = _doc.CreateElement ("Year");
			childNode.InnerText = _txtInterVat.VatDeclarationRecord.PeriodYear.ToString();
			periodNode.AppendChild(childNode);

			return periodNode;
		}

		/// <summary>
		/// AdjustedPeriod always holds the declaration year. When TypeComparisonNbr is 0, the
		/// general value is written through ToString without the cents conversion. Any other type
		/// writes a SpecialAdjustedValue block of formatted percentages instead.
		/// </summary>
		XmlElement CreateDeduction ()
		{
			XmlElement node = _doc.CreateElement ("Deduction");
			XmlElement childNode;
			XmlElement grandchildNode;

			childNode = _doc.CreateElement (_commonPrefix, "AdjustedPeriod", _commonNamespaceURI);
			childNode.InnerText= _txtInterVat.VatDeclarationRecord.PeriodYear.ToString();
			node.AppendChild(childNode);

			if (_txtInterVat.VatDeclarationRecord.TypeComparisonNbr == 0)
			{
				childNode = _doc.CreateElement (_commonPrefix, "AdjustedValue", _commonNamespaceURI);
				childNode.InnerText = _txtInterVat.VatDeclarationRecord.GeneralComparisonNbr.ToString();
				node.AppendChild(childNode);
			}
			else
			{
				childNode = _doc.CreateElement (_commonPrefix, "SpecialAdjustedValue", _commonNamespaceURI);
				
				// Counts the special percentages written. A value above -1 counts as present, so
				// -1 or lower marks an absent one, and zero is written as "0.00".
				int numberOfSpecialAdjustedValue = 0;

				if (_txtInterVat.VatDeclarationRecord.SpecialComparisonNbr1 > -1)
				{
					numberOfSpecialAdjustedValue ++;
					grandchildNode = _doc.CreateElement (_commonPrefix, "SpecialProRataPercentage", _commonNamespaceURI);
					grandchildNode.InnerText = FormatToAmountWithDecimals (_txtInterVat.VatDeclarationRecord.SpecialComparisonNbr1);
					childNode.AppendChild(grandchildNode);
				}

				if (_txtInterVat.VatDeclarationRecord.SpecialComparisonNbr2 > -1)
				{
					numberOfSpecialAdjustedValue ++;
					grandchildNode = _doc.CreateElement (_commonPrefix, "SpecialProRataPercentage", _commonNamespaceURI);
					grandchildNode.InnerText = FormatToAmountWithDecimals (_txtInterVat.VatDeclarationRecord.SpecialComparisonNbr2);
					childNode.AppendChild(grandchildNode);
				}

				if (_txtInterVat.VatDeclarationRecord.SpecialComparisonNbr3 > -1)
				{
					numberOfSpecialAdjustedValue ++;
					grandchildNode = _doc.CreateElement (_commonPrefix, "SpecialProRataPercentage", _commonNamespaceURI);
					grandchildNode.InnerText = FormatToAmountWithDecimals (_txtInterVat.VatDeclarationRecord.SpecialComparisonNbr3);
					childNode.AppendChild(grandchildNode);
				}

				if (_txtInterVat.VatDeclarationRecord.SpecialComparisonNbr4 > -1)
				{
					numberOfSpecialAdjustedValue ++;
					grandchildNode = _doc.CreateElement (_commonPrefix, "SpecialProRataPercentage", _commonNamespaceURI);
					grandchildNode.InnerText = FormatToAmountWithDecimals (_txtInterVat.VatDeclarationRecord.SpecialComparisonNbr4);
					childNode.AppendChild(grandchildNode);
				}

				if (_txtInterVat.VatDeclarationRecord.SpecialComparisonNbr5 > -1)
				{
					numberOfSpecialAdjustedValue ++;
					grandchildNode = _doc.CreateElement (_commonPrefix, "SpecialProRataPercentage", _commonNamespaceURI);
					grandchildNode.InnerText = FormatToAmountWithDecimals (_txtInterVat.VatDeclarationRecord.SpecialComparisonNbr5);
					childNode.AppendChild(grandchildNode);
				}

				// GlobalResult appears only with two or more percentages. For example, Nbr1 = 2500
				// and Nbr3 = 7500 give "25.00" and "75.00" plus GlobalResult. With only one there
				// is no GlobalResult, and with none the SpecialAdjustedValue element is empty.
				if (numberOfSpecialAdjustedValue >= 2)
				{
					grandchildNode = _doc.CreateElement (_commonPrefix, "GlobalResult", _commonNamespaceURI);
					grandchildNode.InnerText = FormatToAmountWithDecimals (_txtInterVat.VatDeclarationRecord.GlobalResult);
					childNode.AppendChild(grandchildNode);
				}
				node.AppendChild(childNode);
			}

			return node;
		}

		/// <summary>
		/// Writes Amount elements in ascending grid order, each only when its value is nonzero, so
		/// negative amounts appear with a minus sign. The exceptions are the 71/72 pair, which is
		/// always written, and grid 91, which is controlled by _exportBox91.
		/// </summary>
		XmlElement CreateData ()
		{
			XmlElement node = _doc.CreateElement ("Data");
			XmlElement childNode;
			decimal amount;

			amount = _txtInterVat.VatDeclarationRecord.Box00;
			if (amount != 0)
			{
				childNode = _doc.CreateElement ("Amount");
				childNode.SetAttribute ("GridNumber", "0");
				childNode.InnerText = FormatToAmountWithDecimals (amount);
				node.AppendChild(childNode);
			}

			amount = _txtInterVat.VatDeclarationRecord.Box01;
			if (amount != 0)
			{
				childNode = _doc.CreateElement ("Amount");
				childNode.SetAttribute ("GridNumber", "1");
				childNode.InnerText = FormatToAmountWithDecimals (amount);
				node.AppendChild(childNode);
			}

			amount = _txtInterVat.VatDeclarationRecord.Box02;
			if (amount != 0)
			{
				childNode = _doc.CreateElement ("Amount");
				childNode.SetAttribute ("GridNumber", "2");
				childNode.InnerText = FormatToAmountWithDecimals (amount);
				node.AppendChild(childNode);
			}

			amount = _txtInterVat.VatDeclarationRecord.Box03;
			if (amount != 0)
			{
				childNode = _doc.CreateElement ("Amount");
				childNode.SetAttribute ("GridNumber", "3");
				childNode.InnerText = FormatToAmountWithDecimals (amount);
				node.AppendChild(childNode);
			}
	
			amount = _txtInterVat.VatDeclarationRecord.Box44;
			if (amount != 0)
			{
				childNode = _doc.CreateElement ("Amount");
				childNode.SetAttribute ("GridNumber", "44");
				childNode.InnerText = FormatToAmountWithDecimals (amount);
				node.AppendChild(childNode);
			}

			amount = _txtInterVat.VatDeclarationRecord.Box45;
			if (amount != 0)
			{
				childNode = _doc.CreateElement ("Amount");
				childNode.SetAttribute ("GridNumber", "45");
				childNode.InnerText = FormatToAmountWithDecimals (amount);
				node.AppendChild(childNode);
			}
			
			amount = _txtInterVat.VatDeclarationRecord.Box46;
			if (amount != 0)
			{
				childNode = _doc.CreateElement ("Amount");
				childNode.SetAttribute ("GridNumber", "46");
				childNode.InnerText = FormatToAmountWithDecimals (amount);
				node.AppendChild(childNode);
			}

			amount = _txtInterVat.VatDeclarationRecord.Box47;
			if (amount != 0)
			{
				childNode = _doc.CreateElement ("Amount");
				childNode.SetAttribute ("GridNumber", "47");
				childNode.InnerText = FormatToAmountWithDecimals (amount);
				node.AppendChild(childNode);
			}
			
			amount = _txtInterVat.VatDeclarationRecord.Box48;
			if (amount != 0)
			{
				childNode = _doc.CreateElement ("Amount");
				childNode.SetAttribute ("GridNumber", "48");
				childNode.InnerText = FormatToAmountWithDecimals (amount);
				node.AppendChild(childNode);
			}

			amount = _txtInterVat.VatDeclarationRecord.Box49;
			if (amount != 0)
			{
				childNode = _doc.CreateElement ("Amount");
				childNode.SetAttribute ("GridNumber", "49");
				childNode.InnerText = FormatToAmountWithDecimals (amount);
				node.AppendChild(childNode);
			}

			amount = _txtInterVat.VatDeclarationRecord.Box54;
			if (amount != 0)
			{
				childNode = _doc.CreateElement ("Amount");
				childNode.SetAttribute ("GridNumber", "54");
				childNode.InnerText = FormatToAmountWithDecimals (amount);
				node.AppendChild(childNode);
			}

			amount = _txtInterVat.VatDeclarationRecord.Box55;
			if (amount != 0)
			{
				childNode = _doc.CreateElement ("Amount");
				childNode.SetAttribute ("GridNumber", "55");
				childNode.InnerText = FormatToAmountWithDecimals (amount);
				node.AppendChild(childNode);
			}

			amount = _txtInterVat.VatDeclarationRecord.Box56;
			if (amount != 0)
			{
				childNode = _doc.CreateElement ("Amount");
				childNode.SetAttribute ("GridNumber", "56");
				childNode.InnerText = FormatToAmountWithDecimals (amount);
				node.AppendChild(childNode);
			}
	
			amount = _txtInterVat.VatDeclarationRecord.Box57;
			if (amount != 0)
			{
				childNode = _doc.CreateElement ("Amount");
				childNode.SetAttribute ("GridNumber", "57");
				childNode.InnerText = FormatToAmountWithDecimals (amount);
				node.AppendChild(childNode);
			}

			amount = _txtInterVat.VatDeclarationRecord.Box59;
			if (amount != 0)
			{
				childNode = _doc.CreateElement ("Amount");
				childNode.SetAttribute ("GridNumber", "59");
				childNode.InnerText = FormatToAmountWithDecimals (amount);
				node.AppendChild(childNode);
			}

			amount = _txtInterVat.VatDeclarationRecord.Box61;
			if (amount != 0)
			{
				childNode = _doc.CreateElement ("Amount");
				childNode.SetAttribute ("GridNumber", "61");
				childNode.InnerText = FormatToAmountWithDecimals (amount);
				node.AppendChild(childNode);
			}

			amount = _txtInterVat.VatDeclarationRecord.Box62;
			if (amount != 0)
			{
				childNode = _doc.CreateElement ("Amount");
				childNode.SetAttribute ("GridNumber", "62");
				childNode.InnerText = FormatToAmountWithDecimals (amount);
				node.AppendChild(childNode);
			}
	
			amount = _txtInterVat.VatDeclarationRecord.Box63;
			if (amount != 0)
			{
				childNode = _doc.CreateElement ("Amount");
				childNode.SetAttribute ("GridNumber", "63");
				childNode.InnerText = FormatToAmountWithDecimals (amount);
				node.AppendChild(childNode);
			}
			
			amount = _txtInterVat.VatDeclarationRecord.Box64;
			if (amount != 0)
			{
				childNode = _doc.CreateElement ("Amount");
				childNode.SetAttribute ("GridNumber", "64");
				childNode.InnerText = FormatToAmountWithDecimals (amount);
				node.AppendChild(childNode);
			}

			// Nets the two boxes so that exactly one of grids 71 and 72 is written, even when the
			// result is zero. Box71 100000 and Box72 25000 give grid 71 "750.00"; swapped, they
			// give grid 72 "750.00"; equal values give grid 71 "0.00".
			if (_txtInterVat.VatDeclarationRecord.Box71 >= _txtInterVat.VatDeclarationRecord.Box72)
			{
				amount = _txtInterVat.VatDeclarationRecord.Box71 - _txtInterVat.VatDeclarationRecord.Box72;
				childNode = _doc.CreateElement("Amount");
				childNode.SetAttribute("GridNumber", "71");
				childNode.InnerText = FormatToAmountWithDecimals(amount);
				node.AppendChild(childNode);
			}
			else
			{
				amount = _txtInterVat.VatDeclarationRecord.Box72 - _txtInterVat.VatDeclarationRecord.Box71;
				childNode = _doc.CreateElement("Amount");
				childNode.SetAttribute("GridNumber", "72");
				childNode.InnerText = FormatToAmountWithDecimals(amount);
				node.AppendChild(childNode);
			}

			amount = _txtInterVat.VatDeclarationRecord.Box81;
			if (amount != 0)
			{
				childNode = _doc.CreateElement ("Amount");
				childNode.SetAttribute ("GridNumber", "81");
				childNode.InnerText = FormatToAmountWithDecimals (amount);
				node.AppendChild(childNode);
			}

			amount = _txtInterVat.VatDeclarationRecord.Box82;
			if (amount != 0)
			{
				childNode = _doc.CreateElement ("Amount");
				childNode.SetAttribute ("GridNumber", "82");
				childNode.InnerText = FormatToAmountWithDecimals (amount);
				node.AppendChild(childNode);
			}

			amount = _txtInterVat.VatDeclarationRecord.Box83;
			if (amount != 0)
			{
				childNode = _doc.CreateElement ("Amount");
				childNode.SetAttribute ("GridNumber", "83");
				childNode.InnerText = FormatToAmountWithDecimals (amount);
				node.AppendChild(childNode);
			}

			amount = _txtInterVat.VatDeclarationRecord.Box84;
			if (amount != 0)
			{
				childNode = _doc.CreateElement ("Amount");
				childNode.SetAttribute ("GridNumber", "84");
				childNode.InnerText = FormatToAmountWithDecimals (amount);
				node.AppendChild(childNode);
			}

			amount = _txtInterVat.VatDeclarationRecord.Box85;
			if (amount != 0)
			{
				childNode = _doc.CreateElement ("Amount");
				childNode.SetAttribute ("GridNumber", "85");
				childNode.InnerText = FormatToAmountWithDecimals (amount);
				node.AppendChild(childNode);
			}

			amount = _txtInterVat.VatDeclarationRecord.Box86;
			if (amount != 0)
			{
				childNode = _doc.CreateElement ("Amount");
				childNode.SetAttribute ("GridNumber", "86");
				childNode.InnerText = FormatToAmountWithDecimals (amount);
				node.AppendChild(childNode);
			}

			amount = _txtInterVat.VatDeclarationRecord.Box87;
			if (amount != 0)
			{
				childNode = _doc.CreateElement ("Amount");
				childNode.SetAttribute ("GridNumber", "87");
				childNode.InnerText = FormatToAmountWithDecimals (amount);
				node.AppendChild(childNode);
			}

			amount = _txtInterVat.VatDeclarationRecord.Box88;
			if (amount != 0)
			{
				childNode = _doc.CreateElement ("Amount");
				childNode.SetAttribute ("GridNumber", "88");
				childNode.InnerText = FormatToAmountWithDecimals (amount);
				node.AppendChild(childNode);
			}

			// Unlike the other grids, 91 is written whenever the flag is set, even when the amount
			// is zero.
			if(_exportBox91 == true)
			{
				amount = _txtInterVat.VatDeclarationRecord.Box91;
				childNode = _doc.CreateElement ("Amount");
				childNode.SetAttribute ("GridNumber", "91");
				childNode.InnerText = FormatToAmountWithDecimals (amount);
				node.AppendChild(childNode);
			}

			return node;
		}
			
		/// <summary>
		/// The flag maps to the literal text YES or NO; the element is always present.
		/// </summary>
		XmlElement CreateClientListingNihil()
		{
			XmlElement node = _doc.CreateElement ("ClientListingNihil");
			if (_txtInterVat.VatDeclarationRecord.ClientListingNihil)
			{
				node.InnerText = "YES";
			}
			else
			{
				node.InnerText = "NO";
			}

			return node;
		}

		/// <summary>
		/// Ask has no content, only the Restitution and Payment attributes, each set to YES or NO
		/// from its record flag.
		/// </summary>
		XmlElement CreateAsk ()
		{
			XmlElement node = _doc.CreateElement ("Ask");
			XmlAttribute attribute = _doc.CreateAttribute ("Restitution");
			if (_txtInterVat.VatDeclarationRecord.RequestRestitution)
			{
				attribute.InnerText = "YES";
			}
			else
			{
				attribute.InnerText = "NO";
			}
			node.Attributes.Append(attribute);

			attribute = _doc.CreateAttribute ("Payment");
			if (_txtInterVat.VatDeclarationRecord.RequestPaymentForms)
			{
				attribute.InnerText = "YES";
			}
			else
			{
				attribute.InnerText = "NO";
			}
			node.Attributes.Append(attribute);


			return node;
		}

		/// <summary>
		/// Returns null for a null or empty comment so the caller can leave the element out.
		/// </summary>
		XmlElement CreateComment()
		{
			XmlElement node = null;
			if (!string.IsNullOrEmpty(_txtInterVat.VatDeclarationRecord.Comment))
			{
				node = _doc.CreateElement("Comment");
				node.InnerText = _txtInterVat.VatDeclarationRecord.Comment;
			}
			return node;
		}

		/// <summary>
		/// Rounds to a whole number using the current culture and keeps only the last 14
		/// characters, dropping leading digits. For example, 123456789012345 becomes
		/// "23456789012345"; a minus sign counts as a character and can be cut off.
		/// </summary>
		string TruncateTo14Positions (decimal value)
		{
			string returnValue = string.Format ("{0:0}", value);
			if (returnValue.Length > 14)
			{
				returnValue = returnValue.Substring (returnValue.Length - 14, 14);
			}
			return returnValue;
		}

		/// <summary>
		/// Keeps the first numberOfPositions characters. Shorter strings are returned unchanged,
		/// and value must not be null because Length is read directly.
		/// </summary>
		string TruncateToPositions (string value, int numberOfPositions)
		{
			if (value.Length > numberOfPositions)
			{
				value = value.Substring (0, numberOfPositions);
			}
			return value;
		}

		/// <summary>
		/// Converts cents to euros with two decimals and a point separator, whatever the culture,
		/// with no grouping. For example, 5 gives "0.05", -12345 gives "-123.45" and 1234567 gives
		/// "12345.67". Fractional cents round at the second decimal, so 12345.6 gives "123.46".
		/// </summary>
		string FormatToAmountWithDecimals (decimal amountInEurCents)
		{
			return (amountInEurCents / 100).ToString ("#0.00", CultureInfo.InvariantCulture);
		}
	}
}
