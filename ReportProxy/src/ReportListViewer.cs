/*
 * Shows a modal dialog for picking a report by language and optional type, read either from an XML
 * settings file or from a Reports table queried through a SqlConnection, and writes the choice
 * back into the caller's settings objects. Each show_ReportListSelection overload loads its
 * source, fills the language box, preselects a language and then shows the form. Changing the
 * language refills the report list from the source chosen by xmlModus, and on OK the chosen
 * report's url and parameter text are looked up. Browse replaces the list with one file path
 * picked from disk, which browseUsed then makes OK return. Load failures set error, typeError and
 * an Abort result, and the form is not shown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Globalization;
using System.Threading;
using System.Xml;
using System.Reflection;
using System.Windows.Forms;

namespace ReportProxy
{
    public class ReportListViewer : Form
    {
        /// <summary>
        /// Parsed settings file, created by openXML and queried by the XML lookups; under the
        /// PrintSettings root there is one child element per language.
        /// </summary>
        private System.Xml.XmlDocument xmlDoc;
        /// <summary>
        /// Set by any load failure; both show overloads then skip showing the form.
        /// </summary>
        private bool error;
        /// <summary>
        /// Failure code readable by callers after an Abort result: xmlLocationNotFound,
        /// xmlLocationNotLoaded or datasetNotFilled.
        /// </summary>
        public string typeError;
        /// <summary>
        /// Type filter taken from ReportListSettings.TypeName; null, or in the database path also
        /// empty, lists reports of every type.
        /// </summary>
        private string reportType;
        private string location;
        /// <summary>
        /// Starts as the caller's XmlForParameter and is replaced only when the chosen report
        /// supplies parameter text.
        /// </summary>
        private string xmlForParameters;
        private bool xmlModus;
        /// <summary>
        /// Set once Browse is pressed and never reset, so OK then returns the picked file path
        /// instead of a lookup.
        /// </summary>
        private bool browseUsed;
        private System.Data.DataSet dataSet;
        /// <summary>
        /// Becomes true when the chosen database row counts exactly one stored rptFile.
        /// </summary>
        private bool reportFound;
        /// <summary>
        /// Null means the default file beside the running assembly; the resolved path is written
        /// back to the caller.
        /// </summary>
        private string xmlLocationPath;
        private System.ComponentModel.IContainer components;
        private Label lblLanguage;
        private ComboBox comboBoxLanguages;
        private ListBox listBoxReports;
        private Button btnOk;
        private Button btnCancel;
        private Button btnBrowse;
        private OpenFileDialog openFileDialogBrowse;
        
        public ReportListViewer(string selectedUILanguage)
        {
            // The UI culture is set before InitializeComponent so ApplyResources loads the texts
            // for that culture; CreateSpecificCulture also accepts a neutral name.
            Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(selectedUILanguage);
            InitializeComponent();
            error = false;
            xmlModus = false;
            browseUsed = false;
            reportFound = false;
        }

        public ReportProxy.ActionOfReport Action
        {
            // Always screen; nothing in this form changes it.
            get
            {
                return ActionOfReport.screen;
            }
        }

        public DialogResult show_ReportListSelection(ReportListSettings reportListSettings, ReportSettings reportSettings)
        {
            // OK stays disabled until a report is selected in the list.
            btnOk.Enabled = false;
            btnBrowse.Enabled = reportListSettings.BrowseReportLocation;
            xmlModus = true;
            xmlLocationPath = reportListSettings.XmlLocationPath;
            xmlForParameters = reportSettings.XmlForParameter;
            // Must run before getLanguagesFromXml, which reads the xmlDoc created here.
            openXML();
            // Written back even on failure, so the caller sees the path that was tried.
            reportListSettings.XmlLocationPath = xmlLocationPath;

            if (!error)
            {
                reportType = reportListSettings.TypeName;
                getLanguagesFromXml();
                // Setting SelectedItem or SelectedIndex raises the language handler, which fills
                // the report list before the form appears; index 0 on an empty box throws.
                if (reportListSettings.ReportLanguage != null)
                {
                    if (comboBoxLanguages.Items.Contains(reportListSettings.ReportLanguage))
                        comboBoxLanguages.SelectedItem = reportListSettings.ReportLanguage;
                    else
                        comboBoxLanguages.SelectedIndex = 0;
                }
                else
                    comboBoxLanguages.SelectedIndex = 0;
                if (this.ShowDialog() == DialogResult.OK)
                {
                    // The XML path returns only location and parameter text; language, name and
                    // type are not written back, unlike the database overload.
                    if (!browseUsed)
                    {
                        getParametersLocationFromXml();
                        reportSettings.LocationPath = location;
                        reportSettings.XmlForParameter = xmlForParameters;
                    }
                    else
                        reportSettings.LocationPath = listBoxReports.SelectedItem.ToString();
                }
            }
            // Abort after a load failure, since the form was never shown; otherwise the result the
            // form closed with.
            return this.DialogResult;
        }

        private void openXML()
        {
            xmlDoc = new XmlDocument();
            if (xmlLocationPath == null)
            {
                // Default: PrintSettings.xml in the directory that holds the running assembly.
                xmlLocationPath = System.IO.Directory.GetParent(Assembly.GetExecutingAssembly().Location) + "/" + "PrintSettings.xml";
            }
            try
            {
                // A missing file is checked first so it gets its own code; load failures and
                // malformed XML both map to xmlLocationNotLoaded.
                if (!File.Exists(xmlLocationPath))
                {
                    error = true;
                    typeError = "xmlLocationNotFound";
                    this.DialogResult = System.Windows.Forms.DialogResult.Abort;
                }
                else
                {
                    xmlDoc.Load(xmlLocationPath);
                }
            }
            catch (FileNotFoundException)
            {
                error = true;
                typeError = "xmlLocationNotLoaded";
                this.DialogResult = System.Windows.Forms.DialogResult.Abort;
            }
            catch (XmlException)
            {
                error = true;
                typeError = "xmlLocationNotLoaded";
                this.DialogResult = System.Windows.Forms.DialogResult.Abort;
            }
        }

        private void getLanguagesFromXml()
        {
            // Each child element of the root is taken as a language by its element name; e.g. an
            // EN element adds "EN". Names are not deduplicated.
            String xPath = "/PrintSettings/*";
            XmlNodeList nodes = xmlDoc.SelectNodes(xPath);
            foreach (XmlNode node in nodes)
            {
                comboBoxLanguages.Items.Add(node.Name);
            }
        }

        /// <summary>
        /// XPath 1.0 string literals have no escape, so single quotes are used when the value has
        /// none, else double quotes, else concat. Example: it's "a" becomes concat('it', "'", 's
        /// "a"').
        /// </summary>
        private static string toXPathLiteral(string value)
        {
            if (value.IndexOf('\'') < 0)
                return "'" + value + "'";
            if (value.IndexOf('"') < 0)
                return "\"" + value + "\"";
            return "concat('" + value.Replace("'", "', \"'\", '") + "')";
        }

        private void getListFromXml()
        {
            String xPath;
            if (reportType != null)
            {
                // The language name is inserted as an element step, while the type name goes
                // through toXPathLiteral.
                xPath = "/PrintSettings/" + comboBoxLanguages.SelectedItem.ToString() + "/Type[@name=" + toXPathLiteral(reportType) + "]/Report";
            }
            else
            {
                xPath = "/PrintSettings/" + comboBoxLanguages.SelectedItem.ToString() + "/Type/Report";
            }
            XmlNodeList nodes = xmlDoc.SelectNodes(xPath);
            // Cleared first because this runs on every language change.
            listBoxReports.Items.Clear();
            foreach (XmlNode node in nodes)
            {
                // The list shows each Report element's first attribute value.
                listBoxReports.Items.Add(node.Attributes[0].InnerText);
                
            }
        }

        private void getParametersLocationFromXml()
        {
            String xPath;
            if (reportType != null)
            {
                // Looks the report up by its name attribute, so this matches the listed text when
                // name is the Report element's first attribute.
                xPath = "/PrintSettings/" + comboBoxLanguages.SelectedItem.ToString() + "/Type[@name=" + toXPathLiteral(reportType) + "]" +
                "/Report[@name=" + toXPathLiteral(listBoxReports.SelectedItem.ToString()) + "]";
            }
            else
            {
                xPath = "/PrintSettings/" + comboBoxLanguages.SelectedItem.ToString() + "/Type/Report[@name=" + toXPathLiteral(listBoxReports.SelectedItem.ToString()) + "]";
            }

            // SelectSingleNode returns the first match in document order; url is read, parameter
            // only when that child exists.
            XmlNode node = xmlDoc.SelectSingleNode(xPath);
            location = node["url"].InnerText;
            if (node["parameter"] != null)
            {
                xmlForParameters = node["parameter"].InnerText;
            }
        }

        public DialogResult show_ReportListSelection(SqlConnection sqlconnection, ReportListSettings reportListSettings, ReportSettings reportSettings)
        {
            btnOk.Enabled = false;
            xmlModus = false;
            // Runs before the error check so a failed query marks error and skips the dialog.
            getDataSet(sqlconnection);
            btnBrowse.Enabled = reportListSettings.BrowseReportLocation;
            xmlForParameters = reportSettings.XmlForParameter;
            if (!error)
            {
                reportType = reportListSettings.TypeName;
                getLanguagesFromDb();
                if (reportListSettings.ReportLanguage != null)
                {
                    if (comboBoxLanguages.Items.Contains(reportListSettings.ReportLanguage))
                        comboBoxLanguages.SelectedItem = reportListSettings.ReportLanguage;
                    else
                        comboBoxLanguages.SelectedIndex = 0;
                }
                else
                    comboBoxLanguages.SelectedIndex = 0;
            
                if (this.ShowDialog() == DialogResult.OK)
                {
                    if (!browseUsed)
                    {
                        getParametersLocationFromDb();
                        reportSettings.LocationPath = location;
                        // Unlike the XML path, language, name, type and the file flag go back to
                        // the caller, trimmed where shown.
                        reportListSettings.ReportLanguage = comboBoxLanguages.SelectedItem.ToString().Trim();
                        reportListSettings.ReportName = listBoxReports.SelectedItem.ToString().Trim();
                        reportSettings.XmlForParameter = xmlForParameters;
                        // May differ from the caller's TypeName, since the lookup fills reportType
                        // from the row when no type filter was set.
                        reportListSettings.TypeName = reportType;
                        reportSettings.ReportFileFoundInDb = reportFound;
                    }
                    else
                    {
                        reportSettings.LocationPath = listBoxReports.SelectedItem.ToString();
                        // A browsed file never counts as stored in the database.
                        reportSettings.ReportFileFoundInDb = false;
                    }
                }
            }
            return this.DialogResult;
        }

        private void getDataSet(SqlConnection sqlconn)
        {
            dataSet = new DataSet();
            try
            {
                // One row per distinct reportName, typeName, language, url and urlParameter;
                // COUNT(rptFile) counts non-null files in that group, so "1" means exactly one
                // stored file.
                SqlDataAdapter sda = new SqlDataAdapter(
                  "Select reportName, typeName, language, url, urlParameter, count(rptFile) as rptFile from Reports " +
                  "group by reportName, typeName, language, url, urlParameter", sqlconn);
                sda.Fill(dataSet);
            }
            catch(System.Data.SqlClient.SqlException)
            {
                // Only SqlException is caught here.
                error = true;
                typeError = "datasetNotFilled";
                this.DialogResult = System.Windows.Forms.DialogResult.Abort;
            }
        }

        private void getLanguagesFromDb()
        {
            DataTable table = dataSet.Tables[0];
            // Adds each language once, in row order, so the first language seen is the index 0
            // default.
            foreach (DataRow dr in table.Rows)
            {
                if (!comboBoxLanguages.Items.Contains(dr["language"].ToString()))
                    comboBoxLanguages.Items.Add(dr["language"].ToString());
            }
        }
        
        private void getListFromDb()
        {
            listBoxReports.Items.Clear();
            
            DataTable table = dataSet.Tables[0];
            foreach (DataRow dr in table.Rows)
            {
                // A row is listed when its language matches and either its typeName equals
                // reportType or no filter is set; each name is added once. Example: no filter,
                // rows (EN, A, Sales) and (EN, B, Sales) list one Sales.
                if (dr["language"].ToString() == comboBoxLanguages.SelectedItem.ToString() &&
                      dr["typeName"].ToString() == reportType && 
                      !listBoxReports.Items.Contains(dr["reportName"].ToString()))
                {
                    listBoxReports.Items.Add(dr["reportName"].ToString());
                }
                else
                {
                    if (dr["language"].ToString() == comboBoxLanguages.SelectedItem.ToString())
                    {
                        if (reportType == null || reportType == string.Empty)
                        {
                            if (!listBoxReports.Items.Contains(dr["reportName"].ToString()))
                                listBoxReports.Items.Add(dr["reportName"].ToString());
                        }
                    }
                }
            }
        }

        private void getParametersLocationFromDb()
        {
            DataTable table = dataSet.Tables[0];
            foreach (DataRow dr in table.Rows)
            {
                // Rows are scanned in table order: a row matching language, type and name wins;
                // without a type filter the first row matching language and name wins, and its
                // type replaces reportType, which is then written back through TypeName.
                if (dr["language"].ToString() == comboBoxLanguages.SelectedItem.ToString() &&
                    dr["typeName"].ToString() == reportType && 
                    dr["reportName"].ToString() == listBoxReports.SelectedItem.ToString())
                {
                    location = dr["url"].ToString();
                    xmlForParameters = dr["urlParameter"].ToString();
                    // reportFound is only ever set to true here, never cleared.
                    if (dr["rptFile"].ToString().Trim() == "1")
                        reportFound = true;
                    break;
                }
                else
                {
                    if ((reportType == null || reportType == string.Empty) &&
                     dr["language"].ToString() == comboBoxLanguages.SelectedItem.ToString() &&
                     dr["reportName"].ToString() == listBoxReports.SelectedItem.ToString())
                    {
                        location = dr["url"].ToString();
                        xmlForParameters = dr["urlParameter"].ToString();
                        reportType = dr["typeName"].ToString();
                        if (dr["rptFile"].ToString().Trim() == "1")
                            reportFound = true;
                        break;
                    }
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Dispose();
            // Setting DialogResult on a modal form closes it and ShowDialog returns this value.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Dispose();
            // Cancel leaves the caller's settings untouched.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The picked path becomes the only list item and must still be selected to enable OK;
            // if the file dialog is cancelled the list stays empty while browseUsed stays true.
            comboBoxLanguages.Enabled = false; //reports does not have a specifico language.
            listBoxReports.Items.Clear();
            btnOk.Enabled = false;
            browseUsed = true;
            if (openFileDialogBrowse.ShowDialog() == DialogResult.OK)
            {
                listBoxReports.Items.Add(openFileDialogBrowse.FileName);
            }
        }

        private void comboBoxLanguages_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new language clears the list and its selection, so OK is disabled until a report
            // is picked again.
            btnOk.Enabled = false;
            if (xmlModus)
                getListFromXml();
            else
                getListFromDb();
        }

        private void listBoxReports_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only enables OK; clearing the selection does not disable it again.
            if (((ListBox)sender).SelectedIndex != -1)
            {
                btnOk.Enabled = true;
                btnOk.Focus();
            }
        }

        private void listBoxReports_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click counts as OK only when an item is selected.
            if (listBoxReports.SelectedIndex == -1)
                return;
            this.Dispose();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called with disposing true, then the base
            // form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Designer layout: texts, positions and sizes come from resources for the current UI
        /// culture, and the title bar has no close, minimize or maximize buttons.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportListViewer));
            this.lblLanguage = new System.Windows.Forms.Label();
            this.comboBoxLanguages = new System.Windows.Forms.ComboBox();
            this.listBoxReports = new System.Windows.Forms.ListBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.openFileDialogBrowse = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            //
            // lblLanguage
            //
            resources.ApplyResources(this.lblLanguage, "lblLanguage");
            this.lblLanguage.Name = "lblLanguage";
            //
            // comboBoxLanguages
            //
            this.comboBoxLanguages.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxLanguages, "comboBoxLanguages");
            this.comboBoxLanguages.Name = "comboBoxLanguages";
            this.comboBoxLanguages.SelectedIndexChanged += new System.EventHandler(this.comboBoxLanguages_SelectedIndexChanged);
            //
            // listBoxReports
            //
            this.listBoxReports.FormattingEnabled = true;
            resources.ApplyResources(this.listBoxReports, "listBoxReports");
            this.listBoxReports.Name = "listBoxReports";
            this.listBoxReports.SelectedIndexChanged += new System.EventHandler(this.listBoxReports_SelectedIndexChanged);
            this.listBoxReports.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBoxReports_MouseDoubleClick);
            //
            // btnOk
            //
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            //
            // btnCancel
            //
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // btnBrowse
            //
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            //
            // openFileDialogBrowse
            //
            this.openFileDialogBrowse.FileName = "openFileDialogBrowse";
            //
            // ReportListViewer
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.listBoxReports);
            this.Controls.Add(this.comboBoxLanguages);
            this.Controls.Add(this.lblLanguage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportListViewer";

            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
