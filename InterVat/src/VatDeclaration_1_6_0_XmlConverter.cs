/*
 * Turns a VAT declaration read from a text file into an XML document and writes it, without a
 * byte-order mark, to a file the user picks in a save dialog. The string overload parses the text
 * file into a TxtVatDeclaration and passes it to the TxtVatDeclaration overload. For December
 * periods that overload first shows AdvanceDecemberForm, which can rewrite Box91 and sets the
 * exportBox91 field. Create_DECLARER and Create_VATRECORD then build a VATSENDING root, and
 * Create_VATRECORD reads exportBox91, so the dialog has to run before the document is built.
 * Periods before 2010 use shorter text limits and leave out some elements.
 */
using System;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using System.Globalization;

namespace InterVat
{
    /// <summary>
    /// This class converts an input file in the old text format (of InterVat) into an xml document based on the new xsd-schema 
    /// for Belgium (version of InterVat)
    /// </summary>
    public class VatDeclaration_1_6_0_XmlConverter
    {
        /// <summary>
        /// Set to false by the constructor and after construction written only in the December
        /// branch of the TxtVatDeclaration overload of Convert. Create_VATRECORD reads it to decide
        /// whether D91 is written, and the value stays on the instance between calls.
        /// </summary>
        private bool exportBox91;

        public VatDeclaration_1_6_0_XmlConverter(string UILanguage)
        {
            // This changes the UI culture of the calling thread, not just of this object, so every
            // later resource lookup on that thread uses it. CreateSpecificCulture maps a neutral
            // name to a specific culture and throws for a name it does not know.
            Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(UILanguage);

            this.exportBox91 = false;
        }

        /// <summary>
        /// Converts the file with the specified input filename to an xml document in accordance with the InterVat xsd-schema 
        /// for Belgium. The result is saved to the specified output file.
        /// </summary>
        /// <returns>True if the conversion succeeded.</returns>
        public bool Convert(string txtFileName, string xmlFileName, bool deleteTxtFile)
        {
            // Stays false when the input file is missing, so the caller gets false both for a
            // missing file and for a conversion that the overload below rejects or that the user
            // cancels.
            bool result = false;
            if (!File.Exists(txtFileName))
            {
                // A missing file is reported to the user in a message box, not by an exception,
                // and nothing is parsed or written.
                MessageBox.Show("InterVat.exe could not find the file: '" + txtFileName + "'");
            }
            else
            {
                TxtVatDeclaration txtInterVat = new TxtVatDeclaration();
                txtInterVat.Parse(txtFileName);
                // The parsed declaration is handed over whole, so any change that overload makes
                // to the record (the December Box91 rewrite) affects this local object only.
                result = this.Convert(txtInterVat, xmlFileName);
                if (result && deleteTxtFile)
                {
                    // The source is deleted only after a true result from the overload below,
                    // which returns false when the save was cancelled.
                    File.Delete(txtFileName);
                }
            }

            return result;
        }

        /// <summary>
        /// Converts the TxtVatDeclaration to an xml document in accordance with the InterVat xsd-schema 
        /// for Belgium. The result is saved to the specified output file.
        /// </summary>
        /// <returns>True if the conversion succeeded.</returns>
        public bool Convert(TxtVatDeclaration txtInterVat, string xmlFileName)
        {
            // Runs the December dialog if the month is 12, builds the document, then asks the user
            // where to save it. The method returns false when either dialog is cancelled and true
            // only after the file is written. Exceptions from building or writing the file are not
            // caught here and reach the caller.
            XmlDocument AVATdoc;
            XmlNode sending;

            // Only the month number is checked, so the dialog appears for every record with
            // PeriodMonthNumber 12, whatever PeriodQuarterNumber holds.
            if (txtInterVat.VatDeclarationRecord.PeriodMonthNumber == 12)
            {
                // In december an advance must be set off. Ask for the amount if not filled in in the 'old' application.
                AdvanceDecemberForm adF = new AdvanceDecemberForm();
                adF.DecemberAdvanceAmount = (txtInterVat.VatDeclarationRecord.Box91 / 100);
                if (adF.ShowDialog() == DialogResult.OK)
                {
                    // When ApplyGeneralRule is false the stored Box91 is kept unchanged but is not
                    // exported. Only the general-rule choice writes the amount back and enables
                    // D91.
                    if (adF.ApplyGeneralRule)
                    {
                        // This overwrites the caller's record in place, so the entered amount
                        // replaces whatever the text file held.
                        txtInterVat.VatDeclarationRecord.Box91 = adF.DecemberAdvanceAmount * 100;
                        this.exportBox91 = true; // only export Box91 if it must be deducted from vat due
                    }
                    else
                    {
                        this.exportBox91 = false;
                    }
                }
                else // cancelled
                {
                    // Cancelling returns before any XML is built or any file is touched, so the
                    // string overload then leaves the text file in place.
                    return false;
                }
            }

            AVATdoc = new XmlDocument();

            // Elements are created with an empty namespace, and their order in the output follows
            // the order of the AppendChild calls: DECLARER first, then VATRECORD.
            sending = AVATdoc.CreateNode(XmlNodeType.Element, "VATSENDING", String.Empty);
            sending.AppendChild(this.Create_DECLARER(AVATdoc, txtInterVat.VatDeclarationRecord));
            sending.AppendChild(Create_VATRECORD(AVATdoc, txtInterVat.VatDeclarationRecord));
            AVATdoc.AppendChild(sending);

            // xmlFileName only supplies the starting folder and suggested file name, so the user
            // may save elsewhere and the file is written at the chosen path. RestoreDirectory puts
            // the process's current directory back after the dialog closes.
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.InitialDirectory = Path.GetDirectoryName(xmlFileName);
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.Filter = "xml files (*.xml)|*.xml";
            saveFileDialog1.FileName = Path.GetFileName(xmlFileName);

            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The false argument overwrites any existing file instead of appending to it.
                // UTF8Encoding(false) writes UTF-8 without a byte-order mark.
                StreamWriter fileStream = new StreamWriter(saveFileDialog1.FileName, false, new UTF8Encoding(false));
                AVATdoc.Save(fileStream);
                fileStream.Close();
            }
            else
            {
                return false;
            }

            // This returns true only when the XML file was written.
            return true;
        }

        private void AddProcessingInstructions(XmlDocument doc)
        {
            XmlProcessingInstruction pi = doc.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");
            doc.AppendChild(pi);
        }

        /// <summary>
        /// Builds the DECLARER element from the Declarer* fields. Unlike the VATRECORD address
        /// fields, these are always written, so a null Declarer text field reaches
        /// TruncateToPositions, which throws on a null string.
        /// </summary>
        private XmlNode Create_DECLARER(XmlDocument doc, VatDeclarationRecord vatDeclarationRecord)
        {
            XmlNode declarer;
            XmlNode element;

            declarer = doc.CreateNode(XmlNodeType.Element, "DECLARER", String.Empty);
            element = doc.CreateNode(XmlNodeType.Element, "VATNUMBER", String.Empty);
            // Before 2010 the first two characters are dropped: "BE123" becomes "123". A number
            // shorter than two characters makes Substring throw here.
            if (vatDeclarationRecord.PeriodYear < 2010)
            {
                element.InnerText = vatDeclarationRecord.DeclarerVatNumber.Substring(2, vatDeclarationRecord.DeclarerVatNumber.Length - 2);
            }
            else
            {
                if (vatDeclarationRecord.DeclarerVatNumber.Length >= 2)
                {
                    // From 2010 the country code is put in front unless the number already starts
                    // with it. With country "BE", "123" becomes "BE123" and "BE123" stays as it
                    // is. The != comparison is ordinal and case-sensitive, so "be123" becomes
                    // "BEbe123".
                    if (vatDeclarationRecord.DeclarerVatNumber.Substring(0, 2) != vatDeclarationRecord.DeclarerCountry)
                    {
                        element.InnerText = vatDeclarationRecord.DeclarerCountry + vatDeclarationRecord.DeclarerVatNumber;
                    }
                    else
                    {
                        element.InnerText = vatDeclarationRecord.DeclarerVatNumber;
                    }
                }
                else
                {  // should never happen
                    element.InnerText = vatDeclarationRecord.DeclarerVatNumber;
                }
            }
            declarer.AppendChild(element);

            element = doc.CreateNode(XmlNodeType.Element, "NAME", String.Empty);
            if (vatDeclarationRecord.PeriodYear < 2010)
            {
                // but in fact "Declarer vat name" field in intervat is 128 cps long!!
                element.InnerText = TruncateToPositions(vatDeclarationRecord.DeclarerName, 50);
            }
            else
            {
                // The limit for the name is 200 characters from 2010 on and 50 before.
                element.InnerText = TruncateToPositions(vatDeclarationRecord.DeclarerName, 200);
            }
            declarer.AppendChild(element);

            element = doc.CreateNode(XmlNodeType.Element, "ADDRESS", String.Empty);
            if (vatDeclarationRecord.PeriodYear < 2010)
            {
                // but in fact "Declarer vat street" field in intervat is 100 cps long!!
                element.InnerText = TruncateToPositions(vatDeclarationRecord.DeclarerAddress, 100);
            }
            else
            {
                element.InnerText = TruncateToPositions(vatDeclarationRecord.DeclarerAddress, 200);
            }
            declarer.AppendChild(element);

            element = doc.CreateNode(XmlNodeType.Element, "POSTCODE", String.Empty);
            // The postcode limit is 15 characters for every year.
            element.InnerText = TruncateToPositions(vatDeclarationRecord.DeclarerPostcode, 15);
            declarer.AppendChild(element);

            element = doc.CreateNode(XmlNodeType.Element, "CITY", String.Empty);
            if (vatDeclarationRecord.PeriodYear < 2010)
            {
                // but in fact "Declarer vat city" field in intervat is 100 cps long!!
                element.InnerText = TruncateToPositions(vatDeclarationRecord.DeclarerCity, 100);
            }
            else
            {
                // From 2010 the city is cut to 184 characters and the address to 200.
                element.InnerText = TruncateToPositions(vatDeclarationRecord.DeclarerCity, 184);
            }
            declarer.AppendChild(element);

            element = doc.CreateNode(XmlNodeType.Element, "COUNTRY", String.Empty);
            // The declarer country is copied without truncation, whereas the VATRECORD country is
            // cut to two characters.
            element.InnerText = vatDeclarationRecord.DeclarerCountry;
            declarer.AppendChild(element);

            element = doc.CreateNode(XmlNodeType.Element, "SENDINGREFERENCE", String.Empty);
            // The sending reference is converted to its string form and cut to its first 14
            // characters.
            element.InnerText = TruncateToPositions(vatDeclarationRecord.DeclarerSendingReference.ToString(), 14);
            declarer.AppendChild(element);

            return declarer;
        }


        /// <summary>
        /// Builds VATRECORD in a fixed child order: RECNUM, VATNUMBER, the optional address fields,
        /// DPERIODE, ASK, the 2010-only elements, then DATA. The local named declarer holds the
        /// VATRECORD element, not a DECLARER.
        /// </summary>
        private XmlNode Create_VATRECORD(XmlDocument doc, VatDeclarationRecord vatDeclarationRecord)
        {
            XmlNode declarer;
            XmlNode element;
            XmlAttribute attribute;

            declarer = doc.CreateNode(XmlNodeType.Element, "VATRECORD", String.Empty);
            element = doc.CreateNode(XmlNodeType.Element, "RECNUM", String.Empty);
            element.InnerText = vatDeclarationRecord.Recordnumber.ToString();
            declarer.AppendChild(element);

            element = doc.CreateNode(XmlNodeType.Element, "VATNUMBER", String.Empty);
            element.InnerText = vatDeclarationRecord.VatNumber;
            declarer.AppendChild(element);

            // NAME, ADDRESS, POSTCODE, CITY and COUNTRY are left out when null or empty. That also
            // keeps a null value from reaching TruncateToPositions.
            if (!String.IsNullOrEmpty(vatDeclarationRecord.Name))
            {
                element = doc.CreateNode(XmlNodeType.Element, "NAME", String.Empty);
                if (vatDeclarationRecord.PeriodYear < 2010)
                {
                    // but in fact "Declarer vat name" field in intervat is 128 cps long!!
                    element.InnerText = TruncateToPositions(vatDeclarationRecord.Name, 50);
                }
                else
                {
                    element.InnerText = TruncateToPositions(vatDeclarationRecord.Name, 200);
                }
                declarer.AppendChild(element);
            }

            if (!String.IsNullOrEmpty(vatDeclarationRecord.Address))
            {
                element = doc.CreateNode(XmlNodeType.Element, "ADDRESS", String.Empty);
                if (vatDeclarationRecord.PeriodYear < 2010)
                {
                    // but in fact "Declarer vat street" field in intervat is 100 cps long!!
                    element.InnerText = TruncateToPositions(vatDeclarationRecord.Address, 100);
                }
                else
                {
                    element.InnerText = TruncateToPositions(vatDeclarationRecord.Address, 200);
                }
                declarer.AppendChild(element);
            }

            if (!String.IsNullOrEmpty(vatDeclarationRecord.Postcode))
            {
                element = doc.CreateNode(XmlNodeType.Element, "POSTCODE", String.Empty);
                element.InnerText = TruncateToPositions(vatDeclarationRecord.Postcode, 15);
                declarer.AppendChild(element);
            }

            if (!String.IsNullOrEmpty(vatDeclarationRecord.City))
            {
                element = doc.CreateNode(XmlNodeType.Element, "CITY", String.Empty);
                if (vatDeclarationRecord.PeriodYear < 2010)
                {
                    // but in fact "Declarer vat city" field in intervat is 100 cps long!!
                    element.InnerText = TruncateToPositions(vatDeclarationRecord.City, 100);
                }
                else
                {
                    element.InnerText = TruncateToPositions(vatDeclarationRecord.City, 184);
                }
                declarer.AppendChild(element);
            }

            if (!String.IsNullOrEmpty(vatDeclarationRecord.Country))
            {
                element = doc.CreateNode(XmlNodeType.Element, "COUNTRY", String.Empty);
                // The country is cut to two characters, so "BEL" would be written as "BE".
                element.InnerText = TruncateToPositions(vatDeclarationRecord.Country, 2);
                declarer.AppendChild(element);
            }

            // DPERIODE has to come after the address fields and before ASK to keep the child order
            // described above.
            declarer.AppendChild(Create_DPERIODE(doc, vatDeclarationRecord));

            element = doc.CreateNode(XmlNodeType.Element, "ASK", String.Empty);
            // ASK holds no text, only two attributes, RESTITUTION and PAYMENT, each set to "YES"
            // or "NO" from a boolean on the record.
            attribute = doc.CreateAttribute("RESTITUTION");
            if (vatDeclarationRecord.RequestRestitution)
            {
                attribute.InnerText = "YES";
            }
            else
            {
                attribute.InnerText = "NO";
            }
            element.Attributes.Append(attribute);
            attribute = doc.CreateAttribute("PAYMENT");
            if (vatDeclarationRecord.RequestPaymentForms)
            {
                attribute.InnerText = "YES";
            }
            else
            {
                attribute.InnerText = "NO";
            }
            element.Attributes.Append(attribute);
            declarer.AppendChild(element);


            // Periods from 2010 always get a ClientListingNihil element with YES or NO. Comment is
            // added only when it is not empty, and it is written without any length limit.
            if (vatDeclarationRecord.PeriodYear >= 2010)
            {
                element = doc.CreateNode(XmlNodeType.Element, "ClientListingNihil", String.Empty);
                if (vatDeclarationRecord.ClientListingNihil)
                {
                    element.InnerText = "YES";
                }
                else
                {
                    element.InnerText = "NO";
                }
                declarer.AppendChild(element);

                if (!String.IsNullOrEmpty(vatDeclarationRecord.Comment))
                {
                    element = doc.CreateNode(XmlNodeType.Element, "Comment", String.Empty);
                    element.InnerText = vatDeclarationRecord.Comment;
                    declarer.AppendChild(element);
                }
            }

            // DATA always wraps exactly one DATA_ELEM, which holds one child per exported box,
            // named "D" plus the box number.
            XmlNode data = doc.CreateNode(XmlNodeType.Element, "DATA", String.Empty);
            XmlNode data_elem = doc.CreateNode(XmlNodeType.Element, "DATA_ELEM", String.Empty);

            // Every box below follows the same pattern: a zero value is left out, and any other
            // value is written through TruncateTo14Positions. The exceptions are D71/D72, one of
            // which is always written, and D91, which is written by flag even when zero.
            decimal boxInDecimal = vatDeclarationRecord.Box00;
            if (boxInDecimal != 0)
            {
                element = doc.CreateNode(XmlNodeType.Element, "D0", String.Empty);
                element.InnerText = this.TruncateTo14Positions(boxInDecimal);
                data_elem.AppendChild(element);
            }

            boxInDecimal = vatDeclarationRecord.Box01;
            if (boxInDecimal != 0)
            {
                element = doc.CreateNode(XmlNodeType.Element, "D1", String.Empty);
                element.InnerText = this.TruncateTo14Positions(boxInDecimal);
                data_elem.AppendChild(element);
            }

            boxInDecimal = vatDeclarationRecord.Box02;
            if (boxInDecimal != 0)
            {
                element = doc.CreateNode(XmlNodeType.Element, "D2", String.Empty);
                element.InnerText = this.TruncateTo14Positions(boxInDecimal);
                data_elem.AppendChild(element);
            }

            boxInDecimal = vatDeclarationRecord.Box03;
            if (boxInDecimal != 0)
            {
                element = doc.CreateNode(XmlNodeType.Element, "D3", String.Empty);
                element.InnerText = this.TruncateTo14Positions(boxInDecimal);
                data_elem.AppendChild(element);
            }

            // D44 is written only for periods from 2010. Before 2010 a non-zero Box44 is silently
            // dropped.
            if (vatDeclarationRecord.PeriodYear >= 2010)
            {
                boxInDecimal = vatDeclarationRecord.Box44;
                if (boxInDecimal != 0)
                {
                    element = doc.CreateNode(XmlNodeType.Element, "D44", String.Empty);
                    element.InnerText = this.TruncateTo14Positions(boxInDecimal);
                    data_elem.AppendChild(element);
                }
            }

            boxInDecimal = vatDeclarationRecord.Box45;
            if (boxInDecimal != 0)
            {
                element = doc.CreateNode(XmlNodeType.Element, "D45", String.Empty);
                element.InnerText = this.TruncateTo14Positions(boxInDecimal);
                data_elem.AppendChild(element);
            }

            boxInDecimal = vatDeclarationRecord.Box46;
            if (boxInDecimal != 0)
            {
                element = doc.CreateNode(XmlNodeType.Element, "D46", String.Empty);
                element.InnerText = this.TruncateTo14Positions(boxInDecimal);
                data_elem.AppendChild(element);
            }

            boxInDecimal = vatDeclarationRecord.Box47;
            if (boxInDecimal != 0)
            {
                element = doc.CreateNode(XmlNodeType.Element, "D47", String.Empty);
                element.InnerText = this.TruncateTo14Positions(boxInDecimal);
                data_elem.AppendChild(element);
            }

            boxInDecimal = vatDeclarationRecord.Box48;
            if (boxInDecimal != 0)
            {
                element = doc.CreateNode(XmlNodeType.Element, "D48", String.Empty);
                element.InnerText = this.TruncateTo14Positions(boxInDecimal);
                data_elem.AppendChild(element);
            }

            boxInDecimal = vatDeclarationRecord.Box49;
            if (boxInDecimal != 0)
            {
                element = doc.CreateNode(XmlNodeType.Element, "D49", String.Empty);
                element.InnerText = this.TruncateTo14Positions(boxInDecimal);
                data_elem.AppendChild(element);
            }

            boxInDecimal = vatDeclarationRecord.Box54;
            if (boxInDecimal != 0)
            {
                element = doc.CreateNode(XmlNodeType.Element, "D54", String.Empty);
                element.InnerText = this.TruncateTo14Positions(boxInDecimal);
                data_elem.AppendChild(element);
            }

            boxInDecimal = vatDeclarationRecord.Box55;
            if (boxInDecimal != 0)
            {
                element = doc.CreateNode(XmlNodeType.Element, "D55", String.Empty);
                element.InnerText = this.TruncateTo14Positions(boxInDecimal);
                data_elem.AppendChild(element);
            }

            boxInDecimal = vatDeclarationRecord.Box56;
            if (boxInDecimal != 0)
            {
                element = doc.CreateNode(XmlNodeType.Element, "D56", String.Empty);
                element.InnerText = this.TruncateTo14Positions(boxInDecimal);
                data_elem.AppendChild(element);
            }

            boxInDecimal = vatDeclarationRecord.Box57;
            if (boxInDecimal != 0)
            {
                element = doc.CreateNode(XmlNodeType.Element, "D57", String.Empty);
                element.InnerText = this.TruncateTo14Positions(boxInDecimal);
                data_elem.AppendChild(element);
            }

            boxInDecimal = vatDeclarationRecord.Box59;
            if (boxInDecimal != 0)
            {
                element = doc.CreateNode(XmlNodeType.Element, "D59", String.Empty);
                element.InnerText = this.TruncateTo14Positions(boxInDecimal);
                data_elem.AppendChild(element);
            }

            boxInDecimal = vatDeclarationRecord.Box61;
            if (boxInDecimal != 0)
            {
                element = doc.CreateNode(XmlNodeType.Element, "D61", String.Empty);
                element.InnerText = this.TruncateTo14Positions(boxInDecimal);
                data_elem.AppendChild(element);
            }

            boxInDecimal = vatDeclarationRecord.Box62;
            if (boxInDecimal != 0)
            {
                element = doc.CreateNode(XmlNodeType.Element, "D62", String.Empty);
                element.InnerText = this.TruncateTo14Positions(boxInDecimal);
                data_elem.AppendChild(element);
            }

            boxInDecimal = vatDeclarationRecord.Box63;
            if (boxInDecimal != 0)
            {
                element = doc.CreateNode(XmlNodeType.Element, "D63", String.Empty);
                element.InnerText = this.TruncateTo14Positions(boxInDecimal);
                data_elem.AppendChild(element);
            }

            boxInDecimal = vatDeclarationRecord.Box64;
            if (boxInDecimal != 0)
            {
                element = doc.CreateNode(XmlNodeType.Element, "D64", String.Empty);
                element.InnerText = this.TruncateTo14Positions(boxInDecimal);
                data_elem.AppendChild(element);
            }

            // In xml only box 71 or 72 which need to be filled in apart from the distinction whether 'due' or 'advance'.
            // In program Box71/Box72 are 2 different boxes to indicate whether advance or due.
            if (vatDeclarationRecord.Box71 >= vatDeclarationRecord.Box72)
            {
                // Box71 and Box72 are netted into a single element. For example, 500 and 200 give
                // D71 = 300, while 200 and 500 give D72 = 300 through the else branch. When the
                // two are equal, D71 is written as "0", so DATA_ELEM never ends up empty.
                boxInDecimal = vatDeclarationRecord.Box71 - vatDeclarationRecord.Box72;

                element = doc.CreateNode(XmlNodeType.Element, "D71", String.Empty);
                element.InnerText = this.TruncateTo14Positions(boxInDecimal);
                data_elem.AppendChild(element);
            }
            else
            {
                boxInDecimal = vatDeclarationRecord.Box72 - vatDeclarationRecord.Box71;

                element = doc.CreateNode(XmlNodeType.Element, "D72", String.Empty);
                element.InnerText = this.TruncateTo14Positions(boxInDecimal);
                data_elem.AppendChild(element);
            }

            boxInDecimal = vatDeclarationRecord.Box81;
            if (boxInDecimal != 0)
            {
                element = doc.CreateNode(XmlNodeType.Element, "D81", String.Empty);
                element.InnerText = this.TruncateTo14Positions(boxInDecimal);
                data_elem.AppendChild(element);
            }

            boxInDecimal = vatDeclarationRecord.Box82;
            if (boxInDecimal != 0)
            {
                element = doc.CreateNode(XmlNodeType.Element, "D82", String.Empty);
                element.InnerText = this.TruncateTo14Positions(boxInDecimal);
                data_elem.AppendChild(element);
            }

            boxInDecimal = vatDeclarationRecord.Box83;
            if (boxInDecimal != 0)
            {
                element = doc.CreateNode(XmlNodeType.Element, "D83", String.Empty);
                element.InnerText = this.TruncateTo14Positions(boxInDecimal);
                data_elem.AppendChild(element);
            }

            boxInDecimal = vatDeclarationRecord.Box84;
            if (boxInDecimal != 0)
            {
                element = doc.CreateNode(XmlNodeType.Element, "D84", String.Empty);
                element.InnerText = this.TruncateTo14Positions(boxInDecimal);
                data_elem.AppendChild(element);
            }

            boxInDecimal = vatDeclarationRecord.Box85;
            if (boxInDecimal != 0)
            {
                element = doc.CreateNode(XmlNodeType.Element, "D85", String.Empty);
                element.InnerText = this.TruncateTo14Positions(boxInDecimal);
                data_elem.AppendChild(element);
            }

            boxInDecimal = vatDeclarationRecord.Box86;
            if (boxInDecimal != 0)
            {
                element = doc.CreateNode(XmlNodeType.Element, "D86", String.Empty);
                element.InnerText = this.TruncateTo14Positions(boxInDecimal);
                data_elem.AppendChild(element);
            }

            boxInDecimal = vatDeclarationRecord.Box87;
            if (boxInDecimal != 0)
            {
                element = doc.CreateNode(XmlNodeType.Element, "D87", String.Empty);
                element.InnerText = this.TruncateTo14Positions(boxInDecimal);
                data_elem.AppendChild(element);
            }

            // D88 follows the same 2010-only rule as D44.
            if (vatDeclarationRecord.PeriodYear >= 2010)
            {
                boxInDecimal = vatDeclarationRecord.Box88;
                if (boxInDecimal != 0)
                {
                    element = doc.CreateNode(XmlNodeType.Element, "D88", String.Empty);
                    element.InnerText = this.TruncateTo14Positions(boxInDecimal);
                    data_elem.AppendChild(element);
                }
            }

            if (this.exportBox91)
            {
                boxInDecimal = vatDeclarationRecord.Box91;
                element = doc.CreateNode(XmlNodeType.Element, "D91", String.Empty);
                element.InnerText = this.TruncateTo14Positions(boxInDecimal);
                data_elem.AppendChild(element);
            }

            data.AppendChild(data_elem);
            declarer.AppendChild(data);
            return declarer;
        }

        /// <summary>
        /// Writes QUARTER when PeriodQuarterNumber is non-zero, otherwise MONTH. For example,
        /// quarter 0 with month 12 gives MONTH = 12, and quarter 4 gives QUARTER = 4, ignoring the
        /// month. YEAR is always added. The numbers are written as stored, without any range check.
        /// </summary>
        private XmlNode Create_DPERIODE(XmlDocument doc, VatDeclarationRecord vatDeclarationRecord)
        {
            XmlNode declarer = doc.CreateNode(XmlNodeType.Element, "DPERIODE", String.Empty);

            XmlNode element;
            if (vatDeclarationRecord.PeriodQuarterNumber != 0)
            {
                element = doc.CreateNode(XmlNodeType.Element, "QUARTER", String.Empty);
                element.InnerText = vatDeclarationRecord.PeriodQuarterNumber.ToString();
                declarer.AppendChild(element);
            }
            else
            {
                element = doc.CreateNode(XmlNodeType.Element, "MONTH", String.Empty);
                element.InnerText = vatDeclarationRecord.PeriodMonthNumber.ToString();
                declarer.AppendChild(element);
            }

            element = doc.CreateNode(XmlNodeType.Element, "YEAR", String.Empty);
            element.InnerText = vatDeclarationRecord.PeriodYear.ToString();
            declarer.AppendChild(element);
            return declarer;
        }

        private string TruncateTo14Positions(decimal value)
        {
            // The "0" custom format rounds to a whole number with no decimal part. Because no
            // format provider is passed, the current culture (not the UI culture set in the
            // constructor) supplies the negative sign.
            string result = String.Format("{0:0}", value);
            if (result.Length > 14)
            {
                // Keeps the last 14 characters, so leading digits are the ones lost. For example,
                // 123456789012345 becomes "23456789012345", and -12345678901234 (15 characters)
                // loses its minus sign and becomes "12345678901234".
                result = result.Substring(result.Length - 14, 14);
            }

            return result;
        }

        /// <summary>
        /// Keeps the leading characters: ("ABCDEFG", 3) returns "ABC", and a value already within
        /// the limit is returned unchanged. Lengths count UTF-16 code units, and a null value
        /// throws on value.Length.
        /// </summary>
        private string TruncateToPositions(string value, int numberOfPositions)
        {
            if (value.Length > numberOfPositions)
            {
                value = value.Substring(0, numberOfPositions);
            }

            return value;
        }
    }
}
