/*
 * A Windows form that loads VatIntra XML declaration files into a grid, lets the user tick some of
 * them and merges the ticked ones into a single VatIntra document saved to disk. Each loaded file
 * becomes one row in dtGrid holding the company data of its AgentRepr/CompanyInfo block plus the
 * file path. Ticking rows refills the declarer fields, and they are filled only when every ticked
 * row carries identical company data. On OK the fields are validated, then a new document is
 * built: root attributes and AgentRepr come from the declarer fields, and the DeclarantList
 * elements are re-read from the stored paths and renumbered. After saving, the user may open the
 * upload address held in the application settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.Data;
using System.Text.RegularExpressions;
using System.Xml.XPath;
using VatIntraDeclarations.Properties;

namespace VatIntraDeclarations
{
    public class VatIntra_1_3_0_DeclarationsForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Container for designer-created components; Dispose releases it together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.GroupControl boxDeclarer;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel;
        private DevExpress.XtraEditors.SimpleButton btnBrowse;
        private DevExpress.XtraGrid.GridControl grdDeclarations;
        private DevExpress.XtraGrid.Views.Grid.GridView gvwDeclarations;
        private DevExpress.XtraGrid.Columns.GridColumn colChecked;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit checkEdit;
        private DevExpress.XtraGrid.Columns.GridColumn colVATNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress;
        private DevExpress.XtraGrid.Columns.GridColumn colCity;
        private DevExpress.XtraGrid.Columns.GridColumn colCountry;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit VATNumberEdit;
        private DevExpress.XtraEditors.TextEdit txtCity;
        private DevExpress.XtraEditors.LabelControl lblCity;
        private DevExpress.XtraEditors.TextEdit txtStreet;
        private DevExpress.XtraEditors.LabelControl lblStreet;
        private DevExpress.XtraEditors.TextEdit txtName;
        private DevExpress.XtraEditors.LabelControl lblName;
        private DevExpress.XtraEditors.TextEdit txtVATNumber;
        private DevExpress.XtraEditors.LabelControl lblVATNumber;
        private DevExpress.XtraEditors.LabelControl lblCountry;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnUncheckAll;
        private DevExpress.XtraEditors.SimpleButton btnCheckAll;
        private DevExpress.XtraEditors.ComboBoxEdit cmbCountry;
        /// <summary>
        /// Backing table for the grid, built by PrepareDataTable in the constructor; it is the
        /// shared state read by UpdateDeclarerData, ValidateOK and CreateDeclarantList.
        /// </summary>
        private System.Data.DataTable dtGrid;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout, texts, masks and the country list come from the form's resource file, so they
        /// are not visible here; this method also wires every event handler the form uses.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VatIntra_1_3_0_DeclarationsForm));
            this.boxDeclarer = new DevExpress.XtraEditors.GroupControl();
            this.cmbCountry = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblCountry = new DevExpress.XtraEditors.LabelControl();
            this.txtCity = new DevExpress.XtraEditors.TextEdit();
            this.lblCity = new DevExpress.XtraEditors.LabelControl();
            this.txtStreet = new DevExpress.XtraEditors.TextEdit();
            this.lblStreet = new DevExpress.XtraEditors.LabelControl();
            this.txtName = new DevExpress.XtraEditors.TextEdit();
            this.lblName = new DevExpress.XtraEditors.LabelControl();
            this.txtVATNumber = new DevExpress.XtraEditors.TextEdit();
            this.lblVATNumber = new DevExpress.XtraEditors.LabelControl();
            this.defaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel();
            this.btnBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.grdDeclarations = new DevExpress.XtraGrid.GridControl();
            this.gvwDeclarations = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colChecked = new DevExpress.XtraGrid.Columns.GridColumn();
            this.checkEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colVATNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.VATNumberEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCountry = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();
            this.btnCheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnUncheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.boxDeclarer)).BeginInit();
            this.boxDeclarer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCountry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStreet.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVATNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDeclarations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvwDeclarations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VATNumberEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // boxDeclarer
            // 
            resources.ApplyResources(this.boxDeclarer, "boxDeclarer");
            this.boxDeclarer.Controls.Add(this.cmbCountry);
            this.boxDeclarer.Controls.Add(this.lblCountry);
            this.boxDeclarer.Controls.Add(this.txtCity);
            this.boxDeclarer.Controls.Add(this.lblCity);
            this.boxDeclarer.Controls.Add(this.txtStreet);
            this.boxDeclarer.Controls.Add(this.lblStreet);
            this.boxDeclarer.Controls.Add(this.txtName);
            this.boxDeclarer.Controls.Add(this.lblName);
            this.boxDeclarer.Controls.Add(this.txtVATNumber);
            this.boxDeclarer.Controls.Add(this.lblVATNumber);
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
            // lblCountry
            // 
            resources.ApplyResources(this.lblCountry, "lblCountry");
            this.lblCountry.Name = "lblCountry";
            // 
            // txtCity
            // 
            resources.ApplyResources(this.txtCity, "txtCity");
            this.txtCity.Name = "txtCity";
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
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // txtVATNumber
            // 
            resources.ApplyResources(this.txtVATNumber, "txtVATNumber");
            this.txtVATNumber.Name = "txtVATNumber";
            this.txtVATNumber.Properties.Mask.EditMask = resources.GetString("txtVATNumber.Properties.Mask.EditMask");
            this.txtVATNumber.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtVATNumber.Properties.Mask.MaskType")));
            this.txtVATNumber.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.txtVATNumber_InvalidValue);
            this.txtVATNumber.Validating += new System.ComponentModel.CancelEventHandler(this.txtVATNumber_Validating);
            this.txtVATNumber.Validated += new System.EventHandler(this.txtVATNumber_Validated);
            // 
            // lblVATNumber
            // 
            resources.ApplyResources(this.lblVATNumber, "lblVATNumber");
            this.lblVATNumber.Name = "lblVATNumber";
            // 
            // defaultLookAndFeel
            // 
            this.defaultLookAndFeel.LookAndFeel.SkinName = "Caramel";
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
            this.checkEdit,
            this.VATNumberEdit});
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
            this.colCity,
            this.colCountry});
            this.gvwDeclarations.GridControl = this.grdDeclarations;
            this.gvwDeclarations.Name = "gvwDeclarations";
            this.gvwDeclarations.OptionsView.ShowGroupPanel = false;
            this.gvwDeclarations.OptionsView.ShowIndicator = false;
            // 
            // colChecked
            // 
            this.colChecked.ColumnEdit = this.checkEdit;
            this.colChecked.FieldName = "CHECKED";
            this.colChecked.Name = "colChecked";
            resources.ApplyResources(this.colChecked, "colChecked");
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
            this.colVATNumber.ColumnEdit = this.VATNumberEdit;
            this.colVATNumber.FieldName = "VATNUMBER";
            this.colVATNumber.Name = "colVATNumber";
            this.colVATNumber.OptionsColumn.AllowEdit = false;
            this.colVATNumber.OptionsColumn.AllowFocus = false;
            this.colVATNumber.OptionsColumn.ReadOnly = true;
            // 
            // VATNumberEdit
            // 
            resources.ApplyResources(this.VATNumberEdit, "VATNumberEdit");
            this.VATNumberEdit.Mask.EditMask = resources.GetString("VATNumberEdit.Mask.EditMask");
            this.VATNumberEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("VATNumberEdit.Mask.MaskType")));
            this.VATNumberEdit.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("VATNumberEdit.Mask.UseMaskAsDisplayFormat")));
            this.VATNumberEdit.Name = "VATNumberEdit";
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
            this.colCountry.OptionsColumn.AllowEdit = false;
            this.colCountry.OptionsColumn.AllowFocus = false;
            this.colCountry.OptionsColumn.ReadOnly = true;
            // 
            // dxErrorProvider
            // 
            this.dxErrorProvider.ContainerControl = this;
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
            // VatIntra_1_3_0_DeclarationsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnUncheckAll);
            this.Controls.Add(this.btnCheckAll);
            this.Controls.Add(this.grdDeclarations);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.boxDeclarer);
            this.Name = "VatIntra_1_3_0_DeclarationsForm";
            ((System.ComponentModel.ISupportInitialize)(this.boxDeclarer)).EndInit();
            this.boxDeclarer.ResumeLayout(false);
            this.boxDeclarer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCountry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtStreet.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVATNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdDeclarations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvwDeclarations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VATNumberEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        public VatIntra_1_3_0_DeclarationsForm()
        {
            InitializeComponent();

            this.Text = Resources.ApplicationName;

            dtGrid = new System.Data.DataTable();
            // The columns must exist before the table is bound on the next line, so that the grid
            // columns can match their FieldName values against them.
            PrepareDataTable();

            grdDeclarations.DataSource = dtGrid;
        }

        private void PrepareDataTable()
        {
            // Column names must match the FieldName of the grid columns exactly. FILENAME has no
            // grid column: it keeps the source path so the file can be reloaded at export time.
            dtGrid.Columns.Add("CHECKED", typeof (Boolean));
            dtGrid.Columns.Add("VATNUMBER", typeof (String));
            dtGrid.Columns.Add("NAME", typeof(String));
            dtGrid.Columns.Add("ADDRESS", typeof(String));
            dtGrid.Columns.Add("CITY", typeof(String));
            dtGrid.Columns.Add("COUNTRY", typeof(String));
            dtGrid.Columns.Add("FILENAME", typeof(String));
        }

        /// <summary>
        /// Reads the five CompanyInfo values of one declaration file into a new row. If any element
        /// is missing, SelectSingleNode returns null and reading InnerText throws
        /// NullReferenceException, which btnBrowse_Click catches. The row is only added at the end,
        /// so a failing file leaves no partial row.
        /// </summary>
        private void FillTable(String xmlfilename)
        {
            DataRow row = dtGrid.NewRow();

            XmlDocument doc = new XmlDocument();
            // A null resolver stops the loader from fetching external resources such as a DTD
            // referenced by the file.
            doc.XmlResolver = null;
            doc.Load(xmlfilename);

            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            // The source files use a default namespace, so every XPath step needs this prefix or
            // nothing would match.
            ns.AddNamespace("ns", "http://www.minfin.fgov.be/VatIntra");

            XmlNode node = doc.SelectSingleNode("//ns:VatIntra/ns:AgentRepr/ns:CompanyInfo/ns:VATNum", ns);
            // The VAT number is stored in display form, for example "0123456749" becomes "BE
            // 0123.456.749"; UpdateDeclarerData compares and copies this text.
            row["VATNUMBER"] = FormatVatNumberForDisplay(node.InnerText);

            node = doc.SelectSingleNode("//ns:VatIntra/ns:AgentRepr/ns:CompanyInfo/ns:Name", ns);
            row["NAME"] = node.InnerText;

            node = doc.SelectSingleNode("//ns:VatIntra/ns:AgentRepr/ns:CompanyInfo/ns:Street", ns);
            row["ADDRESS"] = node.InnerText;

            node = doc.SelectSingleNode("//ns:VatIntra/ns:AgentRepr/ns:CompanyInfo/ns:CityAndZipCode", ns);
            row["CITY"] = node.InnerText;

            node = doc.SelectSingleNode("//ns:VatIntra/ns:AgentRepr/ns:CompanyInfo/ns:Country", ns);
           row["COUNTRY"] = node.InnerText;

           // New rows start unticked, so loading files never changes the declarer fields.
           row["CHECKED"] = false;
           row["FILENAME"] = xmlfilename;

            dtGrid.Rows.Add(row);
        }

        /// <summary>
        /// Normalises to ten digits first and then groups them as 4.3.3 behind a "BE " prefix.
        /// Example: "BE0123456749" gives "0123456749" and then "BE 0123.456.749". When more than
        /// ten digits remain, neither branch applies and only "BE " is returned.
        /// </summary>
        private String FormatVatNumberForDisplay(String vatnumber)
        {
            vatnumber = FormatVATNumberForExport(vatnumber);
            String ret = "BE ";
            if (vatnumber.Length == 9) { ret = ret + vatnumber.Substring(1, 3) + "." + vatnumber.Substring(4, 3) + "." + vatnumber.Substring(7, 3); }
            if (vatnumber.Length == 10) { ret = ret + vatnumber.Substring(0, 4) + "." + vatnumber.Substring(4, 3) + "." + vatnumber.Substring(7, 3); }
            return ret;
        }

        private String FormatVATNumberForExport(String vatnumber)
        {
            // Removes every non-digit, including a country prefix, spaces and dots. Example: "BE
            // 123.456.749" becomes "123456749", and the loop pads it to "0123456749". Empty input
            // gives "0000000000".
            String cleansed = Regex.Replace(vatnumber, @"[^0-9]", string.Empty);
            while (cleansed.Length < 10)
            {
                cleansed = '0' + cleansed;
            }
            return cleansed;
        }

        /// <summary>
        /// Copies company data into the declarer fields only when at least one row is ticked and
        /// all ticked rows agree on VAT number, name, street, city and country. Otherwise all five
        /// fields are cleared, so the user must type the data in or tick a consistent set.
        /// </summary>
        private void UpdateDeclarerData()
        {
            Boolean checkOk = true;
            String vatNumber = String.Empty;
            String naam = String.Empty;
            String street = String.Empty;
            String city = String.Empty;
            String country = String.Empty;

            // Returns the rows whose CHECKED flag is set; the same filter is used in ValidateOK,
            // ExportSelectedDeclarations and CreateDeclarantList.
            DataRow[] checkedRows = dtGrid.Select("CHECKED = 1");
            int iCheckedRows = checkedRows.Length;
            if (iCheckedRows == 0)
            {
                checkOk = false;
            }
            else
            {
                for (int i = 0; i < iCheckedRows; i++)
                {
                    // The first ticked row sets the reference values; each later row is compared
                    // against them with exact string equality.
                    if (i == 0)
                    {
                        vatNumber = checkedRows[i]["VATNUMBER"].ToString();
                        naam = checkedRows[i]["NAME"].ToString();
                        street = checkedRows[i]["ADDRESS"].ToString();
                        city = checkedRows[i]["CITY"].ToString();
                        country = checkedRows[i]["COUNTRY"].ToString();
                    }
                    else
                    {
                        DataRow currentrow = checkedRows[i];
                        if ((vatNumber != currentrow["VATNUMBER"].ToString()) ||
                            (naam != checkedRows[i]["NAME"].ToString()) ||
                            (street != checkedRows[i]["ADDRESS"].ToString()) ||
                            (city != checkedRows[i]["CITY"].ToString()) ||
                            (country != checkedRows[i]["COUNTRY"].ToString()))
                        {
                            // The loop continues after a mismatch, but checkOk cannot become true
                            // again, so a single differing row is enough to clear the fields.
                            checkOk = false;
                        }
                    }
                }
            }

            if (checkOk)
            {
                txtVATNumber.EditValue = vatNumber;
                txtName.EditValue = naam;
                txtStreet.EditValue = street;
                txtCity.EditValue = city;
                // Country goes into the combo box as text; AddVatIntraAttributes and
                // CreateAgentRepr later read it back through EditValue.
                cmbCountry.EditValue = country;
            }
            else
            {
                txtVATNumber.EditValue = String.Empty;
                txtName.EditValue = String.Empty;
                txtStreet.EditValue = String.Empty;
                txtCity.EditValue = String.Empty;
                cmbCountry.EditValue = String.Empty;
            }
        }

        /// <summary>
        /// Runs from the Validating handler on the declarer VAT field. It returns true for an empty
        /// value, so the field can be left blank during editing; ValidateOK rejects a number with
        /// no digits when OK is pressed.
        /// </summary>
        public Boolean ValidVatNumber(String vatNumber)
        {
            Boolean valid = false;

            // Dots and underscores are removed so only the "BE " prefix, spaces and digits remain
            // before the length check.
            vatNumber = vatNumber.Replace(".", String.Empty);
            vatNumber = vatNumber.Replace("_", String.Empty);

            // Expects the display form from FormatVatNumberForDisplay with the dots removed, e.g.
            // "BE 0123.456.749" becomes "BE 0123456749" (13 chars). Here baseNumber = 01234567, and
            // 01234567 % 97 = 48, so checkDigits must be 97 - 48 = 49, which makes it valid.
            if (vatNumber.Length == 13)
            {
                Int32 baseNumber = Int32.Parse(vatNumber.Substring(3, 8));
                Int32 checkDigits = Int32.Parse(vatNumber.Substring(11, 2));
                if (97 - (baseNumber % 97) == checkDigits)
                {
                    valid = true;
                }
            }
            else if (vatNumber.Length == 0)
            {
                // Any length other than 13 or 0 falls through as invalid.
                valid = true;
            }

            return valid;
        }

        /// <summary>
        /// Checks every required field and collects all failures into one bullet list, instead of
        /// stopping at the first, so a single message box can show every problem.
        /// </summary>
        private Boolean ValidateOK(out String errorMessages)
        {
            Boolean ret = true;
            errorMessages = String.Empty;

            if (txtName.Text.Length == 0)
            {
                errorMessages = errorMessages + " ● " + Resources.NotEnteredName + Environment.NewLine;
                ret = false;
            }

            if (txtStreet.Text.Length == 0)
            {
                errorMessages = errorMessages + " ● " + Resources.NotEnteredStreet + Environment.NewLine;
                ret = false;
            }

            if (txtCity.Text.Length == 0)
            {
                errorMessages = errorMessages + " ● " + Resources.NotEnteredCity + Environment.NewLine;
                ret = false;
            }

            if (cmbCountry.Text.Length == 0)
            {
                errorMessages = errorMessages + " ● " + Resources.NotEnteredCountry + Environment.NewLine;
                ret = false;
            }

            // Convert.ToString turns a null EditValue into an empty string, so an untouched field
            // is reported here rather than throwing.
            if (Regex.Replace(Convert.ToString(txtVATNumber.EditValue), @"[^0-9]", String.Empty).Length == 0)
            {
                errorMessages = errorMessages + " ● " + Resources.WrongVATNumber + Environment.NewLine;
                ret = false;
            }

            DataRow[] checkedRows = dtGrid.Select("CHECKED = 1");
            if (checkedRows.Length <= 0)
            {
                errorMessages = errorMessages + " ● " + Resources.DeclarationsNotChecked + Environment.NewLine;
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Builds the output in a fixed order: root attributes, then AgentRepr, then the
        /// DeclarantList elements, so AgentRepr precedes the lists in the saved file. Nothing is
        /// written if the user answers No or cancels the save dialog.
        /// </summary>
        private void ExportSelectedDeclarations()
        {
            DataRow[] checkedRows = dtGrid.Select("CHECKED = 1");
            if (checkedRows.Length > 0)
            {
                String question = Resources.QuestionAreYouSure;
                String appname = Resources.ApplicationName;
                DialogResult answer = MessageBox.Show(question, appname, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (answer == DialogResult.Yes)
                {
                    XmlDocument newdoc = new XmlDocument();
                    
                    // The root and the elements built by this form have no namespace; the default
                    // namespace exists only as the xmlns attribute that AddVatIntraAttributes
                    // adds.
                    XmlNode root = newdoc.CreateNode(XmlNodeType.Element, "VatIntra", String.Empty);
                    newdoc.AppendChild(root);
                    AddVatIntraAttributes(newdoc, ref root);

                    CreateAgentRepr(ref newdoc);
                    CreateDeclarantList(ref newdoc);

                    SaveFileDialog dialog = new SaveFileDialog();
                    dialog.RestoreDirectory = true;
                    dialog.Filter = "xml files (*.xml)|*.xml";

                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        // UTF8Encoding(false) writes UTF-8 without a byte order mark; false as the
                        // second argument overwrites an existing file.
                        StreamWriter writer = new StreamWriter(dialog.FileName, false, new UTF8Encoding(false));
                        newdoc.Save(writer);
                        writer.Close();

                        if (MessageBox.Show(Resources.QuestionUploadFile, Resources.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            Process proc = new Process();
                            proc.EnableRaisingEvents = false;
                            // Reload picks up the saved settings value before its address is
                            // handed to the shell.
                            Settings.Default.Reload();
                            proc = Process.Start(Settings.Default.UploadSite);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the root attributes from the declarer fields and the current clock. SenderId gets a
        /// country prefix only when the country is not "BE". For example, NL with "0123.456.749"
        /// gives "NL0123456749", while BE gives "0123456749".
        /// </summary>
        private void AddVatIntraAttributes(XmlDocument doc, ref XmlNode node)
        {
            XmlAttribute attrib = doc.CreateAttribute("xmlns");
            attrib.Value = "http://www.minfin.fgov.be/VatIntra";
            node.Attributes.Append(attrib);

            attrib = doc.CreateAttribute("xmlns:xsi");
            attrib.Value = "http://www.w3.org/2001/XMLSchema-instance";
            node.Attributes.Append(attrib);

            attrib = doc.CreateAttribute("SenderId");
            if (cmbCountry.EditValue.ToString() != "BE")
            {
                attrib.Value = cmbCountry.EditValue.ToString();
            }
            attrib.Value = attrib.Value + FormatVATNumberForExport(txtVATNumber.Text);
            node.Attributes.Append(attrib);

            attrib = doc.CreateAttribute("ControlRef");
            String hours, minutes, year, month, day;
            hours = DateTime.Now.Hour.ToString().PadLeft(2, '0');
            minutes = DateTime.Now.Minute.ToString().PadLeft(2, '0');
            // ControlRef is the ten-digit VAT number followed by the time as HHmm. At 14:05 with
            // "0123456749" it is "01234567491405".
            attrib.Value = FormatVATNumberForExport(txtVATNumber.Text) + hours + minutes;
            node.Attributes.Append(attrib);

            attrib = doc.CreateAttribute("SenderDate");
            year = DateTime.Today.Year.ToString().PadLeft(4, '0');
            month = DateTime.Today.Month.ToString().PadLeft(2, '0');
            day = DateTime.Today.Day.ToString().PadLeft(2, '0');
            // Gives an ISO-style date such as "2024-03-07", with zero-padding on each part.
            attrib.Value = year + "-" + month + "-" + day;
            node.Attributes.Append(attrib);

            attrib = doc.CreateAttribute("VersionTech");
            attrib.Value = "1.3";
            node.Attributes.Append(attrib);
        }

        /// <summary>
        /// AgentRepr is created with DecNumber "1" as a placeholder; CreateDeclarantList overwrites
        /// it once the lists have been counted. VATNum always carries the country prefix, unlike
        /// SenderId.
        /// </summary>
        private void CreateAgentRepr(ref XmlDocument doc)
        {
            XmlNode agentrepr = doc.CreateNode(XmlNodeType.Element, "AgentRepr", string.Empty);
            XmlAttribute attrib = doc.CreateAttribute("DecNumber");
            attrib.Value = "1";
            agentrepr.Attributes.Append(attrib);

            XmlNode compinfo = doc.CreateNode(XmlNodeType.Element, "CompanyInfo", string.Empty);
            agentrepr.AppendChild(compinfo);

            XmlNode child = doc.CreateNode(XmlNodeType.Element, "VATNum", string.Empty);
            child.InnerText = cmbCountry.EditValue.ToString() + FormatVATNumberForExport(txtVATNumber.Text);
            compinfo.AppendChild(child);

            child = doc.CreateNode(XmlNodeType.Element, "Name", string.Empty);
            child.InnerText = txtName.Text;
            compinfo.AppendChild(child);

            child = doc.CreateNode(XmlNodeType.Element, "Street", string.Empty);
            child.InnerText = txtStreet.Text;
            compinfo.AppendChild(child);

            child = doc.CreateNode(XmlNodeType.Element, "CityAndZipCode", string.Empty);
            child.InnerText = txtCity.Text;
            compinfo.AppendChild(child);

            child = doc.CreateNode(XmlNodeType.Element, "Country", string.Empty);
            child.InnerText = cmbCountry.EditValue.ToString();
            compinfo.AppendChild(child);

            doc.DocumentElement.AppendChild(agentrepr);
        }

        /// <summary>
        /// Each ticked file is loaded again from its stored path, and each of its DeclarantList
        /// elements is deep-copied under the new root. SequenceNum is renumbered across all files.
        /// For example, files with 3 and 2 lists give SequenceNum 1 to 5.
        /// </summary>
        private void CreateDeclarantList(ref XmlDocument doc)
        {
            int count = 1;

            DataRow[] checkedRows = dtGrid.Select("CHECKED = 1");
            foreach (DataRow row in checkedRows)
            {
                XmlDocument doctoimport = new XmlDocument();
                doctoimport.XmlResolver = null;
                doctoimport.Load(row["FILENAME"].ToString());

                XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
                ns.AddNamespace("ns", "http://www.minfin.fgov.be/VatIntra");

                XmlNodeList nodelist = doctoimport.SelectNodes("//ns:VatIntra/ns:DeclarantList", ns);
                foreach (XmlNode node in nodelist)
                {
                    XmlAttribute attrib = node.Attributes["SequenceNum"];
                    // The attribute is changed on the in-memory source document before import, so
                    // the copy carries the new number; the source file on disk is not rewritten. A
                    // list without SequenceNum makes attrib null here.
                    attrib.Value = (count++).ToString();
                    
                    // ImportNode is required because the node belongs to another XmlDocument, and
                    // AppendChild rejects nodes from a different document.
                    XmlNode newnode = doc.ImportNode(node, true);
                    doc.DocumentElement.AppendChild(newnode);
                }
            }

            // No prefix is needed here because AgentRepr and the root were created without a
            // namespace.
            XmlNode agentreprnode = doc.SelectSingleNode("//VatIntra/AgentRepr");
            if (agentreprnode != null)
            {
                // count starts at 1 and is incremented once per list, so count - 1 is the total
                // number of lists copied, which is 5 in the example above.
                agentreprnode.Attributes["DecNumber"].Value = (count - 1).ToString();
            }
        }

        // Event handlers

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Several files can be picked at once, and each becomes its own row; loading the same
            // file twice adds a duplicate row.
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Multiselect = true;
            dialog.RestoreDirectory = true;
            dialog.Filter = "xml files (*.xml)|*.xml";

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                foreach (String filename in dialog.FileNames)
                {
                    try
                    {
                        FillTable(filename);
                    }
                    catch (NullReferenceException)
                    {
                        // Only a missing CompanyInfo element is handled here, by showing the
                        // offending file name; the remaining files are still loaded.
                        MessageBox.Show(filename, Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }

        private void btnCheckAll_Click(object sender, EventArgs e)
        {
            foreach (DataRow row in dtGrid.Rows)
            {
                row["CHECKED"] = true;
            }
            // The check-all and uncheck-all buttons bypass the cell editor, so the declarer fields
            // are refreshed explicitly here.
            UpdateDeclarerData();
        }

        private void btnUncheckAll_Click(object sender, EventArgs e)
        {
            foreach (DataRow row in dtGrid.Rows)
            {
                row["CHECKED"] = false;
            }
            UpdateDeclarerData();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Cursor current = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // Export only starts after every field check passes; otherwise the collected messages
            // are shown under a heading line.
            if (ValidateOK(out String errormessages)) { ExportSelectedDeclarations(); }
            else
            {
                errormessages = Resources.PleaseCorrectErrors + Environment.NewLine + errormessages;
                MessageBox.Show(errormessages, Resources.ApplicationName, MessageBoxButtons.OK);
            }

            // Restores whatever cursor was active before, not a fixed default.
            Cursor.Current = current;

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void checkEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Ends the cell edit and commits the new checkbox value to dtGrid; without this, the
            // Select in UpdateDeclarerData would still see the old value.
            gvwDeclarations.CloseEditor();
            gvwDeclarations.UpdateCurrentRow();
            UpdateDeclarerData();
        }

        private void txtVATNumber_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (txtVATNumber.EditValue != null)
            {
                if (!ValidVatNumber(txtVATNumber.EditValue.ToString()))
                {
                    // Cancelling keeps focus in the field and selects its whole text so the user
                    // can retype it.
                    e.Cancel = true;
                    txtVATNumber.Select(0, txtVATNumber.Text.Length);
                    dxErrorProvider.SetError(this.txtVATNumber, Resources.WrongVATNumber);
                }
            }
        }

        private void txtVATNumber_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            // Suppresses the editor's own invalid-value reaction, so the error icon set in the
            // Validating handler is the only feedback.
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
        }

        private void txtVATNumber_Validated(object sender, EventArgs e)
        {
            // Runs only after validation succeeds and removes any error icon left from an earlier
            // failed attempt.
            dxErrorProvider.SetError(this.txtVATNumber, String.Empty);
        }

    }
}
