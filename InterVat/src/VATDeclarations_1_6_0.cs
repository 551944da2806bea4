/*
 * A dialog that loads XML files with a VATSENDING root into a grid, lets the user tick some of
 * them, and merges their VATRECORD elements into one new VATSENDING document with a freshly built
 * DECLARER. dtGrid is the shared state: FillTable adds one row per loaded file, the grid shows and
 * edits its CHECKED column, and the export rereads each checked file through that row's hidden
 * FILENAME value. Each time the check state changes, UpdateDeclarerData copies the declarer
 * details into the text boxes, but only when every checked row holds the same details. OK runs
 * ValidateOK and then ExportSelectedDeclarations, which writes the file through a save dialog.
 */
using System;
using System.Data;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Diagnostics;
using DevExpress.XtraEditors;
using InterVat.Properties;

namespace InterVat
{
	public class VATDeclarations_1_6_0 : XtraForm
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Bound to the grid as its data source; the grid columns bind to it by FieldName, so its
		/// column names must match those FieldName strings.
		/// </summary>
		private DataTable dtGrid;
		private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel;
		private ErrorProvider errorProvider;
		/// <summary>
		/// Start folder for both the open dialog and the save dialog.
		/// </summary>
		private string xmlPath;

		public VATDeclarations_1_6_0(string UILanguage, string xmlpath)
		{
			Cursor cursorOld = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			// Set before InitializeComponent because ApplyResources reads the current UI culture,
			// so the localized texts and layout come from this language.
			Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(UILanguage);

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.dtGrid   = new DataTable();
			this.xmlPath  = xmlpath;

			// The columns have to exist before the table is bound and before FillTable writes to
			// them by name.
			PrepareDataTable();
			this.grdDeclarations.DataSource = this.dtGrid;

			Cursor.Current = cursorOld;
		}
      
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VATDeclarations_1_6_0));
			this.boxDeclarer = new DevExpress.XtraEditors.GroupControl();
			this.txtPostCode = new DevExpress.XtraEditors.TextEdit();
			this.txtCountry = new DevExpress.XtraEditors.TextEdit();
			this.label1 = new System.Windows.Forms.Label();
			this.txtCity = new DevExpress.XtraEditors.TextEdit();
			this.txtStreet = new DevExpress.XtraEditors.TextEdit();
			this.txtName = new DevExpress.XtraEditors.TextEdit();
			this.txtVatNr = new DevExpress.XtraEditors.TextEdit();
			this.lblCity = new System.Windows.Forms.Label();
			this.lblStreet = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.lblVatNr = new System.Windows.Forms.Label();
			this.btnBrowse = new DevExpress.XtraEditors.SimpleButton();
			this.btnCheckAll = new DevExpress.XtraEditors.SimpleButton();
			this.btnUncheckAll = new DevExpress.XtraEditors.SimpleButton();
			this.btnOK = new DevExpress.XtraEditors.SimpleButton();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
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
			this.defaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.boxDeclarer)).BeginInit();
			this.boxDeclarer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtPostCode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCountry.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCity.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtStreet.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtVatNr.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdDeclarations)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvwDeclarations)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// boxDeclarer
			// 
			this.boxDeclarer.Controls.Add(this.txtPostCode);
			this.boxDeclarer.Controls.Add(this.txtCountry);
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
			// txtPostCode
			// 
			resources.ApplyResources(this.txtPostCode, "txtPostCode");
			this.txtPostCode.Name = "txtPostCode";
			// 
			// txtCountry
			// 
			resources.ApplyResources(this.txtCountry, "txtCountry");
			this.txtCountry.Name = "txtCountry";
			this.txtCountry.Properties.MaxLength = 2;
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
			// defaultLookAndFeel
			// 
			this.defaultLookAndFeel.LookAndFeel.SkinName = "Caramel";
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			resources.ApplyResources(this.errorProvider, "errorProvider");
			// 
			// VATDeclarations_1_6_0
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.grdDeclarations);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnUncheckAll);
			this.Controls.Add(this.btnCheckAll);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.boxDeclarer);
			this.Name = "VATDeclarations_1_6_0";
			((System.ComponentModel.ISupportInitialize)(this.boxDeclarer)).EndInit();
			this.boxDeclarer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtPostCode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCountry.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCity.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtStreet.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtVatNr.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdDeclarations)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvwDeclarations)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private DevExpress.XtraEditors.GroupControl boxDeclarer;
		private Label lblVatNr;
		private Label lblName;
		private Label lblStreet;
		private Label lblCity;
		private DevExpress.XtraEditors.TextEdit txtVatNr;
		private DevExpress.XtraEditors.TextEdit txtName;
		private DevExpress.XtraEditors.TextEdit txtStreet;
		private DevExpress.XtraEditors.TextEdit txtPostCode;
		private DevExpress.XtraEditors.TextEdit txtCity;
		private DevExpress.XtraEditors.SimpleButton btnBrowse;
		private DevExpress.XtraEditors.SimpleButton btnCheckAll;
		private DevExpress.XtraEditors.SimpleButton btnUncheckAll;
		private DevExpress.XtraEditors.SimpleButton btnOK;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraGrid.GridControl grdDeclarations;
		private DevExpress.XtraGrid.Views.Grid.GridView gvwDeclarations;
		private DevExpress.XtraGrid.Columns.GridColumn colChecked;
		private DevExpress.XtraGrid.Columns.GridColumn colVATNumber;
		private DevExpress.XtraGrid.Columns.GridColumn colName;
		private DevExpress.XtraGrid.Columns.GridColumn colAddress;
		private DevExpress.XtraGrid.Columns.GridColumn colPostCode;
		private DevExpress.XtraGrid.Columns.GridColumn colCity;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit checkEdit;
		private DevExpress.XtraEditors.TextEdit txtCountry;
		private Label label1;
		private DevExpress.XtraGrid.Columns.GridColumn colCountry;
		private DevExpress.XtraGrid.Columns.GridColumn colPeriod;
		
		#region Helpers

		/// <summary>
		/// FILENAME has no grid column, so it stays hidden; the export uses it to reload the source
		/// file.
		/// </summary>
		private void PrepareDataTable()
		{
			this.dtGrid.Columns.Add("VATNUMBER",   typeof(string));
			this.dtGrid.Columns.Add("NAME",        typeof(string));
			this.dtGrid.Columns.Add("ADDRESS",     typeof(string));
			this.dtGrid.Columns.Add("POSTCODE",    typeof(string));
			this.dtGrid.Columns.Add("CITY",        typeof(string));
			this.dtGrid.Columns.Add("COUNTRY",     typeof(string));
			this.dtGrid.Columns.Add("PERIOD",      typeof(string));
			this.dtGrid.Columns.Add("CHECKED",     typeof(Boolean));
			this.dtGrid.Columns.Add("FILENAME",    typeof(string));
		}

		/// <summary>
		/// The row is added only after every field has been read. A missing element makes
		/// SelectSingleNode return null, and the InnerText access then throws
		/// NullReferenceException, so a failed file leaves no partial row behind.
		/// </summary>
		private void FillTable(string xmlfilename)
		{
			DataRow row = this.dtGrid.NewRow();
			XmlDocument xmlDoc = new XmlDocument();
			// With no resolver, Load fetches no external DTDs or entities.
			xmlDoc.XmlResolver = null;
			xmlDoc.Load(xmlfilename);

			// get VATNUMBER
			XmlNode node = xmlDoc.SelectSingleNode("//VATSENDING/DECLARER/VATNUMBER");
			row["VATNUMBER"] = FormatVatNumberForDisplay(node.InnerText);
            
			// get NAME
			node = xmlDoc.SelectSingleNode("//VATSENDING/DECLARER/NAME");
			row["NAME"] = node.InnerText;
            
			// get ADDRESS
			node = xmlDoc.SelectSingleNode("//VATSENDING/DECLARER/ADDRESS");
			row["ADDRESS"] = node.InnerText;
            
			// get POSTCODE
			node = xmlDoc.SelectSingleNode("//VATSENDING/DECLARER/POSTCODE");
			row["POSTCODE"] = node.InnerText;
            
			// get CITY
			node = xmlDoc.SelectSingleNode("//VATSENDING/DECLARER/CITY");
			row["CITY"] = node.InnerText;

			// get COUNTRY
			node = xmlDoc.SelectSingleNode("//VATSENDING/DECLARER/COUNTRY");
			row["COUNTRY"] = node.InnerText;

			// get PERIOD
			node = xmlDoc.SelectSingleNode("//VATSENDING/VATRECORD/DPERIODE/YEAR");
			// A MONTH of "3" gives "2009/03", and "11" gives "2009/11". With no MONTH element the
			// QUARTER is used, so a QUARTER of 2 gives "2009/Q2". If neither element exists, this
			// throws.
			string period = node.InnerText + "/";
			node = xmlDoc.SelectSingleNode("//VATSENDING/VATRECORD/DPERIODE/MONTH");
			if (node != null)
			{
				if (node.InnerText.Length == 1)
					period = period + "0" + node.InnerText;
				else
					period = period + node.InnerText;
			}
			else
			{
				node = xmlDoc.SelectSingleNode("//VATSENDING/VATRECORD/DPERIODE/QUARTER");
				period = period + "Q" + node.InnerText;
			}
			row["PERIOD"] = period;

			// set CHECKED
			row["CHECKED"] = false;
            
			// set FILENAME
			row["FILENAME"] = xmlfilename;
            
			// add row to datatable
			this.dtGrid.Rows.Add(row);
		}

		/// <summary>
		/// Builds the masked display form that ValidVatNumber expects. For example, "0123456749"
		/// and "BE0123456749" both become "BE 0123.456.749". Any length other than 9, 10 or 12
		/// returns just "BE ".
		/// </summary>
		private string FormatVatNumberForDisplay(string vatnumber)
		{
			string result = "BE ";

			if (vatnumber.Length == 9) // vatnumber like 594034285 (old style vat numbers)
				result = result + vatnumber.Substring(0, 3) + "." + vatnumber.Substring(3, 3) + "." + vatnumber.Substring(6, 3);
			else if (vatnumber.Length == 10) // vatnumber like 0594034285 (new style vat numbers)
				result = result + vatnumber.Substring(0, 4) + "." + vatnumber.Substring(4, 3) + "." + vatnumber.Substring(7, 3);
			else if (vatnumber.Length == 12) // vatnumber like BE0594034285 (from database)
				result = result + vatnumber.Substring(2, 4) + "." + vatnumber.Substring(6, 3) + "." + vatnumber.Substring(9, 3);

			return result;
		}

		/// <summary>
		/// "BE 0123.456.749" becomes "0123456749", and "594034285" is padded to "0594034285".
		/// PadLeft never shortens, so more than 10 digits pass through unchanged.
		/// </summary>
		private string FormatVATNumberForExport(string vatnumber)
		{
			// remove all nondigits
			vatnumber = Regex.Replace(vatnumber, "[^0-9]", string.Empty);
			// pad left with 0 to get 10 digits
			return vatnumber.PadLeft(10,'0');
		}

		private void ExportSelectedDeclarations()
		{
			// The boolean column matches 1 for true, and the rows come back in table order, which
			// sets the order of the records in the output.
			DataRow[] rowsSelected = this.dtGrid.Select("CHECKED = 1");
			if (rowsSelected.Length > 0)
			{
				string message = Resources.QuestionAreYouSure;
				string caption  = Resources.ApplicationName;
				if (MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// first create new XmlDocument
					XmlDocument xmlDoc = new XmlDocument();
					XmlNode rootNode = xmlDoc.CreateNode(XmlNodeType.Element, "VATSENDING", string.Empty);

					// load VATFIDFile to get VATYEAR
					XmlDocument xmlDocTmp = new XmlDocument();
					xmlDocTmp.XmlResolver = null;
					xmlDocTmp.Load(rowsSelected[0]["FILENAME"].ToString());
					// Only the first checked file's YEAR is read, and it decides the VATNUMBER
					// format for the whole DECLARER.
					int year = Int32.Parse(xmlDocTmp.SelectSingleNode("//VATSENDING/VATRECORD/DPERIODE/YEAR").InnerText);

					// add declarer to root node
					rootNode.AppendChild(Create_DECLARER(xmlDoc, year));

					// then add for every row checked a VATRECORD node
					int i = 1;		// counter to use for RECNUM
					// RECNUM is renumbered across all the files in one sequence. A file with two
					// records followed by a file with one gives 1, 2, 3. The changes are made in
					// the in-memory copy, and the source file is never saved back. A VATRECORD
					// with no RECNUM child throws here.
					foreach (DataRow row in rowsSelected)
					{
						// get sales from specified VAT filid
						xmlDocTmp = new XmlDocument();
						xmlDocTmp.XmlResolver = null;
						xmlDocTmp.Load(row["FILENAME"].ToString());
						XmlNodeList tmpVatRecordNodeList = xmlDocTmp.SelectNodes("//VATSENDING/VATRECORD");
						foreach (XmlNode tmpVatRecordNode in tmpVatRecordNodeList)
						{
							XmlNode recnumNode = tmpVatRecordNode.SelectSingleNode("RECNUM");
							recnumNode.InnerText = (i++).ToString();
							// The node belongs to xmlDocTmp and cannot be appended to another
							// document directly, so ImportNode makes a deep copy owned by xmlDoc.
							XmlNode vatRecordNode = xmlDoc.ImportNode(tmpVatRecordNode, true);
							rootNode.AppendChild(vatRecordNode);
						}
					}
					// The root is attached only after it is complete. If the save dialog is then
					// cancelled, the merged document is discarded.
					xmlDoc.AppendChild(rootNode);

					// save to file
					SaveFileDialog dlg = new SaveFileDialog();
					dlg.InitialDirectory = this.xmlPath;
					dlg.RestoreDirectory = true;
					dlg.Filter = "xml files (*.xml)|*.xml";
					if(dlg.ShowDialog() == DialogResult.OK)
					{
						// UTF8Encoding(false) writes the file without a byte order mark.
						StreamWriter newxmlfile = new StreamWriter(dlg.FileName, false, new System.Text.UTF8Encoding(false));
						xmlDoc.Save(newxmlfile);
                        newxmlfile.Close();
                    
						// ask to upload to minfin.fgov.be
						if (MessageBox.Show(Resources.QuestionUploadFile, Resources.ApplicationName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
							Process prc = new Process();
							prc.EnableRaisingEvents = false;
							// The shell opens Config.SiteNL with whatever program is registered
							// for it.
							Process.Start(Config.SiteNL);
						}
					}
				}
			}
		}

		/// <summary>
		/// The declarer comes from the text boxes, not from the grid rows, so edits the user makes
		/// there are exported. Before 2010 the VATNUMBER is ten bare digits, "0123456749". From
		/// 2010 on it gets the "BE" prefix, "BE0123456749".
		/// </summary>
		private XmlNode Create_DECLARER(XmlDocument doc, int year)
		{
			XmlNode node;
			XmlNode declarerNode = doc.CreateNode(XmlNodeType.Element, "DECLARER", string.Empty);
            
			node = doc.CreateNode(XmlNodeType.Element, "VATNUMBER", string.Empty);
			if (year < 2010)
				node.InnerText = FormatVATNumberForExport(this.txtVatNr.Text);
			else
				node.InnerText = "BE" + FormatVATNumberForExport(this.txtVatNr.Text);
			declarerNode.AppendChild(node);

			node = doc.CreateNode(XmlNodeType.Element, "NAME", string.Empty);
			node.InnerText = this.txtName.Text;
			declarerNode.AppendChild(node);

			node = doc.CreateNode(XmlNodeType.Element, "ADDRESS", string.Empty);
			node.InnerText = this.txtStreet.Text;
			declarerNode.AppendChild(node);

			node = doc.CreateNode(XmlNodeType.Element, "POSTCODE", string.Empty);
			node.InnerText = this.txtPostCode.Text;
			declarerNode.AppendChild(node);

			node = doc.CreateNode(XmlNodeType.Element, "CITY", string.Empty);
			node.InnerText = this.txtCity.Text;
			declarerNode.AppendChild(node);

			node = doc.CreateNode(XmlNodeType.Element, "COUNTRY", string.Empty);
			node.InnerText = this.txtCountry.Text;
            declarerNode.AppendChild(node);

			node = doc.CreateNode(XmlNodeType.Element, "SENDINGREFERENCE", string.Empty);
			DateTime now = DateTime.Now;
			// The result reads as yyyyMMddHHmmss, 14 digits. The first literal is too large for
			// int, so the whole sum is computed as long. Two exports in the same second get the
			// same reference.
			long dateNumber = now.Year * 10000000000 + now.Month * 100000000 + now.Day * 1000000 + now.Hour * 10000 + now.Minute * 100 + now.Second;
			node.InnerText = dateNumber.ToString();
			declarerNode.AppendChild(node);

			return declarerNode;
		}

		/// <summary>
		/// Expects the display form "BE 0123.456.749". Removing dots and mask underscores leaves 13
		/// characters. Characters 3–10 ("01234567") are the base and 11–12 ("49") the check digits:
		/// 01234567 % 97 = 48 and 97 − 48 = 49, so it is valid. Non-digits at those positions make
		/// Int32.Parse throw.
		/// </summary>
		public bool ValidVatNumber(string vatNumber)
		{
			bool result = false;

			// Dots and underscores are removed, but the "BE " prefix and its space are kept, which
			// is why the base starts at index 3.
			vatNumber = vatNumber.Replace(".", string.Empty);
			vatNumber = vatNumber.Replace("_", string.Empty);

			// check if last 2 digits are control-digits of the first 8 digits
			if (vatNumber.Length == 13)
			{
				int baseNumber = Int32.Parse(vatNumber.Substring(3, 8));
				int checkDigits = Int32.Parse(vatNumber.Substring(11, 2));
				// When the base is an exact multiple of 97, the required check digits are 97, not
				// 00.
				if (97 - (baseNumber % 97) == checkDigits)
					result = true;
			}
			// empty vatnumbers are treated as valid
			else if (vatNumber.Length == 0)
				result = true;
            
			// Any length other than 13 or 0 gives false.
			return result;
		}

		/// <summary>
		/// Gathers every failure into one message instead of stopping at the first. The VAT number
		/// must contain digits; its check digits are validated by the field itself.
		/// </summary>
		private bool ValidateOK(out string errorMessages)
		{
			// Each failure adds a " ● " line, so three problems produce three lines, which
			// btnOK_Click shows beneath its header.
			bool validatesOK = true;
			errorMessages = string.Empty;

			// declarer data cannot be empty
			if (Regex.Replace(this.txtVatNr.Text, "[^0-9]", string.Empty).Length == 0)
			{
				errorMessages = errorMessages + " ● " + Resources.WrongVATNumber + Environment.NewLine;
				validatesOK = false;
			}
			if (this.txtName.Text.Length == 0)
			{
				errorMessages = errorMessages + " ● " + Resources.NotEnteredName + Environment.NewLine;
				validatesOK = false;
			}
			if (this.txtStreet.Text.Length == 0)
			{
				errorMessages = errorMessages + " ● " + Resources.NotEnteredAddress + Environment.NewLine;
				validatesOK = false;
			}
			if (this.txtPostCode.Text.Length == 0)
			{
				errorMessages = errorMessages + " ● " + Resources.NotEnteredPostcode + Environment.NewLine;
				validatesOK = false;
			}
			if (this.txtCity.Text.Length == 0)
			{
				errorMessages = errorMessages + " ● " + Resources.NotEnteredCity + Environment.NewLine;
				validatesOK = false;
			}
			if (this.txtCountry.Text.Length == 0)
			{
				errorMessages = errorMessages + " ● " + Resources.NotEnteredCountry + Environment.NewLine;
				validatesOK = false;
			}
			// The same CHECKED test is used by the export, so the export never starts with an
			// empty selection from here.
			if (this.dtGrid.Select("CHECKED = 1").Length == 0)
			{
				errorMessages = errorMessages + " ● " + Resources.DeclarationsNotChecked + Environment.NewLine;
				validatesOK = false;
			}

			return validatesOK;
		}

		/// <summary>
		/// Called after every change to the check state, and it overwrites anything typed into the
		/// declarer boxes. With no rows checked, or any checked row that differs in one of the six
		/// fields, all the boxes are cleared.
		/// </summary>
		private void UpdateDeclarerData()
		{
			bool selectionIsOk = true;
			string vatnumber = string.Empty;
			string name = string.Empty;
			string address = string.Empty;
			string postcode = string.Empty;
			string city = string.Empty;
			string country = string.Empty;

			DataRow[] rowsSelected = this.dtGrid.Select("CHECKED = 1");
			int nbRows = rowsSelected.Length;
			if (nbRows == 0)
				selectionIsOk = false;
			else
			{
				for (int i=0; i<nbRows; i++)
				{
					if (i == 0)
					{
						// The first checked row is the reference, and VATNUMBER is already in the
						// display form FillTable produced.
						vatnumber = rowsSelected[i]["VATNUMBER"].ToString();
						name      = rowsSelected[i]["NAME"].ToString();
						address   = rowsSelected[i]["ADDRESS"].ToString();
						postcode  = rowsSelected[i]["POSTCODE"].ToString();
						city      = rowsSelected[i]["CITY"].ToString();
						country   = rowsSelected[i]["COUNTRY"].ToString();
					}
					else
					{
						DataRow row = rowsSelected[i];
						// compare declarer elements with previous selection
						if (!(vatnumber == row["VATNUMBER"].ToString() &&
							name      == rowsSelected[i]["NAME"].ToString() &&
							address   == rowsSelected[i]["ADDRESS"].ToString() &&
							postcode  == rowsSelected[i]["POSTCODE"].ToString() &&
							city      == rowsSelected[i]["CITY"].ToString() &&
							country   == rowsSelected[i]["COUNTRY"].ToString()))
							selectionIsOk = false;
					}
				}
			}

			if (selectionIsOk)
			{
				this.txtVatNr.EditValue    = vatnumber;
				this.txtName.EditValue     = name;
				this.txtStreet.EditValue   = address;
				this.txtPostCode.EditValue = postcode;
				this.txtCity.EditValue     = city;
				this.txtCountry.EditValue  = country;
			}
			else
			{
				this.txtVatNr.EditValue    = string.Empty;
				this.txtName.EditValue     = string.Empty;
				this.txtStreet.EditValue   = string.Empty;
				this.txtPostCode.EditValue = string.Empty;
				this.txtCity.EditValue     = string.Empty;
				this.txtCountry.EditValue  = string.Empty;
			}
		}

		#endregion Helpers

		#region Events

		/// <summary>
		/// Each selected file is parsed on its own. A file that fails shows its name and message,
		/// and the remaining files still load. Choosing a file that is already listed adds a second
		/// row for it.
		/// </summary>
		private void btnBrowse_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.InitialDirectory = this.xmlPath;
			dlg.Multiselect = true;
			dlg.RestoreDirectory = true;
			dlg.Filter = "xml files (*.xml)|*.xml";
			if(dlg.ShowDialog() == DialogResult.OK)
				foreach (string filename in dlg.FileNames)
				{
					try
					{
						FillTable(filename);
					}
					catch (Exception ex) when (ex is NullReferenceException || ex is XmlException)
					{
						MessageBox.Show(filename + Environment.NewLine + ex.Message, Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
		}

		private void btnCheckAll_Click(object sender, EventArgs e)
		{
			// All rows are changed first and UpdateDeclarerData runs once, so the declarer
			// reflects the final selection.
			foreach (object o in this.dtGrid.Rows)
			{
				((DataRow)o)["CHECKED"] = true;
			}
			UpdateDeclarerData();
		}

		private void btnUncheckAll_Click(object sender, EventArgs e)
		{
			foreach (object o in this.dtGrid.Rows)
			{
				((DataRow)o)["CHECKED"] = false;
			}
			UpdateDeclarerData();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			Cursor cursorOld = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			string errorMessages;
			// The export asks for its own confirmation, so passing validation here does not yet
			// write anything.
			if (ValidateOK(out errorMessages))
				ExportSelectedDeclarations();
			else
			{
				errorMessages = Resources.PleaseCorrectErrors + Environment.NewLine + errorMessages ;
				MessageBox.Show(errorMessages, Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.None);
			}
			Cursor.Current = cursorOld;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Setting Cancel keeps the focus in the field. The box is narrowed by 16 pixels so the
		/// error icon fits beside it. A null EditValue skips the check.
		/// </summary>
		private void txtVatNr_Validating(object sender, CancelEventArgs e)
		{
			// check if vatnumber is valid
			if (this.txtVatNr.EditValue != null && !ValidVatNumber(this.txtVatNr.EditValue.ToString()))
			{
				e.Cancel = true;
				this.txtVatNr.Select(0, this.txtVatNr.Text.Length);
				this.txtVatNr.Size = new System.Drawing.Size(this.txtName.Size.Width - 16, this.txtVatNr.Size.Height);
				this.errorProvider.SetError(this.txtVatNr, Resources.WrongVATNumber);
			}
		}

		/// <summary>
		/// NoAction stops the editor from reacting to the mask violation itself, so only the
		/// errorProvider message from Validating is shown.
		/// </summary>
		private void txtVatNr_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
		{
			e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
		}

		/// <summary>
		/// Runs only when Validating did not cancel. It clears the icon and restores the full
		/// width, matched to txtName.
		/// </summary>
		private void txtVatNr_Validated(object sender, EventArgs e)
		{
			this.errorProvider.SetError(this.txtVatNr, string.Empty);
			this.txtVatNr.Size = new System.Drawing.Size(this.txtName.Size.Width, this.txtVatNr.Size.Height);
		}

		/// <summary>
		/// The check editor holds the new value until it is closed. Committing it to the DataRow
		/// first ensures that UpdateDeclarerData reads the box that was just clicked.
		/// </summary>
		private void checkEdit_EditValueChanged(object sender, EventArgs e)
		{
			this.gvwDeclarations.CloseEditor();
			this.gvwDeclarations.UpdateCurrentRow();
			UpdateDeclarerData();
		}

		#endregion Events
	}
}
