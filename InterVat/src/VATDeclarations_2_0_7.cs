/*
 * Loads VAT consignment XML files that the user picks into a grid with one row per file, showing
 * the representative or declarant identity and the declaration period. Ticking rows fills the
 * representative editors from the grid when every ticked row agrees. On OK, ValidateOK checks the
 * required fields. ExportSelectedDeclarations then builds a new VATConsignment root with a
 * Representative block taken from the editors. It imports and renumbers every VATDeclaration from
 * the ticked files, saves the result and can open a portal site. _dtGrid is the shared state:
 * FillTable adds rows, UpdateDeclarerData and the export read the CHECKED and FILENAME columns,
 * and the grid is bound to it.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using System.IO;
using System.Drawing;
using System.Globalization;
using System.Diagnostics;
using System.Text;
using System.ComponentModel;
using System.Text.RegularExpressions;

using DevExpress.XtraEditors;


namespace InterVat
{
    /// <summary>
    /// Form that loads VAT consignment files into a tickable grid, fills in the representative's
    /// details and merges the ticked files' declarations into one consignment file.
    /// </summary>
    public class VATDeclarations_2_0_7 : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Data source of the grid. Each successful FillTable call adds one row. CHECKED is the
        /// only column the user changes through the grid. FILENAME is read back at export time, so
        /// that file must still be readable then.
        /// </summary>
        private System.Data.DataTable _dtGrid;
        /// <summary>
        /// Starting folder for both the open and the save dialogs. Nothing else reads it.
        /// </summary>
        private string _xmlPath;
        /// <summary>
        /// The prefix and namespace serve both for XPath queries on input files and for the
        /// elements written in the Representative block, so the two stay in step.
        /// </summary>
        private string _commonPrefix;
        private string _commonNamespaceURI;

        #region Constructor, Destructor
        /// <summary>
        /// UILanguage is passed to CultureInfo.CreateSpecificCulture, so it must be a culture name
        /// that method accepts. xmlpath only sets the starting folder of the dialogs.
        /// </summary>
        public VATDeclarations_2_0_7(string UILanguage, string xmlpath)
        {
            // The previous cursor is saved here and put back as the last step of the constructor.
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // required for Windows Form Designer support
            Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(UILanguage);
            // Must run after the UI culture is set, because ApplyResources loads the localized
            // texts for the current UI culture. The culture stays set on this thread, and the
            // portal choice after export reads it again.
            InitializeComponent();

            _dtGrid = new DataTable();
            _xmlPath = xmlpath;
            _commonPrefix = "common";
            _commonNamespaceURI = "http://www.minfin.fgov.be/InputCommon";

            // Columns are added before the table is bound on the next line, so the grid columns,
            // whose FieldName values match these names, find their fields when the binding is
            // made.
            PrepareDataTable();
            grdDeclarations.DataSource = _dtGrid;

            Cursor.Current = current;
        }
        #endregion

        #region Table managment

        /// <summary>
        /// These column names must match the FieldName values set in InitializeComponent, the names
        /// FillTable writes, the names UpdateDeclarerData reads and the "CHECKED = 1" filters.
        /// </summary>
        private void PrepareDataTable()
        {
            _dtGrid.Columns.Add("VATNUMBER", typeof(string));
            _dtGrid.Columns.Add("NAME", typeof(string));
            _dtGrid.Columns.Add("ADDRESS", typeof(string));
            _dtGrid.Columns.Add("POSTCODE", typeof(string));
            _dtGrid.Columns.Add("CITY", typeof(string));
            _dtGrid.Columns.Add("COUNTRY", typeof(string));
            _dtGrid.Columns.Add("PERIOD", typeof(string));
            _dtGrid.Columns.Add("CHECKED", typeof(bool));
            _dtGrid.Columns.Add("FILENAME", typeof(string));
        }

        /// <summary>
        /// Reads one consignment file into a new row. A parse error throws XmlException and a
        /// missing Year or Quarter throws NullReferenceException, and btnBrowse_Click catches both.
        /// The row is only added on the last line, so a file that fails adds nothing.
        /// </summary>
        private void FillTable(string xmlfilename)
        {
            DataRow newrow;
            string vatnumber;
            string name;
            string address;
            string postcode;
            string city;
            string country;
            string period;

            // Get the relevant Values
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while loading.
            doc.XmlResolver = null;
            doc.Load(xmlfilename);
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
            // The "ns" prefix is needed because XPath has no default namespace: elements in the
            // consignment namespace can only be matched through a prefix, even when the file uses
            // an unprefixed default namespace.
            nsmgr.AddNamespace("ns", "http://www.minfin.fgov.be/VATConsignment");
            nsmgr.AddNamespace(_commonPrefix, _commonNamespaceURI);

            // Each of the six identity fields first tries the Representative child, then the
            // Declarant of the declaration with SequenceNumber 1. A field found in neither stays
            // DBNull in the row.
            newrow = _dtGrid.NewRow();
            // VAT
            XmlNode node = doc.SelectSingleNode("//ns:VATConsignment/ns:Representative/common:RepresentativeID", nsmgr);
            if (node == null)
            {
                node = doc.SelectSingleNode("//ns:VATConsignment/ns:VATDeclaration[@SequenceNumber='1']/ns:Declarant/common:VATNumber", nsmgr);
            }
            if (node != null)
            {
                // The display form is stored in the row, so UpdateDeclarerData copies it unchanged
                // into txtVatNr. For example, "123456789" is stored as "BE 0123.456.789".
                vatnumber = FormatVatNumberForDisplay(node.InnerText);
                newrow["VATNUMBER"] = vatnumber;
            }

            // Name
            node = doc.SelectSingleNode("//ns:VATConsignment/ns:Representative/common:Name", nsmgr);
            if (node == null)
            {
                node = doc.SelectSingleNode("//ns:VATConsignment/ns:VATDeclaration[@SequenceNumber='1']/ns:Declarant/common:Name", nsmgr);
            }
            if (node != null)
            {
                name = node.InnerText;
                newrow["NAME"] = name;
            }
            // Street
            node = doc.SelectSingleNode("//ns:VATConsignment/ns:Representative/common:Street", nsmgr);
            if (node == null)
            {
                node = doc.SelectSingleNode("//ns:VATConsignment/ns:VATDeclaration[@SequenceNumber='1']/ns:Declarant/common:Street", nsmgr);
            }
            if (node != null)
            {
                address = node.InnerText;
                newrow["ADDRESS"] = address;
            }
            // PostCode
            node = doc.SelectSingleNode("//ns:VATConsignment/ns:Representative/common:PostCode", nsmgr);
            if (node == null)
            {
                node = doc.SelectSingleNode("//ns:VATConsignment/ns:VATDeclaration[@SequenceNumber='1']/ns:Declarant/common:PostCode", nsmgr);
            }
            if (node != null)
            {
                postcode = node.InnerText;
                newrow["POSTCODE"] = postcode;
            }
            // City
            node = doc.SelectSingleNode("//ns:VATConsignment/ns:Representative/common:City", nsmgr);
            if (node == null)
            {
                node = doc.SelectSingleNode("//ns:VATConsignment/ns:VATDeclaration[@SequenceNumber='1']/ns:Declarant/common:City", nsmgr);
            }
            if (node != null)
            {
                city = node.InnerText;
                newrow["CITY"] = city;
            }
            // Country
            node = doc.SelectSingleNode("//ns:VATConsignment/ns:Representative/common:CountryCode", nsmgr);
            if (node == null)
            {
                node = doc.SelectSingleNode("//ns:VATConsignment/ns:VATDeclaration[@SequenceNumber='1']/ns:Declarant/common:CountryCode", nsmgr);
            }
            if (node != null)
            {
                country = node.InnerText;
                newrow["COUNTRY"] = country;
            }

            // Period 
            node = doc.SelectSingleNode("//ns:VATConsignment/ns:VATDeclaration/ns:Period/ns:Year", nsmgr);
            // SelectSingleNode returns the first match in document order, so the period comes from
            // the first declaration in the file whatever its SequenceNumber. A file with several
            // periods shows only that one.
            period = node.InnerText + "/";
            node = doc.SelectSingleNode("//ns:VATConsignment/ns:VATDeclaration/ns:Period/ns:Month", nsmgr);
            if (node != null)
            {
                // Single-digit months are padded so periods sort and compare alike, e.g. Year 2012
                // and Month 3 give "2012/03".
                if (node.InnerText.Length == 1)
                {
                    period += "0" + node.InnerText;
                }
                else
                {
                    period += node.InnerText;
                }
            }
            else
            {
                // Without a Month, a Quarter node is required, or this throws. Year 2012 and
                // Quarter 1 give "2012/Q1".
                node = doc.SelectSingleNode("//ns:VATConsignment/ns:VATDeclaration/ns:Period/ns:Quarter", nsmgr);
                // The Quarter text is used as it stands, with no padding.
                period += "Q" + node.InnerText;
            }
            // A year with neither Month nor Quarter never reaches this line, because node is null
            // on the line above.
            newrow["PERIOD"] = period;

            // New rows start unticked, so loading files leaves the representative editors alone
            // until a row is ticked.
            newrow["CHECKED"] = false;
            // The full path returned by the open dialog, which the export uses to load the file
            // again.
            newrow["FILENAME"] = xmlfilename;

            // Loading the same file twice adds a second row. Ticking both exports its declarations
            // twice.
            _dtGrid.Rows.Add(newrow);
        }

        /// <summary>
        /// Builds the display form that ValidVatNumber expects once dots are removed, "BE " plus 10
        /// digits, e.g. "123456789" gives "BE 0123.456.789". For any other length only "BE " is
        /// returned.
        /// </summary>
        private string FormatVatNumberForDisplay(string vatnumber)
        {
            // The length checks run on the raw InnerText, so surrounding whitespace changes the
            // length and falls through to the bare prefix. For example, "0123456789" gives "BE
            // 0123.456.789", and the 12-character "BE0123456789" gives the same result.
            string formattedvatnumber = "BE ";

            if (vatnumber.Length == 9)
            {
                formattedvatnumber += "0" + vatnumber.Substring(0, 3) + "." + vatnumber.Substring(3, 3) + "." + vatnumber.Substring(6, 3);
            }
            else if (vatnumber.Length == 10)
            {
                formattedvatnumber += vatnumber.Substring(0, 4) + "." + vatnumber.Substring(4, 3) + "." + vatnumber.Substring(7, 3);
            }
            else if (vatnumber.Length == 12)
            {
                // With 12 characters, the first two are skipped and the next ten are used.
                formattedvatnumber += vatnumber.Substring(2, 4) + "." + vatnumber.Substring(6, 3) + "." + vatnumber.Substring(9, 3);
            }

            return formattedvatnumber;
        }

        /// <summary>
        /// PadLeft only adds zeros and never shortens, so an input with more than ten digits is
        /// written with all of its digits.
        /// </summary>
        private string FormatVATNumberForExport(string vatnumber)
        {
            // Keeps only digits and left-pads to 10, e.g. "BE 0123.456.789" gives "0123456789".
            string s = Regex.Replace(vatnumber, "[^0-9]", string.Empty).PadLeft(10, '0');
            return s;
        }

        /// <summary>
        /// Fills the representative fields from the ticked rows only when all of them share the
        /// same six values. If nothing is ticked or any value differs, the fields are cleared.
        /// Either way, text typed by the user is overwritten, while phone and email are left alone.
        /// </summary>
        private void UpdateDeclarerData()
        {
            DataRow[] foundRows;
            bool singleDeclarer = true;
            string vatnumber = string.Empty;
            string name = string.Empty;
            string address = string.Empty;
            string postcode = string.Empty;
            string city = string.Empty;
            string country = string.Empty;

            // Select the Checked rows
            foundRows = _dtGrid.Select("CHECKED = 1");
            // Nbr is the number of ticked rows. Zero goes straight to clearing the editors.
            int Nbr = foundRows.Length;

            // if nothing is checked
            if (Nbr == 0)
            {
                singleDeclarer = false;
            }
            else
            {
                // The first ticked row sets the reference values, and each later row is compared
                // field by field. A single mismatch is enough, and later rows cannot set
                // singleDeclarer back to true.
                for (int i = 0; i < Nbr; i++)
                {
                    if (i == 0)
                    {
                        vatnumber = foundRows[i]["VATNUMBER"].ToString();
                        name = foundRows[i]["NAME"].ToString();
                        address = foundRows[i]["ADDRESS"].ToString();
                        postcode = foundRows[i]["POSTCODE"].ToString();
                        city = foundRows[i]["CITY"].ToString();
                        country = foundRows[i]["COUNTRY"].ToString();
                    }
                    else
                    {
                        DataRow dr = foundRows[i];
                        // The comparison is exact and case-sensitive on ToString values, so a
                        // DBNull and an empty string count as equal. A VAT number read from
                        // Representative and one read from Declarant match only if their display
                        // forms are identical.
                        if (vatnumber != dr["VATNUMBER"].ToString() ||
                            name != foundRows[i]["NAME"].ToString() ||
                            address != foundRows[i]["ADDRESS"].ToString() ||
                            postcode != foundRows[i]["POSTCODE"].ToString() ||
                            city != foundRows[i]["CITY"].ToString() ||
                            country != foundRows[i]["COUNTRY"].ToString())
                        {
                            singleDeclarer = false;
                        }
                    }
                }
            }

            if (singleDeclarer == true)
            {
                // VATNUMBER holds the display form, so the editor receives e.g. "BE 0123.456.789".
                txtVatNr.EditValue = vatnumber;
                // EditValue is set, not Text, so masked editors such as txtVatNr apply their mask
                // to the copied value.
                txtName.EditValue = name;
                txtStreet.EditValue = address;
                txtPostCode.EditValue = postcode;
                txtCity.EditValue = city;
                cmbCountry.EditValue = country;
            }
            else
            {
                // Clearing sets EditValue to an empty string, not null.
                // cmbCountry.EditValue.ToString() in CreateRepresentative then still works, and
                // ValidateOK reports the empty fields.
                txtVatNr.EditValue = string.Empty;
                txtName.EditValue = string.Empty;
                txtStreet.EditValue = string.Empty;
                txtPostCode.EditValue = string.Empty;
                txtCity.EditValue = string.Empty;
                cmbCountry.EditValue = string.Empty;
            }
        }
        #endregion


        #region VAT number validation

        // Check if the VAT number and the Control number are consistent
        public bool ValidVatNumber(string vatNumber)
        {
            bool valid = false;
            // Dots and underscores are dropped so they do not count toward the length. Spaces are
            // kept, so "BE 0123.456.789" becomes 13 characters.
            vatNumber = vatNumber.Replace(".", string.Empty);
            vatNumber = vatNumber.Replace("_", string.Empty);
            // Only 13 characters or an empty string pass. An empty value counts as valid so the
            // field can be left blank.
            if (vatNumber.Length == 13)
            {
                // Extract the VAT number an its control number
                int vatnumber = Int32.Parse(vatNumber.Substring(3, 8));
                // Characters 0 to 2, the country letters and the space, are not checked.
                // Characters 3 to 10 are the base and 11 to 12 the control number. A non-digit in
                // those positions makes Int32.Parse throw FormatException instead of returning
                // false.
                int controlnumber = Int32.Parse(vatNumber.Substring(11, 2));
                // Control number = 97 - (base mod 97), e.g. base 01234567: 01234567 mod 97 = 48, so
                // 97 - 48 = 49, so "BE 0123.456.749" passes. A base divisible by 97 needs control
                // number 97.
                if ((97 - (vatnumber % 97)) == controlnumber)
                {
                    // Only this branch and the empty string return true. Every other length, such
                    // as a number typed without the "BE " prefix, is invalid.
                    valid = true;
                }
            }
            else if (vatNumber.Length == 0)
            {
                valid = true;
            }
            return valid;
        }

        #endregion

        #region Export declarations

        /// <summary>
        /// Every check runs even after one fails, so the message lists all problems at once, each
        /// on its own line with a bullet. The VAT field only needs at least one digit here, because
        /// the checksum is checked in txtVatNr_Validating when the field loses focus.
        /// </summary>
        private bool ValidateOK(out string errorMessages)
        {
            bool OK = true;
            errorMessages = string.Empty;
            
            // Check if the required values are NOT EMPTY
            if (Regex.Replace(txtVatNr.Text, "[^0-9]", string.Empty).Length == 0)
            {
                errorMessages += " ● " + InterVat.Properties.Resources.WrongVATNumber + Environment.NewLine;
                OK = false;
            }
            if (txtName.Text.Length == 0)
            {
                errorMessages += " ● " + InterVat.Properties.Resources.NotEnteredName + Environment.NewLine;
                OK = false;
            }
            if (txtStreet.Text.Length == 0)
            {
                errorMessages += " ● " + InterVat.Properties.Resources.NotEnteredAddress + Environment.NewLine;
                OK = false;
            }
            if (txtPostCode.Text.Length == 0)
            {
                errorMessages += " ● " + InterVat.Properties.Resources.NotEnteredPostcode + Environment.NewLine;
                OK = false;
            }
            if (txtCity.Text.Length == 0)
            {
                errorMessages += " ● " + InterVat.Properties.Resources.NotEnteredCity + Environment.NewLine;
                OK = false;
            }
            if (cmbCountry.Text.Length == 0)
            {
                errorMessages += " ● " + InterVat.Properties.Resources.NotEnteredCountry + Environment.NewLine;
                OK = false;
            }
            if (txtPhone.Text.Length == 0)
            {
                errorMessages += " ● " + InterVat.Properties.Resources.NotEnteredPhone + Environment.NewLine;
                OK = false;
            }
            // Phone and email are required here, yet neither is ever filled from the loaded files,
            // so the user must always type them.
            if (txtEmail.Text.Length == 0)
            {
                errorMessages += " ● " + InterVat.Properties.Resources.NotEnteredEmail + Environment.NewLine;
                OK = false;
            }
            // Check if at least one declaration is checked
            if (_dtGrid.Select("CHECKED = 1").Length == 0)
            {
                // The same "CHECKED = 1" filter as ExportSelectedDeclarations, so passing this
                // check means the export has at least one row.
                errorMessages += " ● " + InterVat.Properties.Resources.DeclarationsNotChecked + Environment.NewLine;
                OK = false;
            }

            return OK;
        }

        /// <summary>
        /// The whole merged document is built in memory before the save dialog opens. Cancelling
        /// that dialog throws it away without writing anything.
        /// </summary>
        private void ExportSelectedDeclarations()
        {
            // Get the selected Declarations
            DataRow[] selectedDeclarations = _dtGrid.Select("CHECKED = 1");

            // The export is skipped with no message when no row is ticked.
            if (selectedDeclarations.Length != 0)
            {
                string SQ = InterVat.Properties.Resources.QuestionAreYouSure;
                string SC = InterVat.Properties.Resources.ApplicationName;
                if (MessageBox.Show(SQ, SC, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Merge into one VATConsignment
                    // Create the XML Document
                    XmlDocument outputDoc = new XmlDocument();
                    // The root is created without a namespace and given xmlns as a plain
                    // attribute. The text output then carries the default namespace, but in this
                    // DOM the root is not yet in it.
                    XmlElement root = outputDoc.CreateElement("VATConsignment");
                    // The attributes added next make the saved text declare the default namespace
                    // and the common prefix on the root.
                    outputDoc.AppendChild(root);
                    // The Representative must come before the declarations in the output.
                    AddVATConsignmentAttributes(ref root);
                    // CreateRepresentative reads the editors at this moment, so the values that
                    // passed ValidateOK are the ones written.
                    root.AppendChild(CreateRepresentative(ref outputDoc));

                    // Insert the VATDeclarations from all files
                    int SequenceNumber = 1;
                    // Declarations are renumbered 1..N across all ticked files, in the order the
                    // rows are returned. For example, files with 1 and 2 declarations give 1, 2,
                    // 3.
                    foreach (DataRow sourceRow in selectedDeclarations)
                    {
                        // Each source file is loaded again from disk at export time, so its
                        // current contents are merged even if the file changed after its row was
                        // added. A load failure here is not caught in this method.
                        XmlDocument sourceDoc = new XmlDocument();
                        sourceDoc.XmlResolver = null;
                        sourceDoc.Load(sourceRow["FILENAME"].ToString());
                        // Create namespace mgr with namespaces
                        XmlNamespaceManager nsmgr = new XmlNamespaceManager(sourceDoc.NameTable);
                        nsmgr.AddNamespace("ns", "http://www.minfin.fgov.be/VATConsignment");
                        nsmgr.AddNamespace(_commonPrefix, _commonNamespaceURI);
                        // Only VATDeclaration children of VATConsignment are copied. The source
                        // file's own Representative block is dropped in favour of the one built
                        // from the editors.
                        XmlNodeList nodes = sourceDoc.SelectNodes("//ns:VATConsignment/ns:VATDeclaration",nsmgr);
                        foreach (XmlNode n in nodes)
                        {
                            // ImportNode with deep set to true copies the whole subtree into
                            // outputDoc, which an element must belong to before AppendChild can
                            // add it. The source document is left unchanged.
                            XmlNode newNode = outputDoc.ImportNode(n, true);
                            root.AppendChild(newNode);
                            // Each imported declaration must already carry a SequenceNumber
                            // attribute, or nodeAtt is null and the assignment throws.
                            XmlAttribute nodeAtt = newNode.Attributes["SequenceNumber"];
                            // The post-increment writes the current number, then advances it.
                            // After the last declaration, SequenceNumber is one past the count,
                            // hence the minus one when the total is written.
                            nodeAtt.Value = SequenceNumber++.ToString();
                        }
                    }

                    // Finish the document
                    root.SetAttribute("VATDeclarationsNbr", (SequenceNumber-1).ToString());
                    // Must come after all nodes are added, since it works on a reparsed copy.
                    outputDoc = RemoveDefaultNamespaceFromVATDeclaration(outputDoc);
                    
                    // The save dialog opens in _xmlPath and filters for .xml files.
                    // RestoreDirectory puts the process's current directory back afterwards.
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    saveFileDialog1.InitialDirectory = _xmlPath;
                    saveFileDialog1.RestoreDirectory = true;
                    saveFileDialog1.Filter = "xml files (*.xml)|*.xml";
                    if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        // UTF-8 without a byte-order mark.
                        StreamWriter streamWriter = new StreamWriter(saveFileDialog1.FileName, false, new UTF8Encoding(false));
                        // The writer's false argument overwrites an existing file instead of
                        // appending. The writer is closed right after saving so the file is
                        // complete before the upload question.
                        outputDoc.Save(streamWriter);
                        streamWriter.Close();

                        // The upload question is only asked after the file has been saved.
                        if (MessageBox.Show(InterVat.Properties.Resources.QuestionUploadFile, InterVat.Properties.Resources.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            Process process = new Process();
                            process.EnableRaisingEvents = false;
                            // Portal language follows the UI culture: "fr" opens SiteFR, and every
                            // other language opens SiteNL.
                            if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLower() == "fr")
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
            }
        }

        private void AddVATConsignmentAttributes(ref XmlElement node)
        {
            // Placeholder set first so the attribute comes first on the root.
            // ExportSelectedDeclarations later overwrites the value without moving it.
            node.SetAttribute("VATDeclarationsNbr", "1");
            // Setting xmlns as a plain attribute only affects the text written out. It does not
            // put the root element into that namespace in this DOM.
            node.SetAttribute("xmlns", "http://www.minfin.fgov.be/VATConsignment");
            // Declaring the common prefix on the root lets the Representative children, which use
            // the same prefix and namespace, be written without declaring it again on each
            // element.
            node.SetAttribute("xmlns:" + _commonPrefix, _commonNamespaceURI);
            node.SetAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
        }

        /// <summary>
        /// Builds the Representative element from the editor values in a fixed child order, ending
        /// with EmailAddress and then Phone. The element itself has no namespace in this DOM and
        /// only takes the root's default namespace when the text is reparsed.
        /// </summary>
        private XmlElement CreateRepresentative(ref XmlDocument doc)
        {
            XmlElement element = doc.CreateElement("Representative");
            // issuedBy and CountryCode both come from cmbCountry.EditValue, so the country of the
            // identifier and of the address are always the same.
            XmlElement childelement = doc.CreateElement(_commonPrefix, "RepresentativeID", _commonNamespaceURI);
            // cmbCountry.EditValue must be non-null here. ValidateOK only checks that its Text is
            // non-empty.
            childelement.SetAttribute("issuedBy", cmbCountry.EditValue.ToString());
            childelement.SetAttribute("identificationType", "NVAT");
            // Written as 10 plain digits, not in the display form shown in the editor.
            childelement.InnerText = FormatVATNumberForExport(txtVatNr.Text);
            // Each child is appended as soon as it is built, so the variable can be reused for the
            // next one.
            element.AppendChild(childelement);
            childelement = doc.CreateElement(_commonPrefix, "Name", _commonNamespaceURI);
            childelement.InnerText = txtName.Text;
            element.AppendChild(childelement);
            childelement = doc.CreateElement(_commonPrefix, "Street", _commonNamespaceURI);
            childelement.InnerText = txtStreet.Text;
            element.AppendChild(childelement);
            childelement = doc.CreateElement(_commonPrefix, "PostCode", _commonNamespaceURI);
            childelement.InnerText = txtPostCode.Text;
            element.AppendChild(childelement);
            childelement = doc.CreateElement(_commonPrefix, "City", _commonNamespaceURI);
            childelement.InnerText = txtCity.Text;
            element.AppendChild(childelement);
            childelement = doc.CreateElement(_commonPrefix, "CountryCode", _commonNamespaceURI);
            childelement.InnerText = cmbCountry.EditValue.ToString();
            element.AppendChild(childelement);
            childelement = doc.CreateElement(_commonPrefix, "EmailAddress", _commonNamespaceURI);
            childelement.InnerText = txtEmail.Text;
            element.AppendChild(childelement);
            childelement = doc.CreateElement(_commonPrefix, "Phone", _commonNamespaceURI);
            childelement.InnerText = txtPhone.Text;
            element.AppendChild(childelement);
            return element;
        }

        /// <summary>
        /// Each imported declaration keeps its own namespace, so it is written with a redundant
        /// xmlns attribute. Reparsing the text puts the root into the default namespace, so the ns:
        /// XPath can match it. The per-declaration xmlns attributes can then be removed without
        /// changing any element's namespace.
        /// </summary>
        private XmlDocument RemoveDefaultNamespaceFromVATDeclaration(XmlDocument doc)
        {
            // Create temp doc
            XmlDocument tempDoc = new XmlDocument();
            // Reparsing the serialized text is what puts the root, and the elements created
            // without a namespace, into the default namespace declared by the root's xmlns
            // attribute.
            tempDoc.LoadXml(doc.OuterXml);
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
            nsmgr.AddNamespace("ns", "http://www.minfin.fgov.be/VATConsignment");

            // After the reparse every declaration is in the consignment namespace, so the prefixed
            // path matches all of them. Only direct children of the root are visited.
            XmlNodeList nodes = tempDoc.SelectNodes("//ns:VATConsignment/ns:VATDeclaration", nsmgr);
            foreach (XmlNode n in nodes)
            {
                // The lookup by the name "xmlns" finds only the default namespace declaration.
                // Prefixed declarations inside a declaration, such as one for the common prefix,
                // are kept.
                XmlAttribute nodeAtt = n.Attributes["xmlns"];
                if (nodeAtt != null)
                {
                    n.Attributes.Remove(nodeAtt);
                }
            }
            // The reparsed copy is returned and the document passed in is left unchanged.
            return tempDoc;
        }
        #endregion


        #region Clickevents

        private void btnBrowse_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog browseXMLDialog = new OpenFileDialog();

            browseXMLDialog.InitialDirectory = _xmlPath;
            // Each chosen file adds one row. A file that fails to load or lacks a period is
            // reported, and the remaining files are still loaded.
            browseXMLDialog.Multiselect = true;
            // The dialog starts in _xmlPath and filters for .xml files. RestoreDirectory puts the
            // current directory back afterwards.
            browseXMLDialog.RestoreDirectory = true;
            browseXMLDialog.Filter = "xml files (*.xml)|*.xml";
            if (browseXMLDialog.ShowDialog() == DialogResult.OK)
            {
                string[] XMLfiles = browseXMLDialog.FileNames;
                // Open all the selected data files
                foreach (string filename in XMLfiles)
                {
                    try
                    {
                        // Each file is loaded separately, so one failure does not stop the rest of
                        // the batch.
                        FillTable(filename);
                    }
                    catch (Exception ex) when (ex is NullReferenceException || ex is XmlException)
                    {
                        // The message shows the full path and the exception text. Exception types
                        // other than the two filtered ones are not caught here.
                        MessageBox.Show(filename + Environment.NewLine + ex.Message, InterVat.Properties.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Ticks every row, including duplicate rows for the same file.
        /// </summary>
        private void btnCheckAll_Click(object sender, System.EventArgs e)
        {
            foreach (DataRow row in _dtGrid.Rows)
            {
                row["CHECKED"] = true;
            }
            // Refresh the representative fields after a bulk tick or untick, just as a single tick
            // does.
            UpdateDeclarerData();
        }

        private void btnUncheckAll_Click(object sender, System.EventArgs e)
        {
            foreach (DataRow row in _dtGrid.Rows)
            {
                row["CHECKED"] = false;
            }
            // The editors are cleared, because UpdateDeclarerData finds no ticked row.
            UpdateDeclarerData();
        }

        /// <summary>
        /// The wait cursor stays set through validation, the export and every dialog the export
        /// opens, and is put back on both the success and the error path.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            string errormessages;
            if (ValidateOK(out errormessages) == true)
            {
                // Proceed
                ExportSelectedDeclarations();
            }
            else
            {
                // A header line goes before the bullet list that ValidateOK built.
                errormessages = InterVat.Properties.Resources.PleaseCorrectErrors + Environment.NewLine + errormessages;
                System.Windows.Forms.MessageBox.Show(errormessages, InterVat.Properties.Resources.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK);
            }
            Cursor.Current = current;
            return;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Closing the form discards the loaded rows and any values typed into the editors.
            this.Close();
        }

        private void txtVatNr_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A null value is not checked. ValidVatNumber treats an empty one as valid.
            if (txtVatNr.EditValue != null && !ValidVatNumber(txtVatNr.EditValue.ToString()))
            {
                // Cancelling keeps focus in the field until the number passes.
                e.Cancel = true;
                // The whole text is selected so the next keystroke replaces the rejected number.
                this.txtVatNr.Select(0, this.txtVatNr.Text.Length);
                // The field is narrowed by 16 pixels to make room for the error icon.
                // txtVatNr_Validated restores the width.
                this.txtVatNr.Size = new System.Drawing.Size(this.txtName.Size.Width - 16, this.txtVatNr.Size.Height);
                // The error text is cleared in txtVatNr_Validated once a later validation passes.
                this.errorProvider.SetError(this.txtVatNr, InterVat.Properties.Resources.WrongVATNumber);
            }
        }

        private void txtVatNr_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            // The editor raises no message of its own for a value its mask rejects.
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
        }

        /// <summary>
        /// Runs only when Validating was not cancelled. The width is taken from txtName, the same
        /// reference width Validating narrows from, so the two fields line up again.
        /// </summary>
        private void txtVatNr_Validated(object sender, System.EventArgs e)
        {
            this.errorProvider.SetError(this.txtVatNr, string.Empty);
            this.txtVatNr.Size = new System.Drawing.Size(this.txtName.Size.Width, this.txtVatNr.Size.Height);
        }
        #endregion

        #region Events

        /// <summary>
        /// Runs for every tick change in the CHECKED column of the grid.
        /// </summary>
        private void checkEdit_EditValueChanged(object sender, System.EventArgs e)
        {
            // Commits the tick to the DataTable first. Otherwise UpdateDeclarerData's Select would
            // still see the old CHECKED value.
            gvwDeclarations.CloseEditor();
            gvwDeclarations.UpdateCurrentRow();
            UpdateDeclarerData();
        }

        private void txtPhone_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            // This only replaces the error text. The editor's default handling of the rejected
            // value still applies.
            e.ErrorText = InterVat.Properties.Resources.InvalidPhoneNumber;
        }
        private void txtEmail_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            // As for the phone field, only the message text is replaced.
            e.ErrorText = InterVat.Properties.Resources.InvalidEmailAddress;
        }
        #endregion

        /// <summary>
        /// Most property values, including texts, positions, the input masks and the country list,
        /// are read through ApplyResources and GetString from the form's resources for the current
        /// UI culture, which the constructor sets before calling this. Country is the one grid
        /// column left editable, and an edit there changes what UpdateDeclarerData compares.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VATDeclarations_2_0_7));
            this.defaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnUncheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.grdDeclarations = new DevExpress.XtraGrid.GridControl();
            this.gvwDeclarations = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colChecked = new DevExpress.XtraGrid.Columns.GridColumn();
            this.checkEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colVATNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPostCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCountry = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPeriod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.boxDeclarer = new DevExpress.XtraEditors.GroupControl();
            this.cmbCountry = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtEmail = new DevExpress.XtraEditors.TextEdit();
            this.lblEmail = new DevExpress.XtraEditors.LabelControl();
            this.txtPhone = new DevExpress.XtraEditors.TextEdit();
            this.lblPhone = new DevExpress.XtraEditors.LabelControl();
            this.txtPostCode = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCity = new DevExpress.XtraEditors.TextEdit();
            this.txtStreet = new DevExpress.XtraEditors.TextEdit();
            this.txtName = new DevExpress.XtraEditors.TextEdit();
            this.txtVatNr = new DevExpress.XtraEditors.TextEdit();
            this.lblCity = new System.Windows.Forms.Label();
            this.lblStreet = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblVatNr = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.grdDeclarations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvwDeclarations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.boxDeclarer)).BeginInit();
            this.boxDeclarer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCountry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPostCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStreet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVatNr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // defaultLookAndFeel
            // 
            this.defaultLookAndFeel.LookAndFeel.SkinName = "Caramel";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnUncheckAll
            // 
            resources.ApplyResources(this.btnUncheckAll, "btnUncheckAll");
            this.btnUncheckAll.Name = "btnUncheckAll";
            this.btnUncheckAll.Click += new System.EventHandler(this.btnUncheckAll_Click);
            // 
            // btnCheckAll
            // 
            resources.ApplyResources(this.btnCheckAll, "btnCheckAll");
            this.btnCheckAll.Name = "btnCheckAll";
            this.btnCheckAll.Click += new System.EventHandler(this.btnCheckAll_Click);
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // grdDeclarations
            // 
            resources.ApplyResources(this.grdDeclarations, "grdDeclarations");
            this.grdDeclarations.MainView = this.gvwDeclarations;
            this.grdDeclarations.Name = "grdDeclarations";
            this.grdDeclarations.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.checkEdit});
            this.grdDeclarations.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvwDeclarations});
            // 
            // gvwDeclarations
            // 
            this.gvwDeclarations.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colChecked,
            this.colVATNumber,
            this.colName,
            this.colAddress,
            this.colPostCode,
            this.colCity,
            this.colCountry,
            this.colPeriod});
            this.gvwDeclarations.GridControl = this.grdDeclarations;
            this.gvwDeclarations.Name = "gvwDeclarations";
            this.gvwDeclarations.OptionsView.ShowGroupPanel = false;
            this.gvwDeclarations.OptionsView.ShowIndicator = false;
            // 
            // colChecked
            // 
            resources.ApplyResources(this.colChecked, "colChecked");
            this.colChecked.ColumnEdit = this.checkEdit;
            this.colChecked.FieldName = "CHECKED";
            this.colChecked.Name = "colChecked";
            // 
            // checkEdit
            // 
            resources.ApplyResources(this.checkEdit, "checkEdit");
            this.checkEdit.Name = "checkEdit";
            this.checkEdit.EditValueChanged += new System.EventHandler(this.checkEdit_EditValueChanged);
            // 
            // colVATNumber
            // 
            resources.ApplyResources(this.colVATNumber, "colVATNumber");
            this.colVATNumber.FieldName = "VATNUMBER";
            this.colVATNumber.Name = "colVATNumber";
            this.colVATNumber.OptionsColumn.AllowEdit = false;
            this.colVATNumber.OptionsColumn.AllowFocus = false;
            this.colVATNumber.OptionsColumn.ReadOnly = true;
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "NAME";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.AllowEdit = false;
            this.colName.OptionsColumn.AllowFocus = false;
            this.colName.OptionsColumn.ReadOnly = true;
            // 
            // colAddress
            // 
            resources.ApplyResources(this.colAddress, "colAddress");
            this.colAddress.FieldName = "ADDRESS";
            this.colAddress.Name = "colAddress";
            this.colAddress.OptionsColumn.AllowEdit = false;
            this.colAddress.OptionsColumn.AllowFocus = false;
            this.colAddress.OptionsColumn.ReadOnly = true;
            // 
            // colPostCode
            // 
            resources.ApplyResources(this.colPostCode, "colPostCode");
            this.colPostCode.FieldName = "POSTCODE";
            this.colPostCode.Name = "colPostCode";
            this.colPostCode.OptionsColumn.AllowEdit = false;
            this.colPostCode.OptionsColumn.AllowFocus = false;
            this.colPostCode.OptionsColumn.ReadOnly = true;
            // 
            // colCity
            // 
            resources.ApplyResources(this.colCity, "colCity");
            this.colCity.FieldName = "CITY";
            this.colCity.Name = "colCity";
            this.colCity.OptionsColumn.AllowEdit = false;
            this.colCity.OptionsColumn.AllowFocus = false;
            this.colCity.OptionsColumn.ReadOnly = true;
            // 
            // colCountry
            // 
            resources.ApplyResources(this.colCountry, "colCountry");
            this.colCountry.FieldName = "COUNTRY";
            this.colCountry.Name = "colCountry";
            // 
            // colPeriod
            // 
            resources.ApplyResources(this.colPeriod, "colPeriod");
            this.colPeriod.FieldName = "PERIOD";
            this.colPeriod.Name = "colPeriod";
            this.colPeriod.OptionsColumn.AllowEdit = false;
            this.colPeriod.OptionsColumn.AllowFocus = false;
            this.colPeriod.OptionsColumn.ReadOnly = true;
            // 
            // boxDeclarer
            // 
            this.boxDeclarer.Controls.Add(this.cmbCountry);
            this.boxDeclarer.Controls.Add(this.txtEmail);
            this.boxDeclarer.Controls.Add(this.lblEmail);
            this.boxDeclarer.Controls.Add(this.txtPhone);
            this.boxDeclarer.Controls.Add(this.lblPhone);
            this.boxDeclarer.Controls.Add(this.txtPostCode);
            this.boxDeclarer.Controls.Add(this.label1);
            this.boxDeclarer.Controls.Add(this.txtCity);
            this.boxDeclarer.Controls.Add(this.txtStreet);
            this.boxDeclarer.Controls.Add(this.txtName);
            this.boxDeclarer.Controls.Add(this.txtVatNr);
            this.boxDeclarer.Controls.Add(this.lblCity);
            this.boxDeclarer.Controls.Add(this.lblStreet);
            this.boxDeclarer.Controls.Add(this.lblName);
            this.boxDeclarer.Controls.Add(this.lblVatNr);
            resources.ApplyResources(this.boxDeclarer, "boxDeclarer");
            this.boxDeclarer.Name = "boxDeclarer";
            // 
            // cmbCountry
            // 
            resources.ApplyResources(this.cmbCountry, "cmbCountry");
            this.cmbCountry.Name = "cmbCountry";
            this.cmbCountry.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbCountry.Properties.Buttons"))))});
            this.cmbCountry.Properties.Items.AddRange(new object[] {
            resources.GetString("cmbCountry.Properties.Items")});
            this.cmbCountry.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // txtEmail
            // 
            resources.ApplyResources(this.txtEmail, "txtEmail");
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Properties.Mask.EditMask = resources.GetString("txtEmail.Properties.Mask.EditMask");
            this.txtEmail.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtEmail.Properties.Mask.MaskType")));
            this.txtEmail.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.txtEmail_InvalidValue);
            // 
            // lblEmail
            // 
            resources.ApplyResources(this.lblEmail, "lblEmail");
            this.lblEmail.Name = "lblEmail";
            // 
            // txtPhone
            // 
            resources.ApplyResources(this.txtPhone, "txtPhone");
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Properties.Mask.EditMask = resources.GetString("txtPhone.Properties.Mask.EditMask");
            this.txtPhone.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtPhone.Properties.Mask.MaskType")));
            this.txtPhone.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.txtPhone_InvalidValue);
            // 
            // lblPhone
            // 
            resources.ApplyResources(this.lblPhone, "lblPhone");
            this.lblPhone.Name = "lblPhone";
            // 
            // txtPostCode
            // 
            resources.ApplyResources(this.txtPostCode, "txtPostCode");
            this.txtPostCode.Name = "txtPostCode";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtCity
            // 
            resources.ApplyResources(this.txtCity, "txtCity");
            this.txtCity.Name = "txtCity";
            // 
            // txtStreet
            // 
            resources.ApplyResources(this.txtStreet, "txtStreet");
            this.txtStreet.Name = "txtStreet";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // txtVatNr
            // 
            resources.ApplyResources(this.txtVatNr, "txtVatNr");
            this.txtVatNr.Name = "txtVatNr";
            this.txtVatNr.Properties.Mask.EditMask = resources.GetString("txtVatNr.Properties.Mask.EditMask");
            this.txtVatNr.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtVatNr.Properties.Mask.MaskType")));
            this.txtVatNr.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.txtVatNr_InvalidValue);
            this.txtVatNr.Validating += new System.ComponentModel.CancelEventHandler(this.txtVatNr_Validating);
            this.txtVatNr.Validated += new System.EventHandler(this.txtVatNr_Validated);
            // 
            // lblCity
            // 
            resources.ApplyResources(this.lblCity, "lblCity");
            this.lblCity.Name = "lblCity";
            // 
            // lblStreet
            // 
            resources.ApplyResources(this.lblStreet, "lblStreet");
            this.lblStreet.Name = "lblStreet";
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // lblVatNr
            // 
            resources.ApplyResources(this.lblVatNr, "lblVatNr");
            this.lblVatNr.Name = "lblVatNr";
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            resources.ApplyResources(this.errorProvider, "errorProvider");
            // 
            // VATDeclarations_2_0_7
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdDeclarations);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnUncheckAll);
            this.Controls.Add(this.btnCheckAll);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.boxDeclarer);
            this.Name = "VATDeclarations_2_0_7";
            ((System.ComponentModel.ISupportInitialize)(this.grdDeclarations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvwDeclarations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.boxDeclarer)).EndInit();
            this.boxDeclarer.ResumeLayout(false);
            this.boxDeclarer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCountry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPostCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStreet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVatNr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// components holds the look-and-feel and the error provider, which were created with the
        /// container. The base call disposes the child controls added to the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The container passed to the look-and-feel and error provider constructors, so that
        /// Dispose can free them together.
        /// </summary>
        private IContainer components;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel;
        /// <summary>
        /// Check editor for the CHECKED column. Its EditValueChanged event is what keeps the
        /// representative editors in step with the ticks.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit checkEdit;
        private DevExpress.XtraGrid.Columns.GridColumn colChecked;
        private DevExpress.XtraGrid.Views.Grid.GridView gvwDeclarations;
        private DevExpress.XtraGrid.Columns.GridColumn colVATNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress;
        private DevExpress.XtraGrid.Columns.GridColumn colPostCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCity;
        private DevExpress.XtraGrid.Columns.GridColumn colCountry;
        private DevExpress.XtraGrid.Columns.GridColumn colPeriod;
        private DevExpress.XtraGrid.GridControl grdDeclarations;
        private SimpleButton btnCancel;
        private SimpleButton btnOK;
        private SimpleButton btnUncheckAll;
        private TextEdit txtPostCode;
        private SimpleButton btnCheckAll;
        private System.Windows.Forms.Label label1;
        private TextEdit txtCity;
        /// <summary>
        /// Shows the VAT number error next to txtVatNr. Its container is the form itself.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProvider;
        private SimpleButton btnBrowse;
        private GroupControl boxDeclarer;
        /// <summary>
        /// Email and phone are written to the Representative block but never filled from the files,
        /// and UpdateDeclarerData leaves them unchanged.
        /// </summary>
        private TextEdit txtEmail;
        private LabelControl lblEmail;
        private TextEdit txtPhone;
        private LabelControl lblPhone;
        private TextEdit txtStreet;
        private TextEdit txtName;
        /// <summary>
        /// A masked editor checked by ValidVatNumber when it loses focus. Its Text is reduced to
        /// digits for export by FormatVATNumberForExport.
        /// </summary>
        private TextEdit txtVatNr;
        private System.Windows.Forms.Label lblCity;
        private System.Windows.Forms.Label lblStreet;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblVatNr;
        /// <summary>
        /// Its EditValue, not its Text, is written to both issuedBy and CountryCode, so it must
        /// hold a value at export time.
        /// </summary>
        private ComboBoxEdit cmbCountry;
    }

}
