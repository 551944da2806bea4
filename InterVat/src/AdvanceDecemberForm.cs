/*
 * Modal dialog where the user picks one of two radio options and, for the general option, enters a
 * decimal amount in a spin editor. OK and Cancel close the dialog through their DialogResult
 * values, and the caller then reads ApplyGeneralRule and DecemberAdvanceAmount. Both
 * CheckedChanged handlers enable OK when either option is checked and disable it otherwise.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace InterVat {
    public class AdvanceDecemberForm : System.Windows.Forms.Form {
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.RadioButton radDivergentRule;
        private System.Windows.Forms.RadioButton radGeneralRule;
        private System.Windows.Forms.Label lblAdvance;
        private System.Windows.Forms.Label lbl91December;
        private DevExpress.XtraEditors.SpinEdit txtAdvanceDecember;
        private System.ComponentModel.Container components;

        public AdvanceDecemberForm() {
            InitializeComponent();
        }
        protected override void Dispose( bool disposing ) {
            if( disposing )  {
                if (components != null) 
                    components.Dispose();
            }
            base.Dispose( disposing );
        }
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvanceDecemberForm));
            this.lblText = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.radDivergentRule = new System.Windows.Forms.RadioButton();
            this.radGeneralRule = new System.Windows.Forms.RadioButton();
            this.lblAdvance = new System.Windows.Forms.Label();
            this.lbl91December = new System.Windows.Forms.Label();
            this.txtAdvanceDecember = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAdvanceDecember.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblText
            // 
            this.lblText.AccessibleDescription = null;
            this.lblText.AccessibleName = null;
            resources.ApplyResources(this.lblText, "lblText");
            this.lblText.Font = null;
            this.lblText.Name = "lblText";
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = null;
            this.btnOK.Name = "btnOK";
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = null;
            this.btnCancel.Name = "btnCancel";
            // 
            // radDivergentRule
            // 
            this.radDivergentRule.AccessibleDescription = null;
            this.radDivergentRule.AccessibleName = null;
            resources.ApplyResources(this.radDivergentRule, "radDivergentRule");
            this.radDivergentRule.BackgroundImage = null;
            this.radDivergentRule.Font = null;
            this.radDivergentRule.Name = "radDivergentRule";
            this.radDivergentRule.CheckedChanged += new System.EventHandler(this.radDivergentRule_CheckedChanged);
            // 
            // radGeneralRule
            // 
            this.radGeneralRule.AccessibleDescription = null;
            this.radGeneralRule.AccessibleName = null;
            resources.ApplyResources(this.radGeneralRule, "radGeneralRule");
            this.radGeneralRule.BackgroundImage = null;
            this.radGeneralRule.Font = null;
            this.radGeneralRule.Name = "radGeneralRule";
            this.radGeneralRule.CheckedChanged += new System.EventHandler(this.radGeneralRule_CheckedChanged);
            // 
            // lblAdvance
            // 
            this.lblAdvance.AccessibleDescription = null;
            this.lblAdvance.AccessibleName = null;
            resources.ApplyResources(this.lblAdvance, "lblAdvance");
            this.lblAdvance.Name = "lblAdvance";
            // 
            // lbl91December
            // 
            this.lbl91December.AccessibleDescription = null;
            this.lbl91December.AccessibleName = null;
            resources.ApplyResources(this.lbl91December, "lbl91December");
            this.lbl91December.Font = null;
            this.lbl91December.Name = "lbl91December";
            // 
            // txtAdvanceDecember
            // 
            resources.ApplyResources(this.txtAdvanceDecember, "txtAdvanceDecember");
            this.txtAdvanceDecember.BackgroundImage = null;
            this.txtAdvanceDecember.Name = "txtAdvanceDecember";
            this.txtAdvanceDecember.Properties.AccessibleDescription = null;
            this.txtAdvanceDecember.Properties.AccessibleName = null;
            this.txtAdvanceDecember.Properties.AutoHeight = ((bool)(resources.GetObject("txtAdvanceDecember.Properties.AutoHeight")));
            this.txtAdvanceDecember.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("txtAdvanceDecember.Properties.Mask.AutoComplete")));
            this.txtAdvanceDecember.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("txtAdvanceDecember.Properties.Mask.BeepOnError")));
            this.txtAdvanceDecember.Properties.Mask.EditMask = resources.GetString("txtAdvanceDecember.Properties.Mask.EditMask");
            this.txtAdvanceDecember.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("txtAdvanceDecember.Properties.Mask.IgnoreMaskBlank")));
            this.txtAdvanceDecember.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtAdvanceDecember.Properties.Mask.MaskType")));
            this.txtAdvanceDecember.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("txtAdvanceDecember.Properties.Mask.PlaceHolder")));
            this.txtAdvanceDecember.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("txtAdvanceDecember.Properties.Mask.SaveLiteral")));
            this.txtAdvanceDecember.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("txtAdvanceDecember.Properties.Mask.ShowPlaceHolders")));
            this.txtAdvanceDecember.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("txtAdvanceDecember.Properties.Mask.UseMaskAsDisplayFormat")));
            this.txtAdvanceDecember.Properties.NullValuePrompt = resources.GetString("txtAdvanceDecember.Properties.NullValuePrompt");
            // 
            // AdvanceDecemberForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.txtAdvanceDecember);
            this.Controls.Add(this.lbl91December);
            this.Controls.Add(this.lblAdvance);
            this.Controls.Add(this.radGeneralRule);
            this.Controls.Add(this.radDivergentRule);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblText);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdvanceDecemberForm";
            ((System.ComponentModel.ISupportInitialize)(this.txtAdvanceDecember.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The amount labels and editor are shown only while the general option is checked.
        /// </summary>
        private void radGeneralRule_CheckedChanged(object sender, System.EventArgs e) {
            lblAdvance.Visible = radGeneralRule.Checked;
            lbl91December.Visible = radGeneralRule.Checked;
            txtAdvanceDecember.Visible = radGeneralRule.Checked;
            
            if (radGeneralRule.Checked || radDivergentRule.Checked)
                btnOK.Enabled = true;
            else
                btnOK.Enabled = false;
        }

        private void radDivergentRule_CheckedChanged(object sender, System.EventArgs e) {
            if (radGeneralRule.Checked || radDivergentRule.Checked)
                btnOK.Enabled = true;
            else
                btnOK.Enabled = false;
        }

        /// <summary>
        /// Also false when neither option is checked, not only when the divergent option is chosen.
        /// </summary>
        public bool ApplyGeneralRule {
            get { return this.radGeneralRule.Checked; }
        }

        /// <summary>
        /// The setter lets the caller prefill the editor before showing the dialog. The getter
        /// returns the editor's value even while the editor is hidden.
        /// </summary>
        public decimal DecemberAdvanceAmount {
            get { return this.txtAdvanceDecember.Value; }
            set { txtAdvanceDecember.Value = value; }
        }
    }
} //end of root namespace
