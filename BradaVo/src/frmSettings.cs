/*
 * Lets the user edit and save two settings: a working folder and a feedback request timeout. On
 * load, saved values go into the editors only if the settings file exists; otherwise the editors
 * keep their designer values, an empty folder and a timeout of 0. Saving checks the folder and
 * writes the file only if every check passes. The _CanClose flag, set by the button handlers and
 * read in FormClosing, keeps the dialog open after a failed save, even though the Save button's
 * DialogResult would otherwise close it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraEditors;

namespace BradaVo
{
    using BradaVo.Properties;

    public partial class frmSettings : Form
    {
        private clsSettings clsSetting;
        /// <summary>
        /// Starts true, so the dialog can close before any save attempt; it stays false after a
        /// failed save until a later save succeeds or Cancel is clicked.
        /// </summary>
        private bool _CanClose = true;

        #region Constructor
        public frmSettings()
        {
            InitializeComponent();
            clsSetting = new clsSettings();
            // Runs after InitializeComponent so that the resource strings replace the designer's
            // texts.
            this.TranslateToCurrentLanguage();
        }
        #endregion

        private void ReadSettings()
        {
            //if the settings file exists read out the saved settings
            if (File.Exists(clsSetting.SettingsLocation))
            {
                clsSetting.ReadAllSettings();
                buttonEditWorkingFolder.EditValue = clsSetting.PrireroWorkingDir;
                spinEditFeedbackRequesTimeout.EditValue = clsSetting.FeedbackRequestTimeout;
            }
        }

        /// <summary>
        /// Checks the folder for null, then existence, then write access, stopping at the first
        /// failure with its message and returning false; only when all pass is the file written.
        /// </summary>
        private bool SaveSettings()
        {
            bool blnSettingsValid = true;

            //check This are not null first
            if (buttonEditWorkingFolder.EditValue == null)
            {
                MessageBox.Show(RscPrireroGo.MsgPrireroWorkingDirectoryNotSet, "BradaVo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnSettingsValid = false;
                return blnSettingsValid;
            }

            if (!Directory.Exists(buttonEditWorkingFolder.EditValue.ToString()))
            {
                MessageBox.Show(RscPrireroGo.MsgPrireroWorkingDirectoryDoesNotExist, "BradaVo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnSettingsValid = false;
                return blnSettingsValid;
            }

            if (!clsSetting.CheckForWritableWorkingDirectory(buttonEditWorkingFolder.EditValue.ToString()))
            {
                MessageBox.Show(RscPrireroGo.MsgNoAccessPrireroWorkingDirectory, "BradaVo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                blnSettingsValid = false;
                return blnSettingsValid;
            }

            clsSetting.CreateSettingsXML(buttonEditWorkingFolder.EditValue.ToString(), "XML", spinEditFeedbackRequesTimeout.EditValue.ToString());             

            return blnSettingsValid;

        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (SaveSettings())
            {
                _CanClose = true;
                this.Close();
            }
            else
            {
                // Setting DialogResult on the shown dialog starts a close; FormClosing cancels it
                // because the flag is false, so the user can correct the input.
                _CanClose = false;
                this.DialogResult = DialogResult.Cancel;
            }
            
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            _CanClose = true;
            this.Close();
        }

        private void buttonEditWorkingFolder_Click(object sender, EventArgs e)
        {
            var dlg = new FolderBrowserDialog();
            dlg.Description = RscPrireroGo.MsgSelectPrireroWorkingFolder;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // A selected folder without write access is dropped without a message, and the
                // editor keeps its previous value.
                if (clsSetting.CheckForWritableWorkingDirectory(dlg.SelectedPath))
                    ((ButtonEdit)sender).EditValue = dlg.SelectedPath;
            }
        }

        private void frmSettings_Load(object sender, EventArgs e)
        {
            ReadSettings();
        }

        private void TranslateToCurrentLanguage()
        {
            lblWorkingFolder.Text = RscPrireroGo.PrireroWorkingFolder;
            lblSeconds.Text = RscPrireroGo.Seconds;
            btnSave.Text = RscPrireroGo.Save;
            btnCancel.Text = RscPrireroGo.Cancel;
            this.Text = RscPrireroGo.Settings;
        }

        private void frmSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!_CanClose)
                e.Cancel = true;
        }
    }
}
