/*
 * Checks EU VAT numbers against the checkVatService SOAP proxy and, for some country codes, splits
 * the returned address into street, postal code and town. The launch arguments choose the mode.
 * With "AUTOCHECK" and a file path, every line of the file is checked and the results go to a
 * tab-separated file, with a PAVies.chk or PAVies.del marker written beside it. Any other first
 * argument is a language code: the second argument is checked once and reported in a message box.
 * The button handler checks the typed number and fills the text boxes. All three paths go through
 * CheckVatNbr, which returns a stVatNumberInfo value.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

using System.Text.RegularExpressions;
using PAVIES.Exact.Web.Search.EU;
using System.IO;

namespace PAVIES
{
    /// <summary>
    /// One form serves the interactive lookup and both command-line modes; its controls are built
    /// in InitializeComponent and reached through the property wrappers further down.
    /// </summary>
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class frmVIES : System.Windows.Forms.Form
    {

        //Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // The finally block makes base.Dispose run even if disposing the component container
            // throws.
            try
            {
                // InitializeComponent never assigns components, so this null check is what keeps
                // the call from failing here.
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Backing fields for the controls; InitializeComponent assigns them through the
        /// properties, not directly, so the btnCheckVies setter can attach its Click handler.
        /// </summary>
        private System.Windows.Forms.Button _btnCheckVies;
        private System.Windows.Forms.Label _Label1;
        private System.Windows.Forms.TextBox _TextBoxVATNbr;
        private System.Windows.Forms.TextBox _TextBoxName;
        private System.Windows.Forms.TextBox _TextBoxStreet1;
        private System.Windows.Forms.TextBox _TextBoxStreet2;
        private System.Windows.Forms.TextBox _TextBoxPostalcode;
        private System.Windows.Forms.TextBox _TextBoxCity;
        private System.Windows.Forms.TextBox _TextBoxCountry;
        private System.Windows.Forms.TextBox _TextBoxErrorMessage;
        private System.Windows.Forms.PictureBox _PictureBox1;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVIES));
            this.btnCheckVies = new System.Windows.Forms.Button();
            this.Label1 = new System.Windows.Forms.Label();
            this.TextBoxVATNbr = new System.Windows.Forms.TextBox();
            this.TextBoxName = new System.Windows.Forms.TextBox();
            this.TextBoxStreet1 = new System.Windows.Forms.TextBox();
            this.TextBoxStreet2 = new System.Windows.Forms.TextBox();
            this.TextBoxPostalcode = new System.Windows.Forms.TextBox();
            this.TextBoxCity = new System.Windows.Forms.TextBox();
            this.TextBoxCountry = new System.Windows.Forms.TextBox();
            this.TextBoxErrorMessage = new System.Windows.Forms.TextBox();
            this.PictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).BeginInit();
            this.SuspendLayout();
            //
            //btnCheckVies
            //
            this.btnCheckVies.Location = new System.Drawing.Point(270, 246);
            this.btnCheckVies.Name = "btnCheckVies";
            this.btnCheckVies.Size = new System.Drawing.Size(75, 23);
            this.btnCheckVies.TabIndex = 0;
            this.btnCheckVies.Text = "Check VIES";
            this.btnCheckVies.UseVisualStyleBackColor = true;
            //
            //Label1
            //
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(156, 251);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(44, 13);
            this.Label1.TabIndex = 1;
            this.Label1.Text = "IsValid?";
            //
            //TextBoxVATNbr
            //
            this.TextBoxVATNbr.Location = new System.Drawing.Point(156, 12);
            this.TextBoxVATNbr.Name = "TextBoxVATNbr";
            this.TextBoxVATNbr.Size = new System.Drawing.Size(189, 20);
            this.TextBoxVATNbr.TabIndex = 2;
            //
            //TextBoxName
            //
            this.TextBoxName.Location = new System.Drawing.Point(156, 58);
            this.TextBoxName.Name = "TextBoxName";
            this.TextBoxName.Size = new System.Drawing.Size(189, 20);
            this.TextBoxName.TabIndex = 3;
            //
            //TextBoxStreet1
            //
            this.TextBoxStreet1.Location = new System.Drawing.Point(156, 84);
            this.TextBoxStreet1.Name = "TextBoxStreet1";
            this.TextBoxStreet1.Size = new System.Drawing.Size(189, 20);
            this.TextBoxStreet1.TabIndex = 4;
            //
            //TextBoxStreet2
            //
            this.TextBoxStreet2.Location = new System.Drawing.Point(156, 110);
            this.TextBoxStreet2.Name = "TextBoxStreet2";
            this.TextBoxStreet2.Size = new System.Drawing.Size(189, 20);
            this.TextBoxStreet2.TabIndex = 5;
            //
            //TextBoxPostalcode
            //
            this.TextBoxPostalcode.Location = new System.Drawing.Point(156, 136);
            this.TextBoxPostalcode.Name = "TextBoxPostalcode";
            this.TextBoxPostalcode.Size = new System.Drawing.Size(189, 20);
            this.TextBoxPostalcode.TabIndex = 6;
            //
            //TextBoxCity
            //
            this.TextBoxCity.Location = new System.Drawing.Point(156, 162);
            this.TextBoxCity.Name = "TextBoxCity";
            this.TextBoxCity.Size = new System.Drawing.Size(189, 20);
            this.TextBoxCity.TabIndex = 7;
            //
            //TextBoxCountry
            //
            this.TextBoxCountry.Location = new System.Drawing.Point(156, 188);
            this.TextBoxCountry.Name = "TextBoxCountry";
            this.TextBoxCountry.Size = new System.Drawing.Size(189, 20);
            this.TextBoxCountry.TabIndex = 8;
            //
            //TextBoxErrorMessage
            //
            this.TextBoxErrorMessage.Location = new System.Drawing.Point(156, 214);
            this.TextBoxErrorMessage.Name = "TextBoxErrorMessage";
            this.TextBoxErrorMessage.Size = new System.Drawing.Size(189, 20);
            this.TextBoxErrorMessage.TabIndex = 9;
            //
            //PictureBox1
            //
            this.PictureBox1.Image = (System.Drawing.Image)resources.GetObject("PictureBox1.Image");
            this.PictureBox1.Location = new System.Drawing.Point(0, -2);
            this.PictureBox1.Name = "PictureBox1";
            this.PictureBox1.Size = new System.Drawing.Size(150, 278);
            this.PictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PictureBox1.TabIndex = 10;
            this.PictureBox1.TabStop = false;
            //
            //frmVIES
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 277);
            this.Controls.Add(this.TextBoxErrorMessage);
            this.Controls.Add(this.TextBoxCountry);
            this.Controls.Add(this.TextBoxCity);
            this.Controls.Add(this.TextBoxPostalcode);
            this.Controls.Add(this.TextBoxStreet2);
            this.Controls.Add(this.TextBoxStreet1);
            this.Controls.Add(this.TextBoxName);
            this.Controls.Add(this.TextBoxVATNbr);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.btnCheckVies);
            this.Controls.Add(this.PictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmVIES";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TordeDor VIES Check";
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Assigning this property is what connects the button to btnCheckVies_Click: the setter
        /// detaches the handler from the old button and attaches it to the new one, and assigning
        /// null just detaches it.
        /// </summary>
        internal virtual System.Windows.Forms.Button btnCheckVies
        {
            get { return _btnCheckVies; }
            // Synchronized makes the setter lock on the form instance, so two assignments cannot
            // interleave the detach and attach steps.
            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                // A delegate to the same method on the same instance compares equal to the one
                // added earlier, which is why the -= below removes it.
                System.EventHandler eventHandler = btnCheckVies_Click;
                if (_btnCheckVies != null)
                {
                    _btnCheckVies.Click -= eventHandler;
                }
                _btnCheckVies = value;
                if (_btnCheckVies != null)
                {
                    _btnCheckVies.Click += eventHandler;
                }
            }
        }
        /// <summary>
        /// The remaining wrappers only store the control and wire no events.
        /// </summary>
        internal virtual System.Windows.Forms.Label Label1
        {
            get { return _Label1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _Label1 = value; }
        }

        internal virtual System.Windows.Forms.TextBox TextBoxVATNbr
        {
            get { return _TextBoxVATNbr; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _TextBoxVATNbr = value; }
        }

        internal virtual System.Windows.Forms.TextBox TextBoxName
        {
            get { return _TextBoxName; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _TextBoxName = value; }
        }

        internal virtual System.Windows.Forms.TextBox TextBoxStreet1
        {
            get { return _TextBoxStreet1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _TextBoxStreet1 = value; }
        }

        internal virtual System.Windows.Forms.TextBox TextBoxStreet2
        {
            get { return _TextBoxStreet2; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _TextBoxStreet2 = value; }
        }

        internal virtual System.Windows.Forms.TextBox TextBoxPostalcode
        {
            get { return _TextBoxPostalcode; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _TextBoxPostalcode = value; }
        }

        internal virtual System.Windows.Forms.TextBox TextBoxCity
        {
            get { return _TextBoxCity; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _TextBoxCity = value; }
        }

        internal virtual System.Windows.Forms.TextBox TextBoxCountry
        {
            get { return _TextBoxCountry; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _TextBoxCountry = value; }
        }

        internal virtual System.Windows.Forms.TextBox TextBoxErrorMessage
        {
            get { return _TextBoxErrorMessage; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _TextBoxErrorMessage = value; }
        }

        internal virtual System.Windows.Forms.PictureBox PictureBox1
        {
            get { return _PictureBox1; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            set { _PictureBox1 = value; }
        }
        /// <summary>
        /// Load is subscribed before InitializeComponent, but the handler only runs when the form
        /// is shown, so the controls exist by then.
        /// </summary>
        public frmVIES()
        {
            Load += new System.EventHandler(this.frmVIES_Load);
            InitializeComponent();
        }
        /// <summary>
        /// Decides the run mode from the command-line arguments and closes the form on every path
        /// that completes.
        /// </summary>
        private void frmVIES_Load(object sender, System.EventArgs e)
        {
            bool blnRes = default;
            var objFileInfo = default(FileInfo);
            string strMsg1 = null, strXMLLang = null, strLanguage = null;

            // Suffixes appended to the VAT number argument in the result message box, one valid
            // and one not-valid text per supported language.
            const string strValidNLuil = " is geldig";
            // NL ui
            const string strValidFRui = " est valable";
            // FR ui
            const string strValidENui = " is valid";
            // EN ui
            const string strNoValidNLui = " is niet geldig";
            // NL ui
            const string strNoValidFRui = " est non valable";
            // FR ui
            const string strNoValidENui = " is not valid";
            // EN ui
            strXMLLang = string.Empty;
            // Both messages start empty, so a language that matches no case below leaves them
            // empty.
            strMsg1 = string.Empty;

            // With no arguments there is nothing to check, so the form closes straight away.
            if (My.MyProject.Application.CommandLineArgs.Count == 0)
            {
                MessageBox.Show("This Program can only be used with TordeDor");
                Close();
                return;
            }
            // CompareString with textCompare false is a binary, case-sensitive comparison, so
            // "autocheck" in lower case falls through to the single-number path.
            if (Operators.CompareString(My.MyProject.Application.CommandLineArgs[0], "AUTOCHECK", false) == 0)
            {
                // In batch mode the second argument is the input file; its directory is also where
                // the marker files go.
                objFileInfo = new FileInfo(My.MyProject.Application.CommandLineArgs[1]);
                if (!objFileInfo.Exists)
                {
                    MessageBox.Show(My.MyProject.Application.CommandLineArgs[1] + " does not exist", "PAVies", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    Close();
                    return;
                }
                // Both markers are removed before the run, so a marker left by an earlier run
                // cannot be read as the outcome of this one; File.Delete does not throw when the
                // file is absent.
                File.Delete(objFileInfo.Directory.FullName + @"\PAVies.chk");
                File.Delete(objFileInfo.Directory.FullName + @"\PAVies.del");
                // Every ".txt" is replaced, case-sensitively: "C:\in\vat.txt" becomes
                // "C:\in\vat_Result.txt". A path without ".txt", such as "vat.csv", comes back
                // unchanged and is handled next.
                string strOutputTXT = Strings.Replace(My.MyProject.Application.CommandLineArgs[1], ".txt", "_Result.txt", 1, -1, CompareMethod.Binary);
                // When nothing was replaced, "_Result.txt" is appended instead, giving
                // "vat.csv_Result.txt".
                if (strOutputTXT == My.MyProject.Application.CommandLineArgs[1])
                    strOutputTXT = My.MyProject.Application.CommandLineArgs[1] + "_Result.txt";
                // CheckAutoNbrs returns false only when the run was cancelled from the progress
                // form.
                blnRes = CheckAutoNbrs(My.MyProject.Application.CommandLineArgs[1], strOutputTXT);
                if (!blnRes)
                {
                    // On cancel no output is written, so this removes any result file from an
                    // earlier run before the .del marker is created.
                    File.Delete(strOutputTXT);
                    File.Create(objFileInfo.Directory.FullName + @"\PAVies.del");
                }
                else
                {
                    // The .chk marker signals a completed run whose result file is in place.
                    File.Create(objFileInfo.Directory.FullName + @"\PAVies.chk");
                }
                Close();
                return;
            }

            // Single-check mode: the first argument is the language and the second is the VAT
            // number, which is checked before the language is resolved.
            string strVATNbr = My.MyProject.Application.CommandLineArgs[1];
            var myStruct = CheckVatNbr(strVATNbr);

            strLanguage = My.MyProject.Application.CommandLineArgs[0];

            // An empty language argument falls back to English.
            if (Operators.CompareString(strLanguage, "", false) == 0)
            {
                strLanguage = "EN";
            }

            // Codes other than NL, FR and EN match no case, so both suffixes stay empty and the
            // message box shows only the bare number.
            switch (strLanguage ?? "")
            {
                case "NL":
                    {
                        strXMLLang = strValidNLuil;
                        strMsg1 = strNoValidNLui;
                        break;
                    }

                case "FR":
                    {
                        strXMLLang = strValidFRui;
                        strMsg1 = strNoValidFRui;
                        break;
                    }

                case "EN":
                    {
                        strXMLLang = strValidENui;
                        strMsg1 = strNoValidENui;
                        break;
                    }
            }

            // IsValid is also false when the service call threw, so a connection error is reported
            // with the "not valid" text.
            if (myStruct.IsValid)
            {
                MessageBox.Show(My.MyProject.Application.CommandLineArgs[1] + strXMLLang, "PaVies", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(My.MyProject.Application.CommandLineArgs[1] + strMsg1, "PaVies", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            Close();
        }
        // ##########################
        // WHEN BUTTON GETVIES IS CLICKED
        // ##########################
        private void btnCheckVies_Click(object sender, System.EventArgs e)
        {

            // The typed text goes through the same stripping and parsing as the command-line
            // paths.
            var myStruct = CheckVatNbr(TextBoxVATNbr.Text);

            TextBoxName.Text = myStruct.Name;
            TextBoxStreet1.Text = myStruct.Street1;
            TextBoxStreet2.Text = myStruct.Street2;
            TextBoxPostalcode.Text = myStruct.PostalCode;
            TextBoxCity.Text = myStruct.City;
            TextBoxCountry.Text = myStruct.Country;
            TextBoxErrorMessage.Text = myStruct.ErrorMessage;
            // Conversions.ToString renders the flag as "True" or "False".
            Label1.Text = Conversions.ToString(myStruct.IsValid);
        }
        // ##########################
        // TRANSLATE TITLES
        // ##########################

        private void Translate(string strLanguage, ref string strName, ref string strStreet1, ref string strPostalCode, ref string strCity, ref string strCountry)
        {
            // Sets caption texts through the ref parameters; for any language other than NL, FR or
            // EN, every argument keeps the value the caller passed in.
            switch (strLanguage ?? "")
            {
                case "NL":
                    {
                        strName = "Naam";
                        strStreet1 = "Straat";
                        strPostalCode = "Postcode";
                        strCity = "Gemeente";
                        strCountry = "Land";
                        break;
                    }

                case "FR":
                    {
                        strName = "Nom";
                        strStreet1 = "Rue";
                        strPostalCode = "Code Postal";
                        strCity = "Communne";
                        strCountry = "Pays";
                        break;
                    }

                case "EN":
                    {
                        strName = "Name";
                        strStreet1 = "Street";
                        strPostalCode = "Postal Code";
                        strCity = "Ciy";
                        strCountry = "Country";
                        break;
                    }
            }
        }

        // ##########################
        // CHECK ALL VAT NUMBERS, WRITE RESULT TO FILE AFTER COMPLETE
        // ##########################
        private bool CheckAutoNbrs(string strInputTXT, string strOutputTXT)
        {
            // Reads every input line first, then checks the numbers one by one while updating the
            // progress form, and writes the output file only after the whole loop finishes. It
            // returns true after writing and false if cancel was seen, in which case nothing is
            // written.
            bool CheckAutoNbrsRet = default;
            var lstVatNbr = new ArrayList();
            var lstVatNbrSorted = new ArrayList();
            var objLoop = new frmProgress();
            bool blnRes = false;
            string strInLine, strTabL = "\t";
            // The reader stays open until one of the two return paths closes it.
            var objStreamReader = new StreamReader(strInputTXT);
            StreamWriter objStreamOutput;
            stVatNumberInfo result = default(stVatNumberInfo);

            // ############################
            // READING VATNUMBERS FROM INPUT FILE
            // ############################
            while (!objStreamReader.EndOfStream)
            {
                // Each line is expected as "clientcode|vatnumber"; the whole line is stored and
                // split later.
                strInLine = objStreamReader.ReadLine();
                lstVatNbr.Add(strInLine);
            }

            lstVatNbrSorted = new ArrayList();

            // #####################
            // SETTING UP LOOP
            // #####################
            objLoop.Show();
            // The bar's maximum is the line count, so the label below can show position out of
            // total.
            objLoop.ProgressBar1.Maximum = lstVatNbr.Count;
            // The flag is cleared before the loop and read once per line; when it is true the run
            // stops.
            objLoop.BlnCanceledClicked = false;

            // #######################
            // VERIFY EACH VIES
            // #######################
            foreach (var objWhat in lstVatNbr)
            {
                string strVATNbr = Conversions.ToString(objWhat);
                var myStruct = new stVatNumberInfo();

                // ##############################
                // READ INIDIVIDUAL LINE AND REMOVE DOTS
                // ##############################
                string[] strSplitter = strVATNbr.Split('|');
                // For "C001|BE 0123.456.789" this gives "BE 0123456789", and CheckVatNbr later
                // drops the space. A line without a pipe yields "", which CheckVatNbr rejects as
                // invalid without calling the service. Fields after a second pipe are ignored.
                string strVATNbrStripped = strSplitter.Length > 1 ? strSplitter[1].Replace(".", "") : "";

                // #####################
                // REFRESH FORM
                // #####################
                objLoop.lblProgress.Text = strVATNbrStripped + " (" + objLoop.ProgressBar1.Value.ToString() + "/" + objLoop.ProgressBar1.Maximum.ToString() + ")";
                // The label was set from the bar's value before this step, so the first line shows
                // 0/N.
                objLoop.ProgressBar1.PerformStep();
                // DoEvents lets the progress form repaint and handle clicks between checks, since
                // the loop runs on the UI thread.
                Application.DoEvents();

                // Cancel is read after the label update, so the number just shown is not checked
                // once cancel is set.
                if (!objLoop.BlnCanceledClicked)
                {
                    // #################
                    // CHECK Vat Number
                    // #################
                    myStruct = CheckVatNbr(strVATNbrStripped);
                    // CheckVatNbr returns a fresh struct without a client code, so the first pipe
                    // field is attached here.
                    myStruct.ClientCode = strSplitter[0];

                    // #####################
                    // ADD TO LIST
                    // #####################
                    lstVatNbrSorted.Add(myStruct);
                    myStruct = default;
                }

                else
                {

                    // Cancel path: the results gathered so far are discarded and blnRes is still
                    // false.
                    objLoop.Close();
                    objStreamReader.Close();
                    lstVatNbr = null;
                    lstVatNbrSorted = null;
                    objStreamReader = null;
                    objStreamOutput = null;
                    CheckAutoNbrsRet = blnRes;
                    return CheckAutoNbrsRet;
                }
            }
            objLoop.Close();

            // ######################
            // WRITING RESULT TO FILE
            // ######################
            objStreamOutput = new StreamWriter(strOutputTXT, false);
            // Each record becomes one line: ClientCode, VatNr, 1 or 0, Name, Street1, Street2,
            // PostalCode, City and Country, separated by tabs and ended with CRLF. A valid Belgian
            // entry starts "C001\tBE0123456789\t1\t...".
            foreach (var objObject in lstVatNbrSorted)
            {
                result = (stVatNumberInfo)objObject;
                objStreamOutput.Write(result.ClientCode);
                objStreamOutput.Write("\t");
                objStreamOutput.Write(result.VatNr);
                objStreamOutput.Write("\t");
                // IIf evaluates both branches and returns an object; "1" marks a valid number and
                // "0" anything else, including failed calls.
                objStreamOutput.Write(Interaction.IIf(result.IsValid, "1", "0"));
                objStreamOutput.Write("\t");
                // Tabs are removed from service text so they cannot shift later columns; a null
                // field leaves an empty column.
                if (result.Name != null)
                    objStreamOutput.Write(result.Name.Replace(strTabL, ""));
                objStreamOutput.Write("\t");
                if (result.Street1 != null)
                    objStreamOutput.Write(result.Street1.Replace(strTabL, ""));
                objStreamOutput.Write("\t");
                if (result.Street2 != null)
                    objStreamOutput.Write(result.Street2.Replace(strTabL, ""));
                objStreamOutput.Write("\t");
                if (result.PostalCode != null)
                    objStreamOutput.Write(result.PostalCode.Replace(strTabL, ""));
                objStreamOutput.Write("\t");
                if (result.City != null)
                    objStreamOutput.Write(result.City.Replace(strTabL, ""));
                objStreamOutput.Write("\t");
                if (result.Country != null)
                    objStreamOutput.Write(result.Country.Replace(strTabL, ""));
                // CR and LF are written explicitly, so the line ending does not depend on the
                // writer's NewLine setting.
                objStreamOutput.Write(Conversions.ToString('\r'));
                objStreamOutput.Write(Conversions.ToString('\n'));
            }
            // True is returned only after every record has been written and both streams closed.
            blnRes = true;
            objStreamReader.Close();
            objStreamOutput.Close();
            lstVatNbr = null;
            lstVatNbrSorted = null;
            objStreamReader = null;
            objStreamOutput = null;
            CheckAutoNbrsRet = blnRes;
            return CheckAutoNbrsRet;
        }
        // #######################################
        // CHECK VAT 
        // #######################################
        public stVatNumberInfo CheckVatNbr(string strVatNumber)
        {
            // Validates one number against the service and turns the reply into a stVatNumberInfo;
            // only a valid reply gets its address parsed.
            string CountryCodeOut, VatNumberOut, strName, strAdress, strTown, strStreet2, strPostalCode, strAddressStrip;
            bool blnResponseIsValid;
            // Upper-casing first lets the class keep lower-case letters: "be 0123.456.789" becomes
            // "BE0123456789".
            string strVatNumberStripped = Regex.Replace(strVatNumber.ToUpper(), "[^A-Z0-9]", "");
            // A new service proxy is created on every call.
            var checkVatService1 = new checkVatService();
            var myStruct = new stVatNumberInfo();

            // ########################
            // REMOVE NON VALID CHARACTERS
            // ########################

            if (strVatNumberStripped.Length < 2)
            {
                // Fewer than two characters cannot hold a country prefix, so the service is not
                // called and IsValid stays false by default.
                myStruct.VatNr = strVatNumberStripped;
                myStruct.ErrorMessage = "Invalid VAT number";
                return myStruct;
            }

            // The first two characters are the country code and the rest is the number:
            // "BE0123456789" gives "BE" and "0123456789".
            CountryCodeOut = strVatNumberStripped.Substring(0, 2);
            VatNumberOut = strVatNumberStripped.Substring(2);
            blnResponseIsValid = false;
            strName = string.Empty;
            strAdress = string.Empty;
            strAddressStrip = string.Empty;
            strPostalCode = string.Empty;
            strStreet2 = string.Empty;
            strTown = string.Empty;
            // ##########################
            // VIES CHECK WITH COUNTRYCODE VATNUMBER VALIDATION
            // ##########################
            myStruct = default;
            // The struct is cleared again before VatNr is set to the stripped form.
            myStruct.VatNr = strVatNumberStripped;
            try
            {
                // All arguments are passed by ref, so whatever the call leaves in the country
                // code, validity flag, name and address is what the code below reads.
                checkVatService1.checkVat(ref CountryCodeOut, ref VatNumberOut, ref blnResponseIsValid, ref strName, ref strAdress);
            }
            catch (SoapException ex)
            {
                // Errors are shown and swallowed; the validity flag stays false, so the number
                // ends up reported as invalid. In batch mode each failure shows a box that pauses
                // the loop.
                MessageBox.Show(ex.Message);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            if (blnResponseIsValid) {
                // ########################
                // PROCESS ADDRESS BASED ON COUNTRY
                // ########################
                switch (CountryCodeOut ?? "") {
                    //AT Austria
                    case "AT":
                        // Austria: street is the first line. In a second line like "A-1010 Wien",
                        // the text before the space loses its first two characters, giving "1010",
                        // and the town is "Wien".
                        myStruct.Name = strName;
                        string[] lat = Strings.Split(strAdress, "\n");

                        strAddressStrip = lat[0];
                        if (lat.Length > 1 && lat[1].IndexOf(" ") >= 2)
                        {
                            strPostalCode = lat[1].Substring(0, lat[1].IndexOf(" ")).Substring(2);
                            strTown = lat[1].Substring(lat[1].IndexOf(" ") + 1);
                        }
                        break;
                    // Belgium: second line "1000 Brussel" gives postal code "1000" and town
                    // "Brussel". Lines after the second are ignored.
                    case "BE":
                        myStruct.Name = strName;
                        string[] lbe = Strings.Split(strAdress, "\n");

                        strAddressStrip = lbe[0];
                        if (lbe.Length > 1 && lbe[1].IndexOf(" ") >= 0)
                        {
                            strPostalCode = lbe[1].Substring(0, lbe[1].IndexOf(" "));
                            strTown = lbe[1].Substring(lbe[1].IndexOf(" ") + 1);
                        }
                        break;
                    case "BG":
                        myStruct.Name = strName;
                        // Bulgaria: the whole address goes into Street1 unsplit.
                        strAddressStrip = strAdress;
                        // Bulgaria
                        
                        break;
                    // Cyprus is split like Belgium: postal code before the first space of line
                    // two, town after it.
                    case "CY":
                        myStruct.Name = strName;
                        // Cyprus
                        string[] sList = Strings.Split(strAdress, "\n");

                        strAddressStrip = sList[0];
                        if (sList.Length > 1 && sList[1].IndexOf(" ") >= 0)
                        {
                            strPostalCode = sList[1].Substring(0, sList[1].IndexOf(" "));
                            strTown = sList[1].Substring(sList[1].IndexOf(" ") + 1);
                        }
                        break;
                    case "CZ":
                        // Czech Republic: the last line must be three digits, a space, two digits
                        // and then word characters or spaces. "110 00 PRAHA 1" gives "110 00" and
                        // " PRAHA 1", and the town keeps its leading space. A hyphen or dot in the
                        // town fails the match, leaving both empty.
                        myStruct.Name = strName;
                        // Czech Republic
                        string[] lcz = Strings.Split(strAdress, "\n");

                        strAddressStrip = lcz[0];
                        if ((Regex.IsMatch(lcz[Information.UBound(lcz, 1)], "^([\\d]{3}\\s[\\d]{2})([\\s\\w\\d]*)$")))
                        {
                            strPostalCode = Regex.Replace(lcz[Information.UBound(lcz, 1)], "^([\\d]{3}\\s[\\d]{2})([\\s\\w\\d]*)$", "${1}");
                            strTown = Regex.Replace(lcz[Information.UBound(lcz, 1)], "^([\\d]{3}\\s[\\d]{2})([\\s\\w\\d]*)$", "${2}");
                        }
                        break;
                    // For DE, and likewise ES, FR, IT, LU and NL below, nothing is parsed. Name
                    // stays null and the address parts stay empty; only Country and IsValid are
                    // filled after the switch.
                    case "DE":
                        break;
                    case "DK":
                        // Denmark: the last line must start with four digits. "2100 KØBENHAVN Ø"
                        // gives "2100" and " KØBENHAVN Ø", since \w also matches non-ASCII
                        // letters.
                        myStruct.Name = strName;
                        // Denmark
                        var ListL = Strings.Split(strAdress, "\n");
                        strAddressStrip = ListL[0];
                        if (Regex.IsMatch(ListL[Information.UBound(ListL, 1)], "^([\\d]{4})([\\s\\w\\d]*)$"))
                        {
                            strPostalCode = Regex.Replace(ListL[Information.UBound(ListL, 1)], "^([\\d]{4})([\\s\\w\\d]*)$", "${1}");
                            strTown = Regex.Replace(ListL[Information.UBound(ListL, 1)], "^([\\d]{4})([\\s\\w\\d]*)$", "${2}");
                        }

                        break;
                    case "EE":
                        // Estonia: the pattern is unanchored, so Replace keeps the text before the
                        // first five-digit run and Right takes those five digits. "Mnt 2, 10145
                        // Tallinn" gives "10145"; splitting on it gives street "Mnt 2, " and town
                        // " Tallinn".
                        myStruct.Name = strName;
                        // Estonia
                        if (Regex.IsMatch(strAdress, "([\\d]{5})([\\s\\w\\d\\W]*)$"))
                        {
                            strPostalCode = Strings.Right(Regex.Replace(strAdress, "([\\d]{5})([\\s\\w\\d\\W]*)$", "${1}"), 5);
                            strAddressStrip = Strings.Split(strAdress, strPostalCode)[0];
                            strTown = Strings.Split(strAdress, strPostalCode)[1];
                        }

                        break;
                    // Greece can come back as EL; it is stored as GR, and no address parts are
                    // parsed.
                    case "EL":
                    case "GR":
                        // Greece
                        CountryCodeOut = "GR";
                        break;
                    case "ES":
                        break;
                    case "FI":
                        // Finland: line two's text before the first space loses four characters.
                        // "ABC-00100 HELSINKI, FINLAND" gives "00100" and town "HELSINKI". The
                        // check requires the space at index 4 or later.
                        myStruct.Name = strName;
                        // Finland
                        var Li = Strings.Split(strAdress, "\n");
                        strAddressStrip = Li[0];
                        if (Li.Length > 1 && Li[1].IndexOf(" ") >= 4)
                        {
                            strPostalCode = Li[1].Substring(0, Li[1].IndexOf(" ")).Substring(4);
                            strTown = Li[1].Substring(Li[1].IndexOf(" ") + 1).Replace(", FINLAND", "");
                        }
                        break;
                    case "FR":
                        break;
                    case "GB":
                        myStruct.Name = strName;
                        // UK

                        string[] lgb = Strings.Split(strAdress, "\n");

                        if (lgb.Length > 5)
                        {
                            strAddressStrip = lgb[0] + " " + lgb[1] + " " + lgb[2];
                            strTown = lgb[3];
                            strPostalCode = lgb[5];
                        }
                        break;
                    case "HU":
                        // Hungary expects a four-digit code, a space, the town and a space. "1051
                        // BUDAPEST FO U 1." gives "1051", town "BUDAPEST" and street " FO U 1.",
                        // which keeps the leading space. Substring needs at least five characters
                        // and a space after the town.
                        myStruct.Name = strName;
                        // Hungary
                        strPostalCode = strAdress.Substring(0, 4);
                        strTown = strAdress.Substring(5);
                        strTown = strTown.Substring(0, strTown.IndexOf(" "));
                        strAddressStrip = strAdress.Substring(5);
                        strAddressStrip = strAddressStrip.Substring(strAddressStrip.IndexOf(" "));
                        break;
                    case "IE":
                        // Ireland
                        myStruct.Name = strName;
                        // Ireland, Lithuania and Romania also keep the whole address in Street1.
                        strAddressStrip = strAdress;
                        break;
                    case "IT":
                        break;
                    case "LT":
                        myStruct.Name = strName;
                        // Lithuania
                        strAddressStrip = strAdress;
                        break;
                    case "LU":
                        break;
                    case "LV":
                        // Latvia splits on commas. "IELA 1, RIGA, LV-1050" gives street "IELA 1",
                        // town " RIGA" and, after four characters are dropped from " LV-1050",
                        // postal code "1050". At least three parts are required.
                        myStruct.Name = strName;
                        // Latvia
                        var llv = Strings.Split(strAdress, ",");
                        strAddressStrip = llv[0];
                        if (llv.Length > 2 && llv[2].Length >= 4)
                        {
                            strTown = llv[1];
                            strPostalCode = llv[2].Substring(4);
                        }
                        break;
                    case "MT":
                        myStruct.Name = strName;
                        // Malta
                        string[] sTemp = Strings.Split(strAdress,"\n");
                        if (sTemp.Length > 4)
                        {
                            strAddressStrip = sTemp[0] + " " + sTemp[1] + " " + sTemp[2];
                            strPostalCode = sTemp[3];
                            strTown = sTemp[4];
                        }
                        break;

                    case "NL":
                        break;
                    case "PL":
                        // Poland: only the name is kept.
                        myStruct.Name = strName;
                        // Poland
                        break;
                    case "PT":
                        myStruct.Name = strName;
                        // Portugal
                        var lp = Strings.Split(strAdress, "\n");
                        strAddressStrip = lp[0];
                        if (lp.Length > 1)
                            strStreet2 = lp[1];
                        if (Regex.IsMatch(lp[Information.UBound(lp, 1)], "^([\\d]{4}-[\\d]{3})([\\s\\w\\d\\W]*)$"))
                        {
                            strPostalCode = Regex.Replace(lp[Information.UBound(lp, 1)], "^([\\d]{4}-[\\d]{3})([\\s\\w\\d\\W]*)$", "${1}");
                            strTown = Regex.Replace(lp[Information.UBound(lp, 1)], "^([\\d]{4}-[\\d]{3})([\\s\\w\\d\\W]*)$", "${2}");
                        }

                        break;
                    case "RO":
                        myStruct.Name = strName;
                        // Romania
                        strAddressStrip = strAdress;
                        break;
                    case "SE":
                        // Sweden: the street is taken only when there is more than one line. The
                        // last line is parsed like the Czech one, so "114 55 STOCKHOLM" gives "114
                        // 55" and " STOCKHOLM".
                        myStruct.Name = strName;
                        // Sweden
                        var lse = Strings.Split(strAdress, "\n");
                        if (Information.UBound(lse, 1) > 0)
                            strAddressStrip = lse[0];
                        if (Regex.IsMatch(lse[Information.UBound(lse, 1)], "^([\\d]{3}\\s[\\d]{2})([\\s\\w\\d]*)$"))
                        {
                            strPostalCode = Regex.Replace(lse[Information.UBound(lse, 1)], "^([\\d]{3}\\s[\\d]{2})([\\s\\w\\d]*)$", "${1}");
                            strTown = Regex.Replace(lse[Information.UBound(lse, 1)], "^([\\d]{3}\\s[\\d]{2})([\\s\\w\\d]*)$", "${2}");
                        }

                        break;
                    case "SI":
                        // Slovenia splits on ", ". The last part must start with four digits:
                        // "1000 LJUBLJANA" gives "1000" and " LJUBLJANA".
                        myStruct.Name = strName;
                        // Slovenia
                        var lsi = Strings.Split(strAdress, ", ");
                        if (Information.UBound(lsi, 1) > 0)
                            strAddressStrip = lsi[0];
                        if (Regex.IsMatch(lsi[Information.UBound(lsi, 1)], "^([\\d]{4})([\\s\\w\\d\\W]*)$"))
                        {
                            strPostalCode = Regex.Replace(lsi[Information.UBound(lsi, 1)], "^([\\d]{4})([\\s\\w\\d\\W]*)$", "${1}");
                            strTown = Regex.Replace(lsi[Information.UBound(lsi, 1)], "^([\\d]{4})([\\s\\w\\d\\W]*)$", "${2}");
                        }

                        break;
                    case "SK":
                        // Slovakia reads from the end of the address. With lines "Ulica 1", "81101
                        // Bratislava" and "X", the street is the third line from the end, "Ulica
                        // 1". Postal "81101" and town " Bratislava" come from the second line from
                        // the end, and the last line is ignored.
                        myStruct.Name = strName;
                        // Slovakia
                        var lsk = Strings.Split(strAdress, "\n");
                        if (Information.UBound(lsk, 1) > 1)
                            strAddressStrip = lsk[Information.UBound(lsk, 1) - 2];
                        if (Information.UBound(lsk, 1) > 0 && Regex.IsMatch(lsk[Information.UBound(lsk, 1) - 1], "^([\\d]{5})([\\s\\w\\d\\W]*)$"))
                        {
                            strPostalCode = Regex.Replace(lsk[Information.UBound(lsk, 1) - 1], "^([\\d]{5})([\\s\\w\\d\\W]*)$", "${1}");
                            strTown = Regex.Replace(lsk[Information.UBound(lsk, 1) - 1], "^([\\d]{5})([\\s\\w\\d\\W]*)$", "${2}");
                        }

                        break;
                    // Codes not listed get no parsing; Name stays null.
                    default:
                        break;
                }

                // These fields are copied for every valid reply, so unparsed countries get empty
                // strings rather than null. Country reflects the GR normalisation.
                myStruct.Street1 = strAddressStrip;
                myStruct.Street2 = strStreet2;
                myStruct.PostalCode = strPostalCode;
                myStruct.City = strTown;
                myStruct.Country = CountryCodeOut;
                // ########################
                // END OF ADDRESS CONVERSION
                // ########################
            }

            else
            {
                // Reached both for a rejected number and for a call that threw.
                myStruct.ErrorMessage = "Invalid VAT number";
            }
            // The flag mirrors the service's answer and stays false when no answer arrived.
            myStruct.IsValid = blnResponseIsValid;

            return myStruct;
        }

        // ##############################################
        // END OF FUNCTION
        // ##############################################

        public struct stVatNumberInfo
        {
            /// <summary>
            /// Set only by the batch path; single checks leave it null.
            /// </summary>
            public string ClientCode;
            /// <summary>
            /// Holds the stripped number, for example "BE0123456789", not the text as entered.
            /// </summary>
            public string VatNr;
            public string Name;
            public string Street1;
            public string Street2;
            public string PostalCode;
            public string City;
            public string Country;
            public bool IsValid;
            /// <summary>
            /// No code in this form assigns IsError, so it keeps its default of false.
            /// </summary>
            public bool IsError;
            public string ErrorMessage;
        }
    }
}
