using System.Windows.Forms;
using System.Xml;
using System;
using System.Text;
using System.Data;

namespace VatListDeclarations
{
    /// <summary>
    /// Summary description for VatListDeclarationsForm.
    /// </summary>
    public partial class VatListDeclarationsForm : DevExpress.XtraEditors.XtraForm
    {
        #region variables
        private string _commonPrefix;
        private string _commonNamespaceURI;
        private System.Data.DataTable _dtGrid;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        #region Contructor
        /// <summary>
        /// Default constructor
        /// </summary>
        public VatListDeclarationsForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.Text = VatListDeclarations.Properties.Resources.ApplicationName;

            // Used both to query the loaded files and to write the export, so the URI must match
            // the one the input files use.
            _commonPrefix = "common";
            _commonNamespaceURI = "http://www.minfin.fgov.be/InputCommon";

            _dtGrid = new DataTable();
            PrepareDataTable();

            grdDeclarations.DataSource = _dtGrid;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Prepare the datable.
        /// </summary>
        private void PrepareDataTable()
        {
            // Column names are referenced by string in the grid's FieldName settings, in the
            // "CHECKED = 1" filters and in FillTable. Renaming one means changing all of them.
            _dtGrid.Columns.Add("CHECKED", typeof(bool));
            _dtGrid.Columns.Add("VATNUMBER",typeof(string));
            _dtGrid.Columns.Add("NAME", typeof(string));
            _dtGrid.Columns.Add("ADDRESS", typeof(string));
            _dtGrid.Columns.Add("ZIPCODE", typeof(string));
            _dtGrid.Columns.Add("CITY", typeof(string));
            _dtGrid.Columns.Add("COUNTRY", typeof(string));
            _dtGrid.Columns.Add("PHONE", typeof(string));
            _dtGrid.Columns.Add("EMAIL", typeof(string));
            _dtGrid.Columns.Add("FILENAME", typeof(string));
        }
        
        /// <summary>
        /// Fill the datatable.
        /// </summary>
        /// <param name="xmlfilename"></param>
        private void FillTable(string xmlfilename)
        {
            DataRow row = _dtGrid.NewRow();

            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, DTDs or external entities referenced by the file are not fetched
            // while loading.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(xmlfilename);

            XmlNamespaceManager manager = new XmlNamespaceManager(xmlDoc.NameTable);
            manager.AddNamespace("ns", "http://www.minfin.fgov.be/ClientListingConsignment");
            manager.AddNamespace(_commonPrefix, _commonNamespaceURI);

            // Each of these queries must find its element. A file without one throws before the
            // row is added, so the grid never gets a partial row; btnBrowse_Click reports it and
            // loads the remaining chosen files.
            XmlNode node = xmlDoc.SelectSingleNode("//ns:ClientListingConsignment/ns:Representative/common:RepresentativeID", manager);
            // Stored in display form. When copied into txtVATNumber it passes ValidVatNumber's
            // 13-character check once the dots are removed, and FormatVATNumberForExport turns it
            // back into ten digits on export.
            row["VATNUMBER"] = FormatVatNumberForDisplay(node.InnerText);

            node = xmlDoc.SelectSingleNode("//ns:ClientListingConsignment/ns:Representative/common:Name", manager);
            row["NAME"] = node.InnerText;

            node = xmlDoc.SelectSingleNode("//ns:ClientListingConsignment/ns:Representative/common:Street", manager);
            row["ADDRESS"] = node.InnerText;

            node = xmlDoc.SelectSingleNode("//ns:ClientListingConsignment/ns:Representative/common:PostCode", manager);
            row["ZIPCODE"] = node.InnerText;

            node = xmlDoc.SelectSingleNode("//ns:ClientListingConsignment/ns:Representative/common:City", manager);
            row["CITY"] = node.InnerText;

            node = xmlDoc.SelectSingleNode("//ns:ClientListingConsignment/ns:Representative/common:CountryCode", manager);
            row["COUNTRY"] = node.InnerText;

            node = xmlDoc.SelectSingleNode("//ns:ClientListingConsignment/ns:Representative/common:Phone", manager);
            row["PHONE"] = node.InnerText;

            node = xmlDoc.SelectSingleNode("//ns:ClientListingConsignment/ns:Representative/common:EmailAddress", manager);
            row["EMAIL"] = node.InnerText;
            
            // New rows start unchecked, so loading files does not change the declarer fields.
            row["CHECKED"] = false;

            row["FILENAME"] = xmlfilename;

            // The same file chosen twice is added as a second row.
            _dtGrid.Rows.Add(row);
        }

        /// <summary>
        /// Format the vat number for display on the window
        /// </summary>
        /// <param name="vatnumber"></param>
        /// <returns>formatted vat number like BE 123.456.789</returns>
        private string FormatVatNumberForDisplay(string vatnumber)
        {
            // After this call the number holds only digits and at least ten of them. For example,
            // "BE 123.456.789" becomes "0123456789" and is shown as "BE 0123.456.789". Input with
            // more than ten digits yields just "BE ".
            vatnumber = FormatVATNumberForExport(vatnumber);

            string returnValue = "BE ";

            if (vatnumber.Length == 9)
            {
                returnValue = returnValue + vatnumber.Substring(1, 3) + "." + vatnumber.Substring(4, 3) + "." + vatnumber.Substring(7, 3);
            }
            else if (vatnumber.Length == 10)
            {
                returnValue = returnValue + vatnumber.Substring(0, 4) + "." + vatnumber.Substring(4, 3) + "." + vatnumber.Substring(7, 3);
            }

            return returnValue;
        }

        /// <summary>
        /// Format the vat number for export to shipment document. 
        /// </summary>
        /// <param name="vatnumber"></param>
        /// <returns>formatted vat number like 0123456789 </returns>
        private string FormatVATNumberForExport(string vatnumber)
        {
            // Everything but digits is dropped, including a "BE" prefix. The result is then
            // left-padded with zeros to ten digits; longer input is kept at full length.
            string returnValue = System.Text.RegularExpressions.Regex.Replace(vatnumber, "[^0-9]", string.Empty);

            while (returnValue.Length < 10)
            {
                returnValue = "0" + returnValue;
            }

            return returnValue;
        }

        /// <summary>
        /// Eventtually update the declaration data based on the number of checked declarations.
        /// If more than 1 declaration is checked the corresponding fields are cleared.
        /// If one declaration is checked the corresponding fields are updates
        /// </summary>
        private void UpdateDeclarerData()
        {
            bool mustUpdateFields = true;
            
            string vatnumber = string.Empty;
            string name = string.Empty;
            string address = string.Empty;
            string zipcode = string.Empty;
            string city = string.Empty;
            string country = string.Empty;
            string phone = string.Empty;
            string email = string.Empty;

            // Fields are filled only when every checked row has the same VAT number, name,
            // address, zip code, city and country. With none checked, or any difference, all
            // fields are cleared.
            DataRow[] rows = _dtGrid.Select("CHECKED = 1");
            int aantal = rows.Length;

            if (aantal == 0)
            { 
                mustUpdateFields= false;
            }
            else
            {
                for (int i = 0; i < aantal; i++)
                {
                    if (i == 0)
                    {
                        vatnumber = rows[i]["VATNUMBER"].ToString();
                        name = rows[i]["NAME"].ToString();
                        address = rows[i]["ADDRESS"].ToString();
                        zipcode = rows[i]["ZIPCODE"].ToString();
                        city = rows[i]["CITY"].ToString();
                        country = rows[i]["COUNTRY"].ToString();
                        phone = rows[i]["PHONE"].ToString();
                        email = rows[i]["EMAIL"].ToString();
                    }
                    else
                    {
                        DataRow row = rows[i];

                        // Phone and email are taken from the first checked row and are not
                        // compared, so rows that differ only there still fill the fields.
                        if (vatnumber != row["VATNUMBER"].ToString() || 
                            name != rows[i]["NAME"].ToString() ||
                            address != rows[i]["ADDRESS"].ToString() ||
                            zipcode != rows[i]["ZIPCODE"].ToString() ||
                            city != rows[i]["CITY"].ToString() ||
                            country != rows[i]["COUNTRY"].ToString() )
                        {
                            mustUpdateFields = false;
                        }
                    }
                }
            }

            if (mustUpdateFields)
            {
                txtVATNumber.EditValue = vatnumber;
                txtName.EditValue = name;
                txtStreet.EditValue = address;
                txtZipCode.EditValue = zipcode;
                txtCity.EditValue = city;
                cmbCountry.EditValue = country;
                txtPhone.EditValue = phone;
                txtEmail.EditValue = email;
            }
            else
            {
                txtVATNumber.EditValue = string.Empty;
                txtName.EditValue = string.Empty;
                txtStreet.EditValue = string.Empty;
                txtZipCode.EditValue = string.Empty;
                txtCity.EditValue = string.Empty;
                cmbCountry.EditValue = string.Empty;
                txtPhone.EditValue = string.Empty;
                txtEmail.EditValue = string.Empty;
            }
        }

        /// <summary>
        /// Check if the given number is a valid Vat Number
        /// </summary>
        /// <param name="vatNumber">the vat number to check</param>
        /// <returns>true if valid, false if not.</returns>
        public bool ValidVatNumber(string vatNumber)
        {
            bool  bReturnValue = false;
            vatNumber = vatNumber.Replace(".", string.Empty);
            vatNumber = vatNumber.Replace("_", string.Empty);

            // Only a value that is 13 characters long after removing dots and underscores is
            // checked, which matches the grid's display form "BE 0123.456.789".
            if (vatNumber.Length == 13)
            {
                // Positions 3 to 10 hold the eight digits the check is computed on, and positions
                // 11 and 12 hold the two check digits. The first three characters are not checked.
                // Example: "BE 0123.456.749" becomes "BE 0123456749"; 01234567 mod 97 = 48 and 97 -
                // 48 = 49, so it is valid. Int32.Parse throws if those positions hold non-digits.
                var firstPartOfVatNumberAsInt = Int32.Parse(vatNumber.Substring(3, 8));
                int secondPartOfvatNumberAsInt = Int32.Parse(vatNumber.Substring(11, 2));

                if ((97 - (firstPartOfVatNumberAsInt % 97)) == secondPartOfvatNumberAsInt)
                {
                    bReturnValue = true;
                }
            }
            else if (vatNumber.Length == 0)
            {
                // A blank value counts as valid, so an empty field can be left. ValidateOK
                // refuses it when the declarations are exported.
                bReturnValue = true;
            }

            return bReturnValue;
        }

        /// <summary>
        /// Validate all input date on the declaration form.
        /// </summary>
        /// <param name="errorMessages">The error messages</param>
        /// <returns>true if ok, false if not.</returns>
        private bool ValidateOK(out string errorMessages)
        {
            bool bReturnValue = true;
            errorMessages = string.Empty;

            // Collects every missing field into one message instead of stopping at the first. The
            // VAT number's check digits are checked by txtVATNumber_Validating; here it must not be
            // empty.
            if (System.Text.RegularExpressions.Regex.Replace(txtVATNumber.Text, "[^0-9]", string.Empty).Length == 0)
            {
                errorMessages = errorMessages + " ● " + VatListDeclarations.Properties.Resources.WrongVATNumber + System.Environment.NewLine;
                bReturnValue = false;
            }

            if (txtName.Text.Length == 0)
            {
                errorMessages = errorMessages + " ● " + VatListDeclarations.Properties.Resources.NotEnteredName + System.Environment.NewLine;
                bReturnValue = false;
            }

            if (txtStreet.Text.Length == 0)
            {
                errorMessages = errorMessages + " ● " + VatListDeclarations.Properties.Resources.NotEnteredStreet + System.Environment.NewLine;
                bReturnValue = false;
            }

            if (txtZipCode.Text.Length == 0)
            {
                errorMessages = errorMessages + " ● " + VatListDeclarations.Properties.Resources.NotEnteredZipCode + System.Environment.NewLine;
                bReturnValue = false;
            }

            if (txtCity.Text.Length == 0)
            {
                errorMessages = errorMessages + " ● " + VatListDeclarations.Properties.Resources.NotEnteredCity + System.Environment.NewLine;
                bReturnValue = false;
            }

            if (cmbCountry.Text.Length == 0)
            {
                errorMessages = errorMessages + " ● " + VatListDeclarations.Properties.Resources.NotEnteredCountry + System.Environment.NewLine;
                bReturnValue = false;
            }

            if (txtPhone.Text.Length == 0)
            {
                errorMessages = errorMessages + " ● " + VatListDeclarations.Properties.Resources.NotEnteredPhone + System.Environment.NewLine;
                bReturnValue = false;
            }

            if (txtEmail.Text.Length == 0)
            {
                errorMessages = errorMessages + " ● " + VatListDeclarations.Properties.Resources.NotEnteredEmail + System.Environment.NewLine;
                bReturnValue = false;
            }

            // At least one declaration must be checked. ExportSelectedDeclarations also returns
            // without a message when none is.
            DataRow[] rows = _dtGrid.Select("CHECKED = 1");
            if (rows.Length <= 0)
            {
                errorMessages = errorMessages + " ● " + VatListDeclarations.Properties.Resources.DeclarationsNotChecked + System.Environment.NewLine;
                bReturnValue = false;
            }

            return bReturnValue;
        }

        /// <summary>
        /// Export the selected declarations to an xml file. after that ask to upload to intervat site
        /// </summary>
        private void ExportSelectedDeclarations()
        {
            DataRow[] rows = _dtGrid.Select("CHECKED = 1");

            if (rows.Length > 0)
            {
                string message = VatListDeclarations.Properties.Resources.QuestionAreYouSure;
                string appname = VatListDeclarations.Properties.Resources.ApplicationName;
                DialogResult dialogResult = MessageBox.Show(message, appname, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dialogResult == DialogResult.Yes)
                {
                    XmlDocument doc = new XmlDocument();
                    XmlElement documentElement = doc.CreateElement("ClientListingConsignment");
                    doc.AppendChild(documentElement);

                    AddClientListingConsignmentAttributes(ref documentElement);

                    XmlNode node = CreateRepresentative(ref doc);

                    documentElement.AppendChild(node);

                    CreateClientListing(ref doc);

                    // Re-parsing the serialized text turns the xmlns attributes set on the root
                    // into real namespace declarations, so unprefixed elements such as
                    // Representative end up in the ClientListingConsignment namespace. The copied
                    // ClientListing elements then repeat the same default namespace declaration,
                    // which this step removes.
                    doc = RemoveDefaultNamespaceFromClientListing(doc);

                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.RestoreDirectory = true;
                    saveFileDialog.Filter = "xml files (*.xml)|*.xml";
                    if (saveFileDialog.ShowDialog() == DialogResult.OK) 
                    {
                        // Writes UTF-8 without a byte order mark, and overwrites the file if it
                        // already exists.
                        System.IO.StreamWriter writer = new System.IO.StreamWriter(saveFileDialog.FileName, false, new System.Text.UTF8Encoding(false));
                        doc.Save(writer);
                        writer.Close();

                        if (MessageBox.Show(VatListDeclarations.Properties.Resources.QuestionUploadFile, VatListDeclarations.Properties.Resources.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            System.Diagnostics.Process process = new System.Diagnostics.Process();
                            process.EnableRaisingEvents = false;

                            // Re-reads the stored settings so the upload address comes from the
                            // current configuration rather than the values loaded at startup.
                            VatListDeclarations.Properties.Settings.Default.Reload();
                            process = System.Diagnostics.Process.Start(VatListDeclarations.Properties.Settings.Default.UploadSite);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Add the ClientListingConsignment attributes to the given node.
        /// </summary>
        /// <param name="node"></param>
        private void AddClientListingConsignmentAttributes(ref XmlElement node)
        {
            // Placeholder value; CreateClientListing overwrites it with the real count.
            node.SetAttribute("ClientListingsNbr", @"0");
            // Set as plain attributes on an element created without a namespace. They only act as
            // declarations once the document is re-parsed in
            // RemoveDefaultNamespaceFromClientListing.
            node.SetAttribute("xmlns", @"http://www.minfin.fgov.be/ClientListingConsignment");
            node.SetAttribute("xmlns:" + _commonPrefix, _commonNamespaceURI);
            node.SetAttribute("xmlns:xsi", @"http://www.w3.org/2001/XMLSchema-instance");
        }

        /// <summary>
        /// Create the representative node based on the fields in the form.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns>the representative xmlnode</returns>
        private XmlNode CreateRepresentative(ref XmlDocument doc)
        {
            XmlNode returnValue;

            // Created without a namespace, unlike its prefixed children. It joins the root's
            // default namespace after the re-parse.
            XmlElement root = doc.CreateElement("Representative");

            XmlElement repIDNode =  doc.CreateElement(_commonPrefix, "RepresentativeID", _commonNamespaceURI);
            // cmbCountry must hold a value here; ValidateOK rejects an empty country text before
            // export reaches this point.
            repIDNode.SetAttribute("issuedBy", cmbCountry.EditValue.ToString());
            repIDNode.SetAttribute("identificationType", "NVAT");
            repIDNode.InnerText = FormatVATNumberForExport(txtVATNumber.Text);
            root.AppendChild(repIDNode);

            XmlElement nameNode = doc.CreateElement(_commonPrefix, "Name", _commonNamespaceURI);
            nameNode.InnerText = txtName.Text;
            root.AppendChild(nameNode);

            XmlElement streetNode = doc.CreateElement(_commonPrefix, "Street", _commonNamespaceURI);
            streetNode.InnerText = txtStreet.Text;
            root.AppendChild(streetNode);

            XmlElement zipCodeNode = doc.CreateElement(_commonPrefix, "PostCode", _commonNamespaceURI);
            zipCodeNode.InnerText = txtZipCode.Text;
            root.AppendChild(zipCodeNode);

            XmlElement cityNode = doc.CreateElement(_commonPrefix, "City", _commonNamespaceURI);
            cityNode.InnerText = txtCity.Text;
            root.AppendChild(cityNode);

            XmlElement chhecountryCodeNodeity = doc.CreateElement(_commonPrefix, "CountryCode", _commonNamespaceURI);
            chhecountryCodeNodeity.InnerText = cmbCountry.EditValue.ToString();
            root.AppendChild(chhecountryCodeNodeity);

            XmlElement emailNode = doc.CreateElement(_commonPrefix, "EmailAddress", _commonNamespaceURI);
            emailNode.InnerText = txtEmail.Text;
            root.AppendChild(emailNode);

            XmlElement phoneNode = doc.CreateElement(_commonPrefix, "Phone", _commonNamespaceURI);
            phoneNode.InnerText = txtPhone.Text;
            root.AppendChild(phoneNode);

            returnValue = root;
            return returnValue;
        }

        /// <summary>
        /// Create all the clientlisting nodes for the selected declarations
        /// </summary>
        /// <param name="doc"></param>
        private void CreateClientListing(ref XmlDocument doc)
        {
            int seqNr = 1;

            DataRow[] rows = _dtGrid.Select("CHECKED = 1");
            foreach (DataRow row in rows)
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(row["FILENAME"].ToString());

                XmlNamespaceManager manager = new XmlNamespaceManager(doc.NameTable);
                manager.AddNamespace("ns", "http://www.minfin.fgov.be/ClientListingConsignment");

                XmlNodeList xmlNodeIteList = xmlDoc.SelectNodes("//ns:ClientListingConsignment/ns:ClientListing", manager);
                // A source file may hold several ClientListing elements. All are copied in
                // document order, after the Representative element and in the order of the checked
                // rows.
                foreach (XmlNode xmlNode in xmlNodeIteList)
                {
                    XmlNode importedNode = doc.ImportNode(xmlNode, true);
                    doc.DocumentElement.AppendChild(importedNode);
                    // Every copied ClientListing must already carry a SequenceNumber attribute.
                    // Its value from the source file is replaced so the numbers run on without
                    // gaps across all checked files.
                    XmlAttribute seqNrAtribute = importedNode.Attributes["SequenceNumber"];
                    seqNrAtribute.Value = (seqNr++).ToString();
                }
            }
            // update number of client listings to actual count
            XmlNode consignmentNode = doc.SelectSingleNode("//ClientListingConsignment");
            // The root was created without a namespace, so this query needs no prefix here. It
            // would no longer match after RemoveDefaultNamespaceFromClientListing.
            if (consignmentNode != null)
            {
                // seqNr ends one past the last number handed out. Example: checked files with 2
                // and 3 listings get SequenceNumber 1 to 5, and ClientListingsNbr becomes 5.
                consignmentNode.Attributes["ClientListingsNbr"].Value = (seqNr - 1).ToString();
            }
        }

        /// <summary>
        /// Remove the default namespace xmlns attribute from the given xmldocument.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns>an xmldocument without default namespaces.</returns>
        private XmlDocument RemoveDefaultNamespaceFromClientListing(XmlDocument doc)
        {
            XmlDocument returnDoc = new XmlDocument();
            returnDoc.LoadXml(doc.OuterXml);
            
            XmlNamespaceManager manager = new XmlNamespaceManager(doc.NameTable);
            manager.AddNamespace("ns", "http://www.minfin.fgov.be/ClientListingConsignment");

            XmlNodeList nodeList = returnDoc.SelectNodes("//ns:ClientListingConsignment/ns:ClientListing", manager);
            foreach (XmlNode xmlNode in nodeList)
            {
                // Only the xmlns attribute on each ClientListing is removed. The element keeps its
                // namespace, which is now inherited from the root.
                XmlAttribute nsAttribute = xmlNode.Attributes["xmlns"];     
                if (nsAttribute != null)
                {
                    xmlNode.Attributes.Remove(nsAttribute);
                }
            }

            return returnDoc;
        }

       #endregion

        #region Methods

        /// <summary>
        /// When the user clicks the add button, a file open dialog will appear to select one or multiple xml files
        /// that will be parsed and added to the grid based on their content.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = true;
            openFileDialog.RestoreDirectory = true;
            openFileDialog.Filter = "xml files (*.xml)|*.xml";

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                foreach (string fileName in openFileDialog.FileNames)
                {
                    try
                    {
                        FillTable(fileName);
                    }
                    catch (Exception ex) when (ex is NullReferenceException || ex is XmlException)
                    {
                        MessageBox.Show(fileName + System.Environment.NewLine + ex.Message, VatListDeclarations.Properties.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// When the user clicks the button to check all buttons this clickhandler will handle this event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCheckAll_Click(object sender, EventArgs e)
        {
            foreach (DataRow row in _dtGrid.Rows)
            {
                row["CHECKED"] = true;
            }
            UpdateDeclarerData();
        }

        /// <summary>
        /// When the user clicks the button to uncheck all buttons this clickhandler will handle this event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUncheckAll_Click(object sender, EventArgs e)
        {
            foreach (DataRow row in _dtGrid.Rows)
            {
                row["CHECKED"] = false;
            }
            UpdateDeclarerData();
        }

        /// <summary>
        /// When the user clicks the ok button a check on all fields on the form be performed. If all fields are
        /// onthe formare correct, the selected declarations will be exported to an xml consignment file.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The previous cursor is restored after validation and export, including after any
            // dialogs shown in between.
            Cursor currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            string errorMessages;
            if (ValidateOK(out errorMessages))
            {
                ExportSelectedDeclarations();
            }
            else
            {
                errorMessages = VatListDeclarations.Properties.Resources.PleaseCorrectErrors + System.Environment.NewLine + errorMessages;
                MessageBox.Show(errorMessages, VatListDeclarations.Properties.Resources.ApplicationName, MessageBoxButtons.OK);
            }

            Cursor.Current = currentCursor;
        }

        /// <summary>
        /// Close this form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion   

        #region Eventhandlers
        /// <summary>
        /// When the user clicks on the check edit control, set the focus to the grid and
        /// update the form declarer data.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Posts the value still held by the in-place check editor to the DataRow. Without it,
            // the Select on CHECKED inside UpdateDeclarerData would still see the previous value.
            gvwDeclarations.CloseEditor();
            gvwDeclarations.UpdateCurrentRow();
        
            UpdateDeclarerData();
        }

        #region Validations
        /// <summary>
        /// When the validating event happens on the vatnumber field check if it is a valid VAT number.
        /// If not cancel the validate event and give focus back to the control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtVATNumber_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {     
            if ( txtVATNumber.EditValue !=null && !ValidVatNumber(txtVATNumber.EditValue.ToString()))
            {
                // Cancelling keeps focus in the field until the number is valid or cleared. The
                // text is selected so it can be retyped.
                e.Cancel = true;
                txtVATNumber.Select(0, txtVATNumber.Text.Length);
                this.dxErrorProvider.SetError(txtVATNumber, VatListDeclarations.Properties.Resources.WrongVATNumber);
            }
        }

        /// <summary>
        /// On the vatnumber field when an invalid value happens, take no further action.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtVATNumber_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            // The editor shows no message of its own; the error is reported through
            // dxErrorProvider in txtVATNumber_Validating.
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
        }

        /// <summary>
        /// When the user has changed a value in the vat number fields after a validatingd event has fired.
        /// remove and error messages from this field.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtVATNumber_Validated(object sender, System.EventArgs e)
        {
            // Runs only when Validating was not cancelled, so the error is cleared once the value
            // passes.
            this.dxErrorProvider.SetError(txtVATNumber, string.Empty);
        }

        /// <summary>
        /// On the phone field when an invalid value happens, give an error message.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPhone_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            e.ErrorText = VatListDeclarations.Properties.Resources.InvalidPhoneNumber;
        }

        /// <summary>
        /// On the email field when an invalid value happens, give an error message.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtEmail_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            e.ErrorText = VatListDeclarations.Properties.Resources.InvalidEmailAddress;
        }
        #endregion

        #endregion
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ( disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
    }
}
