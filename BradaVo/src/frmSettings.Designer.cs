namespace BradaVo
{
    partial class frmSettings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonEditWorkingFolder = new DevExpress.XtraEditors.ButtonEdit();
            this.lblWorkingFolder = new DevExpress.XtraEditors.LabelControl();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.spinEditFeedbackRequesTimeout = new DevExpress.XtraEditors.SpinEdit();
            this.lblFeedbackRequestTimeout = new DevExpress.XtraEditors.LabelControl();
            this.lblSeconds = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditWorkingFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditFeedbackRequesTimeout.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonEditWorkingFolder
            // 
            this.buttonEditWorkingFolder.Location = new System.Drawing.Point(24, 52);
            this.buttonEditWorkingFolder.Name = "buttonEditWorkingFolder";
            this.buttonEditWorkingFolder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditWorkingFolder.Size = new System.Drawing.Size(467, 20);
            this.buttonEditWorkingFolder.TabIndex = 0;
            this.buttonEditWorkingFolder.Click += new System.EventHandler(this.buttonEditWorkingFolder_Click);
            // 
            // lblWorkingFolder
            // 
            this.lblWorkingFolder.Location = new System.Drawing.Point(24, 33);
            this.lblWorkingFolder.Name = "lblWorkingFolder";
            this.lblWorkingFolder.Size = new System.Drawing.Size(106, 13);
            this.lblWorkingFolder.TabIndex = 1;
            this.lblWorkingFolder.Text = "Prirero Working folder:";
            // 
            // btnSave
            // 
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(335, 228);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(416, 228);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // spinEditFeedbackRequesTimeout
            // 
            this.spinEditFeedbackRequesTimeout.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditFeedbackRequesTimeout.Location = new System.Drawing.Point(164, 85);
            this.spinEditFeedbackRequesTimeout.Name = "spinEditFeedbackRequesTimeout";
            this.spinEditFeedbackRequesTimeout.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditFeedbackRequesTimeout.Size = new System.Drawing.Size(100, 20);
            this.spinEditFeedbackRequesTimeout.TabIndex = 7;
            // 
            // lblFeedbackRequestTimeout
            // 
            this.lblFeedbackRequestTimeout.Location = new System.Drawing.Point(24, 88);
            this.lblFeedbackRequestTimeout.Name = "lblFeedbackRequestTimeout";
            this.lblFeedbackRequestTimeout.Size = new System.Drawing.Size(134, 13);
            this.lblFeedbackRequestTimeout.TabIndex = 8;
            this.lblFeedbackRequestTimeout.Text = "Feedback Request Timeout:";
            // 
            // lblSeconds
            // 
            this.lblSeconds.Location = new System.Drawing.Point(270, 88);
            this.lblSeconds.Name = "lblSeconds";
            this.lblSeconds.Size = new System.Drawing.Size(40, 13);
            this.lblSeconds.TabIndex = 9;
            this.lblSeconds.Text = "Seconds";
            // 
            // frmSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(503, 263);
            this.Controls.Add(this.lblSeconds);
            this.Controls.Add(this.lblFeedbackRequestTimeout);
            this.Controls.Add(this.spinEditFeedbackRequesTimeout);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lblWorkingFolder);
            this.Controls.Add(this.buttonEditWorkingFolder);
            this.Name = "frmSettings";
            this.Text = "Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSettings_FormClosing);
            this.Load += new System.EventHandler(this.frmSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditWorkingFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditFeedbackRequesTimeout.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.ButtonEdit buttonEditWorkingFolder;
        private DevExpress.XtraEditors.LabelControl lblWorkingFolder;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private DevExpress.XtraEditors.SpinEdit spinEditFeedbackRequesTimeout;
        private DevExpress.XtraEditors.LabelControl lblFeedbackRequestTimeout;
        private DevExpress.XtraEditors.LabelControl lblSeconds;
    }
}
