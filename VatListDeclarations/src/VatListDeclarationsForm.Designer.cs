using DevExpress.Utils;
using System;
using System.ComponentModel;

namespace VatListDeclarations {
    public partial class VatListDeclarationsForm 
    {
        #region Generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VatListDeclarationsForm));
            this.boxDeclarer = new DevExpress.XtraEditors.GroupControl();
            this.txtZipCode = new DevExpress.XtraEditors.TextEdit();
            this.txtEmail = new DevExpress.XtraEditors.TextEdit();
            this.lblEmail = new DevExpress.XtraEditors.LabelControl();
            this.txtPhone = new DevExpress.XtraEditors.TextEdit();
            this.lblPhone = new DevExpress.XtraEditors.LabelControl();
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
            this.colZipCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCountry = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();
            this.btnCheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnUncheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.boxDeclarer)).BeginInit();
            this.boxDeclarer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtZipCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone.Properties)).BeginInit();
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
            this.boxDeclarer.Controls.Add(this.txtZipCode);
            this.boxDeclarer.Controls.Add(this.txtEmail);
            this.boxDeclarer.Controls.Add(this.lblEmail);
            this.boxDeclarer.Controls.Add(this.txtPhone);
            this.boxDeclarer.Controls.Add(this.lblPhone);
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
            this.txtEmail.Properties.NullValuePrompt = resources.GetString("txtEmail.Properties.NullValuePrompt");
            this.txtEmail.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtEmail.Properties.NullValuePromptShowForEmptyValue")));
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
            this.txtPhone.Properties.NullValuePrompt = resources.GetString("txtPhone.Properties.NullValuePrompt");
            this.txtPhone.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtPhone.Properties.NullValuePromptShowForEmptyValue")));
            this.txtPhone.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.txtPhone_InvalidValue);
            // 
            // lblPhone
            // 
            resources.ApplyResources(this.lblPhone, "lblPhone");
            this.lblPhone.Name = "lblPhone";
            // 
            // cmbCountry
            // 
            resources.ApplyResources(this.cmbCountry, "cmbCountry");
            this.cmbCountry.Name = "cmbCountry";
            this.cmbCountry.Properties.AccessibleDescription = resources.GetString("cmbCountry.Properties.AccessibleDescription");
            this.cmbCountry.Properties.AccessibleName = resources.GetString("cmbCountry.Properties.AccessibleName");
            this.cmbCountry.Properties.AutoHeight = ((bool)(resources.GetObject("cmbCountry.Properties.AutoHeight")));
            this.cmbCountry.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbCountry.Properties.Buttons"))))});
            this.cmbCountry.Properties.Items.AddRange(new object[] {
            resources.GetString("cmbCountry.Properties.Items")});
            this.cmbCountry.Properties.NullValuePrompt = resources.GetString("cmbCountry.Properties.NullValuePrompt");
            this.cmbCountry.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cmbCountry.Properties.NullValuePromptShowForEmptyValue")));
            this.cmbCountry.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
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
            // txtVATNumber
            // 
            resources.ApplyResources(this.txtVATNumber, "txtVATNumber");
            this.txtVATNumber.Name = "txtVATNumber";
            this.txtVATNumber.Properties.AccessibleDescription = resources.GetString("txtVATNumber.Properties.AccessibleDescription");
            this.txtVATNumber.Properties.AccessibleName = resources.GetString("txtVATNumber.Properties.AccessibleName");
            this.txtVATNumber.Properties.AutoHeight = ((bool)(resources.GetObject("txtVATNumber.Properties.AutoHeight")));
            this.txtVATNumber.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtVATNumber.Properties.Mask.AutoComplete")));
            this.txtVATNumber.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtVATNumber.Properties.Mask.BeepOnError")));
            this.txtVATNumber.Properties.Mask.EditMask = resources.GetString("txtVATNumber.Properties.Mask.EditMask");
            this.txtVATNumber.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtVATNumber.Properties.Mask.IgnoreMaskBlank")));
            this.txtVATNumber.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtVATNumber.Properties.Mask.MaskType")));
            this.txtVATNumber.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtVATNumber.Properties.Mask.PlaceHolder")));
            this.txtVATNumber.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtVATNumber.Properties.Mask.SaveLiteral")));
            this.txtVATNumber.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtVATNumber.Properties.Mask.ShowPlaceHolders")));
            this.txtVATNumber.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtVATNumber.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtVATNumber.Properties.NullValuePrompt = resources.GetString("txtVATNumber.Properties.NullValuePrompt");
            this.txtVATNumber.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("txtVATNumber.Properties.NullValuePromptShowForEmptyValue")));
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
            // 
            // 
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
            resources.ApplyResources(this.gvwDeclarations, "gvwDeclarations");
            this.gvwDeclarations.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colChecked,
            this.colVATNumber,
            this.colName,
            this.colAddress,
            this.colZipCode,
            this.colCity,
            this.colCountry});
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
            this.VATNumberEdit.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("VATNumberEdit.Mask.AutoComplete")));
            this.VATNumberEdit.Mask.BeepOnError = ((bool)(resources.GetObject("VATNumberEdit.Mask.BeepOnError")));
            this.VATNumberEdit.Mask.EditMask = resources.GetString("VATNumberEdit.Mask.EditMask");
            this.VATNumberEdit.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("VATNumberEdit.Mask.IgnoreMaskBlank")));
            this.VATNumberEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("VATNumberEdit.Mask.MaskType")));
            this.VATNumberEdit.Mask.PlaceHolder = ((char)(resources.GetObject("VATNumberEdit.Mask.PlaceHolder")));
            this.VATNumberEdit.Mask.SaveLiteral = ((bool)(resources.GetObject("VATNumberEdit.Mask.SaveLiteral")));
            this.VATNumberEdit.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("VATNumberEdit.Mask.ShowPlaceHolders")));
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
            // colZipCode
            // 
            resources.ApplyResources(this.colZipCode, "colZipCode");
            this.colZipCode.FieldName = "ZIPCODE";
            this.colZipCode.Name = "colZipCode";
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
            // VatListDeclarationsForm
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
            this.Name = "VatListDeclarationsForm";
            ((System.ComponentModel.ISupportInitialize)(this.boxDeclarer)).EndInit();
            this.boxDeclarer.ResumeLayout(false);
            this.boxDeclarer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtZipCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPhone.Properties)).EndInit();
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
        #endregion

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
        private DevExpress.XtraEditors.TextEdit txtEmail;
        private DevExpress.XtraEditors.LabelControl lblEmail;
        private DevExpress.XtraEditors.TextEdit txtPhone;
        private DevExpress.XtraEditors.LabelControl lblPhone;
        private DevExpress.XtraEditors.TextEdit txtZipCode;
        private DevExpress.XtraGrid.Columns.GridColumn colZipCode;

    }
}
