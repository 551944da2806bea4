/*
 * Merges several Belcotax XML declaration files into one. FillTable parses each chosen file into
 * one dtSending row and one dtDeclaration row per Aangifte. It keeps the parsed XmlDocument in
 * xmlDocuments under the same SendingID and writes a fresh GUID into both each row and its
 * Aangifte node so the two can be matched later. Ticking sendings calls UpdateDeclarerData, which
 * fills the sender editors only when every ticked row agrees. OK runs ValidateOK and then
 * ExportSelectedDeclarations, which has CreateVerzending build the header from the editors.
 * CreateVerzending calls CreateAangiften to copy the ticked Aangifte nodes with their edited
 * divisions and to sum the control totals written after them.
 */
namespace BelcotaxDeclarations
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Diagnostics;
    using System.Reflection;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;

    /// <summary>
    /// Loads several declaration files into a master-detail grid, lets the user pick sendings and
    /// edit divisions, then writes one merged Verzendingen file from the checked sendings and the
    /// sender fields.
    /// </summary>
    public class BelcotaxDeclarationsForm : DevExpress.XtraEditors.XtraForm
    {
        #region Private Members / Properties

        /// <summary>
        /// Holds the non-visual components created with it, the look-and-feel and the error
        /// provider, which Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.GroupControl grpSender;
        private DevExpress.XtraEditors.LabelControl lblCompanyNumber;
        /// <summary>
        /// Leaving this editor runs ValidCompanyNumber through the Validating handler, and focus
        /// stays here until the number passes.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtCompanyNumber;
        private DevExpress.XtraEditors.LabelControl lblCountry;
        /// <summary>
        /// Its EditValue is the NIS string of the chosen dtCountries row, and that string is
        /// written to v0028_landwoonplaats on export.
        /// </summary>
        private DevExpress.XtraEditors.LookUpEdit lkeCountry;
        private DevExpress.XtraEditors.TextEdit txtEmail;
        private DevExpress.XtraEditors.LabelControl lblEmail;
        private DevExpress.XtraEditors.TextEdit txtContactPerson;
        private DevExpress.XtraEditors.LabelControl lblContactPerson;
        private DevExpress.XtraEditors.TextEdit txtPhone;
        private DevExpress.XtraEditors.LabelControl lblPhone;
        private DevExpress.XtraEditors.TextEdit txtCity;
        private DevExpress.XtraEditors.LabelControl lblCity;
        private DevExpress.XtraEditors.TextEdit txtStreet;
        private DevExpress.XtraEditors.LabelControl lblStreet;
        private DevExpress.XtraEditors.TextEdit txtName;
        private DevExpress.XtraEditors.LabelControl lblName;
        private DevExpress.XtraEditors.SimpleButton btnBrowse;
        private DevExpress.XtraEditors.SimpleButton btnCheckAll;
        private DevExpress.XtraEditors.SimpleButton btnUncheckAll;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        /// <summary>
        /// One grid control hosts both views: gvwSendings is the main view over dtSending, and
        /// gvwDeclarations is the detail level reached through the Declarations relation.
        /// </summary>
        private DevExpress.XtraGrid.GridControl grdDeclarations;
        /// <summary>
        /// Master view with one row per loaded file. Each load re-expands its rows, and its check
        /// column drives the sender fields.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gvwSendings;
        /// <summary>
        /// Detail view for the declarations of one sending. Division is the only column here not
        /// marked ReadOnly, so it is where the user edits the values export writes back.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gvwDeclarations;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel;
        /// <summary>
        /// Check box editor of the Checked column. Its EditValueChanged handler commits the click
        /// and recomputes the sender fields.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit checkEdit;
        private DevExpress.XtraEditors.TextEdit txtZipCode;
        private DevExpress.XtraEditors.LabelControl lblZipCode;
        /// <summary>
        /// Display editor for the read-only CompanyNumber column. Its mask settings come from the
        /// form resources.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit companyNumberEdit;
        /// <summary>
        /// Shows the WrongCompanyNumber message next to txtCompanyNumber while the Validating
        /// handler rejects the value.
        /// </summary>
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider;
        /// <summary>
        /// Grid editor for the Country column. It shows the ISO of the row whose NIS equals the
        /// stored value and shares dtCountries with lkeCountry.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit countryLookup;
        private DevExpress.XtraEditors.LabelControl lblLanguage;
        private DevExpress.XtraEditors.TextEdit txtFax;
        private DevExpress.XtraEditors.LabelControl lblFax;
        /// <summary>
        /// Its EditValue is a language Code from dtLanguages. Null means no language is chosen,
        /// which ValidateOK rejects.
        /// </summary>
        private DevExpress.XtraEditors.LookUpEdit lkeLanguage;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit languageLookup;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand4;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2;
        private DevExpress.XtraGrid.Columns.GridColumn colChecked;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colIncomeYear;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress;
        private DevExpress.XtraGrid.Columns.GridColumn colZipCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCity;
        private DevExpress.XtraGrid.Columns.GridColumn colCountry;
        private DevExpress.XtraGrid.Columns.GridColumn colLanguage;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone;
        private DevExpress.XtraGrid.Columns.GridColumn colFax;
        private DevExpress.XtraGrid.Columns.GridColumn colContactPerson;
        private DevExpress.XtraGrid.Columns.GridColumn colEmail;
        private DevExpress.XtraGrid.Columns.GridColumn colDeclarationCompanyNumber;
        /// <summary>
        /// Only detail column bound to an editable field. ValidateOK also passes it to format the
        /// non-unique message.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colDeclarationsDivision;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txtDeclarationDivision;
        private DevExpress.XtraGrid.Columns.GridColumn colDeclarationsName;
        private DevExpress.XtraGrid.Columns.GridColumn colDeclarationsAddress;
        private DevExpress.XtraGrid.Columns.GridColumn colDeclarationsZipCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDeclarationsCity;
        /// <summary>
        /// Exists to hold dtSending and dtDeclaration together, because a DataRelation needs both
        /// tables in one DataSet.
        /// </summary>
        private DataSet dsGrid;
        /// <summary>
        /// One row per loaded file, keyed by SendingID, which is also the key into xmlDocuments.
        /// </summary>
        private DataTable dtSending;
        /// <summary>
        /// One row per Aangifte, tied to its sending by SendingID and to its XML node by GUID.
        /// </summary>
        private DataTable dtDeclaration;
        /// <summary>
        /// Country lookup rows: ISO is the text shown, NIS the value stored and exported.
        /// </summary>
        private DataTable dtCountries;
        /// <summary>
        /// Language lookup rows: Code is the value stored and exported, Language the localized text
        /// shown.
        /// </summary>
        private DataTable dtLanguages;

        /// <summary>
        /// Maps each SendingID to its loaded XmlDocument. These documents are kept for the whole
        /// session and are changed in place, as GUIDs and divisions are written into them.
        /// </summary>
        private Hashtable xmlDocuments;

        #endregion

        #region Public Members / Properties

        #endregion

        #region Constructor

        public BelcotaxDeclarationsForm()
        {
            // Runs first because every control, view and repository item used below is created
            // here.
            InitializeComponent();

            this.Text = BelcotaxDeclarations.Properties.Resources.ApplicationName;

            // The two grid tables must share one DataSet before PrepareGridDataSet can add the
            // relation between them.
            this.dsGrid = new DataSet();
            this.dtSending = new DataTable();
            this.dtDeclaration = new DataTable();
            this.dtCountries = new DataTable();
            this.dtLanguages = new DataTable();
            // Empty until FillTable adds one document per loaded file.
            this.xmlDocuments = new Hashtable();

            // The grid tables and their relation are set up before the grid is bound, so the
            // detail level finds the "Declarations" relation.
            this.PrepareGridDataSet();
            // The grid is bound to the master table itself and reaches the detail rows through
            // that table's child relation.
            this.grdDeclarations.DataSource = this.dtSending;

            // The country table needs its columns and rows before both country editors are given
            // it as their data source.
            this.PrepareCountryTable();
            this.LoadCountries();
            this.lkeCountry.Properties.DataSource = this.dtCountries;
            // The sender editor and the grid column editor share this one table, so both resolve a
            // NIS value to the same ISO text.
            this.countryLookup.DataSource = this.dtCountries;

            // Like the countries, one language table serves both the sender lookup and the grid
            // column.
            this.PrepareLanguageTable();
            this.LoadLanguages();
            this.lkeLanguage.Properties.DataSource = this.dtLanguages;
            this.languageLookup.DataSource = this.dtLanguages;
        }

        #endregion

        #region Form Code

        #region Private Methods

        /// <summary>
        /// Prepare the Grid Dataset.
        /// </summary>
        private void PrepareGridDataSet()
        {
            // The table names are not used by the filter expressions in this form, which name
            // columns only.
            this.dtSending.TableName = "Sending";
            // SendingID comes from GetNextSendingID, so each loaded file gets a new value even
            // when the same file is loaded twice.
            this.dtSending.Columns.Add("SendingID", typeof(int));
            // The filters "Checked = 1" throughout the form select the rows whose value is true.
            this.dtSending.Columns.Add("Checked", typeof(bool));
            this.dtSending.Columns.Add("CompanyNumber", typeof(string));
            this.dtSending.Columns.Add("Division", typeof(string));
            this.dtSending.Columns.Add("IncomeYear", typeof(string));
            this.dtSending.Columns.Add("Name", typeof(string));
            this.dtSending.Columns.Add("Address", typeof(string));
            this.dtSending.Columns.Add("ZipCode", typeof(string));
            this.dtSending.Columns.Add("City", typeof(string));
            this.dtSending.Columns.Add("Country", typeof(string));
            this.dtSending.Columns.Add("Language", typeof(string));
            this.dtSending.Columns.Add("Phone", typeof(string));
            this.dtSending.Columns.Add("Fax", typeof(string));
            this.dtSending.Columns.Add("ContactPerson", typeof(string));
            this.dtSending.Columns.Add("Email", typeof(string));
            this.dtSending.Columns.Add("FileName", typeof(string));

            this.dtDeclaration.TableName = "Declaration";
            this.dtDeclaration.Columns.Add("SendingID", typeof(int));
            this.dtDeclaration.Columns.Add("CompanyNumber", typeof(string));
            this.dtDeclaration.Columns.Add("Division", typeof(string));
            this.dtDeclaration.Columns.Add("Name", typeof(string));
            this.dtDeclaration.Columns.Add("Address", typeof(string));
            this.dtDeclaration.Columns.Add("ZipCode", typeof(string));
            this.dtDeclaration.Columns.Add("City", typeof(string));
            // Typed as Guid. CreateAangiften finds a row by comparing this column with the string
            // form read back from the XML.
            this.dtDeclaration.Columns.Add("GUID", typeof(Guid));

            // Both tables must belong to dsGrid before Relations.Add runs. The relation also puts
            // a unique constraint on Sending.SendingID and a foreign key on Declaration.SendingID.
            this.dsGrid.Tables.Add(this.dtSending);
            this.dsGrid.Tables.Add(this.dtDeclaration);

            // The relation name must match gridLevelNode1.RelationName. The grid shows each
            // sending's declarations as detail rows through it.
            this.dsGrid.Relations.Add("Declarations",
                this.dtSending.Columns["SendingID"],
                this.dtDeclaration.Columns["SendingID"]);
        }

        /// <summary>
        /// Prepare the Country Lookup table.
        /// </summary>
        private void PrepareCountryTable()
        {
            // ISO is the display member of both country editors.
            this.dtCountries.Columns.Add("ISO", typeof(string));
            // NIS is the value member, so EditValue and the Country column hold NIS strings, not
            // ISO codes.
            this.dtCountries.Columns.Add("NIS", typeof(string));
        }

        /// <summary>
        /// Load the Country Lookup table.
        /// </summary>
        private void LoadCountries()
        {
            // The countries file is looked up next to the executing assembly, not in the current
            // working directory.
            string path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The separator is added by hand, so the path is built for Windows only.
            path += "\\BelcotaxCountries.xml";

            // When the file is absent, the user is warned and the country lookups stay empty, but
            // the form still opens.
            if (File.Exists(path))
            {
                // A file that exists but is not well-formed XML makes Load throw, and the
                // constructor then fails before the form opens.
                XmlDocument document = new XmlDocument();
                document.Load(path);
                // Only the direct children of the root are read, one country per child, in file
                // order.
                foreach (XmlNode node in document.DocumentElement.ChildNodes)
                {
                    DataRow newRow = this.dtCountries.NewRow();
                    // Every child node of the root must be an element carrying an ISO attribute,
                    // and every non-BE node also needs NIS. Otherwise Attributes or the indexer
                    // returns null and the constructor throws.
                    newRow["ISO"] = node.Attributes["ISO"].Value;
                    // Belgium always gets NIS "0" whatever the file says. UpdateDeclarerData uses
                    // "0" as its reset value, which makes BE the default country.
                    if (node.Attributes["ISO"].Value == "BE")
                    {
                        newRow["NIS"] = "0";
                    }
                    else
                    {
                        newRow["NIS"] = node.Attributes["NIS"].Value;
                    }
                    // No duplicate check is made, so two entries with the same NIS give two lookup
                    // rows with the same value.
                    this.dtCountries.Rows.Add(newRow);
                }
            }
            else
            {
                // The message is only a warning. The lookups stay bound to an empty table, so a
                // country cannot be picked from the list.
                string message = string.Format("Could not load the file: '{0}''", path);
                MessageBox.Show(message, "BelcotaxDeclarations.exe", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Prepare the Language Lookup table.
        /// </summary>
        void PrepareLanguageTable()
        {
            // Code is the value member of both language editors.
            this.dtLanguages.Columns.Add("Code", typeof(string));
            // Language holds the localized display text from the resources.
            this.dtLanguages.Columns.Add("Language", typeof(string));
        }

        /// <summary>
        /// Load the Language Lookup table.
        /// </summary>
        void LoadLanguages()
        {
            // Exactly three languages are offered, in the order Dutch, French, German. Codes read
            // from a loaded file that match none of them have no text to show in the lookup.
            DataRow newRow = this.dtLanguages.NewRow();
            // These codes are the lookup values. They are written to v0022_taalcode and matched
            // against the Language value read from loaded files.
            newRow["Code"] = "1";
            newRow["Language"] = BelcotaxDeclarations.Properties.Resources.LanguageDutch;
            this.dtLanguages.Rows.Add(newRow);

            newRow = this.dtLanguages.NewRow();
            newRow["Code"] = "2";
            newRow["Language"] = BelcotaxDeclarations.Properties.Resources.LanguageFrench;
            this.dtLanguages.Rows.Add(newRow);

            newRow = this.dtLanguages.NewRow();
            newRow["Code"] = "3";
            newRow["Language"] = BelcotaxDeclarations.Properties.Resources.LanguageGerman;
            this.dtLanguages.Rows.Add(newRow);

        }

        /// <summary>
        /// Fill the DataTable with the file disregarding whether the files has already been added or not.
        /// </summary>
        /// <param name="xmlfilename">The Xml filename.</param>
        private void FillTable(string xmlfilename)
        {
            XmlDocument doc = new XmlDocument();
            // A malformed file throws XmlException here, before any ID is taken or any row is
            // made.
            doc.Load(xmlfilename);

            // The ID is registered in xmlDocuments before the row exists. The indexer replaces any
            // entry left by an earlier load that failed before its row was added.
            int sendingID = this.GetNextSendingID();
            this.xmlDocuments[sendingID] = doc;

            // The row is filled in memory and added to the table only after every Verzending field
            // has been read.
            DataRow newRow = this.dtSending.NewRow();
            newRow["SendingID"] = sendingID;
            // Every one of these Verzending elements must be present. SelectSingleNode returns
            // null for a missing one, and reading InnerText then throws.
            XmlNode xmlNode = doc.SelectSingleNode("//Verzendingen/Verzending/v0024_nationaalnr");
            // These XPaths search from the document root, so with several Verzending elements in
            // one file only the first one's values are read.
            newRow["CompanyNumber"] = xmlNode.InnerText;
            xmlNode = doc.SelectSingleNode("//Verzendingen/Verzending/v0002_inkomstenjaar");
            newRow["IncomeYear"] = xmlNode.InnerText;
            xmlNode = doc.SelectSingleNode("//Verzendingen/Verzending/v0014_naam");
            newRow["Name"] = xmlNode.InnerText;
            xmlNode = doc.SelectSingleNode("//Verzendingen/Verzending/v0015_adres");
            newRow["Address"] = xmlNode.InnerText;
            xmlNode = doc.SelectSingleNode("//Verzendingen/Verzending/v0016_postcode");
            newRow["ZipCode"] = xmlNode.InnerText;
            xmlNode = doc.SelectSingleNode("//Verzendingen/Verzending/v0017_gemeente");
            newRow["City"] = xmlNode.InnerText;
            xmlNode = doc.SelectSingleNode("//Verzendingen/Verzending/v0028_landwoonplaats");
            // The file's value is stored as is and shown through countryLookup, which matches it
            // against the NIS column.
            newRow["Country"] = xmlNode.InnerText;
            xmlNode = doc.SelectSingleNode("//Verzendingen/Verzending/v0022_taalcode");
            // Stored as is and shown through languageLookup, which matches it against Code values
            // 1, 2 and 3.
            newRow["Language"] = xmlNode.InnerText;
            xmlNode = doc.SelectSingleNode("//Verzendingen/Verzending/v0018_telefoonnummer");
            newRow["Phone"] = xmlNode.InnerText;
            xmlNode = doc.SelectSingleNode("//Verzendingen/Verzending/v0019_faxnummer");
            newRow["Fax"] = xmlNode.InnerText;
            xmlNode = doc.SelectSingleNode("//Verzendingen/Verzending/v0021_contactpersoon");
            newRow["ContactPerson"] = xmlNode.InnerText;
            xmlNode = doc.SelectSingleNode("//Verzendingen/Verzending/v0023_emailadres");
            newRow["Email"] = xmlNode.InnerText;
            // New sendings start unchecked, so loading files never changes the sender fields.
            newRow["Checked"] = false;
            // The full path is kept with the row.
            newRow["FileName"] = xmlfilename;

            // The foreign key on SendingID requires this parent row to be in the table before any
            // of its declaration rows are added below.
            this.dtSending.Rows.Add(newRow);

            // Every Aangifte under any Verzending in the file is collected, in document order.
            XmlNodeList xmlDeclarations = doc.SelectNodes("//Verzendingen/Verzending/Aangiften/Aangifte");
            foreach (XmlNode xmlDeclaration in xmlDeclarations)
            {
                newRow = this.dtDeclaration.NewRow();
                newRow["SendingID"] = sendingID;
                // If an Aangifte lacks one of these elements, InnerText throws. The sending row
                // and any declarations added before it stay in the tables.
                xmlNode = xmlDeclaration.SelectSingleNode("a1005_registratienummer");
                newRow["CompanyNumber"] = xmlNode.InnerText;
                xmlNode = xmlDeclaration.SelectSingleNode("a1007_division");
                // The division read here is what the user edits in the detail grid. It is written
                // back into the XML only when exporting.
                newRow["Division"] = xmlNode.InnerText;
                xmlNode = xmlDeclaration.SelectSingleNode("a1011_naamnl1");
                newRow["Name"] = xmlNode.InnerText;
                xmlNode = xmlDeclaration.SelectSingleNode("a1013_adresnl");
                newRow["Address"] = xmlNode.InnerText;
                xmlNode = xmlDeclaration.SelectSingleNode("a1014_postcodebelgisch");
                newRow["ZipCode"] = xmlNode.InnerText;
                xmlNode = xmlDeclaration.SelectSingleNode("a1015_gemeente");
                newRow["City"] = xmlNode.InnerText;

                // Each declaration gets a fresh GUID in both the grid row and the cached XML node.
                // CreateAangiften uses it to match the edited Division back to the right Aangifte.
                // Any GUID already in the file is overwritten, so a file loaded twice never shares
                // GUIDs with itself.
                Guid guid = Guid.NewGuid();
                newRow["GUID"] = guid;
                xmlNode = xmlDeclaration.SelectSingleNode("GUID");
                if (xmlNode == null)
                {
                    // The element is created with no namespace URI and appended as the last child
                    // of the Aangifte.
                    xmlNode = doc.CreateNode(XmlNodeType.Element, "GUID", string.Empty);
                    xmlDeclaration.AppendChild(xmlNode);
                }

                xmlNode.InnerText = guid.ToString();

                // The GUID is already in the cached XML before the row is added, so every
                // declaration row has a matching node.
                this.dtDeclaration.Rows.Add(newRow);
            }

            // BeginUpdate and EndUpdate batch the expansion into one repaint. The finally block
            // keeps the view from being left locked if expansion throws. Every load re-expands all
            // sendings, including earlier ones.
            this.gvwSendings.BeginUpdate();
            try
            {
                // Default, all are expanded, we can't start focused.
                int rowCount = this.gvwSendings.DataRowCount;
                // Data row handles run from 0 to DataRowCount minus 1, so the loop index serves as
                // the handle of each master row.
                for (int i = 0; i < rowCount; i++)
                {
                    this.gvwSendings.SetMasterRowExpanded(i, true);
                }
            }
            finally
            {
                this.gvwSendings.EndUpdate();
            }
        }

        /// <summary>
        /// Determine the next available SendingID.
        /// </summary>
        /// <returns>Integer indicating the next available SendingID.</returns>
        private int GetNextSendingID()
        {
            // Default
            int sendingID = 0;

            // The next ID is one more than the largest ID in use. Rows with IDs 1, 2 and 5 give 6,
            // and an empty table gives 1.
            foreach (DataRow dr in dtSending.Rows)
            {
                // A row without an ID is skipped rather than converted.
                if (dr["SendingID"] != System.DBNull.Value)
                {
                    int currentID = Convert.ToInt32(dr["SendingID"]);
                    if (currentID > sendingID)
                    {
                        sendingID = currentID;
                    }
                }
            }

            sendingID++;
            return sendingID;
        }

        /// <summary>
        /// Update the Declarer Data based on the current selections.
        /// </summary>
        private void UpdateDeclarerData()
        {
            // Every call overwrites all sender editors, so anything the user typed there is lost
            // whenever the checked set changes.
            bool isSame = true;

            string companyNumber = string.Empty;
            string name = string.Empty;
            string street = string.Empty;
            string zip = string.Empty;
            string city = string.Empty;
            string country = string.Empty;
            string language = string.Empty;
            string phone = string.Empty;
            string fax = string.Empty;
            string contactPerson = string.Empty;
            string email = string.Empty;

            // Column names in the expression match case-insensitively, so CHECKED finds the
            // Checked column.
            DataRow[] drLookup = this.dtSending.Select("CHECKED = 1");
            int count = drLookup.Length;
            // With nothing checked the fields are cleared below.
            if (count == 0)
            {
                isSame = false;
            }
            else
            {
                // The first checked row is the reference, and every later row is compared with it
                // field by field.
                for (int i = 0; i < count; i++)
                {
                    if (i == 0)
                    {
                        // ToString turns a DBNull value into an empty string, so a missing value
                        // compares equal to an empty one.
                        companyNumber = drLookup[i]["CompanyNumber"].ToString();
                        name = drLookup[i]["Name"].ToString();
                        street = drLookup[i]["Address"].ToString();
                        zip = drLookup[i]["ZipCode"].ToString();
                        city = drLookup[i]["City"].ToString();
                        country = drLookup[i]["Country"].ToString();
                        language = drLookup[i]["Language"].ToString();
                        phone = drLookup[i]["Phone"].ToString();
                        fax = drLookup[i]["Fax"].ToString();
                        contactPerson = drLookup[i]["ContactPerson"].ToString();
                        email = drLookup[i]["Email"].ToString();
                    }
                    else 
                    {
                        // One differing field among the eleven is enough. Two checked sendings
                        // that differ only in phone number leave every sender field cleared.
                        DataRow drCurrent = drLookup[i];
                        if (companyNumber != drCurrent["CompanyNumber"].ToString() ||
                            name != drLookup[i]["Name"].ToString() ||
                            street != drLookup[i]["Address"].ToString() ||
                            zip != drLookup[i]["ZipCode"].ToString() ||
                            city != drLookup[i]["City"].ToString() ||
                            country != drLookup[i]["Country"].ToString() ||
                            language != drLookup[i]["Language"].ToString() ||
                            phone != drLookup[i]["Phone"].ToString() ||
                            fax != drLookup[i]["Fax"].ToString() ||
                            contactPerson != drLookup[i]["ContactPerson"].ToString() ||
                            email != drLookup[i]["Email"].ToString())
                        {
                            isSame = false;
                        }
                    }
                }
            }

            // A single checked row counts as the same, so checking one sending copies its sender
            // data.
            if (isSame)
            {
                this.txtCompanyNumber.EditValue = companyNumber;
                this.txtName.EditValue = name;
                this.txtStreet.EditValue = street;
                this.txtZipCode.EditValue = zip;
                this.txtCity.EditValue = city;
                // Country and language are given the raw file values, which the lookups resolve
                // against NIS and Code.
                this.lkeCountry.EditValue = country;
                this.lkeLanguage.EditValue = language;

                // The prefilled value is cut to the editor's MaxLength, which is 12 for phone and
                // fax, 34 for the contact person and 44 for email. A 15-character phone number
                // keeps its first 12 characters. Company number, name and address are not cut.
                if (phone.Length > this.txtPhone.Properties.MaxLength)
                {
                    this.txtPhone.EditValue = phone.Substring(0, this.txtPhone.Properties.MaxLength);
                }
                else
                {
                    this.txtPhone.EditValue = phone;
                }

                if (fax.Length > this.txtFax.Properties.MaxLength)
                {
                    this.txtFax.EditValue = fax.Substring(0, this.txtFax.Properties.MaxLength);
                }
                else
                {
                    this.txtFax.EditValue = fax;
                }

                if (contactPerson.Length > this.txtContactPerson.Properties.MaxLength)
                {
                    this.txtContactPerson.EditValue = contactPerson.Substring(0, this.txtContactPerson.Properties.MaxLength);
                }
                else
                {
                    this.txtContactPerson.EditValue = contactPerson;
                }

                if (email.Length > this.txtEmail.Properties.MaxLength)
                {
                    this.txtEmail.EditValue = email.Substring(0, this.txtEmail.Properties.MaxLength);
                }
                else
                {
                    this.txtEmail.EditValue = email;
                }
            }
            else
            {
                // The same reset runs for no checked rows and for a mismatch.
                this.txtCompanyNumber.EditValue = string.Empty;
                this.txtName.EditValue = string.Empty;
                this.txtStreet.EditValue = string.Empty;
                this.txtZipCode.EditValue = string.Empty;
                this.txtCity.EditValue = string.Empty;
                // "0" is the NIS value LoadCountries gives BE, so a cleared form shows BE rather
                // than an empty country.
                this.lkeCountry.EditValue = "0";
                // A null language is what ValidateOK rejects, so the user must pick one again
                // after a mismatch.
                this.lkeLanguage.EditValue = null;
                this.txtPhone.EditValue = string.Empty;
                this.txtFax.EditValue = string.Empty;
                this.txtContactPerson.EditValue = string.Empty;
                this.txtEmail.EditValue = string.Empty;
            }
        }

        /// <summary>
        /// Validate CompanyNumberNumber
        /// The control digits are a modulus 97 of the first seven digits.
        /// </summary>
        /// <param name="companyNumberNumber">The CompanyNumber number.</param>
        /// <returns>Boolean indicating whether the CompanyNumber number is valid or not.</returns>
        public static bool ValidCompanyNumber(string companyNumberNumber)
        {
            // Any length other than 10 or 0 after stripping leaves this false.
            bool isValid = false;

            // Dots and underscores are removed before the length test. A formatted value therefore
            // still counts as 10 digits, and "0123.456.749" validates like "0123456749".
            companyNumberNumber = companyNumberNumber.Replace(".", string.Empty);
            // A null argument throws on the first Replace. The Validating handler checks for null
            // before calling.
            companyNumberNumber = companyNumberNumber.Replace("_", string.Empty);

            // The eight digits at index 0 to 7 are checked.
            // Example: "0123456749" gives partOne 01234567, 01234567 % 97 = 48, and 97 − 48 = 49,
            // which matches the last two digits. Non-digit characters left after stripping make
            // int.Parse throw FormatException.
            if (companyNumberNumber.Length == 10)
            {
                // Last 2 digits are control digits for first 8 digits.
                int partOne = int.Parse(companyNumberNumber.Substring(0, 8));
                // Eight digits fit in an int. When they are a multiple of 97, the expected control
                // digits are 97, not 00.
                int partTwo = int.Parse(companyNumberNumber.Substring(8, 2));
                int test = 97 - (partOne % 97);
                if (test == partTwo)
                {
                    isValid = true;
                }
            }
            else if (companyNumberNumber.Length == 0)
            {
                // An empty number passes here. ValidateOK's length test is what blocks an empty
                // company number on export.
                isValid = true;
            }

            return isValid;
        }

        /// <summary>
        /// Validates a Belcotax Declarations file for export.
        /// </summary>
        /// <param name="errorMessages">Used to return string containing error messages.</param>
        /// <returns>True if no errors were found.</returns>
        private bool ValidateOK(out string errorMessages)
        {
            // Every check runs, even after a failure, so the user sees all problems in one
            // message.
            bool isValid = true;
            errorMessages = string.Empty;

            // The editor's Text is tested, so only an empty entry is caught here. Its format is
            // checked by the Validating handler.
            if (this.txtCompanyNumber.Text.Length == 0)
            {
                errorMessages += " ● " + BelcotaxDeclarations.Properties.Resources.NotEnteredCompanyNumber + System.Environment.NewLine;
                isValid = false;
            }

            if (this.txtName.Text.Length == 0)
            {
                errorMessages += " ● " + BelcotaxDeclarations.Properties.Resources.NotEnteredName + System.Environment.NewLine;
                isValid = false;
            }

            if (this.txtStreet.Text.Length == 0)
            {
                errorMessages += " ● " + BelcotaxDeclarations.Properties.Resources.NotEnteredStreet + System.Environment.NewLine;
                isValid = false;
            }

            if (this.txtZipCode.Text.Length == 0)
            {
                errorMessages += " ● " + BelcotaxDeclarations.Properties.Resources.NotEnteredZipCode + System.Environment.NewLine;
                isValid = false;
            }

            if (this.txtCity.Text.Length == 0)
            {
                errorMessages += " ● " + BelcotaxDeclarations.Properties.Resources.NotEnteredCity + System.Environment.NewLine;
                isValid = false;
            }

            // Only null is rejected here. The "0" that UpdateDeclarerData sets when it clears the
            // form passes, and it selects the BE row.
            if (this.lkeCountry.EditValue == null)
            {
                errorMessages += " ● " + BelcotaxDeclarations.Properties.Resources.NotEnteredCountry + System.Environment.NewLine;
                isValid = false;
            }

            if (this.lkeLanguage.EditValue == null)
            {
                errorMessages += " ● " + BelcotaxDeclarations.Properties.Resources.NotEnteredLanguage + System.Environment.NewLine;
                isValid = false;
            }

            // Phone, fax, contact person and email are all required, even though the file values
            // may have been truncated to fit the editors.
            if (this.txtPhone.Text.Length == 0)
            {
                errorMessages += " ● " + BelcotaxDeclarations.Properties.Resources.NotEnteredPhone + System.Environment.NewLine;
                isValid = false;
            }

            if (this.txtFax.Text.Length == 0)
            {
                errorMessages += " ● " + BelcotaxDeclarations.Properties.Resources.NotEnteredFax + System.Environment.NewLine;
                isValid = false;
            }

            if (this.txtContactPerson.Text.Length == 0)
            {
                errorMessages += " ● " + BelcotaxDeclarations.Properties.Resources.NotEnteredContactPerson + System.Environment.NewLine;
                isValid = false;
            }

            if (this.txtEmail.Text.Length == 0)
            {
                errorMessages += " ● " + BelcotaxDeclarations.Properties.Resources.NotEnteredEmail + System.Environment.NewLine;
                isValid = false;
            }

            // The same checked set is reused below for the income-year check.
            DataRow[] checkedDeclarations = this.dtSending.Select("Checked = 1");
            if (checkedDeclarations.Length <= 0)
            {
                errorMessages += " ● " + BelcotaxDeclarations.Properties.Resources.DeclarationsNotChecked + System.Environment.NewLine;
                isValid = false;
            }
            else
            {
                foreach (DataRow dataRow in checkedDeclarations)
                {
                    // The ID is an int, so putting it straight into the filter yields a plain
                    // numeric expression.
                    int sendingID = Convert.ToInt32(dataRow["SendingID"]);
                    // Division comes from InnerText and is never DBNull after loading, so
                    // comparing to '' catches every blank one. The message is appended once per
                    // checked sending that has a blank division.
                    DataRow[] childRows = this.dtDeclaration.Select("SendingID = " + sendingID + " AND Division = ''");
                    if (childRows.Length > 0)
                    {
                        errorMessages += " ● " + BelcotaxDeclarations.Properties.Resources.NotEnteredDivision + System.Environment.NewLine;
                        isValid = false;
                    }
                }
            }

            try
            {
                // Turning Unique on throws InvalidConstraintException when any two rows share a
                // Division. This tests every loaded declaration, checked or not. The finally block
                // always switches the constraint off again, so later grid edits are not rejected
                // by it.
                this.dtDeclaration.Columns["Division"].Unique = true;
            }
            catch (System.Data.InvalidConstraintException)
            {
                // Blank divisions also count as duplicates. Two declarations both left empty raise
                // this message as well as the not-entered one, and a file loaded twice repeats all
                // of its divisions.
                errorMessages += " ● " + string.Format(BelcotaxDeclarations.Properties.Resources.ColumnContainsNonUniqueValues, this.colDeclarationsDivision) + System.Environment.NewLine;
                isValid = false;
            }
            finally
            {
                this.dtDeclaration.Columns["Division"].Unique = false;
            }

            // All checked sendings must share one income year, because the export writes only the
            // first row's year to v0002 and r9002. With no checked rows the loop does nothing and
            // this check passes.
            bool areEqual = true;
            string incomeYear = string.Empty;
            bool first = true;
            foreach (DataRow dataRow in checkedDeclarations)
            {
                if (first)
                {
                    incomeYear = dataRow["IncomeYear"].ToString();
                    first = false;
                }
                else
                {
                    if (dataRow["IncomeYear"].ToString() != incomeYear)
                    {
                        areEqual = false;
                    }
                }
            }

            if (!areEqual)
            {
                errorMessages += " ● " + BelcotaxDeclarations.Properties.Resources.DifferentIncomeYearsChecked + System.Environment.NewLine;
                isValid = false;
            }

            // False whenever any message was appended.
            return isValid;
        }

        /// <summary>
        /// Export all the selected Belcotax Declarations to a new Xml file.
        /// </summary>
        private void ExportSelectedDeclarations()
        {
            // ValidateOK has already required a checked row, so this test matters only when the
            // method is reached some other way.
            DataRow[] checkedRows = this.dtSending.Select("Checked = 1");
            if (checkedRows.Length > 0)
            {
                string sMessage = BelcotaxDeclarations.Properties.Resources.QuestionAreYouSure;
                string sCaption = BelcotaxDeclarations.Properties.Resources.ApplicationName;
                // Answering No returns without building anything.
                DialogResult input = MessageBox.Show(sMessage, sCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (input == DialogResult.Yes)
                {
                    // CreateVerzending runs before the save dialog, so the Division values are
                    // already written into the cached source documents even if the user cancels
                    // saving.
                    XmlDocument document = new XmlDocument();
                    // The root element is created empty and receives a single Verzending built
                    // from all checked sendings.
                    XmlNode nodeNewRoot = document.CreateNode(XmlNodeType.Element, "Verzendingen", string.Empty);
                    document.AppendChild(nodeNewRoot);
                    // Any exception while building, such as a missing r8010 element, leaves this
                    // method before the save dialog opens.
                    nodeNewRoot.AppendChild(this.CreateVerzending(document));

                    SaveFileDialog fileDialog = new SaveFileDialog();
                    fileDialog.RestoreDirectory = true;
                    // Only xml files are offered. The chosen path is used as returned.
                    fileDialog.Filter = "xml files (*.xml)|*.xml";

                    if (fileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // Encoding.UTF8 writes a byte-order mark at the start of the file. false
                        // overwrites any existing file.
                        StreamWriter streamWriter = new StreamWriter(fileDialog.FileName, false, Encoding.UTF8);
                        // The document goes through the writer, so the file is written in UTF-8.
                        document.Save(streamWriter);
                        // Closing flushes the writer and releases the file before the upload
                        // question is asked.
                        streamWriter.Close();

                        // Answering No ends the export after the file is saved.
                        input = MessageBox.Show(BelcotaxDeclarations.Properties.Resources.QuestionUploadFile,
                            BelcotaxDeclarations.Properties.Resources.ApplicationName,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question);
                        if (input == DialogResult.Yes)
                        {
                            Process process = new Process();
                            process.EnableRaisingEvents = false;
                            // Reload re-reads the settings, so a changed UploadSite value takes
                            // effect without restarting the form.
                            Properties.Settings.Default.Reload();
                            // Process.Start on the configured value hands it to the shell, which
                            // opens a URL in the default browser.
                            process = Process.Start(Properties.Settings.Default.UploadSite);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Create the "Verzending" node based on the selected declarations and input form data.
        /// </summary>
        /// <param name="doc">The XmlDocument.</param>
        /// <returns>An XmlNode object.</returns>
        private XmlNode CreateVerzending(XmlDocument doc)
        {
            XmlNode newChild;
            // The node belongs to doc but is not attached here. ExportSelectedDeclarations appends
            // it under the root.
            XmlNode verzendingNode = doc.CreateNode(XmlNodeType.Element, "Verzending", string.Empty);

            // ValidateOK already requires a checked sending, so this throw only guards calls that
            // skip validation.
            DataRow[] drLookup = this.dtSending.Select("Checked = 1");
            if (drLookup.Length <= 0)
            {
                throw new Exception("There must be at least 1 declaration selected.");
            }

            // The header fields are appended in this order, and the written file keeps it.
            newChild = doc.CreateNode(XmlNodeType.Element, "v0002_inkomstenjaar", string.Empty);
            // The first checked row's year stands for all of them, since ValidateOK rejects mixed
            // years.
            newChild.InnerText = drLookup[0]["IncomeYear"].ToString();
            verzendingNode.AppendChild(newChild);

            newChild = doc.CreateNode(XmlNodeType.Element, "v0010_bestandtype", string.Empty);
            // These constant values are written on every export whatever the source files contain.
            newChild.InnerText = "BELCOTAX";
            verzendingNode.AppendChild(newChild);

            newChild = doc.CreateNode(XmlNodeType.Element, "v0011_aanmaakdatum", string.Empty);
            DateTime systemDate = System.DateTime.Today;
            // The date is built by hand rather than with culture formatting, so the output is the
            // same on any Windows locale. Day 5 and month 3 give "05-03-" followed by the
            // four-digit year.
            newChild.InnerText = systemDate.Day.ToString().PadLeft(2, '0') 
                + "-" + systemDate.Month.ToString().PadLeft(2, '0') 
                + "-" + systemDate.Year.ToString().PadLeft(4, '0');
            verzendingNode.AppendChild(newChild);

            newChild = doc.CreateNode(XmlNodeType.Element, "v0012_sequentieelnr", string.Empty);
            // The sequence number is always "1".
            newChild.InnerText = "1";
            verzendingNode.AppendChild(newChild);

            newChild = doc.CreateNode(XmlNodeType.Element, "v0013_hoofdkantoor", string.Empty);
            // Elements with no text are still written, as empty elements.
            verzendingNode.AppendChild(newChild);

            newChild = doc.CreateNode(XmlNodeType.Element, "v0014_naam", string.Empty);
            // Name, address, postcode, city, phone, fax and contact come from the editors as
            // shown, not from the source files.
            newChild.InnerText = this.txtName.Text;
            verzendingNode.AppendChild(newChild);

            newChild = doc.CreateNode(XmlNodeType.Element, "v0015_adres", string.Empty);
            newChild.InnerText = this.txtStreet.Text;
            verzendingNode.AppendChild(newChild);

            newChild = doc.CreateNode(XmlNodeType.Element, "v0016_postcode", string.Empty);
            newChild.InnerText = this.txtZipCode.Text;
            verzendingNode.AppendChild(newChild);

            newChild = doc.CreateNode(XmlNodeType.Element, "v0017_gemeente", string.Empty);
            newChild.InnerText = this.txtCity.Text;
            verzendingNode.AppendChild(newChild);

            newChild = doc.CreateNode(XmlNodeType.Element, "v0018_telefoonnummer", string.Empty);
            newChild.InnerText = this.txtPhone.Text;
            verzendingNode.AppendChild(newChild);

            newChild = doc.CreateNode(XmlNodeType.Element, "v0019_faxnummer", string.Empty);
            newChild.InnerText = this.txtFax.Text;
            verzendingNode.AppendChild(newChild);

            newChild = doc.CreateNode(XmlNodeType.Element, "v0020_identificatie", string.Empty);
            verzendingNode.AppendChild(newChild);

            newChild = doc.CreateNode(XmlNodeType.Element, "v0021_contactpersoon", string.Empty);
            newChild.InnerText = this.txtContactPerson.Text;
            verzendingNode.AppendChild(newChild);

            newChild = doc.CreateNode(XmlNodeType.Element, "v0022_taalcode", string.Empty);
            // ValidateOK has ruled out a null language, so ToString is safe to call here.
            newChild.InnerText = this.lkeLanguage.EditValue.ToString();
            verzendingNode.AppendChild(newChild);

            newChild = doc.CreateNode(XmlNodeType.Element, "v0023_emailadres", string.Empty);
            newChild.InnerText = this.txtEmail.Text;
            verzendingNode.AppendChild(newChild);

            newChild = doc.CreateNode(XmlNodeType.Element, "v0024_nationaalnr", string.Empty);
            // Dots from the formatted company number are stripped, so only digits are written.
            newChild.InnerText = this.txtCompanyNumber.EditValue.ToString().Replace(".", string.Empty);
            verzendingNode.AppendChild(newChild);

            newChild = doc.CreateNode(XmlNodeType.Element, "v0025_typeenvoi", string.Empty);
            // The send type is always "0".
            newChild.InnerText = "0";
            verzendingNode.AppendChild(newChild);

            newChild = doc.CreateNode(XmlNodeType.Element, "v0026_referte", string.Empty);
            verzendingNode.AppendChild(newChild);

            newChild = doc.CreateNode(XmlNodeType.Element, "v0027_postcodebuitenl", string.Empty);
            verzendingNode.AppendChild(newChild);

            newChild = doc.CreateNode(XmlNodeType.Element, "v0028_landwoonplaats", string.Empty);
            // The country is written as its NIS code, not its ISO code, with "0" for BE.
            newChild.InnerText = this.lkeCountry.EditValue.ToString();
            verzendingNode.AppendChild(newChild);

            newChild = doc.CreateNode(XmlNodeType.Element, "v0030_nationaalnummer", string.Empty);
            verzendingNode.AppendChild(newChild);

            // Filled only by CreateAangiften through its out parameters.
            long r9010;
            long r9011;
            long r9012;
            long r9013;

            // The Aangiften block has to be built before the r90xx elements, because
            // CreateAangiften is what computes their totals. Elements are written in the order
            // they are appended here.
            verzendingNode.AppendChild(this.CreateAangiften(doc, 
                out r9010, 
                out r9011, 
                out r9012, 
                out r9013));

            newChild = doc.CreateNode(XmlNodeType.Element, "r9002_inkomstenjaar", string.Empty);
            // Same year as v0002_inkomstenjaar, taken from the first checked row.
            newChild.InnerText = drLookup[0]["IncomeYear"].ToString();
            verzendingNode.AppendChild(newChild);

            newChild = doc.CreateNode(XmlNodeType.Element, "r9010_aantallogbestanden", string.Empty);
            // The count of exported declarations plus two, as computed in CreateAangiften.
            newChild.InnerText = r9010.ToString();
            verzendingNode.AppendChild(newChild);

            newChild = doc.CreateNode(XmlNodeType.Element, "r9011_totaalaantalrecords", string.Empty);
            // Sum of r8010 over the exported declarations plus two.
            newChild.InnerText = r9011.ToString();
            verzendingNode.AppendChild(newChild);

            newChild = doc.CreateNode(XmlNodeType.Element, "r9012_controletotaal", string.Empty);
            // Sum of r8011 over the exported declarations, with nothing added.
            newChild.InnerText = r9012.ToString();
            verzendingNode.AppendChild(newChild);

            newChild = doc.CreateNode(XmlNodeType.Element, "r9013_controletotaal", string.Empty);
            // Sum of r8012 over the exported declarations, with nothing added.
            newChild.InnerText = r9013.ToString();
            verzendingNode.AppendChild(newChild);

            newChild = doc.CreateNode(XmlNodeType.Element, "r9014_controletotaal", string.Empty);
            // Always written as "0", not computed.
            newChild.InnerText = "0";
            verzendingNode.AppendChild(newChild);

            return verzendingNode;
        }

        /// <summary>
        /// Create the "Aangiften" node based on the selected declarations.
        /// </summary>
        /// <param name="doc">The XmlDocument.</param>
        /// <param name="r9010">Totaal aantal aangiften (R 90 10)</param>
        /// <param name="r9011">Totaal aantal verwerkte vulsels en bestanden (R 90 11)</param>
        /// <param name="r9012">Controletotaal record (R90 12)</param>
        /// <param name="r9013">Controletotaal intern (R90 13)</param>
        /// <returns>An XmlNode object.</returns>
        private XmlNode CreateAangiften(XmlDocument doc,
            out long r9010,
            out long r9011,
            out long r9012,
            out long r9013)
        {
            // Created in the export document, so the imported copies can be appended to it.
            XmlNode aangiftenNode = doc.CreateNode(XmlNodeType.Element, "Aangiften", string.Empty);

            // Out parameters must be assigned before use. The sums start at zero.
            r9010 = 0;
            r9011 = 0;
            r9012 = 0;
            r9013 = 0;

            // Declarations are written sending by sending, in dtSending row order, and within each
            // file in document order.
            DataRow[] drLookup = this.dtSending.Select("Checked = 1");
            foreach (DataRow drCurrent in drLookup)
            {
                int sendingID = Convert.ToInt32(drCurrent["SendingID"]);
                // The sending's document is looked up by its boxed int ID. It is the same instance
                // FillTable loaded and filled with GUIDs.
                XmlDocument investigatingReturnsDoc = this.xmlDocuments[sendingID] as XmlDocument;

                // The path starts at the document root, so every Aangifte in the cached file is
                // exported, in document order.
                XmlNodeList xmlAangiftes = investigatingReturnsDoc.SelectNodes("//Verzendingen/Verzending/Aangiften/Aangifte");
                foreach (XmlNode xmlAangifte in xmlAangiftes)
                {
                    string divisionText = string.Empty;

                    XmlNode xmlGUID = xmlAangifte.SelectSingleNode("GUID");
                    // If no row has this GUID, the division is written as empty. Every Aangifte in
                    // a cached document has a GUID element because FillTable adds one, so xmlGUID
                    // is not null for documents loaded through FillTable.
                    DataRow[] drLookupGUID = this.dtDeclaration.Select("GUID = '" + xmlGUID.InnerText + "'");
                    if (drLookupGUID.Length != 0)
                    {
                        // Convert.ToString gives an empty string for a DBNull division.
                        divisionText = Convert.ToString(drLookupGUID[0]["Division"]);
                    }

                    // The edited Division is written into the cached source document itself, so
                    // the change persists across later exports in this session. a1007_division and
                    // r8007_division must exist in every Aangifte, or InnerText throws.
                    XmlNode xmlDivision = xmlAangifte.SelectSingleNode("a1007_division");
                    // The division is written to a1007 in the source node before it is copied, so
                    // the copy carries the edited value.
                    xmlDivision.InnerText = divisionText;

                    XmlNodeList xmlDivisions = xmlAangifte.SelectNodes("//f2007_division");
                    foreach (XmlNode xmlF2007Division in xmlDivisions)
                    {
                        xmlF2007Division.InnerText = divisionText;
                    }

                    xmlDivision = xmlAangifte.SelectSingleNode("r8007_division");
                    xmlDivision.InnerText = divisionText;

                    // A node from another XmlDocument cannot be appended directly, so a deep copy
                    // is imported into the export document.
                    XmlNode nodeCopy = doc.ImportNode(xmlAangifte, true);

                    // The GUID element exists only to link grid rows to cached nodes. It is
                    // stripped from the copy so it does not reach the exported file, but it stays
                    // in the cached source document for later exports.
                    XmlNode nodeToRemove = nodeCopy.SelectSingleNode("GUID");
                    if (nodeToRemove != null)
                    {
                        nodeCopy.RemoveChild(nodeToRemove);
                    }

                    // Declarations are appended in export order, sending by sending.
                    aangiftenNode.AppendChild(nodeCopy);

                    // Each declaration's r8010, r8011 and r8012 values must be present and parse
                    // as whole numbers. Otherwise SelectSingleNode returns null or long.Parse
                    // throws, and the export aborts.
                    r9010 += 1;
                    XmlNode nodeToCheck = xmlAangifte.SelectSingleNode("r8010_aantalrecords");
                    r9011 += long.Parse(nodeToCheck.InnerText);
                    nodeToCheck = xmlAangifte.SelectSingleNode("r8011_controletotaal");
                    r9012 += long.Parse(nodeToCheck.InnerText);
                    nodeToCheck = xmlAangifte.SelectSingleNode("r8012_controletotaal");
                    r9013 += long.Parse(nodeToCheck.InnerText);
                }
            }

            // Both totals get two more than the per-declaration sums. For example, three
            // declarations whose r8010 values are 10, 20 and 5 give r9010 = 5 and r9011 = 37.
            r9010 += 2;
            r9011 += 2;

            return aangiftenNode;
        }

        #endregion

        #region Events

        #region Buttons

        private void btnBrowse_Click(object sender, System.EventArgs e)
        {
            // The previous cursor is kept so it can be put back after loading.
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // The using block disposes the dialog once the files are read.
            using (OpenFileDialog fileDialog = new OpenFileDialog())
            {
                // Several files can be picked at once. Each is loaded in the order the dialog
                // returns them.
                fileDialog.Multiselect = true;
                fileDialog.RestoreDirectory = true;
                fileDialog.Filter = "xml files (*.xml)|*.xml";

                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    foreach (string xmlFile in fileDialog.FileNames)
                    {
                        // Files are added one by one with no duplicate check, so picking the same
                        // file twice lists it twice under different SendingIDs. A file that fails
                        // to load is reported, and the remaining files are still loaded.
                        try
                        {
                            this.FillTable(xmlFile);
                        }
                        catch (Exception ex) when (ex is NullReferenceException || ex is XmlException)
                        {
                            // Only NullReferenceException and XmlException reach this message. Any
                            // other exception, such as one from a file that cannot be opened,
                            // leaves the loop and the handler.
                            MessageBox.Show(xmlFile + System.Environment.NewLine + ex.Message, BelcotaxDeclarations.Properties.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    // Columns are fitted once after all selected files are loaded, not once per
                    // file.
                    this.gvwSendings.BestFitColumns();
                }
            }

            // Restored here only when loading completes without an unhandled exception.
            Cursor.Current = current;
        }

        private void btnCheckAll_Click(object sender, System.EventArgs e)
        {
            foreach (DataRow dr in this.dtSending.Rows)
            {
                // Each sending is checked, including ones whose sender data differ, in which case
                // the refresh below clears the sender fields.
                dr["Checked"] = true;
            }
            // After a bulk change the sender fields must be recomputed, because editing DataRows
            // directly does not raise the checkEdit event.
            this.UpdateDeclarerData();
        }

        private void btnUncheckAll_Click(object sender, System.EventArgs e)
        {
            foreach (DataRow dr in this.dtSending.Rows)
            {
                dr["Checked"] = false;
            }
            // With nothing checked, UpdateDeclarerData clears the sender fields and sets the
            // country back to the BE value.
            this.UpdateDeclarerData();
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // The wait cursor also covers the confirmation and save dialogs opened by the export.
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            string errorMessages = string.Empty;
            // Nothing is exported unless every check in ValidateOK passes; otherwise all messages
            // are shown together.
            if (this.ValidateOK(out errorMessages))
            {
                this.ExportSelectedDeclarations();
            }
            else
            {
                // The heading is put in front of the bullet list built by ValidateOK.
                errorMessages = BelcotaxDeclarations.Properties.Resources.PleaseCorrectErrors 
                    + System.Environment.NewLine 
                    + errorMessages;
                // The errors are only reported. The form stays open so they can be corrected.
                MessageBox.Show(errorMessages, 
                    BelcotaxDeclarations.Properties.Resources.ApplicationName, 
                    MessageBoxButtons.OK);
            }

            Cursor.Current = current;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Closing discards the loaded files and all division edits, because nothing is saved
            // except by the export.
            this.Close();
        }

        #endregion

        #region Textboxes

        /// <summary>
        /// Cancelling keeps focus in the field until the number passes ValidCompanyNumber. A null
        /// EditValue is not checked here.
        /// </summary>
        private void txtCompanyNumber_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.txtCompanyNumber.EditValue != null
                && !ValidCompanyNumber(this.txtCompanyNumber.EditValue.ToString()))
            {
                e.Cancel = true;
                // Selecting the whole text lets the user retype the number straight away.
                this.txtCompanyNumber.Select(0, this.txtCompanyNumber.Text.Length);
                this.dxErrorProvider.SetError(this.txtCompanyNumber, BelcotaxDeclarations.Properties.Resources.WrongCompanyNumber);
            }
        }

        /// <summary>
        /// NoAction suppresses the editor's own invalid-value handling, so only the dxErrorProvider
        /// message set in Validating is shown.
        /// </summary>
        private void txtCompanyNumber_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
        }

        /// <summary>
        /// The error icon is cleared only once validation has passed.
        /// </summary>
        private void txtCompanyNumber_Validated(object sender, System.EventArgs e)
        {
            this.dxErrorProvider.SetError(this.txtCompanyNumber, string.Empty);
        }

        #endregion

        #region Grids

        private void checkEdit_EditValueChanged(object sender, System.EventArgs e)
        {
            // Note: This prevents the Grid from navigating to the first cell.
            this.gvwSendings.CloseEditor();
            // UpdateCurrentRow commits the click to the DataRow. Without it the Checked filter in
            // UpdateDeclarerData would still see the old value.
            this.gvwSendings.UpdateCurrentRow();

            // Runs on every single check change, so the sender fields track the checked set.
            this.UpdateDeclarerData();
        }

        #endregion

        #endregion

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Boolean indicating true if managed resources should be disposed; otherwise false.</param>
        protected override void Dispose(bool disposing)
        {
            // The controls on the form are not in components. base.Dispose releases them through
            // the Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BelcotaxDeclarationsForm));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvwDeclarations = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDeclarationCompanyNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeclarationsDivision = new DevExpress.XtraGrid.Columns.GridColumn();
            this.txtDeclarationDivision = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colDeclarationsName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeclarationsAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeclarationsZipCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeclarationsCity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdDeclarations = new DevExpress.XtraGrid.GridControl();
            this.gvwSendings = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colChecked = new DevExpress.XtraGrid.Columns.GridColumn();
            this.checkEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colCompanyNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.companyNumberEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colIncomeYear = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colZipCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCountry = new DevExpress.XtraGrid.Columns.GridColumn();
            this.countryLookup = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colLanguage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.languageLookup = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colPhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colContactPerson = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmail = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grpSender = new DevExpress.XtraEditors.GroupControl();
            this.lkeLanguage = new DevExpress.XtraEditors.LookUpEdit();
            this.lblLanguage = new DevExpress.XtraEditors.LabelControl();
            this.txtFax = new DevExpress.XtraEditors.TextEdit();
            this.lblFax = new DevExpress.XtraEditors.LabelControl();
            this.txtZipCode = new DevExpress.XtraEditors.TextEdit();
            this.lblZipCode = new DevExpress.XtraEditors.LabelControl();
            this.lblCountry = new DevExpress.XtraEditors.LabelControl();
            this.lkeCountry = new DevExpress.XtraEditors.LookUpEdit();
            this.txtEmail = new DevExpress.XtraEditors.TextEdit();
            this.lblEmail = new DevExpress.XtraEditors.LabelControl();
            this.txtContactPerson = new DevExpress.XtraEditors.TextEdit();
            this.lblContactPerson = new DevExpress.XtraEditors.LabelControl();
            this.txtPhone = new DevExpress.XtraEditors.TextEdit();
            this.lblPhone = new DevExpress.XtraEditors.LabelControl();
            this.txtCity = new DevExpress.XtraEditors.TextEdit();
            this.lblCity = new DevExpress.XtraEditors.LabelControl();
            this.txtStreet = new DevExpress.XtraEditors.TextEdit();
            this.lblStreet = new DevExpress.XtraEditors.LabelControl();
            this.txtName = new DevExpress.XtraEditors.TextEdit();
            this.lblName = new DevExpress.XtraEditors.LabelControl();
            this.txtCompanyNumber = new DevExpress.XtraEditors.TextEdit();
            this.lblCompanyNumber = new DevExpress.XtraEditors.LabelControl();
            this.btnBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.btnCheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnUncheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.defaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.gridBand2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gridBand4 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            ((System.ComponentModel.ISupportInitialize)(this.gvwDeclarations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeclarationDivision)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDeclarations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvwSendings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyNumberEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.countryLookup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.languageLookup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSender)).BeginInit();
            this.grpSender.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lkeLanguage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtZipCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkeCountry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContactPerson.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStreet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // gvwDeclarations
            // 
            resources.ApplyResources(this.gvwDeclarations, "gvwDeclarations");
            this.gvwDeclarations.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDeclarationCompanyNumber,
            this.colDeclarationsDivision,
            this.colDeclarationsName,
            this.colDeclarationsAddress,
            this.colDeclarationsZipCode,
            this.colDeclarationsCity});
            this.gvwDeclarations.GridControl = this.grdDeclarations;
            this.gvwDeclarations.Name = "gvwDeclarations";
            this.gvwDeclarations.OptionsView.ShowGroupPanel = false;
            // 
            // colDeclarationCompanyNumber
            // 
            resources.ApplyResources(this.colDeclarationCompanyNumber, "colDeclarationCompanyNumber");
            this.colDeclarationCompanyNumber.FieldName = "CompanyNumber";
            this.colDeclarationCompanyNumber.Name = "colDeclarationCompanyNumber";
            this.colDeclarationCompanyNumber.OptionsColumn.ReadOnly = true;
            // 
            // colDeclarationsDivision
            // 
            resources.ApplyResources(this.colDeclarationsDivision, "colDeclarationsDivision");
            this.colDeclarationsDivision.ColumnEdit = this.txtDeclarationDivision;
            this.colDeclarationsDivision.FieldName = "Division";
            this.colDeclarationsDivision.Name = "colDeclarationsDivision";
            // 
            // txtDeclarationDivision
            // 
            resources.ApplyResources(this.txtDeclarationDivision, "txtDeclarationDivision");
            this.txtDeclarationDivision.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtDeclarationDivision.Mask.AutoComplete")));
            this.txtDeclarationDivision.Mask.BeepOnError = ((bool)(resources.GetObject("txtDeclarationDivision.Mask.BeepOnError")));
            this.txtDeclarationDivision.Mask.EditMask = resources.GetString("txtDeclarationDivision.Mask.EditMask");
            this.txtDeclarationDivision.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtDeclarationDivision.Mask.IgnoreMaskBlank")));
            this.txtDeclarationDivision.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtDeclarationDivision.Mask.MaskType")));
            this.txtDeclarationDivision.Mask.PlaceHolder = ((char)(resources.GetObject("txtDeclarationDivision.Mask.PlaceHolder")));
            this.txtDeclarationDivision.Mask.SaveLiteral = ((bool)(resources.GetObject("txtDeclarationDivision.Mask.SaveLiteral")));
            this.txtDeclarationDivision.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtDeclarationDivision.Mask.ShowPlaceHolders")));
            this.txtDeclarationDivision.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtDeclarationDivision.Mask.UseMaskAsDisplayFormat")));
            this.txtDeclarationDivision.Name = "txtDeclarationDivision";
            // 
            // colDeclarationsName
            // 
            resources.ApplyResources(this.colDeclarationsName, "colDeclarationsName");
            this.colDeclarationsName.FieldName = "Name";
            this.colDeclarationsName.Name = "colDeclarationsName";
            this.colDeclarationsName.OptionsColumn.ReadOnly = true;
            // 
            // colDeclarationsAddress
            // 
            resources.ApplyResources(this.colDeclarationsAddress, "colDeclarationsAddress");
            this.colDeclarationsAddress.FieldName = "Address";
            this.colDeclarationsAddress.Name = "colDeclarationsAddress";
            this.colDeclarationsAddress.OptionsColumn.ReadOnly = true;
            // 
            // colDeclarationsZipCode
            // 
            resources.ApplyResources(this.colDeclarationsZipCode, "colDeclarationsZipCode");
            this.colDeclarationsZipCode.FieldName = "ZipCode";
            this.colDeclarationsZipCode.Name = "colDeclarationsZipCode";
            this.colDeclarationsZipCode.OptionsColumn.ReadOnly = true;
            // 
            // colDeclarationsCity
            // 
            resources.ApplyResources(this.colDeclarationsCity, "colDeclarationsCity");
            this.colDeclarationsCity.FieldName = "City";
            this.colDeclarationsCity.Name = "colDeclarationsCity";
            this.colDeclarationsCity.OptionsColumn.ReadOnly = true;
            // 
            // grdDeclarations
            // 
            resources.ApplyResources(this.grdDeclarations, "grdDeclarations");
            // 
            // grdDeclarations.EmbeddedNavigator
            // 
            this.grdDeclarations.EmbeddedNavigator.AccessibleDescription = resources.GetString("grdDeclarations.EmbeddedNavigator.AccessibleDescription");
            this.grdDeclarations.EmbeddedNavigator.AccessibleName = resources.GetString("grdDeclarations.EmbeddedNavigator.AccessibleName");
            this.grdDeclarations.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("grdDeclarations.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.grdDeclarations.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grdDeclarations.EmbeddedNavigator.Anchor")));
            this.grdDeclarations.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grdDeclarations.EmbeddedNavigator.BackgroundImage")));
            this.grdDeclarations.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("grdDeclarations.EmbeddedNavigator.BackgroundImageLayout")));
            this.grdDeclarations.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grdDeclarations.EmbeddedNavigator.ImeMode")));
            this.grdDeclarations.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("grdDeclarations.EmbeddedNavigator.TextLocation")));
            this.grdDeclarations.EmbeddedNavigator.ToolTip = resources.GetString("grdDeclarations.EmbeddedNavigator.ToolTip");
            this.grdDeclarations.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("grdDeclarations.EmbeddedNavigator.ToolTipIconType")));
            this.grdDeclarations.EmbeddedNavigator.ToolTipTitle = resources.GetString("grdDeclarations.EmbeddedNavigator.ToolTipTitle");
            gridLevelNode1.LevelTemplate = this.gvwDeclarations;
            gridLevelNode1.RelationName = "Declarations";
            this.grdDeclarations.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.grdDeclarations.MainView = this.gvwSendings;
            this.grdDeclarations.Name = "grdDeclarations";
            this.grdDeclarations.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.checkEdit,
            this.companyNumberEdit,
            this.countryLookup,
            this.languageLookup,
            this.txtDeclarationDivision});
            this.grdDeclarations.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvwSendings,
            this.gvwDeclarations});
            // 
            // gvwSendings
            // 
            resources.ApplyResources(this.gvwSendings, "gvwSendings");
            this.gvwSendings.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colChecked,
            this.colCompanyNumber,
            this.colIncomeYear,
            this.colName,
            this.colAddress,
            this.colZipCode,
            this.colCity,
            this.colCountry,
            this.colLanguage,
            this.colPhone,
            this.colFax,
            this.colContactPerson,
            this.colEmail});
            this.gvwSendings.GridControl = this.grdDeclarations;
            this.gvwSendings.Name = "gvwSendings";
            this.gvwSendings.OptionsDetail.AllowZoomDetail = false;
            this.gvwSendings.OptionsDetail.ShowDetailTabs = false;
            this.gvwSendings.OptionsView.ShowGroupPanel = false;
            // 
            // colChecked
            // 
            resources.ApplyResources(this.colChecked, "colChecked");
            this.colChecked.ColumnEdit = this.checkEdit;
            this.colChecked.FieldName = "Checked";
            this.colChecked.Name = "colChecked";
            this.colChecked.OptionsColumn.AllowMove = false;
            this.colChecked.OptionsColumn.AllowSize = false;
            this.colChecked.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem()});
            // 
            // checkEdit
            // 
            resources.ApplyResources(this.checkEdit, "checkEdit");
            this.checkEdit.Name = "checkEdit";
            this.checkEdit.EditValueChanged += new System.EventHandler(this.checkEdit_EditValueChanged);
            // 
            // colCompanyNumber
            // 
            resources.ApplyResources(this.colCompanyNumber, "colCompanyNumber");
            this.colCompanyNumber.ColumnEdit = this.companyNumberEdit;
            this.colCompanyNumber.FieldName = "CompanyNumber";
            this.colCompanyNumber.Name = "colCompanyNumber";
            this.colCompanyNumber.OptionsColumn.ReadOnly = true;
            // 
            // companyNumberEdit
            // 
            resources.ApplyResources(this.companyNumberEdit, "companyNumberEdit");
            this.companyNumberEdit.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("companyNumberEdit.Mask.AutoComplete")));
            this.companyNumberEdit.Mask.BeepOnError = ((bool)(resources.GetObject("companyNumberEdit.Mask.BeepOnError")));
            this.companyNumberEdit.Mask.EditMask = resources.GetString("companyNumberEdit.Mask.EditMask");
            this.companyNumberEdit.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("companyNumberEdit.Mask.IgnoreMaskBlank")));
            this.companyNumberEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("companyNumberEdit.Mask.MaskType")));
            this.companyNumberEdit.Mask.PlaceHolder = ((char)(resources.GetObject("companyNumberEdit.Mask.PlaceHolder")));
            this.companyNumberEdit.Mask.SaveLiteral = ((bool)(resources.GetObject("companyNumberEdit.Mask.SaveLiteral")));
            this.companyNumberEdit.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("companyNumberEdit.Mask.ShowPlaceHolders")));
            this.companyNumberEdit.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("companyNumberEdit.Mask.UseMaskAsDisplayFormat")));
            this.companyNumberEdit.Name = "companyNumberEdit";
            // 
            // colIncomeYear
            // 
            resources.ApplyResources(this.colIncomeYear, "colIncomeYear");
            this.colIncomeYear.FieldName = "IncomeYear";
            this.colIncomeYear.Name = "colIncomeYear";
            this.colIncomeYear.OptionsColumn.ReadOnly = true;
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.ReadOnly = true;
            // 
            // colAddress
            // 
            resources.ApplyResources(this.colAddress, "colAddress");
            this.colAddress.FieldName = "Address";
            this.colAddress.Name = "colAddress";
            this.colAddress.OptionsColumn.ReadOnly = true;
            // 
            // colZipCode
            // 
            resources.ApplyResources(this.colZipCode, "colZipCode");
            this.colZipCode.FieldName = "ZipCode";
            this.colZipCode.Name = "colZipCode";
            this.colZipCode.OptionsColumn.ReadOnly = true;
            // 
            // colCity
            // 
            resources.ApplyResources(this.colCity, "colCity");
            this.colCity.FieldName = "City";
            this.colCity.Name = "colCity";
            this.colCity.OptionsColumn.ReadOnly = true;
            // 
            // colCountry
            // 
            resources.ApplyResources(this.colCountry, "colCountry");
            this.colCountry.ColumnEdit = this.countryLookup;
            this.colCountry.FieldName = "Country";
            this.colCountry.Name = "colCountry";
            this.colCountry.OptionsColumn.ReadOnly = true;
            // 
            // countryLookup
            // 
            resources.ApplyResources(this.countryLookup, "countryLookup");
            this.countryLookup.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("countryLookup.Buttons"))))});
            this.countryLookup.DisplayMember = "ISO";
            this.countryLookup.Name = "countryLookup";
            this.countryLookup.ShowHeader = false;
            this.countryLookup.ValueMember = "NIS";
            // 
            // colLanguage
            // 
            resources.ApplyResources(this.colLanguage, "colLanguage");
            this.colLanguage.ColumnEdit = this.languageLookup;
            this.colLanguage.FieldName = "Language";
            this.colLanguage.Name = "colLanguage";
            this.colLanguage.OptionsColumn.ReadOnly = true;
            // 
            // languageLookup
            // 
            resources.ApplyResources(this.languageLookup, "languageLookup");
            this.languageLookup.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("languageLookup.Buttons"))))});
            this.languageLookup.DisplayMember = "Language";
            this.languageLookup.Name = "languageLookup";
            this.languageLookup.ValueMember = "Code";
            // 
            // colPhone
            // 
            resources.ApplyResources(this.colPhone, "colPhone");
            this.colPhone.FieldName = "Phone";
            this.colPhone.Name = "colPhone";
            this.colPhone.OptionsColumn.ReadOnly = true;
            // 
            // colFax
            // 
            resources.ApplyResources(this.colFax, "colFax");
            this.colFax.FieldName = "Fax";
            this.colFax.Name = "colFax";
            this.colFax.OptionsColumn.ReadOnly = true;
            // 
            // colContactPerson
            // 
            resources.ApplyResources(this.colContactPerson, "colContactPerson");
            this.colContactPerson.FieldName = "ContactPerson";
            this.colContactPerson.Name = "colContactPerson";
            this.colContactPerson.OptionsColumn.ReadOnly = true;
            // 
            // colEmail
            // 
            resources.ApplyResources(this.colEmail, "colEmail");
            this.colEmail.FieldName = "Email";
            this.colEmail.Name = "colEmail";
            this.colEmail.OptionsColumn.ReadOnly = true;
            // 
            // grpSender
            // 
            resources.ApplyResources(this.grpSender, "grpSender");
            this.grpSender.Controls.Add(this.lkeLanguage);
            this.grpSender.Controls.Add(this.lblLanguage);
            this.grpSender.Controls.Add(this.txtFax);
            this.grpSender.Controls.Add(this.lblFax);
            this.grpSender.Controls.Add(this.txtZipCode);
            this.grpSender.Controls.Add(this.lblZipCode);
            this.grpSender.Controls.Add(this.lblCountry);
            this.grpSender.Controls.Add(this.lkeCountry);
            this.grpSender.Controls.Add(this.txtEmail);
            this.grpSender.Controls.Add(this.lblEmail);
            this.grpSender.Controls.Add(this.txtContactPerson);
            this.grpSender.Controls.Add(this.lblContactPerson);
            this.grpSender.Controls.Add(this.txtPhone);
            this.grpSender.Controls.Add(this.lblPhone);
            this.grpSender.Controls.Add(this.txtCity);
            this.grpSender.Controls.Add(this.lblCity);
            this.grpSender.Controls.Add(this.txtStreet);
            this.grpSender.Controls.Add(this.lblStreet);
            this.grpSender.Controls.Add(this.txtName);
            this.grpSender.Controls.Add(this.lblName);
            this.grpSender.Controls.Add(this.txtCompanyNumber);
            this.grpSender.Controls.Add(this.lblCompanyNumber);
            this.grpSender.Name = "grpSender";
            // 
            // lkeLanguage
            // 
            resources.ApplyResources(this.lkeLanguage, "lkeLanguage");
            this.lkeLanguage.Name = "lkeLanguage";
            this.lkeLanguage.Properties.AccessibleDescription = resources.GetString("lkeLanguage.Properties.AccessibleDescription");
            this.lkeLanguage.Properties.AccessibleName = resources.GetString("lkeLanguage.Properties.AccessibleName");
            this.lkeLanguage.Properties.AutoHeight = ((bool)(resources.GetObject("lkeLanguage.Properties.AutoHeight")));
            this.lkeLanguage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkeLanguage.Properties.Buttons"))))});
            this.lkeLanguage.Properties.DisplayMember = "Language";
            this.lkeLanguage.Properties.NullText = resources.GetString("lkeLanguage.Properties.NullText");
            this.lkeLanguage.Properties.NullValuePrompt = resources.GetString("lkeLanguage.Properties.NullValuePrompt");
            this.lkeLanguage.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lkeLanguage.Properties.NullValuePromptShowForEmptyValue")));
            this.lkeLanguage.Properties.ShowHeader = false;
            this.lkeLanguage.Properties.ValueMember = "Code";
            // 
            // lblLanguage
            // 
            resources.ApplyResources(this.lblLanguage, "lblLanguage");
            this.lblLanguage.Name = "lblLanguage";
            // 
            // txtFax
            // 
            resources.ApplyResources(this.txtFax, "txtFax");
            this.txtFax.Name = "txtFax";
            this.txtFax.Properties.AccessibleDescription = resources.GetString("txtFax.Properties.AccessibleDescription");
            this.txtFax.Properties.AccessibleName = resources.GetString("txtFax.Properties.AccessibleName");
            this.txtFax.Properties.AutoHeight = ((bool)(resources.GetObject("txtFax.Properties.AutoHeight")));
            this.txtFax.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtFax.Properties.Mask.AutoComplete")));
            this.txtFax.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtFax.Properties.Mask.BeepOnError")));
            this.txtFax.Properties.Mask.EditMask = resources.GetString("txtFax.Properties.Mask.EditMask");
            this.txtFax.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtFax.Properties.Mask.IgnoreMaskBlank")));
            this.txtFax.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtFax.Properties.Mask.MaskType")));
            this.txtFax.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtFax.Properties.Mask.PlaceHolder")));
            this.txtFax.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtFax.Properties.Mask.SaveLiteral")));
            this.txtFax.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtFax.Properties.Mask.ShowPlaceHolders")));
            this.txtFax.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtFax.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtFax.Properties.MaxLength = 12;
            this.txtFax.Properties.NullValuePrompt = resources.GetString("txtFax.Properties.NullValuePrompt");
            this.txtFax.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtFax.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblFax
            // 
            resources.ApplyResources(this.lblFax, "lblFax");
            this.lblFax.Name = "lblFax";
            // 
            // txtZipCode
            // 
            resources.ApplyResources(this.txtZipCode, "txtZipCode");
            this.txtZipCode.Name = "txtZipCode";
            this.txtZipCode.Properties.AccessibleDescription = resources.GetString("txtZipCode.Properties.AccessibleDescription");
            this.txtZipCode.Properties.AccessibleName = resources.GetString("txtZipCode.Properties.AccessibleName");
            this.txtZipCode.Properties.AutoHeight = ((bool)(resources.GetObject("txtZipCode.Properties.AutoHeight")));
            this.txtZipCode.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtZipCode.Properties.Mask.AutoComplete")));
            this.txtZipCode.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtZipCode.Properties.Mask.BeepOnError")));
            this.txtZipCode.Properties.Mask.EditMask = resources.GetString("txtZipCode.Properties.Mask.EditMask");
            this.txtZipCode.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtZipCode.Properties.Mask.IgnoreMaskBlank")));
            this.txtZipCode.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtZipCode.Properties.Mask.MaskType")));
            this.txtZipCode.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtZipCode.Properties.Mask.PlaceHolder")));
            this.txtZipCode.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtZipCode.Properties.Mask.SaveLiteral")));
            this.txtZipCode.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtZipCode.Properties.Mask.ShowPlaceHolders")));
            this.txtZipCode.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtZipCode.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtZipCode.Properties.NullValuePrompt = resources.GetString("txtZipCode.Properties.NullValuePrompt");
            this.txtZipCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtZipCode.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblZipCode
            // 
            resources.ApplyResources(this.lblZipCode, "lblZipCode");
            this.lblZipCode.Name = "lblZipCode";
            // 
            // lblCountry
            // 
            resources.ApplyResources(this.lblCountry, "lblCountry");
            this.lblCountry.Name = "lblCountry";
            // 
            // lkeCountry
            // 
            resources.ApplyResources(this.lkeCountry, "lkeCountry");
            this.lkeCountry.Name = "lkeCountry";
            this.lkeCountry.Properties.AccessibleDescription = resources.GetString("lkeCountry.Properties.AccessibleDescription");
            this.lkeCountry.Properties.AccessibleName = resources.GetString("lkeCountry.Properties.AccessibleName");
            this.lkeCountry.Properties.AutoHeight = ((bool)(resources.GetObject("lkeCountry.Properties.AutoHeight")));
            this.lkeCountry.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkeCountry.Properties.Buttons"))))});
            this.lkeCountry.Properties.DisplayMember = "ISO";
            this.lkeCountry.Properties.NullText = resources.GetString("lkeCountry.Properties.NullText");
            this.lkeCountry.Properties.NullValuePrompt = resources.GetString("lkeCountry.Properties.NullValuePrompt");
            this.lkeCountry.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lkeCountry.Properties.NullValuePromptShowForEmptyValue")));
            this.lkeCountry.Properties.ShowHeader = false;
            this.lkeCountry.Properties.ValueMember = "NIS";
            // 
            // txtEmail
            // 
            resources.ApplyResources(this.txtEmail, "txtEmail");
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Properties.AccessibleDescription = resources.GetString("txtEmail.Properties.AccessibleDescription");
            this.txtEmail.Properties.AccessibleName = resources.GetString("txtEmail.Properties.AccessibleName");
            this.txtEmail.Properties.AutoHeight = ((bool)(resources.GetObject("txtEmail.Properties.AutoHeight")));
            this.txtEmail.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtEmail.Properties.Mask.AutoComplete")));
            this.txtEmail.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtEmail.Properties.Mask.BeepOnError")));
            this.txtEmail.Properties.Mask.EditMask = resources.GetString("txtEmail.Properties.Mask.EditMask");
            this.txtEmail.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtEmail.Properties.Mask.IgnoreMaskBlank")));
            this.txtEmail.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtEmail.Properties.Mask.MaskType")));
            this.txtEmail.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtEmail.Properties.Mask.PlaceHolder")));
            this.txtEmail.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtEmail.Properties.Mask.SaveLiteral")));
            this.txtEmail.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtEmail.Properties.Mask.ShowPlaceHolders")));
            this.txtEmail.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtEmail.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtEmail.Properties.MaxLength = 44;
            this.txtEmail.Properties.NullValuePrompt = resources.GetString("txtEmail.Properties.NullValuePrompt");
            this.txtEmail.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtEmail.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblEmail
            // 
            resources.ApplyResources(this.lblEmail, "lblEmail");
            this.lblEmail.Name = "lblEmail";
            // 
            // txtContactPerson
            // 
            resources.ApplyResources(this.txtContactPerson, "txtContactPerson");
            this.txtContactPerson.Name = "txtContactPerson";
            this.txtContactPerson.Properties.AccessibleDescription = resources.GetString("txtContactPerson.Properties.AccessibleDescription");
            this.txtContactPerson.Properties.AccessibleName = resources.GetString("txtContactPerson.Properties.AccessibleName");
            this.txtContactPerson.Properties.AutoHeight = ((bool)(resources.GetObject("txtContactPerson.Properties.AutoHeight")));
            this.txtContactPerson.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtContactPerson.Properties.Mask.AutoComplete")));
            this.txtContactPerson.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtContactPerson.Properties.Mask.BeepOnError")));
            this.txtContactPerson.Properties.Mask.EditMask = resources.GetString("txtContactPerson.Properties.Mask.EditMask");
            this.txtContactPerson.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtContactPerson.Properties.Mask.IgnoreMaskBlank")));
            this.txtContactPerson.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtContactPerson.Properties.Mask.MaskType")));
            this.txtContactPerson.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtContactPerson.Properties.Mask.PlaceHolder")));
            this.txtContactPerson.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtContactPerson.Properties.Mask.SaveLiteral")));
            this.txtContactPerson.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtContactPerson.Properties.Mask.ShowPlaceHolders")));
            this.txtContactPerson.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtContactPerson.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtContactPerson.Properties.MaxLength = 34;
            this.txtContactPerson.Properties.NullValuePrompt = resources.GetString("txtContactPerson.Properties.NullValuePrompt");
            this.txtContactPerson.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtContactPerson.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblContactPerson
            // 
            resources.ApplyResources(this.lblContactPerson, "lblContactPerson");
            this.lblContactPerson.Name = "lblContactPerson";
            // 
            // txtPhone
            // 
            resources.ApplyResources(this.txtPhone, "txtPhone");
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Properties.AccessibleDescription = resources.GetString("txtPhone.Properties.AccessibleDescription");
            this.txtPhone.Properties.AccessibleName = resources.GetString("txtPhone.Properties.AccessibleName");
            this.txtPhone.Properties.AutoHeight = ((bool)(resources.GetObject("txtPhone.Properties.AutoHeight")));
            this.txtPhone.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtPhone.Properties.Mask.AutoComplete")));
            this.txtPhone.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtPhone.Properties.Mask.BeepOnError")));
            this.txtPhone.Properties.Mask.EditMask = resources.GetString("txtPhone.Properties.Mask.EditMask");
            this.txtPhone.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtPhone.Properties.Mask.IgnoreMaskBlank")));
            this.txtPhone.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtPhone.Properties.Mask.MaskType")));
            this.txtPhone.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtPhone.Properties.Mask.PlaceHolder")));
            this.txtPhone.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtPhone.Properties.Mask.SaveLiteral")));
            this.txtPhone.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtPhone.Properties.Mask.ShowPlaceHolders")));
            this.txtPhone.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtPhone.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtPhone.Properties.MaxLength = 12;
            this.txtPhone.Properties.NullValuePrompt = resources.GetString("txtPhone.Properties.NullValuePrompt");
            this.txtPhone.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtPhone.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblPhone
            // 
            resources.ApplyResources(this.lblPhone, "lblPhone");
            this.lblPhone.Name = "lblPhone";
            // 
            // txtCity
            // 
            resources.ApplyResources(this.txtCity, "txtCity");
            this.txtCity.Name = "txtCity";
            this.txtCity.Properties.AccessibleDescription = resources.GetString("txtCity.Properties.AccessibleDescription");
            this.txtCity.Properties.AccessibleName = resources.GetString("txtCity.Properties.AccessibleName");
            this.txtCity.Properties.AutoHeight = ((bool)(resources.GetObject("txtCity.Properties.AutoHeight")));
            this.txtCity.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtCity.Properties.Mask.AutoComplete")));
            this.txtCity.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtCity.Properties.Mask.BeepOnError")));
            this.txtCity.Properties.Mask.EditMask = resources.GetString("txtCity.Properties.Mask.EditMask");
            this.txtCity.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtCity.Properties.Mask.IgnoreMaskBlank")));
            this.txtCity.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtCity.Properties.Mask.MaskType")));
            this.txtCity.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtCity.Properties.Mask.PlaceHolder")));
            this.txtCity.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtCity.Properties.Mask.SaveLiteral")));
            this.txtCity.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtCity.Properties.Mask.ShowPlaceHolders")));
            this.txtCity.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtCity.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtCity.Properties.NullValuePrompt = resources.GetString("txtCity.Properties.NullValuePrompt");
            this.txtCity.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtCity.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblCity
            // 
            resources.ApplyResources(this.lblCity, "lblCity");
            this.lblCity.Name = "lblCity";
            // 
            // txtStreet
            // 
            resources.ApplyResources(this.txtStreet, "txtStreet");
            this.txtStreet.Name = "txtStreet";
            this.txtStreet.Properties.AccessibleDescription = resources.GetString("txtStreet.Properties.AccessibleDescription");
            this.txtStreet.Properties.AccessibleName = resources.GetString("txtStreet.Properties.AccessibleName");
            this.txtStreet.Properties.AutoHeight = ((bool)(resources.GetObject("txtStreet.Properties.AutoHeight")));
            this.txtStreet.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtStreet.Properties.Mask.AutoComplete")));
            this.txtStreet.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtStreet.Properties.Mask.BeepOnError")));
            this.txtStreet.Properties.Mask.EditMask = resources.GetString("txtStreet.Properties.Mask.EditMask");
            this.txtStreet.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtStreet.Properties.Mask.IgnoreMaskBlank")));
            this.txtStreet.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtStreet.Properties.Mask.MaskType")));
            this.txtStreet.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtStreet.Properties.Mask.PlaceHolder")));
            this.txtStreet.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtStreet.Properties.Mask.SaveLiteral")));
            this.txtStreet.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtStreet.Properties.Mask.ShowPlaceHolders")));
            this.txtStreet.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtStreet.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtStreet.Properties.NullValuePrompt = resources.GetString("txtStreet.Properties.NullValuePrompt");
            this.txtStreet.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtStreet.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblStreet
            // 
            resources.ApplyResources(this.lblStreet, "lblStreet");
            this.lblStreet.Name = "lblStreet";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            this.txtName.Properties.AccessibleDescription = resources.GetString("txtName.Properties.AccessibleDescription");
            this.txtName.Properties.AccessibleName = resources.GetString("txtName.Properties.AccessibleName");
            this.txtName.Properties.AutoHeight = ((bool)(resources.GetObject("txtName.Properties.AutoHeight")));
            this.txtName.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtName.Properties.Mask.AutoComplete")));
            this.txtName.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtName.Properties.Mask.BeepOnError")));
            this.txtName.Properties.Mask.EditMask = resources.GetString("txtName.Properties.Mask.EditMask");
            this.txtName.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtName.Properties.Mask.IgnoreMaskBlank")));
            this.txtName.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtName.Properties.Mask.MaskType")));
            this.txtName.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtName.Properties.Mask.PlaceHolder")));
            this.txtName.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtName.Properties.Mask.SaveLiteral")));
            this.txtName.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtName.Properties.Mask.ShowPlaceHolders")));
            this.txtName.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtName.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtName.Properties.NullValuePrompt = resources.GetString("txtName.Properties.NullValuePrompt");
            this.txtName.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtName.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // txtCompanyNumber
            // 
            resources.ApplyResources(this.txtCompanyNumber, "txtCompanyNumber");
            this.txtCompanyNumber.Name = "txtCompanyNumber";
            this.txtCompanyNumber.Properties.AccessibleDescription = resources.GetString("txtCompanyNumber.Properties.AccessibleDescription");
            this.txtCompanyNumber.Properties.AccessibleName = resources.GetString("txtCompanyNumber.Properties.AccessibleName");
            this.txtCompanyNumber.Properties.AutoHeight = ((bool)(resources.GetObject("txtCompanyNumber.Properties.AutoHeight")));
            this.txtCompanyNumber.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtCompanyNumber.Properties.Mask.AutoComplete")));
            this.txtCompanyNumber.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtCompanyNumber.Properties.Mask.BeepOnError")));
            this.txtCompanyNumber.Properties.Mask.EditMask = resources.GetString("txtCompanyNumber.Properties.Mask.EditMask");
            this.txtCompanyNumber.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtCompanyNumber.Properties.Mask.IgnoreMaskBlank")));
            this.txtCompanyNumber.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtCompanyNumber.Properties.Mask.MaskType")));
            this.txtCompanyNumber.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtCompanyNumber.Properties.Mask.PlaceHolder")));
            this.txtCompanyNumber.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtCompanyNumber.Properties.Mask.SaveLiteral")));
            this.txtCompanyNumber.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtCompanyNumber.Properties.Mask.ShowPlaceHolders")));
            this.txtCompanyNumber.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtCompanyNumber.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtCompanyNumber.Properties.NullValuePrompt = resources.GetString("txtCompanyNumber.Properties.NullValuePrompt");
            this.txtCompanyNumber.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtCompanyNumber.Properties.NullValuePromptShowForEmptyValue")));
            this.txtCompanyNumber.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.txtCompanyNumber_InvalidValue);
            this.txtCompanyNumber.Validating += new System.ComponentModel.CancelEventHandler(this.txtCompanyNumber_Validating);
            this.txtCompanyNumber.Validated += new System.EventHandler(this.txtCompanyNumber_Validated);
            // 
            // lblCompanyNumber
            // 
            resources.ApplyResources(this.lblCompanyNumber, "lblCompanyNumber");
            this.lblCompanyNumber.Name = "lblCompanyNumber";
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnCheckAll
            // 
            resources.ApplyResources(this.btnCheckAll, "btnCheckAll");
            this.btnCheckAll.Name = "btnCheckAll";
            this.btnCheckAll.Click += new System.EventHandler(this.btnCheckAll_Click);
            // 
            // btnUncheckAll
            // 
            resources.ApplyResources(this.btnUncheckAll, "btnUncheckAll");
            this.btnUncheckAll.Name = "btnUncheckAll";
            this.btnUncheckAll.Click += new System.EventHandler(this.btnUncheckAll_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // defaultLookAndFeel
            // 
            this.defaultLookAndFeel.LookAndFeel.SkinName = "Caramel";
            // 
            // dxErrorProvider
            // 
            this.dxErrorProvider.ContainerControl = this;
            // 
            // gridBand2
            // 
            resources.ApplyResources(this.gridBand2, "gridBand2");
            // 
            // gridBand4
            // 
            resources.ApplyResources(this.gridBand4, "gridBand4");
            // 
            // BelcotaxDeclarationsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grdDeclarations);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnUncheckAll);
            this.Controls.Add(this.btnCheckAll);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.grpSender);
            this.Name = "BelcotaxDeclarationsForm";
            ((System.ComponentModel.ISupportInitialize)(this.gvwDeclarations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeclarationDivision)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDeclarations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvwSendings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyNumberEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.countryLookup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.languageLookup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSender)).EndInit();
            this.grpSender.ResumeLayout(false);
            this.grpSender.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lkeLanguage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtZipCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkeCountry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContactPerson.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStreet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
