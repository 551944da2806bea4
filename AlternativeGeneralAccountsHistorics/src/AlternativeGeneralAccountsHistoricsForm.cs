/*
 * Shows a dialog that collects report options (financial year, period range, scheme number,
 * account selection by range or list, and simple or detailed layout), checks them and opens a
 * Crystal Reports preview. On load, SQLService fills a shared DataSet with Parameter, Period and
 * Bookyear tables, which drive the year list, the default periods, period validation and the
 * scheme choices. OK runs ValidateOk, then GetCompleteReport, which loads Detail.rpt or
 * Simplified.rpt from the assembly folder, redirects its QE_SQLDB connections through LoadReport
 * and fills whichever parameters the report defines. Account codes typed into the selection boxes
 * are resolved through SearchResult, whose callback writes the static altGenAcc field that the
 * validating handler then reads.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace AlternativeGeneralAccountsHistorics
{
	public class AlternativeGeneralAccountsHistoricsForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the "Parameter", "Period" and "Bookyear" tables loaded in Form1_Load; the period
		/// handlers and Validateperiod read "Period", so they rely on the load having run first.
		/// </summary>
		private System.Data.DataSet dsData;

		private string sqlServer;
		private string database;
		private string user;
		private string password;
		private string uiLanguage;
		private string installationPath;
		private System.Resources.ResourceManager StringResources;
		private System.ComponentModel.Container components;
		/// <summary>
		/// Static, so it is shared by every instance of this form; "-1" means no code was returned,
		/// searchResult_OnNotify overwrites it, and AltGenAccSelection_Validating resets it before
		/// each lookup.
		/// </summary>
		private static string altGenAcc = "-1";

		public AlternativeGeneralAccountsHistoricsForm(string SqlServer, string Database, string User, string Password, string UILanguage, string InstallationPath)
		{
			// Set before InitializeComponent so the localized designer resources and
			// StringResources resolve against the requested UI language.
			System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CreateSpecificCulture(UILanguage);
			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			System.Reflection.Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
			// Supplies the message box texts used by ValidateOk and btnHelp_Click, looked up in
			// the current UI culture.
			StringResources = new System.Resources.ResourceManager("AlternativeGeneralAccountsHistorics.StringTable", assem);

			dsData = new DataSet();

			// These connection settings are reused by LoadReport, SQLService and SearchResult;
			// nothing here checks them, so a bad value only fails when one of those uses it.
			sqlServer = SqlServer;
			database = Database;
			user = User;
			password = Password;
			uiLanguage = UILanguage;
			installationPath = InstallationPath;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AlternativeGeneralAccountsHistoricsForm));
			this.lblFinancialYear = new System.Windows.Forms.Label();
			this.lblPeriod = new System.Windows.Forms.Label();
			this.lblAlternativeAccount = new System.Windows.Forms.Label();
			this.pnlLeft = new System.Windows.Forms.Panel();
			this.lblSelection = new System.Windows.Forms.Label();
			this.lblReportType = new System.Windows.Forms.Label();
			this.cmbFinancialYear = new System.Windows.Forms.ComboBox();
			this.txtFromPeriod = new System.Windows.Forms.TextBox();
			this.txtToPeriod = new System.Windows.Forms.TextBox();
			this.lblFromPeriod = new System.Windows.Forms.Label();
			this.lblToPeriod = new System.Windows.Forms.Label();
			this.cmbAlternativeAccount = new System.Windows.Forms.ComboBox();
			this.boxReportType = new System.Windows.Forms.GroupBox();
			this.radReportTypeSimple = new System.Windows.Forms.RadioButton();
			this.radReportTypeDetail = new System.Windows.Forms.RadioButton();
			this.boxSelection = new System.Windows.Forms.GroupBox();
			this.radSelectionList = new System.Windows.Forms.RadioButton();
			this.radSelectionFromTo = new System.Windows.Forms.RadioButton();
			this.txtSelectionList = new System.Windows.Forms.TextBox();
			this.lblToSelection = new System.Windows.Forms.Label();
			this.lblFromSelection = new System.Windows.Forms.Label();
			this.txtToSelection = new System.Windows.Forms.TextBox();
			this.txtFromSelection = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnHelp = new System.Windows.Forms.Button();
			this.pnlLeft.SuspendLayout();
			this.boxReportType.SuspendLayout();
			this.boxSelection.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblFinancialYear
			// 
			this.lblFinancialYear.AccessibleDescription = resources.GetString("lblFinancialYear.AccessibleDescription");
			this.lblFinancialYear.AccessibleName = resources.GetString("lblFinancialYear.AccessibleName");
			this.lblFinancialYear.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblFinancialYear.Anchor")));
			this.lblFinancialYear.AutoSize = ((bool)(resources.GetObject("lblFinancialYear.AutoSize")));
			this.lblFinancialYear.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblFinancialYear.Dock")));
			this.lblFinancialYear.Enabled = ((bool)(resources.GetObject("lblFinancialYear.Enabled")));
			this.lblFinancialYear.Font = ((System.Drawing.Font)(resources.GetObject("lblFinancialYear.Font")));
			this.lblFinancialYear.Image = ((System.Drawing.Image)(resources.GetObject("lblFinancialYear.Image")));
			this.lblFinancialYear.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFinancialYear.ImageAlign")));
			this.lblFinancialYear.ImageIndex = ((int)(resources.GetObject("lblFinancialYear.ImageIndex")));
			this.lblFinancialYear.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblFinancialYear.ImeMode")));
			this.lblFinancialYear.Location = ((System.Drawing.Point)(resources.GetObject("lblFinancialYear.Location")));
			this.lblFinancialYear.Name = "lblFinancialYear";
			this.lblFinancialYear.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblFinancialYear.RightToLeft")));
			this.lblFinancialYear.Size = ((System.Drawing.Size)(resources.GetObject("lblFinancialYear.Size")));
			this.lblFinancialYear.TabIndex = ((int)(resources.GetObject("lblFinancialYear.TabIndex")));
			this.lblFinancialYear.Text = resources.GetString("lblFinancialYear.Text");
			this.lblFinancialYear.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFinancialYear.TextAlign")));
			this.lblFinancialYear.Visible = ((bool)(resources.GetObject("lblFinancialYear.Visible")));
			// 
			// lblPeriod
			// 
			this.lblPeriod.AccessibleDescription = resources.GetString("lblPeriod.AccessibleDescription");
			this.lblPeriod.AccessibleName = resources.GetString("lblPeriod.AccessibleName");
			this.lblPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblPeriod.Anchor")));
			this.lblPeriod.AutoSize = ((bool)(resources.GetObject("lblPeriod.AutoSize")));
			this.lblPeriod.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblPeriod.Dock")));
			this.lblPeriod.Enabled = ((bool)(resources.GetObject("lblPeriod.Enabled")));
			this.lblPeriod.Font = ((System.Drawing.Font)(resources.GetObject("lblPeriod.Font")));
			this.lblPeriod.Image = ((System.Drawing.Image)(resources.GetObject("lblPeriod.Image")));
			this.lblPeriod.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPeriod.ImageAlign")));
			this.lblPeriod.ImageIndex = ((int)(resources.GetObject("lblPeriod.ImageIndex")));
			this.lblPeriod.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblPeriod.ImeMode")));
			this.lblPeriod.Location = ((System.Drawing.Point)(resources.GetObject("lblPeriod.Location")));
			this.lblPeriod.Name = "lblPeriod";
			this.lblPeriod.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblPeriod.RightToLeft")));
			this.lblPeriod.Size = ((System.Drawing.Size)(resources.GetObject("lblPeriod.Size")));
			this.lblPeriod.TabIndex = ((int)(resources.GetObject("lblPeriod.TabIndex")));
			this.lblPeriod.Text = resources.GetString("lblPeriod.Text");
			this.lblPeriod.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblPeriod.TextAlign")));
			this.lblPeriod.Visible = ((bool)(resources.GetObject("lblPeriod.Visible")));
			// 
			// lblAlternativeAccount
			// 
			this.lblAlternativeAccount.AccessibleDescription = resources.GetString("lblAlternativeAccount.AccessibleDescription");
			this.lblAlternativeAccount.AccessibleName = resources.GetString("lblAlternativeAccount.AccessibleName");
			this.lblAlternativeAccount.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblAlternativeAccount.Anchor")));
			this.lblAlternativeAccount.AutoSize = ((bool)(resources.GetObject("lblAlternativeAccount.AutoSize")));
			this.lblAlternativeAccount.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblAlternativeAccount.Dock")));
			this.lblAlternativeAccount.Enabled = ((bool)(resources.GetObject("lblAlternativeAccount.Enabled")));
			this.lblAlternativeAccount.Font = ((System.Drawing.Font)(resources.GetObject("lblAlternativeAccount.Font")));
			this.lblAlternativeAccount.Image = ((System.Drawing.Image)(resources.GetObject("lblAlternativeAccount.Image")));
			this.lblAlternativeAccount.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAlternativeAccount.ImageAlign")));
			this.lblAlternativeAccount.ImageIndex = ((int)(resources.GetObject("lblAlternativeAccount.ImageIndex")));
			this.lblAlternativeAccount.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblAlternativeAccount.ImeMode")));
			this.lblAlternativeAccount.Location = ((System.Drawing.Point)(resources.GetObject("lblAlternativeAccount.Location")));
			this.lblAlternativeAccount.Name = "lblAlternativeAccount";
			this.lblAlternativeAccount.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblAlternativeAccount.RightToLeft")));
			this.lblAlternativeAccount.Size = ((System.Drawing.Size)(resources.GetObject("lblAlternativeAccount.Size")));
			this.lblAlternativeAccount.TabIndex = ((int)(resources.GetObject("lblAlternativeAccount.TabIndex")));
			this.lblAlternativeAccount.Text = resources.GetString("lblAlternativeAccount.Text");
			this.lblAlternativeAccount.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAlternativeAccount.TextAlign")));
			this.lblAlternativeAccount.Visible = ((bool)(resources.GetObject("lblAlternativeAccount.Visible")));
			// 
			// pnlLeft
			// 
			this.pnlLeft.AccessibleDescription = resources.GetString("pnlLeft.AccessibleDescription");
			this.pnlLeft.AccessibleName = resources.GetString("pnlLeft.AccessibleName");
			this.pnlLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlLeft.Anchor")));
			this.pnlLeft.AutoScroll = ((bool)(resources.GetObject("pnlLeft.AutoScroll")));
			this.pnlLeft.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlLeft.AutoScrollMargin")));
			this.pnlLeft.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlLeft.AutoScrollMinSize")));
			this.pnlLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlLeft.BackgroundImage")));
			this.pnlLeft.Controls.Add(this.lblSelection);
			this.pnlLeft.Controls.Add(this.lblReportType);
			this.pnlLeft.Controls.Add(this.lblFinancialYear);
			this.pnlLeft.Controls.Add(this.lblPeriod);
			this.pnlLeft.Controls.Add(this.lblAlternativeAccount);
			this.pnlLeft.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlLeft.Dock")));
			this.pnlLeft.Enabled = ((bool)(resources.GetObject("pnlLeft.Enabled")));
			this.pnlLeft.Font = ((System.Drawing.Font)(resources.GetObject("pnlLeft.Font")));
			this.pnlLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlLeft.ImeMode")));
			this.pnlLeft.Location = ((System.Drawing.Point)(resources.GetObject("pnlLeft.Location")));
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlLeft.RightToLeft")));
			this.pnlLeft.Size = ((System.Drawing.Size)(resources.GetObject("pnlLeft.Size")));
			this.pnlLeft.TabIndex = ((int)(resources.GetObject("pnlLeft.TabIndex")));
			this.pnlLeft.Text = resources.GetString("pnlLeft.Text");
			this.pnlLeft.Visible = ((bool)(resources.GetObject("pnlLeft.Visible")));
			// 
			// lblSelection
			// 
			this.lblSelection.AccessibleDescription = resources.GetString("lblSelection.AccessibleDescription");
			this.lblSelection.AccessibleName = resources.GetString("lblSelection.AccessibleName");
			this.lblSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSelection.Anchor")));
			this.lblSelection.AutoSize = ((bool)(resources.GetObject("lblSelection.AutoSize")));
			this.lblSelection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSelection.Dock")));
			this.lblSelection.Enabled = ((bool)(resources.GetObject("lblSelection.Enabled")));
			this.lblSelection.Font = ((System.Drawing.Font)(resources.GetObject("lblSelection.Font")));
			this.lblSelection.Image = ((System.Drawing.Image)(resources.GetObject("lblSelection.Image")));
			this.lblSelection.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSelection.ImageAlign")));
			this.lblSelection.ImageIndex = ((int)(resources.GetObject("lblSelection.ImageIndex")));
			this.lblSelection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSelection.ImeMode")));
			this.lblSelection.Location = ((System.Drawing.Point)(resources.GetObject("lblSelection.Location")));
			this.lblSelection.Name = "lblSelection";
			this.lblSelection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSelection.RightToLeft")));
			this.lblSelection.Size = ((System.Drawing.Size)(resources.GetObject("lblSelection.Size")));
			this.lblSelection.TabIndex = ((int)(resources.GetObject("lblSelection.TabIndex")));
			this.lblSelection.Text = resources.GetString("lblSelection.Text");
			this.lblSelection.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSelection.TextAlign")));
			this.lblSelection.Visible = ((bool)(resources.GetObject("lblSelection.Visible")));
			// 
			// lblReportType
			// 
			this.lblReportType.AccessibleDescription = resources.GetString("lblReportType.AccessibleDescription");
			this.lblReportType.AccessibleName = resources.GetString("lblReportType.AccessibleName");
			this.lblReportType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblReportType.Anchor")));
			this.lblReportType.AutoSize = ((bool)(resources.GetObject("lblReportType.AutoSize")));
			this.lblReportType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblReportType.Dock")));
			this.lblReportType.Enabled = ((bool)(resources.GetObject("lblReportType.Enabled")));
			this.lblReportType.Font = ((System.Drawing.Font)(resources.GetObject("lblReportType.Font")));
			this.lblReportType.Image = ((System.Drawing.Image)(resources.GetObject("lblReportType.Image")));
			this.lblReportType.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblReportType.ImageAlign")));
			this.lblReportType.ImageIndex = ((int)(resources.GetObject("lblReportType.ImageIndex")));
			this.lblReportType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblReportType.ImeMode")));
			this.lblReportType.Location = ((System.Drawing.Point)(resources.GetObject("lblReportType.Location")));
			this.lblReportType.Name = "lblReportType";
			this.lblReportType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblReportType.RightToLeft")));
			this.lblReportType.Size = ((System.Drawing.Size)(resources.GetObject("lblReportType.Size")));
			this.lblReportType.TabIndex = ((int)(resources.GetObject("lblReportType.TabIndex")));
			this.lblReportType.Text = resources.GetString("lblReportType.Text");
			this.lblReportType.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblReportType.TextAlign")));
			this.lblReportType.Visible = ((bool)(resources.GetObject("lblReportType.Visible")));
			// 
			// cmbFinancialYear
			// 
			this.cmbFinancialYear.AccessibleDescription = resources.GetString("cmbFinancialYear.AccessibleDescription");
			this.cmbFinancialYear.AccessibleName = resources.GetString("cmbFinancialYear.AccessibleName");
			this.cmbFinancialYear.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmbFinancialYear.Anchor")));
			this.cmbFinancialYear.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbFinancialYear.BackgroundImage")));
			this.cmbFinancialYear.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmbFinancialYear.Dock")));
			this.cmbFinancialYear.Enabled = ((bool)(resources.GetObject("cmbFinancialYear.Enabled")));
			this.cmbFinancialYear.Font = ((System.Drawing.Font)(resources.GetObject("cmbFinancialYear.Font")));
			this.cmbFinancialYear.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmbFinancialYear.ImeMode")));
			this.cmbFinancialYear.IntegralHeight = ((bool)(resources.GetObject("cmbFinancialYear.IntegralHeight")));
			this.cmbFinancialYear.ItemHeight = ((int)(resources.GetObject("cmbFinancialYear.ItemHeight")));
			this.cmbFinancialYear.Location = ((System.Drawing.Point)(resources.GetObject("cmbFinancialYear.Location")));
			this.cmbFinancialYear.MaxDropDownItems = ((int)(resources.GetObject("cmbFinancialYear.MaxDropDownItems")));
			this.cmbFinancialYear.MaxLength = ((int)(resources.GetObject("cmbFinancialYear.MaxLength")));
			this.cmbFinancialYear.Name = "cmbFinancialYear";
			this.cmbFinancialYear.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmbFinancialYear.RightToLeft")));
			this.cmbFinancialYear.Size = ((System.Drawing.Size)(resources.GetObject("cmbFinancialYear.Size")));
			this.cmbFinancialYear.TabIndex = ((int)(resources.GetObject("cmbFinancialYear.TabIndex")));
			this.cmbFinancialYear.Text = resources.GetString("cmbFinancialYear.Text");
			this.cmbFinancialYear.Visible = ((bool)(resources.GetObject("cmbFinancialYear.Visible")));
			this.cmbFinancialYear.SelectedValueChanged += new System.EventHandler(this.cmbFinancialYear_SelectedValueChanged);
			// 
			// txtFromPeriod
			// 
			this.txtFromPeriod.AccessibleDescription = resources.GetString("txtFromPeriod.AccessibleDescription");
			this.txtFromPeriod.AccessibleName = resources.GetString("txtFromPeriod.AccessibleName");
			this.txtFromPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtFromPeriod.Anchor")));
			this.txtFromPeriod.AutoSize = ((bool)(resources.GetObject("txtFromPeriod.AutoSize")));
			this.txtFromPeriod.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtFromPeriod.BackgroundImage")));
			this.txtFromPeriod.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtFromPeriod.Dock")));
			this.txtFromPeriod.Enabled = ((bool)(resources.GetObject("txtFromPeriod.Enabled")));
			this.txtFromPeriod.Font = ((System.Drawing.Font)(resources.GetObject("txtFromPeriod.Font")));
			this.txtFromPeriod.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtFromPeriod.ImeMode")));
			this.txtFromPeriod.Location = ((System.Drawing.Point)(resources.GetObject("txtFromPeriod.Location")));
			this.txtFromPeriod.MaxLength = ((int)(resources.GetObject("txtFromPeriod.MaxLength")));
			this.txtFromPeriod.Multiline = ((bool)(resources.GetObject("txtFromPeriod.Multiline")));
			this.txtFromPeriod.Name = "txtFromPeriod";
			this.txtFromPeriod.PasswordChar = ((char)(resources.GetObject("txtFromPeriod.PasswordChar")));
			this.txtFromPeriod.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtFromPeriod.RightToLeft")));
			this.txtFromPeriod.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtFromPeriod.ScrollBars")));
			this.txtFromPeriod.Size = ((System.Drawing.Size)(resources.GetObject("txtFromPeriod.Size")));
			this.txtFromPeriod.TabIndex = ((int)(resources.GetObject("txtFromPeriod.TabIndex")));
			this.txtFromPeriod.Text = resources.GetString("txtFromPeriod.Text");
			this.txtFromPeriod.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtFromPeriod.TextAlign")));
			this.txtFromPeriod.Visible = ((bool)(resources.GetObject("txtFromPeriod.Visible")));
			this.txtFromPeriod.WordWrap = ((bool)(resources.GetObject("txtFromPeriod.WordWrap")));
			this.txtFromPeriod.Validating += new System.ComponentModel.CancelEventHandler(this.Period_Validating);
			// 
			// txtToPeriod
			// 
			this.txtToPeriod.AccessibleDescription = resources.GetString("txtToPeriod.AccessibleDescription");
			this.txtToPeriod.AccessibleName = resources.GetString("txtToPeriod.AccessibleName");
			this.txtToPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtToPeriod.Anchor")));
			this.txtToPeriod.AutoSize = ((bool)(resources.GetObject("txtToPeriod.AutoSize")));
			this.txtToPeriod.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtToPeriod.BackgroundImage")));
			this.txtToPeriod.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtToPeriod.Dock")));
			this.txtToPeriod.Enabled = ((bool)(resources.GetObject("txtToPeriod.Enabled")));
			this.txtToPeriod.Font = ((System.Drawing.Font)(resources.GetObject("txtToPeriod.Font")));
			this.txtToPeriod.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtToPeriod.ImeMode")));
			this.txtToPeriod.Location = ((System.Drawing.Point)(resources.GetObject("txtToPeriod.Location")));
			this.txtToPeriod.MaxLength = ((int)(resources.GetObject("txtToPeriod.MaxLength")));
			this.txtToPeriod.Multiline = ((bool)(resources.GetObject("txtToPeriod.Multiline")));
			this.txtToPeriod.Name = "txtToPeriod";
			this.txtToPeriod.PasswordChar = ((char)(resources.GetObject("txtToPeriod.PasswordChar")));
			this.txtToPeriod.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtToPeriod.RightToLeft")));
			this.txtToPeriod.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtToPeriod.ScrollBars")));
			this.txtToPeriod.Size = ((System.Drawing.Size)(resources.GetObject("txtToPeriod.Size")));
			this.txtToPeriod.TabIndex = ((int)(resources.GetObject("txtToPeriod.TabIndex")));
			this.txtToPeriod.Text = resources.GetString("txtToPeriod.Text");
			this.txtToPeriod.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtToPeriod.TextAlign")));
			this.txtToPeriod.Visible = ((bool)(resources.GetObject("txtToPeriod.Visible")));
			this.txtToPeriod.WordWrap = ((bool)(resources.GetObject("txtToPeriod.WordWrap")));
			this.txtToPeriod.Validating += new System.ComponentModel.CancelEventHandler(this.Period_Validating);
			// 
			// lblFromPeriod
			// 
			this.lblFromPeriod.AccessibleDescription = resources.GetString("lblFromPeriod.AccessibleDescription");
			this.lblFromPeriod.AccessibleName = resources.GetString("lblFromPeriod.AccessibleName");
			this.lblFromPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblFromPeriod.Anchor")));
			this.lblFromPeriod.AutoSize = ((bool)(resources.GetObject("lblFromPeriod.AutoSize")));
			this.lblFromPeriod.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblFromPeriod.Dock")));
			this.lblFromPeriod.Enabled = ((bool)(resources.GetObject("lblFromPeriod.Enabled")));
			this.lblFromPeriod.Font = ((System.Drawing.Font)(resources.GetObject("lblFromPeriod.Font")));
			this.lblFromPeriod.Image = ((System.Drawing.Image)(resources.GetObject("lblFromPeriod.Image")));
			this.lblFromPeriod.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFromPeriod.ImageAlign")));
			this.lblFromPeriod.ImageIndex = ((int)(resources.GetObject("lblFromPeriod.ImageIndex")));
			this.lblFromPeriod.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblFromPeriod.ImeMode")));
			this.lblFromPeriod.Location = ((System.Drawing.Point)(resources.GetObject("lblFromPeriod.Location")));
			this.lblFromPeriod.Name = "lblFromPeriod";
			this.lblFromPeriod.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblFromPeriod.RightToLeft")));
			this.lblFromPeriod.Size = ((System.Drawing.Size)(resources.GetObject("lblFromPeriod.Size")));
			this.lblFromPeriod.TabIndex = ((int)(resources.GetObject("lblFromPeriod.TabIndex")));
			this.lblFromPeriod.Text = resources.GetString("lblFromPeriod.Text");
			this.lblFromPeriod.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFromPeriod.TextAlign")));
			this.lblFromPeriod.Visible = ((bool)(resources.GetObject("lblFromPeriod.Visible")));
			// 
			// lblToPeriod
			// 
			this.lblToPeriod.AccessibleDescription = resources.GetString("lblToPeriod.AccessibleDescription");
			this.lblToPeriod.AccessibleName = resources.GetString("lblToPeriod.AccessibleName");
			this.lblToPeriod.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblToPeriod.Anchor")));
			this.lblToPeriod.AutoSize = ((bool)(resources.GetObject("lblToPeriod.AutoSize")));
			this.lblToPeriod.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblToPeriod.Dock")));
			this.lblToPeriod.Enabled = ((bool)(resources.GetObject("lblToPeriod.Enabled")));
			this.lblToPeriod.Font = ((System.Drawing.Font)(resources.GetObject("lblToPeriod.Font")));
			this.lblToPeriod.Image = ((System.Drawing.Image)(resources.GetObject("lblToPeriod.Image")));
			this.lblToPeriod.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblToPeriod.ImageAlign")));
			this.lblToPeriod.ImageIndex = ((int)(resources.GetObject("lblToPeriod.ImageIndex")));
			this.lblToPeriod.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblToPeriod.ImeMode")));
			this.lblToPeriod.Location = ((System.Drawing.Point)(resources.GetObject("lblToPeriod.Location")));
			this.lblToPeriod.Name = "lblToPeriod";
			this.lblToPeriod.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblToPeriod.RightToLeft")));
			this.lblToPeriod.Size = ((System.Drawing.Size)(resources.GetObject("lblToPeriod.Size")));
			this.lblToPeriod.TabIndex = ((int)(resources.GetObject("lblToPeriod.TabIndex")));
			this.lblToPeriod.Text = resources.GetString("lblToPeriod.Text");
			this.lblToPeriod.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblToPeriod.TextAlign")));
			this.lblToPeriod.Visible = ((bool)(resources.GetObject("lblToPeriod.Visible")));
			// 
			// cmbAlternativeAccount
			// 
			this.cmbAlternativeAccount.AccessibleDescription = resources.GetString("cmbAlternativeAccount.AccessibleDescription");
			this.cmbAlternativeAccount.AccessibleName = resources.GetString("cmbAlternativeAccount.AccessibleName");
			this.cmbAlternativeAccount.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmbAlternativeAccount.Anchor")));
			this.cmbAlternativeAccount.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmbAlternativeAccount.BackgroundImage")));
			this.cmbAlternativeAccount.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmbAlternativeAccount.Dock")));
			this.cmbAlternativeAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbAlternativeAccount.Enabled = ((bool)(resources.GetObject("cmbAlternativeAccount.Enabled")));
			this.cmbAlternativeAccount.Font = ((System.Drawing.Font)(resources.GetObject("cmbAlternativeAccount.Font")));
			this.cmbAlternativeAccount.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmbAlternativeAccount.ImeMode")));
			this.cmbAlternativeAccount.IntegralHeight = ((bool)(resources.GetObject("cmbAlternativeAccount.IntegralHeight")));
			this.cmbAlternativeAccount.ItemHeight = ((int)(resources.GetObject("cmbAlternativeAccount.ItemHeight")));
			this.cmbAlternativeAccount.Location = ((System.Drawing.Point)(resources.GetObject("cmbAlternativeAccount.Location")));
			this.cmbAlternativeAccount.MaxDropDownItems = ((int)(resources.GetObject("cmbAlternativeAccount.MaxDropDownItems")));
			this.cmbAlternativeAccount.MaxLength = ((int)(resources.GetObject("cmbAlternativeAccount.MaxLength")));
			this.cmbAlternativeAccount.Name = "cmbAlternativeAccount";
			this.cmbAlternativeAccount.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmbAlternativeAccount.RightToLeft")));
			this.cmbAlternativeAccount.Size = ((System.Drawing.Size)(resources.GetObject("cmbAlternativeAccount.Size")));
			this.cmbAlternativeAccount.TabIndex = ((int)(resources.GetObject("cmbAlternativeAccount.TabIndex")));
			this.cmbAlternativeAccount.Text = resources.GetString("cmbAlternativeAccount.Text");
			this.cmbAlternativeAccount.Visible = ((bool)(resources.GetObject("cmbAlternativeAccount.Visible")));
			// 
			// boxReportType
			// 
			this.boxReportType.AccessibleDescription = resources.GetString("boxReportType.AccessibleDescription");
			this.boxReportType.AccessibleName = resources.GetString("boxReportType.AccessibleName");
			this.boxReportType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("boxReportType.Anchor")));
			this.boxReportType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("boxReportType.BackgroundImage")));
			this.boxReportType.Controls.Add(this.radReportTypeSimple);
			this.boxReportType.Controls.Add(this.radReportTypeDetail);
			this.boxReportType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("boxReportType.Dock")));
			this.boxReportType.Enabled = ((bool)(resources.GetObject("boxReportType.Enabled")));
			this.boxReportType.Font = ((System.Drawing.Font)(resources.GetObject("boxReportType.Font")));
			this.boxReportType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("boxReportType.ImeMode")));
			this.boxReportType.Location = ((System.Drawing.Point)(resources.GetObject("boxReportType.Location")));
			this.boxReportType.Name = "boxReportType";
			this.boxReportType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("boxReportType.RightToLeft")));
			this.boxReportType.Size = ((System.Drawing.Size)(resources.GetObject("boxReportType.Size")));
			this.boxReportType.TabIndex = ((int)(resources.GetObject("boxReportType.TabIndex")));
			this.boxReportType.TabStop = false;
			this.boxReportType.Text = resources.GetString("boxReportType.Text");
			this.boxReportType.Visible = ((bool)(resources.GetObject("boxReportType.Visible")));
			// 
			// radReportTypeSimple
			// 
			this.radReportTypeSimple.AccessibleDescription = resources.GetString("radReportTypeSimple.AccessibleDescription");
			this.radReportTypeSimple.AccessibleName = resources.GetString("radReportTypeSimple.AccessibleName");
			this.radReportTypeSimple.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radReportTypeSimple.Anchor")));
			this.radReportTypeSimple.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radReportTypeSimple.Appearance")));
			this.radReportTypeSimple.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radReportTypeSimple.BackgroundImage")));
			this.radReportTypeSimple.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radReportTypeSimple.CheckAlign")));
			this.radReportTypeSimple.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radReportTypeSimple.Dock")));
			this.radReportTypeSimple.Enabled = ((bool)(resources.GetObject("radReportTypeSimple.Enabled")));
			this.radReportTypeSimple.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radReportTypeSimple.FlatStyle")));
			this.radReportTypeSimple.Font = ((System.Drawing.Font)(resources.GetObject("radReportTypeSimple.Font")));
			this.radReportTypeSimple.Image = ((System.Drawing.Image)(resources.GetObject("radReportTypeSimple.Image")));
			this.radReportTypeSimple.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radReportTypeSimple.ImageAlign")));
			this.radReportTypeSimple.ImageIndex = ((int)(resources.GetObject("radReportTypeSimple.ImageIndex")));
			this.radReportTypeSimple.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radReportTypeSimple.ImeMode")));
			this.radReportTypeSimple.Location = ((System.Drawing.Point)(resources.GetObject("radReportTypeSimple.Location")));
			this.radReportTypeSimple.Name = "radReportTypeSimple";
			this.radReportTypeSimple.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radReportTypeSimple.RightToLeft")));
			this.radReportTypeSimple.Size = ((System.Drawing.Size)(resources.GetObject("radReportTypeSimple.Size")));
			this.radReportTypeSimple.TabIndex = ((int)(resources.GetObject("radReportTypeSimple.TabIndex")));
			this.radReportTypeSimple.TabStop = true;
			this.radReportTypeSimple.Text = resources.GetString("radReportTypeSimple.Text");
			this.radReportTypeSimple.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radReportTypeSimple.TextAlign")));
			this.radReportTypeSimple.Visible = ((bool)(resources.GetObject("radReportTypeSimple.Visible")));
			// 
			// radReportTypeDetail
			// 
			this.radReportTypeDetail.AccessibleDescription = resources.GetString("radReportTypeDetail.AccessibleDescription");
			this.radReportTypeDetail.AccessibleName = resources.GetString("radReportTypeDetail.AccessibleName");
			this.radReportTypeDetail.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radReportTypeDetail.Anchor")));
			this.radReportTypeDetail.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radReportTypeDetail.Appearance")));
			this.radReportTypeDetail.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radReportTypeDetail.BackgroundImage")));
			this.radReportTypeDetail.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radReportTypeDetail.CheckAlign")));
			this.radReportTypeDetail.Checked = true;
			this.radReportTypeDetail.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radReportTypeDetail.Dock")));
			this.radReportTypeDetail.Enabled = ((bool)(resources.GetObject("radReportTypeDetail.Enabled")));
			this.radReportTypeDetail.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radReportTypeDetail.FlatStyle")));
			this.radReportTypeDetail.Font = ((System.Drawing.Font)(resources.GetObject("radReportTypeDetail.Font")));
			this.radReportTypeDetail.Image = ((System.Drawing.Image)(resources.GetObject("radReportTypeDetail.Image")));
			this.radReportTypeDetail.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radReportTypeDetail.ImageAlign")));
			this.radReportTypeDetail.ImageIndex = ((int)(resources.GetObject("radReportTypeDetail.ImageIndex")));
			this.radReportTypeDetail.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radReportTypeDetail.ImeMode")));
			this.radReportTypeDetail.Location = ((System.Drawing.Point)(resources.GetObject("radReportTypeDetail.Location")));
			this.radReportTypeDetail.Name = "radReportTypeDetail";
			this.radReportTypeDetail.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radReportTypeDetail.RightToLeft")));
			this.radReportTypeDetail.Size = ((System.Drawing.Size)(resources.GetObject("radReportTypeDetail.Size")));
			this.radReportTypeDetail.TabIndex = ((int)(resources.GetObject("radReportTypeDetail.TabIndex")));
			this.radReportTypeDetail.TabStop = true;
			this.radReportTypeDetail.Text = resources.GetString("radReportTypeDetail.Text");
			this.radReportTypeDetail.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radReportTypeDetail.TextAlign")));
			this.radReportTypeDetail.Visible = ((bool)(resources.GetObject("radReportTypeDetail.Visible")));
			// 
			// boxSelection
			// 
			this.boxSelection.AccessibleDescription = resources.GetString("boxSelection.AccessibleDescription");
			this.boxSelection.AccessibleName = resources.GetString("boxSelection.AccessibleName");
			this.boxSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("boxSelection.Anchor")));
			this.boxSelection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("boxSelection.BackgroundImage")));
			this.boxSelection.Controls.Add(this.radSelectionList);
			this.boxSelection.Controls.Add(this.radSelectionFromTo);
			this.boxSelection.Controls.Add(this.txtSelectionList);
			this.boxSelection.Controls.Add(this.lblToSelection);
			this.boxSelection.Controls.Add(this.lblFromSelection);
			this.boxSelection.Controls.Add(this.txtToSelection);
			this.boxSelection.Controls.Add(this.txtFromSelection);
			this.boxSelection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("boxSelection.Dock")));
			this.boxSelection.Enabled = ((bool)(resources.GetObject("boxSelection.Enabled")));
			this.boxSelection.Font = ((System.Drawing.Font)(resources.GetObject("boxSelection.Font")));
			this.boxSelection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("boxSelection.ImeMode")));
			this.boxSelection.Location = ((System.Drawing.Point)(resources.GetObject("boxSelection.Location")));
			this.boxSelection.Name = "boxSelection";
			this.boxSelection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("boxSelection.RightToLeft")));
			this.boxSelection.Size = ((System.Drawing.Size)(resources.GetObject("boxSelection.Size")));
			this.boxSelection.TabIndex = ((int)(resources.GetObject("boxSelection.TabIndex")));
			this.boxSelection.TabStop = false;
			this.boxSelection.Text = resources.GetString("boxSelection.Text");
			this.boxSelection.Visible = ((bool)(resources.GetObject("boxSelection.Visible")));
			// 
			// radSelectionList
			// 
			this.radSelectionList.AccessibleDescription = resources.GetString("radSelectionList.AccessibleDescription");
			this.radSelectionList.AccessibleName = resources.GetString("radSelectionList.AccessibleName");
			this.radSelectionList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radSelectionList.Anchor")));
			this.radSelectionList.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radSelectionList.Appearance")));
			this.radSelectionList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radSelectionList.BackgroundImage")));
			this.radSelectionList.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radSelectionList.CheckAlign")));
			this.radSelectionList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radSelectionList.Dock")));
			this.radSelectionList.Enabled = ((bool)(resources.GetObject("radSelectionList.Enabled")));
			this.radSelectionList.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radSelectionList.FlatStyle")));
			this.radSelectionList.Font = ((System.Drawing.Font)(resources.GetObject("radSelectionList.Font")));
			this.radSelectionList.Image = ((System.Drawing.Image)(resources.GetObject("radSelectionList.Image")));
			this.radSelectionList.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radSelectionList.ImageAlign")));
			this.radSelectionList.ImageIndex = ((int)(resources.GetObject("radSelectionList.ImageIndex")));
			this.radSelectionList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radSelectionList.ImeMode")));
			this.radSelectionList.Location = ((System.Drawing.Point)(resources.GetObject("radSelectionList.Location")));
			this.radSelectionList.Name = "radSelectionList";
			this.radSelectionList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radSelectionList.RightToLeft")));
			this.radSelectionList.Size = ((System.Drawing.Size)(resources.GetObject("radSelectionList.Size")));
			this.radSelectionList.TabIndex = ((int)(resources.GetObject("radSelectionList.TabIndex")));
			this.radSelectionList.Text = resources.GetString("radSelectionList.Text");
			this.radSelectionList.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radSelectionList.TextAlign")));
			this.radSelectionList.Visible = ((bool)(resources.GetObject("radSelectionList.Visible")));
			// 
			// radSelectionFromTo
			// 
			this.radSelectionFromTo.AccessibleDescription = resources.GetString("radSelectionFromTo.AccessibleDescription");
			this.radSelectionFromTo.AccessibleName = resources.GetString("radSelectionFromTo.AccessibleName");
			this.radSelectionFromTo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radSelectionFromTo.Anchor")));
			this.radSelectionFromTo.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radSelectionFromTo.Appearance")));
			this.radSelectionFromTo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radSelectionFromTo.BackgroundImage")));
			this.radSelectionFromTo.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radSelectionFromTo.CheckAlign")));
			this.radSelectionFromTo.Checked = true;
			this.radSelectionFromTo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radSelectionFromTo.Dock")));
			this.radSelectionFromTo.Enabled = ((bool)(resources.GetObject("radSelectionFromTo.Enabled")));
			this.radSelectionFromTo.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radSelectionFromTo.FlatStyle")));
			this.radSelectionFromTo.Font = ((System.Drawing.Font)(resources.GetObject("radSelectionFromTo.Font")));
			this.radSelectionFromTo.Image = ((System.Drawing.Image)(resources.GetObject("radSelectionFromTo.Image")));
			this.radSelectionFromTo.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radSelectionFromTo.ImageAlign")));
			this.radSelectionFromTo.ImageIndex = ((int)(resources.GetObject("radSelectionFromTo.ImageIndex")));
			this.radSelectionFromTo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radSelectionFromTo.ImeMode")));
			this.radSelectionFromTo.Location = ((System.Drawing.Point)(resources.GetObject("radSelectionFromTo.Location")));
			this.radSelectionFromTo.Name = "radSelectionFromTo";
			this.radSelectionFromTo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radSelectionFromTo.RightToLeft")));
			this.radSelectionFromTo.Size = ((System.Drawing.Size)(resources.GetObject("radSelectionFromTo.Size")));
			this.radSelectionFromTo.TabIndex = ((int)(resources.GetObject("radSelectionFromTo.TabIndex")));
			this.radSelectionFromTo.TabStop = true;
			this.radSelectionFromTo.Text = resources.GetString("radSelectionFromTo.Text");
			this.radSelectionFromTo.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radSelectionFromTo.TextAlign")));
			this.radSelectionFromTo.Visible = ((bool)(resources.GetObject("radSelectionFromTo.Visible")));
			// 
			// txtSelectionList
			// 
			this.txtSelectionList.AccessibleDescription = resources.GetString("txtSelectionList.AccessibleDescription");
			this.txtSelectionList.AccessibleName = resources.GetString("txtSelectionList.AccessibleName");
			this.txtSelectionList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtSelectionList.Anchor")));
			this.txtSelectionList.AutoSize = ((bool)(resources.GetObject("txtSelectionList.AutoSize")));
			this.txtSelectionList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtSelectionList.BackgroundImage")));
			this.txtSelectionList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtSelectionList.Dock")));
			this.txtSelectionList.Enabled = ((bool)(resources.GetObject("txtSelectionList.Enabled")));
			this.txtSelectionList.Font = ((System.Drawing.Font)(resources.GetObject("txtSelectionList.Font")));
			this.txtSelectionList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtSelectionList.ImeMode")));
			this.txtSelectionList.Location = ((System.Drawing.Point)(resources.GetObject("txtSelectionList.Location")));
			this.txtSelectionList.MaxLength = ((int)(resources.GetObject("txtSelectionList.MaxLength")));
			this.txtSelectionList.Multiline = ((bool)(resources.GetObject("txtSelectionList.Multiline")));
			this.txtSelectionList.Name = "txtSelectionList";
			this.txtSelectionList.PasswordChar = ((char)(resources.GetObject("txtSelectionList.PasswordChar")));
			this.txtSelectionList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtSelectionList.RightToLeft")));
			this.txtSelectionList.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtSelectionList.ScrollBars")));
			this.txtSelectionList.Size = ((System.Drawing.Size)(resources.GetObject("txtSelectionList.Size")));
			this.txtSelectionList.TabIndex = ((int)(resources.GetObject("txtSelectionList.TabIndex")));
			this.txtSelectionList.Text = resources.GetString("txtSelectionList.Text");
			this.txtSelectionList.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtSelectionList.TextAlign")));
			this.txtSelectionList.Visible = ((bool)(resources.GetObject("txtSelectionList.Visible")));
			this.txtSelectionList.WordWrap = ((bool)(resources.GetObject("txtSelectionList.WordWrap")));
			this.txtSelectionList.Validating += new System.ComponentModel.CancelEventHandler(this.txtSelectionList_Validating);
			this.txtSelectionList.TextChanged += new System.EventHandler(this.txtSelectionList_TextChanged);
			// 
			// lblToSelection
			// 
			this.lblToSelection.AccessibleDescription = resources.GetString("lblToSelection.AccessibleDescription");
			this.lblToSelection.AccessibleName = resources.GetString("lblToSelection.AccessibleName");
			this.lblToSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblToSelection.Anchor")));
			this.lblToSelection.AutoSize = ((bool)(resources.GetObject("lblToSelection.AutoSize")));
			this.lblToSelection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblToSelection.Dock")));
			this.lblToSelection.Enabled = ((bool)(resources.GetObject("lblToSelection.Enabled")));
			this.lblToSelection.Font = ((System.Drawing.Font)(resources.GetObject("lblToSelection.Font")));
			this.lblToSelection.Image = ((System.Drawing.Image)(resources.GetObject("lblToSelection.Image")));
			this.lblToSelection.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblToSelection.ImageAlign")));
			this.lblToSelection.ImageIndex = ((int)(resources.GetObject("lblToSelection.ImageIndex")));
			this.lblToSelection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblToSelection.ImeMode")));
			this.lblToSelection.Location = ((System.Drawing.Point)(resources.GetObject("lblToSelection.Location")));
			this.lblToSelection.Name = "lblToSelection";
			this.lblToSelection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblToSelection.RightToLeft")));
			this.lblToSelection.Size = ((System.Drawing.Size)(resources.GetObject("lblToSelection.Size")));
			this.lblToSelection.TabIndex = ((int)(resources.GetObject("lblToSelection.TabIndex")));
			this.lblToSelection.Text = resources.GetString("lblToSelection.Text");
			this.lblToSelection.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblToSelection.TextAlign")));
			this.lblToSelection.Visible = ((bool)(resources.GetObject("lblToSelection.Visible")));
			// 
			// lblFromSelection
			// 
			this.lblFromSelection.AccessibleDescription = resources.GetString("lblFromSelection.AccessibleDescription");
			this.lblFromSelection.AccessibleName = resources.GetString("lblFromSelection.AccessibleName");
			this.lblFromSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblFromSelection.Anchor")));
			this.lblFromSelection.AutoSize = ((bool)(resources.GetObject("lblFromSelection.AutoSize")));
			this.lblFromSelection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblFromSelection.Dock")));
			this.lblFromSelection.Enabled = ((bool)(resources.GetObject("lblFromSelection.Enabled")));
			this.lblFromSelection.Font = ((System.Drawing.Font)(resources.GetObject("lblFromSelection.Font")));
			this.lblFromSelection.Image = ((System.Drawing.Image)(resources.GetObject("lblFromSelection.Image")));
			this.lblFromSelection.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFromSelection.ImageAlign")));
			this.lblFromSelection.ImageIndex = ((int)(resources.GetObject("lblFromSelection.ImageIndex")));
			this.lblFromSelection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblFromSelection.ImeMode")));
			this.lblFromSelection.Location = ((System.Drawing.Point)(resources.GetObject("lblFromSelection.Location")));
			this.lblFromSelection.Name = "lblFromSelection";
			this.lblFromSelection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblFromSelection.RightToLeft")));
			this.lblFromSelection.Size = ((System.Drawing.Size)(resources.GetObject("lblFromSelection.Size")));
			this.lblFromSelection.TabIndex = ((int)(resources.GetObject("lblFromSelection.TabIndex")));
			this.lblFromSelection.Text = resources.GetString("lblFromSelection.Text");
			this.lblFromSelection.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFromSelection.TextAlign")));
			this.lblFromSelection.Visible = ((bool)(resources.GetObject("lblFromSelection.Visible")));
			// 
			// txtToSelection
			// 
			this.txtToSelection.AccessibleDescription = resources.GetString("txtToSelection.AccessibleDescription");
			this.txtToSelection.AccessibleName = resources.GetString("txtToSelection.AccessibleName");
			this.txtToSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtToSelection.Anchor")));
			this.txtToSelection.AutoSize = ((bool)(resources.GetObject("txtToSelection.AutoSize")));
			this.txtToSelection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtToSelection.BackgroundImage")));
			this.txtToSelection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtToSelection.Dock")));
			this.txtToSelection.Enabled = ((bool)(resources.GetObject("txtToSelection.Enabled")));
			this.txtToSelection.Font = ((System.Drawing.Font)(resources.GetObject("txtToSelection.Font")));
			this.txtToSelection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtToSelection.ImeMode")));
			this.txtToSelection.Location = ((System.Drawing.Point)(resources.GetObject("txtToSelection.Location")));
			this.txtToSelection.MaxLength = ((int)(resources.GetObject("txtToSelection.MaxLength")));
			this.txtToSelection.Multiline = ((bool)(resources.GetObject("txtToSelection.Multiline")));
			this.txtToSelection.Name = "txtToSelection";
			this.txtToSelection.PasswordChar = ((char)(resources.GetObject("txtToSelection.PasswordChar")));
			this.txtToSelection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtToSelection.RightToLeft")));
			this.txtToSelection.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtToSelection.ScrollBars")));
			this.txtToSelection.Size = ((System.Drawing.Size)(resources.GetObject("txtToSelection.Size")));
			this.txtToSelection.TabIndex = ((int)(resources.GetObject("txtToSelection.TabIndex")));
			this.txtToSelection.Text = resources.GetString("txtToSelection.Text");
			this.txtToSelection.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtToSelection.TextAlign")));
			this.txtToSelection.Visible = ((bool)(resources.GetObject("txtToSelection.Visible")));
			this.txtToSelection.WordWrap = ((bool)(resources.GetObject("txtToSelection.WordWrap")));
			this.txtToSelection.Validating += new System.ComponentModel.CancelEventHandler(this.AltGenAccSelection_Validating);
			this.txtToSelection.TextChanged += new System.EventHandler(this.txtToSelection_TextChanged);
			// 
			// txtFromSelection
			// 
			this.txtFromSelection.AccessibleDescription = resources.GetString("txtFromSelection.AccessibleDescription");
			this.txtFromSelection.AccessibleName = resources.GetString("txtFromSelection.AccessibleName");
			this.txtFromSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtFromSelection.Anchor")));
			this.txtFromSelection.AutoSize = ((bool)(resources.GetObject("txtFromSelection.AutoSize")));
			this.txtFromSelection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtFromSelection.BackgroundImage")));
			this.txtFromSelection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtFromSelection.Dock")));
			this.txtFromSelection.Enabled = ((bool)(resources.GetObject("txtFromSelection.Enabled")));
			this.txtFromSelection.Font = ((System.Drawing.Font)(resources.GetObject("txtFromSelection.Font")));
			this.txtFromSelection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtFromSelection.ImeMode")));
			this.txtFromSelection.Location = ((System.Drawing.Point)(resources.GetObject("txtFromSelection.Location")));
			this.txtFromSelection.MaxLength = ((int)(resources.GetObject("txtFromSelection.MaxLength")));
			this.txtFromSelection.Multiline = ((bool)(resources.GetObject("txtFromSelection.Multiline")));
			this.txtFromSelection.Name = "txtFromSelection";
			this.txtFromSelection.PasswordChar = ((char)(resources.GetObject("txtFromSelection.PasswordChar")));
			this.txtFromSelection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtFromSelection.RightToLeft")));
			this.txtFromSelection.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtFromSelection.ScrollBars")));
			this.txtFromSelection.Size = ((System.Drawing.Size)(resources.GetObject("txtFromSelection.Size")));
			this.txtFromSelection.TabIndex = ((int)(resources.GetObject("txtFromSelection.TabIndex")));
			this.txtFromSelection.Text = resources.GetString("txtFromSelection.Text");
			this.txtFromSelection.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtFromSelection.TextAlign")));
			this.txtFromSelection.Visible = ((bool)(resources.GetObject("txtFromSelection.Visible")));
			this.txtFromSelection.WordWrap = ((bool)(resources.GetObject("txtFromSelection.WordWrap")));
			this.txtFromSelection.Validating += new System.ComponentModel.CancelEventHandler(this.AltGenAccSelection_Validating);
			this.txtFromSelection.TextChanged += new System.EventHandler(this.txtFromSelection_TextChanged);
			// 
			// btnOK
			// 
			this.btnOK.AccessibleDescription = resources.GetString("btnOK.AccessibleDescription");
			this.btnOK.AccessibleName = resources.GetString("btnOK.AccessibleName");
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnOK.Anchor")));
			this.btnOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOK.BackgroundImage")));
			this.btnOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnOK.Dock")));
			this.btnOK.Enabled = ((bool)(resources.GetObject("btnOK.Enabled")));
			this.btnOK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnOK.FlatStyle")));
			this.btnOK.Font = ((System.Drawing.Font)(resources.GetObject("btnOK.Font")));
			this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
			this.btnOK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOK.ImageAlign")));
			this.btnOK.ImageIndex = ((int)(resources.GetObject("btnOK.ImageIndex")));
			this.btnOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnOK.ImeMode")));
			this.btnOK.Location = ((System.Drawing.Point)(resources.GetObject("btnOK.Location")));
			this.btnOK.Name = "btnOK";
			this.btnOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnOK.RightToLeft")));
			this.btnOK.Size = ((System.Drawing.Size)(resources.GetObject("btnOK.Size")));
			this.btnOK.TabIndex = ((int)(resources.GetObject("btnOK.TabIndex")));
			this.btnOK.Text = resources.GetString("btnOK.Text");
			this.btnOK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOK.TextAlign")));
			this.btnOK.Visible = ((bool)(resources.GetObject("btnOK.Visible")));
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleDescription = resources.GetString("btnCancel.AccessibleDescription");
			this.btnCancel.AccessibleName = resources.GetString("btnCancel.AccessibleName");
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnCancel.Anchor")));
			this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnCancel.Dock")));
			this.btnCancel.Enabled = ((bool)(resources.GetObject("btnCancel.Enabled")));
			this.btnCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnCancel.FlatStyle")));
			this.btnCancel.Font = ((System.Drawing.Font)(resources.GetObject("btnCancel.Font")));
			this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
			this.btnCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.ImageAlign")));
			this.btnCancel.ImageIndex = ((int)(resources.GetObject("btnCancel.ImageIndex")));
			this.btnCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnCancel.ImeMode")));
			this.btnCancel.Location = ((System.Drawing.Point)(resources.GetObject("btnCancel.Location")));
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnCancel.RightToLeft")));
			this.btnCancel.Size = ((System.Drawing.Size)(resources.GetObject("btnCancel.Size")));
			this.btnCancel.TabIndex = ((int)(resources.GetObject("btnCancel.TabIndex")));
			this.btnCancel.Text = resources.GetString("btnCancel.Text");
			this.btnCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.TextAlign")));
			this.btnCancel.Visible = ((bool)(resources.GetObject("btnCancel.Visible")));
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnHelp
			// 
			this.btnHelp.AccessibleDescription = resources.GetString("btnHelp.AccessibleDescription");
			this.btnHelp.AccessibleName = resources.GetString("btnHelp.AccessibleName");
			this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnHelp.Anchor")));
			this.btnHelp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnHelp.BackgroundImage")));
			this.btnHelp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnHelp.Dock")));
			this.btnHelp.Enabled = ((bool)(resources.GetObject("btnHelp.Enabled")));
			this.btnHelp.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnHelp.FlatStyle")));
			this.btnHelp.Font = ((System.Drawing.Font)(resources.GetObject("btnHelp.Font")));
			this.btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.Image")));
			this.btnHelp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnHelp.ImageAlign")));
			this.btnHelp.ImageIndex = ((int)(resources.GetObject("btnHelp.ImageIndex")));
			this.btnHelp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnHelp.ImeMode")));
			this.btnHelp.Location = ((System.Drawing.Point)(resources.GetObject("btnHelp.Location")));
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnHelp.RightToLeft")));
			this.btnHelp.Size = ((System.Drawing.Size)(resources.GetObject("btnHelp.Size")));
			this.btnHelp.TabIndex = ((int)(resources.GetObject("btnHelp.TabIndex")));
			this.btnHelp.Text = resources.GetString("btnHelp.Text");
			this.btnHelp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnHelp.TextAlign")));
			this.btnHelp.Visible = ((bool)(resources.GetObject("btnHelp.Visible")));
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// AlternativeGeneralAccountsHistoricsForm
			// 
			this.AcceptButton = this.btnOK;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.btnCancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.boxReportType);
			this.Controls.Add(this.cmbAlternativeAccount);
			this.Controls.Add(this.lblToPeriod);
			this.Controls.Add(this.lblFromPeriod);
			this.Controls.Add(this.txtToPeriod);
			this.Controls.Add(this.txtFromPeriod);
			this.Controls.Add(this.cmbFinancialYear);
			this.Controls.Add(this.pnlLeft);
			this.Controls.Add(this.boxSelection);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "AlternativeGeneralAccountsHistoricsForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form1_Paint);
			this.pnlLeft.ResumeLayout(false);
			this.boxReportType.ResumeLayout(false);
			this.boxSelection.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region

		/// <summary>
		/// Returns the loaded report with every connection flagged QE_SQLDB (in the main report and
		/// in each subreport) switched to this form's server, database and credentials; connections
		/// without a true QE_SQLDB attribute keep their stored settings.
		/// </summary>
		private ReportDocument LoadReport(string reportLocation)
		{
			/*
			 * First the report is opened and then we walk trough the connections and
			 * replace each QE_SQLDB=1 connection with the connection passed to this form
			 */

			ReportDocument rptDoc = new ReportDocument();
			rptDoc.Load(reportLocation);

			// main report
			foreach (IConnectionInfo connectionInfo in rptDoc.DataSourceConnections)
			{
				// Reset for each connection so a flag found on one connection does not redirect
				// the next.
				bool QE_SQLDB_Found = false;

				foreach (NameValuePair2 nameValue in connectionInfo.Attributes.Collection)
				{	
					string mName = ((object)nameValue.Name).ToString();
					
					// Convert.ToBoolean turns the attribute value into true or false; only a true
					// value marks the connection for redirection.
					if(mName == "QE_SQLDB" && Convert.ToBoolean(nameValue.Value))
					{
						QE_SQLDB_Found = true;
					}
				}

				if(QE_SQLDB_Found)
				{
					connectionInfo.SetConnection(sqlServer, database, user, password);
				}
			}

			// sub reports
			foreach(object o in rptDoc.ReportDefinition.ReportObjects)
			{
				// An exact type match, so only report objects whose runtime type is
				// SubreportObject itself are treated as subreports.
				if(o.GetType() == typeof(SubreportObject))
				{
					SubreportObject subReport = (SubreportObject)o;
					string name = subReport.SubreportName;
					// The subreport is opened as its own document, and its connections are walked
					// with the same QE_SQLDB rule as the main report.
					ReportDocument subDoc = rptDoc.OpenSubreport(name);

					foreach (IConnectionInfo connectionInfo in subDoc.DataSourceConnections)
					{
						bool QE_SQLDB_Found = false;

						foreach (NameValuePair2 nameValue in connectionInfo.Attributes.Collection)
						{
							string mName = ((object)nameValue.Name).ToString();
					
							if(mName == "QE_SQLDB" && Convert.ToBoolean(nameValue.Value))
							{
								QE_SQLDB_Found = true;
							}
						}

						if(QE_SQLDB_Found)
						{
							connectionInfo.SetConnection(sqlServer, database, user, password);
						}
					}				
				}
			}
			return rptDoc;
		}

		#endregion

		#region Subroutines

		/// <summary>
		/// Picks the layout file beside the executing assembly, loads it through LoadReport, then
		/// sets each known parameter by name; a name the chosen layout does not define is skipped,
		/// so the two layouts may each use a subset.
		/// </summary>
		private ReportDocument GetCompleteReport()
		{
			//
			// This function loads the report and fills in its parameters
			//

			ReportDocument mReport = null;

			// look where we are at the moment
			System.Reflection.Assembly mAssem = System.Reflection.Assembly.GetExecutingAssembly();
			string mPath = Path.GetDirectoryName(mAssem.Location);
			char mSeparator = Path.DirectorySeparatorChar;
			string mFullReportName = mPath + mSeparator;

            // The detail radio button is checked by default in InitializeComponent, so Detail.rpt
            // is used unless the simple option is picked.
            if (radReportTypeDetail.Checked)
            {
                mFullReportName = mFullReportName + "Detail.rpt";
            }
            else
            {
                mFullReportName = mFullReportName + "Simplified.rpt";
            }
			
			if (mFullReportName != String.Empty) 
			{
				mReport = LoadReport(mFullReportName);

				ParameterFieldDefinitions mFields = mReport.DataDefinition.ParameterFields;
				ParameterFieldDefinition mFieldDef = null;

				string mFieldName = "AlternativeScheme";
				bool mValidField = true;

				try 
				{
					// A failed lookup by name throws; the catch turns that into "parameter absent"
					// so the value below is not applied.
					mFieldDef = mFields[mFieldName];
				} 
				catch(Exception)
				{
					mValidField = false;
				}

				if(mValidField)
				{
					// Passes the selected item itself, which Form1_Load adds as a byte scheme
					// number.
					mReport.SetParameterValue(mFieldName, cmbAlternativeAccount.SelectedItem);
				}

				mFieldName = "PeriodRange";
				mValidField = true;

				try 
				{
					mFieldDef = mFields[mFieldName];
				} 
				catch(Exception)
				{
					mValidField = false;
				}

				if(mValidField)
				{
					// Both bounds are inclusive and are passed as text, so from 1 to 12 includes
					// periods 1 and 12.
					ParameterRangeValue valPeriods = new ParameterRangeValue();
					valPeriods.StartValue = txtFromPeriod.Text;
					valPeriods.EndValue = txtToPeriod.Text;
					valPeriods.LowerBoundType = RangeBoundType.BoundInclusive;
					valPeriods.UpperBoundType = RangeBoundType.BoundInclusive;

					// The range is added to the current values the report already holds, and the
					// combined list is applied back.
					ParameterValues mPeriodValues = mFieldDef.CurrentValues;
					mPeriodValues.Add(valPeriods);
					mFieldDef.ApplyCurrentValues(mPeriodValues);
				}

				mFieldName = "AlternativeGeneralAccountByList";
				mValidField = true;

				try 
				{
					mFieldDef = mFields[mFieldName];
				} 
				catch(Exception)
				{
					mValidField = false;
				}

				if(mValidField)
				{
					// Tells the report which selection mode is active; the list and range
					// parameters below are filled in both modes, and this flag decides which one
					// the report uses.
					mReport.SetParameterValue(mFieldName, radSelectionList.Checked);
				}

				mFieldName = "AlternativeGeneralAccountList";
				mValidField = true;

				try 
				{
					mFieldDef = mFields[mFieldName];
				} 
				catch(Exception)
				{
					mValidField = false;
				}

				if(mValidField)
				{
					ParameterValues mGenAccListValues = new ParameterValues();

					// The list text is parsed even in range mode; for example "300, 100;300"
					// yields 100 and 300.
					ArrayList mGenAccList = ParseList(txtSelectionList.Text); 
					// An empty parse still gives the parameter one value, an empty string, so it
					// is never applied with no values.
					if(mGenAccList.Count == 0)
					{
						ParameterDiscreteValue emptyValue = new ParameterDiscreteValue();
						emptyValue.Value = String.Empty;
						mGenAccListValues.Add(emptyValue);
					}
					else
					{
						foreach(string s in mGenAccList)
						{
							ParameterDiscreteValue discreteValue = new ParameterDiscreteValue();
							discreteValue.Value = s;
							mGenAccListValues.Add(discreteValue);
						}
					}
					
					mFieldDef.ApplyCurrentValues(mGenAccListValues);
				}

				mFieldName = "AlternativeGeneralAccountRange";
				mValidField = true;

				try 
				{
					mFieldDef = mFields[mFieldName];
				} 
				catch(Exception)
				{
					mValidField = false;
				}

				if(mValidField)
				{
					// Filled even in list mode, where the boxes may be blank and the range is then
					// two empty strings.
					ParameterRangeValue valGenAcc = new ParameterRangeValue();
					valGenAcc.StartValue = txtFromSelection.Text;
					valGenAcc.EndValue = txtToSelection.Text;
					valGenAcc.LowerBoundType = RangeBoundType.BoundInclusive;
					valGenAcc.UpperBoundType = RangeBoundType.BoundInclusive;

					ParameterValues mGenAccValues = mFieldDef.CurrentValues;
					mGenAccValues.Add(valGenAcc);
					mFieldDef.ApplyCurrentValues(mGenAccValues);
				}

				mFieldName = "ReportLanguage";
				mValidField = true;

				try 
				{
					mFieldDef = mFields[mFieldName];
				} 
				catch(Exception)
				{
					mValidField = false;
				}

				if(mValidField)
				{
					// Receives the language string exactly as the caller passed it to the
					// constructor.
					mReport.SetParameterValue(mFieldName, uiLanguage);
				}
			}
			return mReport;
		}

		/// <summary>
		/// Splits on space, comma, period, colon and semicolon, drops blank pieces, and uses
		/// SortedList keys to remove duplicates and sort them. The sort compares strings, not
		/// numbers, so "9, 10 9" gives "10" then "9".
		/// </summary>
		private ArrayList ParseList(string list)
		{
			ArrayList mList = new ArrayList();
			SortedList mSList = new SortedList();
			string mSeparators = " ,.:;";
			char[] mSepChars = mSeparators.ToCharArray();
			string[] mStrings = list.Split(mSepChars);
			
			foreach(string s in mStrings)
			{
				// Trim only decides whether a piece is blank; the untrimmed piece is stored as the
				// key.
				if(s.Trim() != String.Empty && !mSList.ContainsKey(s))
				{
					mSList.Add(s, s);
				}
			}

			for(int i=0; i<mSList.Count; i++)
			{
				string mString = mSList.GetByIndex(i) as string;
				mList.Add(mString);
			}
			return mList;
		}

		private bool Validateperiod(string bookyear, string period)
		{
			bool Validateperiod = false;
			DataRow[] periodRows;
			string filter;
			string sort;
            			
			// Single quotes are doubled so the values stay literal inside the DataTable filter
			// expression.
			filter = "BOOKYEAR = '" + bookyear.Replace("'", "''") + "' AND PERIOD_ID = '" + period.Replace("'", "''") + "'";
			sort = "PERIOD_BEGIN ASC";
			periodRows = dsData.Tables["Period"].Select(filter, sort);

			// A match on year and period ID is enough; the sort order does not affect the result.
			if(periodRows.Length != 0)
			{		
				Validateperiod = true;
			}
		
			return Validateperiod;
		}

		/// <summary>
		/// Checks run in a fixed order, and the first failure shows a localized message, focuses
		/// the offending control and returns false. Blank checks for the selection boxes apply only
		/// to the active mode.
		/// </summary>
		private bool ValidateOk()
		{
			if(cmbAlternativeAccount.SelectedItem == null)
			{
				MessageBox.Show(StringResources.GetString("NoAlternativeSystemSelected"), StringResources.GetString("EntryError"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				cmbAlternativeAccount.Focus();
				return false;
			}

			if(txtFromPeriod.Text.Trim() == String.Empty)
			{
				MessageBox.Show(StringResources.GetString("FromPeriodNotEntered"), StringResources.GetString("EntryError"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				txtFromPeriod.Focus();
				return false;
			}
			if(txtToPeriod.Text.Trim() == String.Empty)
			{
				MessageBox.Show(StringResources.GetString("ToPeriodNotEntered"), StringResources.GetString("EntryError"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				txtToPeriod.Focus();
				return false;
			}
			if(radSelectionFromTo.Checked)
			{
				if(txtFromSelection.Text.Trim() == String.Empty)
				{
					MessageBox.Show(StringResources.GetString("FromSelectionNotEntered"), StringResources.GetString("EntryError"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
					txtFromSelection.Focus();
					return false;
				}
				if(txtToSelection.Text.Trim() == String.Empty)
				{
					MessageBox.Show(StringResources.GetString("ToSelectionNotEntered"), StringResources.GetString("EntryError"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
					txtToSelection.Focus();
					return false;
				}
			}
			if(radSelectionList.Checked)
			{
				if(txtSelectionList.Text.Trim() == String.Empty)
				{
					MessageBox.Show(StringResources.GetString("SelectionListNotEntered"), StringResources.GetString("EntryError"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
					txtSelectionList.Focus();
					return false;
				}
			}
            
			try
			{
				// The order check applies only when both values parse as Int64; any other input
				// throws, the catch ignores it and the check is skipped. For example, 3 to 12
				// passes, while 12 to 3 is rejected.
				long PeriodFrom = Int64.Parse(txtFromPeriod.Text);
				long PeriodTo = Int64.Parse(txtToPeriod.Text);
				if(PeriodFrom > PeriodTo)
				{
					MessageBox.Show(StringResources.GetString("SecondPeriodLTEQFirstPeriod"), StringResources.GetString("EntryError"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
					txtToPeriod.Focus();
					return false;
				}
			}
			catch(System.Exception excep){excep.ToString();}

			try
			{
				// Runs in both selection modes, but blank or non-numeric codes throw and skip the
				// comparison.
				long SelectionFrom = Int64.Parse(txtFromSelection.Text);
				long SelectionTo = Int64.Parse(txtToSelection.Text);
				if(SelectionFrom > SelectionTo)
				{
					MessageBox.Show(StringResources.GetString("SecondSelectionLTEQFirstSelection"), StringResources.GetString("EntryError"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
					txtToSelection.Focus();
					return false;
				}
			}
			catch(System.Exception excep){excep.ToString();}

			return true;
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Controls created and wired to the handlers below by InitializeComponent.
		/// </summary>
		private System.Windows.Forms.Panel pnlLeft;
		private System.Windows.Forms.GroupBox boxReportType;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.Label lblFinancialYear;
		private System.Windows.Forms.Label lblPeriod;
		private System.Windows.Forms.Label lblAlternativeAccount;
		private System.Windows.Forms.Label lblSelection;
		private System.Windows.Forms.Label lblReportType;
		private System.Windows.Forms.ComboBox cmbFinancialYear;
		private System.Windows.Forms.TextBox txtFromPeriod;
		private System.Windows.Forms.TextBox txtToPeriod;
		private System.Windows.Forms.Label lblFromPeriod;
		private System.Windows.Forms.Label lblToPeriod;
		private System.Windows.Forms.ComboBox cmbAlternativeAccount;
		private System.Windows.Forms.RadioButton radReportTypeSimple;
		private System.Windows.Forms.RadioButton radReportTypeDetail;
		private System.Windows.Forms.GroupBox boxSelection;
		private System.Windows.Forms.TextBox txtSelectionList;
		private System.Windows.Forms.Label lblToSelection;
		private System.Windows.Forms.Label lblFromSelection;
		private System.Windows.Forms.TextBox txtToSelection;
		private System.Windows.Forms.TextBox txtFromSelection;
		private System.Windows.Forms.RadioButton radSelectionFromTo;
		private System.Windows.Forms.RadioButton radSelectionList;

		/// <summary>
		/// Draws a black vertical separator at the right edge of pnlLeft, spanning the whole form
		/// height.
		/// </summary>
		private void Form1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Pen p = new Pen(Color.Black);
			Point mTopPoint, mBottomPoint;

			mTopPoint = new Point(pnlLeft.Size.Width, 0);
			mBottomPoint = new Point(pnlLeft.Size.Width, this.Size.Height);
			e.Graphics.DrawLine(p, mTopPoint, mBottomPoint);
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			Cursor mSaveCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			// The help file name uses the first letter of the UI language in upper case. For
			// example, "nl-BE" gives TordeDorWN.hlp under installationPath.
			string mHelpFile = (installationPath + "\\TordeDorW" + uiLanguage.Substring(0,1).ToUpper() + ".hlp");
			// If the file is missing, a localized message formatted with the full path is shown
			// instead.
			if(File.Exists(mHelpFile))
			{
				Help.ShowHelp(this, mHelpFile);
			}
			else
			{
				string mMessage = String.Format(StringResources.GetString("HelpFileNotFound"), mHelpFile);
				string mCaption = this.Text;
				MessageBox.Show(mMessage, mCaption, MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}

			// The saved cursor is restored on both paths.
			Cursor.Current = mSaveCursor;			
		}
		
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		
		/// <summary>
		/// ShowDialog is modal, so the wait cursor stays until the preview closes; if validation
		/// fails, no report is loaded.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Cursor mSaveCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
        
			if(ValidateOk())
			{
				ReportDocument mReport = GetCompleteReport();

				PrintPreviewForm mPreview = new PrintPreviewForm(mReport, this.Text);
				mPreview.ShowDialog();
			}
			Cursor.Current = mSaveCursor;
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			// Only the first Parameter row by SEQ is loaded, and its HUIDIG_BOEKJAAR and
			// ALTERNATIVE_ACCOUNTS_YN columns set the defaults below.
			SQLService mService = new SQLService(sqlServer, database, user, password);
			string mQuery;

			// Laad parameters
			mQuery = "SELECT TOP 1 * FROM Parameter ORDER BY Parameter.SEQ ASC";
			mService.LoadTable(ref dsData, "Parameter", mQuery);

			mQuery = "SELECT * FROM Period";
			mService.LoadTable(ref dsData, "Period", mQuery);

			mQuery = "SELECT DISTINCT BOOKYEAR FROM Period ORDER BY BOOKYEAR ASC";
			mService.LoadTable(ref dsData, "Bookyear", mQuery);

			if(dsData.Tables.Contains("Bookyear"))
			{
				// Binding the Bookyear table can raise cmbFinancialYear_SelectedValueChanged,
				// which fills the period boxes before the current year is selected.
				cmbFinancialYear.DataSource = dsData.Tables["Bookyear"]; 
				cmbFinancialYear.DisplayMember = "BOOKYEAR"; 
				cmbFinancialYear.ValueMember = "BOOKYEAR";
			}

			if(dsData.Tables.Contains("Parameter") && dsData.Tables["Parameter"].Rows.Count >= 1)
			{
				// Selecting the current year triggers the same handler again; the block below then
				// sets the first and last periods of that year explicitly.
				cmbFinancialYear.SelectedValue = dsData.Tables["Parameter"].Rows[0]["HUIDIG_BOEKJAAR"];
			}

			//
			// Default periode van het huidig boekjaar
			//
			if(dsData.Tables.Contains("Parameter") && dsData.Tables["Parameter"].Rows.Count >= 1)
			{
				string mCurrentBookYear = dsData.Tables["Parameter"].Rows[0]["HUIDIG_BOEKJAAR"].ToString();
				string filterPeriod = "BOOKYEAR = '" + mCurrentBookYear + "'";
				string sortPeriod = "PERIOD_BEGIN ASC";				
				// Sorted by PERIOD_BEGIN, so the first row is the earliest period and the last row
				// the latest.
				DataRow[] periodRows = dsData.Tables["Period"].Select(filterPeriod, sortPeriod);

				if(periodRows.Length != 0)
				{
					txtFromPeriod.Text = periodRows[0]["PERIOD_ID"].ToString();
					txtToPeriod.Text = periodRows[periodRows.Length-1]["PERIOD_ID"].ToString();	
				}
			}
            
			if(dsData.Tables.Contains("Parameter") && dsData.Tables["Parameter"].Rows.Count >= 1)
			{
				// Unboxed directly to byte, so the column value must already be a byte; a value of
				// 3 adds the scheme choices 1, 2 and 3.
				byte MaxAltGenAccSchemes = (byte) dsData.Tables["Parameter"].Rows[0]["ALTERNATIVE_ACCOUNTS_YN"];
				for(byte i=1; i<=MaxAltGenAccSchemes; i++)
				{
					cmbAlternativeAccount.Items.Add(i);
				}
			}

            if (cmbAlternativeAccount.Items.Count >= 1)
            {
                // The first scheme is preselected; if there are none, ValidateOk later stops at
                // the missing selection.
                cmbAlternativeAccount.SelectedIndex = 0;
            }
        }
	
		/// <summary>
		/// Typing in a box switches the selection mode to match, so the mode follows the field last
		/// edited.
		/// </summary>
		private void txtSelectionList_TextChanged(object sender, System.EventArgs e)
		{
			radSelectionList.Checked = true;
		}

		private void txtFromSelection_TextChanged(object sender, System.EventArgs e)
		{
			radSelectionFromTo.Checked = true;
		}

		private void txtToSelection_TextChanged(object sender, System.EventArgs e)
		{
			radSelectionFromTo.Checked = true;
		}

		/// <summary>
		/// Resets the period boxes to the earliest and latest periods of the chosen year, or clears
		/// them if that year has no periods.
		/// </summary>
		private void cmbFinancialYear_SelectedValueChanged(object sender, System.EventArgs e)
		{
			// Periode aanpassen
			string mCurrentBookYear = cmbFinancialYear.SelectedValue.ToString();
			string filterPeriod = "BOOKYEAR = '" + mCurrentBookYear + "'";
			string sortPeriod = "PERIOD_BEGIN ASC";
			DataRow[] periodRows = dsData.Tables["Period"].Select(filterPeriod, sortPeriod);

			if(periodRows.Length != 0)
			{
				txtFromPeriod.Text = periodRows[0]["PERIOD_ID"].ToString();
				txtToPeriod.Text = periodRows[periodRows.Length-1]["PERIOD_ID"].ToString();
			}
			else
			{
				txtFromPeriod.Text = String.Empty;
				txtToPeriod.Text = String.Empty;
			}
		} 
		
		/// <summary>
		/// Shared by both period boxes. A blank value passes here and is caught by ValidateOk. A
		/// period not found for the selected year cancels the focus change and selects the text for
		/// retyping.
		/// </summary>
		private void Period_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			TextBox txtControl = sender as TextBox;

			if(txtControl.Text.Trim() != String.Empty)
			{
				string mBookYear = cmbFinancialYear.SelectedValue.ToString();
				string mPeriod = txtControl.Text;

				if(!Validateperiod(mBookYear, mPeriod))
				{
					e.Cancel = true;
					txtControl.Select(0, txtControl.Text.Length);
				}
			}	
		}

		/// <summary>
		/// Shared by both range boxes. A single exact match is written back at once; otherwise the
		/// search dialog is shown, and a chosen code is written back. If nothing is chosen, the box
		/// is cleared and focus stays. Writing the code fires TextChanged, which keeps the range
		/// mode checked.
		/// </summary>
		private void AltGenAccSelection_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			TextBox txtControl = sender as TextBox;

			if(txtControl.Text.Trim() != String.Empty)
			{
				// This function must pop-up when the code entered does not correspond with a code in the database
				altGenAcc = "-1";
				// The Notify callback writes altGenAcc, so the checks below read whatever the
				// search reported.
				SearchResult mSearchResult = new SearchResult(sqlServer, database, user, password);
				mSearchResult.OnNotify += new SearchResult.Notify(searchResult_OnNotify);
            
				// Search function for exact hit
				mSearchResult.SearchByCriteria(txtControl.Text);

				if(altGenAcc != "-1")
				{
					// Found exactly one record, return code
					txtControl.Text = altGenAcc;
					// Once the upper bound is resolved, focus moves to OK, since it is the last
					// input in the range.
					if(txtControl.Name == "txtToSelection")
					{
						btnOK.Focus();
					}
				}
				else
				{                
					// Found nothing, or more than one record, pop-up dialog
					mSearchResult.ShowDialog();
					// The dialog is disposed only on this path, after it closes.
					mSearchResult.Dispose();

					if(altGenAcc != "-1")
					{
						// Return the code
						txtControl.Text = altGenAcc;
						if(txtControl.Name == "txtToSelection")
						{
							btnOK.Focus();
						}
					}
					else
					{
						// Cancel
						txtControl.Text = String.Empty;
						e.Cancel = true;
					}
				}
			}
		}
		
		private void searchResult_OnNotify(string AlternativeGeneralAccount)
		{
			// Called back by SearchResult with the resolved code; the validating handler reads it
			// from the shared static field.
			altGenAcc = AlternativeGeneralAccount;
		}

		#endregion

		/// <summary>
		/// Only the exact text "?" starts the lookup; a code picked there replaces the whole list
		/// text, and cancelling clears the box and keeps focus through the shared event args.
		/// </summary>
		private void txtSelectionList_Validating(object sender, CancelEventArgs e)
		{
			TextBox txtControl = sender as TextBox;

			if(txtControl.Text == "?")
			{
				AltGenAccSelection_Validating(sender, e);
			}
		}

	}
}
