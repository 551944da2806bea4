/*
 * Moves bank files between a TordeDor file and a Prirero client session, in both directions, and
 * keeps a history of each transfer. The constructor reads settings, then the TordeDor file given
 * as first argument and its history store, and builds the upload table dtPrirero, the download
 * table dtPrireroDownload and the history grid. Connecting begins a session and runs a contracts
 * round, then an accounts round, to fill dtBankAccountsInfo (upload lookup, TordeDor accounts
 * only) and dtBankAccountsInfoDL (every account). Start then uploads the selected rows and, after
 * a pause, asks for their feedback, or downloads the selected rows into per-account folders, and
 * both write history records through XPO. Every Prirero exchange follows one order: clsProcess
 * builds a request document, then AddRequest, CallExecute and GetResponseFile run, and clsProcess
 * parses the response.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Data.Filtering;

namespace BradaVo {
	/// <summary>
	/// Summary description for frmMain.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblErrorMessage;
		private System.Windows.Forms.Label lblErrorCode;
		private System.Windows.Forms.GroupBox grpSelection;
		private System.Windows.Forms.RadioButton rSelectionTypeUL;
		private System.Windows.Forms.RadioButton rSelectionTypeDL;
		private System.Windows.Forms.Label lblSelectionType;
		private System.Windows.Forms.Label lblFileType;

		/// <summary>
		/// Session wrapper. CISSession is IntPtr.Zero while no session is open, and many methods
		/// below begin a session on demand when they find it so.
		/// </summary>
		private clsClientPrirero clsPrirero;
		/// <summary>
		/// Builds request documents and parses response documents. After ReadContracts and
		/// ReadAccounts, its DictContracts and DictAccounts hold the parsed results that
		/// CIS_ManageBankAccounts joins.
		/// </summary>
		private clsProcessPrirero clsProcess;
		private clsSettings clsSetting;
		/// <summary>
		/// Holds the loaded TordeDor data: TordeDorBankFiles feeds the upload table and
		/// TordeDorFinAccs decides which accounts stay in the upload lookup.
		/// </summary>
		private clsTordeDor clsTordedor;

		private bool m_bzSessionInit;
		/// <summary>
		/// Result of the last CIS_ManageAccountInfo call, reset to false at its start.
		/// </summary>
		private bool m_bzAccountInit;
		/// <summary>
		/// Result of the last CIS_ManageContractInfo call, reset to false at its start.
		/// </summary>
		private bool m_bzContractInit;
		private string m_BankListTXTorXML;
		private string m_PrireroWorkingDir;
		private enum enmLanguage	{Dutch, French, English}
		/// <summary>
		/// The four m_Current fields describe the account chosen in the lookup; uploads, upload
		/// feedback and upload history read them instead of the row's own data.
		/// </summary>
		private string m_CurrentContractId;
		private string m_CurrentUserId;
		private string m_CurrentBankAccount;
		/// <summary>
		/// Locale in "language:region" form, sent as Stu_Locale with each upload; SetUiLanguage
		/// keeps it in step with the UI language.
		/// </summary>
		private string m_CurrentLocale;
		private string m_CurrentAdministration;
		/// <summary>
		/// Feedback address from the third program argument; stays empty when fewer arguments are
		/// given.
		/// </summary>
		private string m_strPAEmail = "";

		/// <summary>
		/// Upload rows, one per TordeDor bank file. StatusId 0 means still to be sent and 1 means
		/// sent; the upload and feedback loops select rows by this value.
		/// </summary>
		private System.Data.DataTable dtPrirero;
		/// <summary>
		/// Rows of files offered for download. GetAvailableDownloads appends to it once per
		/// contract/user pair, and GetAllAvailableDownloads clears it before each fetch.
		/// </summary>
		private System.Data.DataTable dtPrireroDownload;
		/// <summary>
		/// Upload lookup source; after CIS_ManageBankAccounts it holds only accounts listed in the
		/// TordeDor file.
		/// </summary>
		private System.Data.DataTable dtBankAccountsInfo;
		/// <summary>
		/// Copy of the account table taken before the non-TordeDor rows are removed, so downloads
		/// cover every account on the card.
		/// </summary>
		private System.Data.DataTable dtBankAccountsInfoDL;

		/// <summary>
		/// Formats the chosen account may upload, taken from the lookup row's AllowedUploadList. It
		/// is null from the start of CIS_ManageBankAccounts until an account row is read.
		/// </summary>
		private System.Collections.ArrayList m_CurrentUploadRights;

		private System.Windows.Forms.GroupBox grpPrireroDebug;
		private System.Windows.Forms.Label lblConnectedKPI;
		private System.Windows.Forms.TextBox txtConnectedKPI;
		private System.Windows.Forms.Label lblWorkingFolder;
		private System.Windows.Forms.TextBox txtWorkingFolder;
		private System.Windows.Forms.Button btnSetWorkingFolder;
		private System.Windows.Forms.Label lblBankAccount;
		private System.Windows.Forms.Button btnConnectedKPI;
		private System.Windows.Forms.Label lblRequestFile;
		private System.Windows.Forms.TextBox txtRequestXML;
		private System.Windows.Forms.Button btnCall;
		private System.Windows.Forms.Button btnXML;
		private System.Windows.Forms.Button btnAddRequestFile;
		private System.Windows.Forms.Button btnGetLastError;
		private System.Windows.Forms.Button btnBrowseWorkingFolder;
		private System.Windows.Forms.Label lblResponseFile;
		private System.Windows.Forms.TextBox txtResponseFile;
		private System.Windows.Forms.Button btnGetResponseFile;
		private System.Windows.Forms.Button btnReadXmlFile;
		private System.Windows.Forms.Button btnCreateXMLContracts;
		private System.Windows.Forms.Button btnCreateXMLAccounts;
		private System.Windows.Forms.Button btnEncodeSHA1;
	
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Label lblStatus;	
		private DevExpress.XtraEditors.GridLookUpEdit gridLookUpEditBankAccount;
		private DevExpress.XtraGrid.Views.Grid.GridView gridLookUpEditBankAccountView;
		private DevExpress.XtraTab.XtraTabControl xtraTabFiles;
		private DevExpress.XtraTab.XtraTabPage xtraTabPageUpload;
		private DevExpress.XtraGrid.GridControl gdViewUL;
		private DevExpress.XtraGrid.Views.Grid.GridView gdViewDLgridViewUL;
		private DevExpress.Xpo.XPCollection xpCollectionHistory;
		private DevExpress.XtraTab.XtraTabPage xtraTabPageHistory;
		private DevExpress.XtraGrid.GridControl gdViewHistory;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewHistory;
		private DevExpress.XtraEditors.ComboBoxEdit cmbFileType;
		private DevExpress.XtraEditors.ComboBoxEdit cmbStatus;
		/// <summary>
		/// The file type combo holds a translated "all" item and then these values; for index above
		/// 0 its text is the enum name, which the upload filter compares with BankFileFormat.
		/// </summary>
		private enum enmFileType {ALL, CIRI_FBF, CIRI_VME, CIRI_DOM, XMLCT, XMLDD};
		/// <summary>
		/// The status combo has the same order, so SelectedIndex minus one gives the StatusId used
		/// in the upload filter: index 1 gives 0 and index 2 gives 1.
		/// </summary>
		private enum enmFileSentStatus {ALL, ToBeSent, Sent};
		private System.Windows.Forms.Button btnDeleteHistory;
		private DevExpress.XtraTab.XtraTabPage xtraTabPageDownload;
		private System.Windows.Forms.Button btnDeleteXMLNode;
		private DevExpress.XtraGrid.GridControl gdViewDL;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewDL;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewUL;
		private System.Windows.Forms.Button btnGetDownloads;
		private System.Windows.Forms.GroupBox grpSelectionUL;
		private System.Windows.Forms.GroupBox grpSelectionDL;
		private System.Windows.Forms.Label lblStatusDL;
		private System.Windows.Forms.Label lblDateRange;
		private DevExpress.XtraEditors.ComboBoxEdit cmbDownloadStatus;
		/// <summary>
		/// Cast to int and compared with cmbDownloadStatus.SelectedIndex, so InitDownloadStatusList
		/// must add its items in this order.
		/// </summary>
		private enum enmFileDownloadStatus  {All, Downloaded, NotDownloaded};
		private DevExpress.XtraEditors.DateEdit dateEditDLFrom;
		private DevExpress.XtraEditors.DateEdit dateEditDLTo;
		private DevExpress.XtraEditors.ComboBoxEdit cmbLanguage;
		private System.Windows.Forms.Label lblLanguage;
		private DevExpress.XtraTab.XtraTabPage xtraTabPageDebug;
		private System.Windows.Forms.StatusStrip statusBar;
		private System.Windows.Forms.Button btnConnectDisconnect;
		private System.Windows.Forms.Button btnSettings;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelProgress;
		private DevExpress.XtraEditors.CheckEdit checkEditSelectAll;
		/// <summary>
		/// Set to false when the settings, the working folder or the TordeDor file cannot be used.
		/// frmMain_Load then closes the form.
		/// </summary>
		private bool blnContinueLoad = true;

		// The graphical designer
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// Arguments are: 0 the TordeDor file, 1 the language code (NL, FR, EN), 2 the address
		/// passed as the upload feedback address. Any failure sets blnContinueLoad to false, and
		/// frmMain_Load then closes the form.
		/// </summary>
		public frmMain(string[] strArguments)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// All four helpers are created before any early return below, so frmMain_FormClosing
			// can use clsPrirero even when loading is aborted.
			clsPrirero  = new clsClientPrirero(); 
			clsProcess = new clsProcessPrirero();
			clsSetting = new clsSettings();
			clsTordedor = new clsTordeDor();
			
			// The text box still holds only its designer value here; btnConnect sets WorkingDir
			// again from the folder that InitSettings put in txtWorkingFolder.
			clsProcess.WorkingDir = txtWorkingFolder.Text;
			lblErrorCode.Text = "";
			lblErrorMessage.Text = "";
			btnConnectDisconnect.Text = RscPrireroGo.Connect;
			string strLanguage = "";
			// Default until a language is applied; SetUiLanguage overwrites it.
			m_CurrentLocale = "en:EN";
			InitFolders();
			
			// == Get Administration name ==
			if (strArguments.Length > 0)
			{
				// The admin name is only read into clsTordedor here. m_CurrentAdministration is
				// not yet assigned, so the label gets its value only when InitTordeDor runs.
				clsTordedor.GetTordeDorAdminNameFromFileName(strArguments[0]);
				toolStripStatusLabel1.Text = m_CurrentAdministration;
			}
			toolStripStatusLabelProgress.Text = String.Empty;
			
			// == Get Language ==
			if (strArguments.Length > 1)
			{
				strLanguage = strArguments[1];
				// The language is set early so messages shown while reading settings and the
				// TordeDor file appear in that language.
				InitLanguage(strLanguage);
			}
			
			// Runs on every start, before the settings are read.
			clsPrirero.CheckForLatestPrireroModule();

			// == Read settings ==

			if (!this.InitSettings()) {
				// RscPrireroGo strings follow the thread's UI culture, which SetUiLanguage sets,
				// so the language is applied before the message text is read.
				this.ApplyLanguage(strLanguage);

				MessageBox.Show(RscPrireroGo.MsgUpdateYourSettings);
				blnContinueLoad = false;
				// The grids and tables stay unbuilt; frmMain_Load closes the form.
				return;
			}

			// An unwritable working folder opens the settings dialog, and cancelling it aborts the
			// load; its OK reads the new settings.
			if (!clsSetting.CheckForWritableWorkingDirectory(txtWorkingFolder.Text))
			{
				frmSettings frmSet = new frmSettings();
				if(frmSet.ShowDialog()==DialogResult.Cancel)
				{
					blnContinueLoad = false;
				}
				else
				{
					// Re-reads the settings so txtWorkingFolder and the cached fields take the
					// folder saved by the dialog.
					this.InitSettings();
				}
			}

			if (strArguments.Length > 0)
			{
				// This reads the TordeDor file and opens its history store. It must run before
				// InitDataGridUpload and InitDataGridHistory, which read from both.
				if (!InitTordeDor(strArguments[0]))
				{
					blnContinueLoad = false;
				}
				if (strArguments.Length > 1)
				{
					strLanguage = strArguments[1];
				}
				if (strArguments.Length > 2)
				{
					// Becomes Stu_FeedBackAddress in every upload request.
					m_strPAEmail = strArguments[2];
				}
			}
			// The grids are built only when settings, folder and TordeDor file all passed;
			// otherwise the form closes in frmMain_Load.
			if (blnContinueLoad)
			{
				// == Data Table for Prirero (upload) == 
				
				InitDataGridUpload();
				
				// == Data Table for Prirero (download) ==
				dtPrireroDownload = InitDataTableDownload();
				// Matches only rows with an empty BankAccount, so rows with an account stay hidden
				// until SetGridNewFilesActiveFilterString filters on the chosen account.
				gridViewUL.ActiveFilterString = "BankAccount=''";
				
				// == Read History ==
				
				InitDataGridHistory();
				
				// The combos are filled before ApplyLanguage; its SetUiLanguage refills the two
				// status lists in the new language, while the file type list keeps the text it got
				// here.
				InitFileTypeSelections();
				InitFileSentStatusList();
				InitDownloadStatusList();

				// ApplyLanguage adds the three language names to cmbLanguage each time it runs,
				// and it runs once on this path.
				this.ApplyLanguage(strLanguage);
				// Read again because the UI culture may have changed in ApplyLanguage.
				btnConnectDisconnect.Text = RscPrireroGo.Connect;

				// Runs after the upload and history grids have their columns so the saved layouts
				// apply to them; StoreDataSettings is false on the three views, so saved layouts
				// leave data settings such as filters out.
				InitGridLayouts();

				// Empty list until CIS_ManageBankAccounts sets it to null and then to the chosen
				// account's upload list.
				m_CurrentUploadRights = new System.Collections.ArrayList();
			}
		}

		private void frmMain_Load(object sender, System.EventArgs e)
		{
			// The debug tab is hidden again at runtime, so its controls can only be reached
			// through code.
			this.xtraTabPageDebug.PageVisible = false;
			this.gridViewUL.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.gridViewDL.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			// The constructor only records failure in blnContinueLoad; the form is closed here,
			// once it is loading.
			if (blnContinueLoad == false)
			{
			    // Call eventhandler to force the closing
			    this.Close();
			}
		}

		private void InitFolders()
		{
		}

		/// <summary>
		/// Returns false only when no settings file exists and the user cancels the dialog.
		/// Otherwise all settings are read, also after the dialog closed with OK, and the folder
		/// and bank list format are copied to fields and txtWorkingFolder.
		/// </summary>
		private bool InitSettings()
		{
			bool blnInitSettings	= true;
			// Check if there is a settings xml file.
			if (!File.Exists(clsSetting.SettingsLocation))
			{
				// If there is no settings file, open up the settings form to let the use update the settings
				frmSettings frmSet = new frmSettings();
				if(frmSet.ShowDialog()==DialogResult.Cancel)
				{
				    blnInitSettings= false;
					return blnInitSettings ;
				}
			}

			clsSetting.ReadAllSettings();

			m_BankListTXTorXML = clsSetting.BankListTXTorXML;
			m_PrireroWorkingDir = clsSetting.PrireroWorkingDir;
			txtWorkingFolder.Text = m_PrireroWorkingDir;

			return blnInitSettings;

		}

		/// <summary>
		/// Fills cmbLanguage and selects the language for the code. Setting SelectedIndex also
		/// raises cmbLanguage_SelectedIndexChanged, which maps the same index to the same language,
		/// so SetUiLanguage runs twice with one value.
		/// </summary>
		private void ApplyLanguage(string strPALanguage)
		{

			cmbLanguage.Properties.Items.Add(RscPrireroGo.LngDutch);
			cmbLanguage.Properties.Items.Add(RscPrireroGo.LngFrench);
			cmbLanguage.Properties.Items.Add(RscPrireroGo.LngEnglish);

			cmbLanguage.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;

			// An empty code selects Dutch, while an unknown non-empty code such as "DE" selects
			// English.
			if (strPALanguage.Length > 0)
			{		
				switch(strPALanguage)
				{
					case "NL":
						cmbLanguage.SelectedIndex = 0;
						SetUiLanguage("nl");
						break;
					case "FR":
						cmbLanguage.SelectedIndex = 1;
						SetUiLanguage("fr");
						break;
					case "EN":
						cmbLanguage.SelectedIndex = 2;
						SetUiLanguage("en");
						break;
					default :
						cmbLanguage.SelectedIndex = 2;
						SetUiLanguage("en");
						break;
				}
			}
			else
			{	
				
				cmbLanguage.SelectedIndex = 0;
				SetUiLanguage("nl");

			}
		}

		/// <summary>
		/// Sets the User Language
		/// </summary>
		private void InitLanguage(string strPALanguage)
		{

			// Unlike ApplyLanguage, an empty or unknown code falls to English here and cmbLanguage
			// is left as it is.
			switch(strPALanguage)

			{

				case "NL":

					SetUiLanguage("nl");

					break;

				case "FR":

					SetUiLanguage("fr");

					break;

				case "EN":

					SetUiLanguage("en");

					break;

				default :

					SetUiLanguage("en");

					break;

			}

		}

		/// <summary>
		/// Initialise data from the TordeDor XML
		/// </summary>
		private bool InitTordeDor(string strTordeDorFile)
		{
			bool bzIsTordedor = false;

			// The format from settings is given to clsTordedor before the file is checked and
			// read.
			clsTordedor.CurrentTordeDorFormat = clsSetting.BankListTXTorXML;

			// Check if the given file is really a TordeDor XML file
			if (clsTordedor.IsTordeDorFile(strTordeDorFile))
			{
				bzIsTordedor = true;
				clsTordedor.CurrentTordeDorFile = strTordeDorFile;
				// Accounts first, then new bank files; CIS_ManageBankAccounts uses TordeDorFinAccs
				// and ReadIncomingFiles uses TordeDorBankFiles.
				clsTordedor.ReadTordeDorFinancialAccountsFromXML();
				clsTordedor.ReadTordeDorNewBankFilesFromXML();
				clsTordedor.GetTordeDorAdminNameFromFileName(strTordeDorFile);
				m_CurrentAdministration = clsTordedor.CurrentTordeDorAdministration;
				toolStripStatusLabel1.Text = m_CurrentAdministration;
				toolStripStatusLabelProgress.Text = String.Empty;
				// Opens the history store next to this TordeDor file, which InitDataGridHistory
				// and later history writes need.
				InitDAL(strTordeDorFile);
			}
			else
			{
				bzIsTordedor = false;
				System.Windows.Forms.MessageBox.Show(RscPrireroGo.MsgNoTordeDorXML);
			}
				
			return bzIsTordedor;

		}

		private void InitFileTypeSelections()
		{
			cmbFileType.Properties.Items.Clear();
			cmbFileType.Properties.Items.Add(RscPrireroGo.FileTypeAll);
			// Enum values are added as items, so their text is the enum name;
			// SetGridNewFilesActiveFilterString puts that text straight into the BankFileFormat
			// filter.
			cmbFileType.Properties.Items.Add(enmFileType.CIRI_FBF);
			cmbFileType.Properties.Items.Add(enmFileType.CIRI_VME);
			cmbFileType.Properties.Items.Add(enmFileType.CIRI_DOM);
			cmbFileType.Properties.Items.Add(enmFileType.XMLCT);
			cmbFileType.Properties.Items.Add(enmFileType.XMLDD);
			cmbFileType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
		}

		private void InitFileSentStatusList()
		{
			cmbStatus.Properties.Items.Clear();
			cmbStatus.Properties.Items.Add(RscPrireroGo.FileTypeAll);
			cmbStatus.Properties.Items.Add(RscPrireroGo.FilterToBeSent);
			cmbStatus.Properties.Items.Add(RscPrireroGo.FilterSent);
			cmbStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
		}

		private void InitDownloadStatusList()
		{
			cmbDownloadStatus.Properties.Items.Clear();
			cmbDownloadStatus.Properties.Items.Add(RscPrireroGo.FilterDownloadAll);
			cmbDownloadStatus.Properties.Items.Add(RscPrireroGo.FilterDownloaded);
			cmbDownloadStatus.Properties.Items.Add(RscPrireroGo.FilterNotDownloaded);
			cmbDownloadStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
		}

		/// <summary>
		/// Initialise Data Access Layer
		/// </summary>
		private void InitDAL(string strFilename)
		{
			// The previous default data layer is disposed before it is replaced, so the history
			// collection and every new UnitOfWork work on this TordeDor file's history.
			if (XpoDefault.DataLayer != null)
			{
				XpoDefault.DataLayer.Dispose();
			}
			// DatabaseAndSchema lets XPO create the history file and its tables when they do not
			// exist yet.
			XpoDefault.DataLayer = XpoDefault.GetDataLayer(this.GetConnectionString(strFilename), AutoCreateOption.DatabaseAndSchema);
			
		}

		private string GetConnectionString(string strFilename)
		{
			string strConnectionString;
			// Example: "Adm1.xml" becomes "Adm1_HIST.xml". Replace is case-sensitive and removes
			// every ".xml", so "Adm1.XML" becomes "Adm1.XML_HIST.xml".
			string strXMLHistory = strFilename.Replace(".xml", "") +"_HIST.xml" ;
			// XPO's XmlDataSet provider keeps the history in that XML file, opened for writing.
			strConnectionString = "XpoProvider=XmlDataSet;" + "Data Source=" + strXMLHistory  + ";Read Only=false";
			return strConnectionString;
		}

		/// <summary>
		/// Initialise the Data Grid for Download
		/// </summary>
		private System.Data.DataTable InitDataTableDownload()
		{
			// build up the Prirero Download datatable
			System.Data.DataTable dtPrireroDownload = new System.Data.DataTable();
			dtPrireroDownload.Columns.Add("BankAccount", typeof(string));
			dtPrireroDownload.Columns.Add("BankId", typeof(string));			//  BankId (BIC)
			dtPrireroDownload.Columns.Add("ContractId", typeof(string));			//	Banking Contract Id
			dtPrireroDownload.Columns.Add("UserId", typeof(string));			//	Banking User Id
			dtPrireroDownload.Columns.Add("FileFormat", typeof(string));
			dtPrireroDownload.Columns.Add("ReceptionDate", typeof(string));
			dtPrireroDownload.Columns.Add("FileName", typeof(string));
			dtPrireroDownload.Columns.Add("FileSize", typeof(string));	
			dtPrireroDownload.Columns.Add("FileId", typeof(string));
			dtPrireroDownload.Columns.Add("Reference", typeof(string));	
			dtPrireroDownload.Columns.Add("DownloadFolder", typeof(string));
			dtPrireroDownload.Columns.Add("DownloadStatus", typeof(string));
			// Selected is the only boolean column, so InitDataGridDownload gives only this column
			// a check editor.
			dtPrireroDownload.Columns.Add("Selected", typeof(System.Boolean));	// This a checkbox column
			dtPrireroDownload.Columns.Add("Status", typeof(string));			// Current status: Downloaded, Error
			dtPrireroDownload.Columns.Add("Feedback", typeof(string));		// Feedback
			dtPrireroDownload.Clear();
			return dtPrireroDownload;
		}

		/// <summary>
		/// Initialise the Data Grid for Upload
		/// </summary>
		private void InitDataGridUpload()
		{
			// Setting DataSource creates grid columns named after the table columns, which is what
			// the Columns lookups below depend on.
			dtPrirero = this.ReadIncomingFiles();

			this.gdViewUL.DataSource = this.dtPrirero;
			DevExpress.XtraGrid.Columns.GridColumn colBankAccount = this.gridViewUL.Columns["BankAccount"];
			DevExpress.XtraGrid.Columns.GridColumn colBankAccountFormat = this.gridViewUL.Columns["BankFileFormat"];
			DevExpress.XtraGrid.Columns.GridColumn colProcessingDate = this.gridViewUL.Columns["ProcessingDate"];
			DevExpress.XtraGrid.Columns.GridColumn colFileName = this.gridViewUL.Columns["FileName"];
			DevExpress.XtraGrid.Columns.GridColumn colSelected = this.gridViewUL.Columns["Selected"];
			DevExpress.XtraGrid.Columns.GridColumn colStatus = this.gridViewUL.Columns["Status"];
			DevExpress.XtraGrid.Columns.GridColumn colStatusId = this.gridViewUL.Columns["StatusId"];

			DevExpress.XtraGrid.Columns.GridColumn colFileId = this.gridViewUL.Columns["FileId"];
			DevExpress.XtraGrid.Columns.GridColumn colFeedBack = this.gridViewUL.Columns["FeedBack"];
			DevExpress.XtraGrid.Columns.GridColumn colFeedBackId = this.gridViewUL.Columns["FeedBackId"];
			DevExpress.XtraGrid.Columns.GridColumn colHashValue = this.gridViewUL.Columns["HashValue"];

			colBankAccount.OptionsColumn.ReadOnly = true;
			colBankAccountFormat.OptionsColumn.ReadOnly = true;
			colProcessingDate.OptionsColumn.ReadOnly = true;
			colFileName.OptionsColumn.ReadOnly = true;
			colSelected.OptionsColumn.ReadOnly = false;
			colStatus.OptionsColumn.ReadOnly = true;
			colStatusId.OptionsColumn.ReadOnly = true;

			colFileId.OptionsColumn.ReadOnly = true;
			colFeedBack.OptionsColumn.ReadOnly = true;
			colFeedBackId.OptionsColumn.ReadOnly = true;
			colHashValue.OptionsColumn.ReadOnly = true;
			// StatusId stays in the data for filtering and the upload loops but is hidden from
			// view.
			colStatusId.VisibleIndex = -1;
			// The checkbox column is moved to the first position.
			colSelected.VisibleIndex = 0;
		}		
		
		/// <summary>
		/// Create an empty datatable for the upload
		/// </summary>
		private System.Data.DataTable ReadIncomingFiles()
		{
			System.Data.DataTable dtPrirero = new System.Data.DataTable();
			string strTordeDorBankingExtension;
			string strTordeDorBankingFormat;
			ArrayList ar_failed = new ArrayList();

			dtPrirero.Columns.Add("BankAccount", typeof(string));
			dtPrirero.Columns.Add("BankFileFormat", typeof(string));
			dtPrirero.Columns.Add("ProcessingDate", typeof(System.DateTime));
			dtPrirero.Columns.Add("FileName", typeof(string));
			dtPrirero.Columns.Add("Selected", typeof(bool));
			dtPrirero.Columns.Add("Status", typeof(string));
			dtPrirero.Columns.Add("StatusId", typeof(int));

			dtPrirero.Columns.Add("FileId", typeof(string));
			dtPrirero.Columns.Add("FeedBack", typeof(string));
			dtPrirero.Columns.Add("FeedBackId", typeof(string));
			dtPrirero.Columns.Add("HashValue", typeof(string));
			
			// GetBankFileInfo returns the account in its first out value and the format in its
			// second; a file it cannot parse is collected for one message.
			foreach (string strIncomingFile in clsTordedor.TordeDorBankFiles)
			{
				if(clsTordedor.GetBankFileInfo(strIncomingFile, out strTordeDorBankingExtension, out strTordeDorBankingFormat))
				{
					// Nine values for eleven columns: BankAccount, BankFileFormat, ProcessingDate
					// null, FileName, Selected false, Status text, StatusId 0, FileId and FeedBack
					// empty; FeedBackId and HashValue stay DBNull.
					dtPrirero.Rows.Add( new object[] {strTordeDorBankingExtension, strTordeDorBankingFormat, null, strIncomingFile, false, RscPrireroGo.FilterToBeSent, 0, "", "" });
				}
				else
				{
					ar_failed.Add(strIncomingFile);
				}
			}
			
			// Show all failed files
			if (ar_failed.Count > 0)
			{
				StringBuilder sbLog = new StringBuilder();
				sbLog.Remove(0,sbLog.Length);
				string strLine = RscPrireroGo.MsgTheseBankFilesCouldNotBeParsed;
				sbLog.AppendLine(strLine);
				foreach (string strFile in ar_failed)
				{
					sbLog.AppendLine(strFile);
				}	
				// One message lists every file that could not be parsed, under a heading line.
				MessageBox.Show(sbLog.ToString());
				ar_failed.Clear();
			}
			


			return dtPrirero;
		}

		/// <summary>
		/// Initialise the Data Grid for download
		/// </summary>
		private void InitDataGridDownload()
		{
			// Called after each fetch, so the binding and column setup are repeated for fresh
			// columns.
			this.gdViewDL.DataSource = this.dtPrireroDownload;
			
			DevExpress.XtraGrid.Columns.GridColumn colBankAccount = this.gridViewDL.Columns["BankAccount"];
			DevExpress.XtraGrid.Columns.GridColumn colBankId = this.gridViewDL.Columns["BankId"];
			DevExpress.XtraGrid.Columns.GridColumn colFileFormat = this.gridViewDL.Columns["FileFormat"];
			DevExpress.XtraGrid.Columns.GridColumn colReceptionDate = this.gridViewDL.Columns["ReceptionDate"];
			DevExpress.XtraGrid.Columns.GridColumn colFileName = this.gridViewDL.Columns["FileName"];
			DevExpress.XtraGrid.Columns.GridColumn colFileSize = this.gridViewDL.Columns["FileSize"];
			DevExpress.XtraGrid.Columns.GridColumn colFileId = this.gridViewDL.Columns["FileId"];
			DevExpress.XtraGrid.Columns.GridColumn colReference = this.gridViewDL.Columns["Reference"];
			DevExpress.XtraGrid.Columns.GridColumn colDownloadStatus = this.gridViewDL.Columns["DownloadStatus"];
			DevExpress.XtraGrid.Columns.GridColumn colSelected = this.gridViewDL.Columns["Selected"];
			DevExpress.XtraGrid.Columns.GridColumn colStatus = this.gridViewDL.Columns["Status"];
			DevExpress.XtraGrid.Columns.GridColumn colFeedback = this.gridViewDL.Columns["Feedback"];
			DevExpress.XtraGrid.Columns.GridColumn colDownloadFolder = this.gridViewDL.Columns["DownloadFolder"];
		
			colBankAccount.OptionsColumn.ReadOnly = true;
			colBankId.OptionsColumn.ReadOnly = true;
			colFileFormat.OptionsColumn.ReadOnly = true;
			colReceptionDate.OptionsColumn.ReadOnly = true;
			colFileName.OptionsColumn.ReadOnly = true;
			colFileSize.OptionsColumn.ReadOnly = true;
			colFileId.OptionsColumn.ReadOnly = true;
			colReference.OptionsColumn.ReadOnly = true;
			colDownloadStatus.OptionsColumn.ReadOnly = true;
			colSelected.OptionsColumn.ReadOnly = false;
			colStatus.OptionsColumn.ReadOnly = true;
			colFeedback.OptionsColumn.ReadOnly = true;
			colDownloadFolder.OptionsColumn.ReadOnly = true;
		
			colSelected.VisibleIndex = 0;
			// Hide some columns
			this.gridViewDL.Columns["ContractId"].VisibleIndex = -1;
			this.gridViewDL.Columns["UserId"].VisibleIndex = -1;
			

			// CHeckbox format
			foreach (DevExpress.XtraGrid.Columns.GridColumn myCol in this.gridViewDL.Columns)
			{
				// Matching on the column's data type gives every boolean column an editable check
				// editor with the changing handler attached.
				switch (myCol.ColumnType.FullName)
				{
					case ("System.Boolean"):
						myCol.OptionsColumn.ReadOnly = false;
						// Note: It is required only for boolean columns as the in-place editor will be created automatically.
						// However, this is the better code stylistically.

						DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ce = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
						myCol.ColumnEdit = ce;
						// Evaluates when to enable and when to disable
						ce.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.xCheckEdit_EditValueChanging);
						break;
					default:
						break;
				}
			}		
		}

		/// <summary>
		/// To disable checkbox in certain rows in Download
		/// </summary>
		private void xCheckEdit_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
		{
			// Auto-created grid columns are named "col" plus the field name, so this matches the
			// Selected column only.
			if (this.gridViewDL.FocusedColumn.Name == "colSelected")
			{
				DataRowView drv =  this.gridViewDL.GetFocusedRow() as DataRowView;
				string strFileFormat = drv["FileFormat"].ToString();
				string strFileSize = drv["FileSize"].ToString();
				double dbFileSize = 0;
				// A value that does not parse, such as "12a", leaves dbFileSize at 0.
				double.TryParse(strFileSize, out dbFileSize);

				// A row with zero or unparsable size, or a format other than CODA, cannot change
				// its checkbox; checkEditSelectAll_CheckedChanged keeps the same rule and
				// FormatDataGridDownload colours such rows red.
				if (dbFileSize == 0)
				{
					e.Cancel = true;
				}
					
				else
				{
					if (strFileFormat != "CODA")
					{
						e.Cancel = true;
					}
					
				}
			}
		}

		/// <summary>
		/// To disable checkbox in certain rows in Download
		/// </summary>
		private void FormatDataGridDownload()
		{
			string strNonCODA;
			// Conditions are cleared first because this runs after each fetch and would otherwise
			// stack copies.
			this.gridViewDL.FormatConditions.Clear();
			DevExpress.XtraGrid.StyleFormatCondition formatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
			// enable formatting
			formatCondition1.Appearance.BackColor = Color.Red;
			formatCondition1.Appearance.Options.UseBackColor = true;
			formatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Expression;

			// Rows whose format is not CODA are painted red.
			formatCondition1.Expression = "[FileFormat] != 'CODA'";

			this.gridViewDL.FormatConditions.Add(formatCondition1);

			strNonCODA = "";
			// One LIKE test per letter from a to z, joined with OR, so a row whose FileSize holds
			// any of these letters is painted red too.
			strNonCODA = strNonCODA + "[FileSize] LIKE '%a%' OR [FileSize] LIKE '%b%' OR [FileSize] LIKE '%c%' OR [FileSize] LIKE '%d%' OR ";
			strNonCODA = strNonCODA + "[FileSize] LIKE '%e%' OR [FileSize] LIKE '%f%' OR [FileSize] LIKE '%g%' OR [FileSize] LIKE '%h%' OR ";
			strNonCODA = strNonCODA + "[FileSize] LIKE '%i%' OR [FileSize] LIKE '%j%' OR [FileSize] LIKE '%k%' OR [FileSize] LIKE '%l%' OR ";
			strNonCODA = strNonCODA + "[FileSize] LIKE '%m%' OR [FileSize] LIKE '%n%' OR [FileSize] LIKE '%o%' OR [FileSize] LIKE '%p%' OR ";
			strNonCODA = strNonCODA + "[FileSize] LIKE '%q%' OR [FileSize] LIKE '%r%' OR [FileSize] LIKE '%s%' OR [FileSize] LIKE '%t%' OR ";
			strNonCODA = strNonCODA + "[FileSize] LIKE '%u%' OR [FileSize] LIKE '%v%' OR [FileSize] LIKE '%w%' OR [FileSize] LIKE '%x%' OR ";
			strNonCODA = strNonCODA + "[FileSize] LIKE '%y%' OR [FileSize] LIKE '%z%'";


			DevExpress.XtraGrid.StyleFormatCondition formatCondition2 = new DevExpress.XtraGrid.StyleFormatCondition();
			// enable formatting
			formatCondition2.Appearance.BackColor = Color.Red;
			formatCondition2.Appearance.Options.UseBackColor = true;
			formatCondition2.Condition = DevExpress.XtraGrid.FormatConditionEnum.Expression;

			formatCondition2.Expression = strNonCODA;
			this.gridViewDL.FormatConditions.Add(formatCondition2);
		}
		/// <summary>
		/// Initialise the Data Grid for history
		/// </summary>
		private void InitDataGridHistory()
		{
			
			// Load reads the PrireroHistory objects through the data layer set by InitDAL, so
			// InitTordeDor must have run first.
			this.xpCollectionHistory.Load();
			
			this.gdViewHistory.DataSource = this.xpCollectionHistory;
			
			// Hide some columns
			this.gridViewHistory.Columns["ContractId"].VisibleIndex = -1;
			this.gridViewHistory.Columns["UserId"].VisibleIndex = -1;

			DevExpress.XtraGrid.Columns.GridColumn colAction = this.gridViewHistory.Columns["Action"];
			DevExpress.XtraGrid.Columns.GridColumn colActionDate = this.gridViewHistory.Columns["ActionDate"];
			DevExpress.XtraGrid.Columns.GridColumn colBankAccount = this.gridViewHistory.Columns["BankAccount"];
			DevExpress.XtraGrid.Columns.GridColumn colBankAccountFormat = this.gridViewHistory.Columns["BankFileFormat"];
			DevExpress.XtraGrid.Columns.GridColumn colContractId = this.gridViewHistory.Columns["ContractId"];
			DevExpress.XtraGrid.Columns.GridColumn colUserId = this.gridViewHistory.Columns["UserId"];
			DevExpress.XtraGrid.Columns.GridColumn colProcessingDate = this.gridViewHistory.Columns["ProcessingDate"];
			DevExpress.XtraGrid.Columns.GridColumn colFileName = this.gridViewHistory.Columns["FileName"];
			DevExpress.XtraGrid.Columns.GridColumn colFileFolder = this.gridViewHistory.Columns["FileFolder"];
			DevExpress.XtraGrid.Columns.GridColumn colHashValue = this.gridViewHistory.Columns["HashValue"];
			
			DevExpress.XtraGrid.Columns.GridColumn colStatus = this.gridViewHistory.Columns["Status"];
			DevExpress.XtraGrid.Columns.GridColumn colFeedback = this.gridViewHistory.Columns["Feedback"];
			DevExpress.XtraGrid.Columns.GridColumn colFeedbackId = this.gridViewHistory.Columns["FeedbackId"];
			
			colAction.OptionsColumn.ReadOnly = true;
			colActionDate.OptionsColumn.ReadOnly = true;
			colBankAccount.OptionsColumn.ReadOnly = true;
			colBankAccountFormat.OptionsColumn.ReadOnly = true;
			colContractId.OptionsColumn.ReadOnly = true;
			colUserId.OptionsColumn.ReadOnly = true;
			colProcessingDate.OptionsColumn.ReadOnly = true;
			colFileName.OptionsColumn.ReadOnly = true;
			colFileFolder.OptionsColumn.ReadOnly = true;
			colHashValue.OptionsColumn.ReadOnly = true;
			colStatus.OptionsColumn.ReadOnly = true;
			colFeedback.OptionsColumn.ReadOnly = true;
			colFeedbackId.OptionsColumn.ReadOnly = true;

		}
		#region "Save / Restore Layouts"
		/// <summary>
		/// Restores the previous saved layout if any
		/// </summary>
		private void InitGridLayouts()
		{
			string strLayout;
			
			// Check forthe existance of a Layouts directory
			if (!Directory.Exists(Application.StartupPath + "\\Layouts"))
			{
				Directory.CreateDirectory(Application.StartupPath + "\\Layouts");
			}
			strLayout = Application.StartupPath + "\\Layouts\\LayoutUL.xml";
			// A missing layout file is skipped, so the first run keeps the column setup from the
			// InitDataGrid methods.
			if (File.Exists(strLayout))
				this.gridViewUL.RestoreLayoutFromXml(strLayout);
			strLayout = Application.StartupPath + "\\Layouts\\LayoutDL.xml";
			if (File.Exists(strLayout))
				this.gridViewDL.RestoreLayoutFromXml(strLayout);
			strLayout = Application.StartupPath + "\\Layouts\\LayoutHistory.xml";
			if (File.Exists(strLayout))
				this.gridViewHistory.RestoreLayoutFromXml(strLayout);

		}
		#endregion

		#region "UIControls"
		/// <summary>
		/// Connect or Disconnect button clicked
		/// </summary>
		private void btnConnectDisconnect_Click(object sender, System.EventArgs e)
		{
			// The button text doubles as state: no session or the Connect text leads to a connect,
			// anything else to a disconnect.
			if (clsPrirero.CISSession == IntPtr.Zero || btnConnectDisconnect.Text == RscPrireroGo.Connect)
			{
				if (this.btnConnect())
				{
					// The text turns to Disconnect only when btnConnect returns true.
					this.btnConnectDisconnect.Text = RscPrireroGo.Disconnect;
				}
				else
				{
					this.btnConnectDisconnect.Text = RscPrireroGo.Connect;
				}
			}
			else
			{
				this.btnDisconnect();
				
				toolStripStatusLabelProgress.Text = RscPrireroGo.ConnectionClosed;
				// DoEvents lets the status text paint before the handler continues.
				Application.DoEvents();
				
				this.btnConnectDisconnect.Text = RscPrireroGo.Connect;
			}
		}

		
		/// <summary>
		/// Connects in steps: settings check, client install check, session and folder check,
		/// working folder, account lookup and, in download mode, the download list. Each failure
		/// leaves the status bar and return value at failed.
		/// </summary>
		private bool btnConnect()
		{
			bool blnRetValue = false;			
			string strOutputClientIsInstalled = "";
			string strOutputClientIsInstalledError = "";

			toolStripStatusLabelProgress.Text = RscPrireroGo.Connecting;
			Application.DoEvents();

			// A missing settings file opens the dialog, and cancelling it aborts the connect.
			if (!File.Exists(clsSetting.SettingsLocation))
			{
				frmSettings frmSet = new frmSettings();
				if(frmSet.ShowDialog()==DialogResult.Cancel)
				{
					blnRetValue = false;
					return blnRetValue;

				}
			}

			
			// Check if PrireRoClientCOM.dll has been registered
			if(clsPrirero.CISClientIsInstalled(out strOutputClientIsInstalled, ref strOutputClientIsInstalledError) )
			{
				// With the non-short-circuit & both calls always run, so BeginSession is attempted
				// even when the folder check fails, and the other way round.
				if(clsPrirero.BeginSession() & clsSetting.CheckForWritableWorkingDirectory(txtWorkingFolder.Text))
				{
					#region "EnableControls"
					this.EnableOrDisableDebugControls();

					#endregion

					// The client and clsProcess both get the folder from txtWorkingFolder, which
					// InitSettings filled from the settings.
					this.SetWorkingFolder(txtWorkingFolder.Text);
					clsProcess.WorkingDir		= txtWorkingFolder.Text;

					// The account lookup must be filled first; the download list is fetched only
					// when download mode is active, because it iterates dtBankAccountsInfoDL.
					if (this.GetBankAccounts())
					{
						if(this.rSelectionTypeDL.Checked)
						{
							this.GetAllAvailableDownloads();
						}
						
						toolStripStatusLabelProgress.Text = "Ready";
						Application.DoEvents();
						blnRetValue = true;
					}
					else
					{
						toolStripStatusLabelProgress.Text = RscPrireroGo.ConnectionFailed;
						Application.DoEvents();
						blnRetValue = false;
					}
				}
				else
				{
					clsPrirero.ShowCurrentError();
					this.btnConnectDisconnect.Text	= RscPrireroGo.Connect;
					toolStripStatusLabelProgress.Text = RscPrireroGo.ConnectionFailed;
					Application.DoEvents();
					
					EnableOrDisableDebugControls();

					blnRetValue = false;
				}
			}
			else
			{
				System.Windows.Forms.MessageBox.Show(RscPrireroGo.MsgPrireroNotInstalled + "\n" + strOutputClientIsInstalled.ToString());
				blnRetValue = false;
			}
			return blnRetValue;
		}

		private void btnDisconnect()
		{
			// After the session ends, download rows are cleared, the lookup is emptied and the
			// upload grid shows only rows without an account; the m_Current fields keep their
			// values.
			clsPrirero.EndSession();
			
			#region "EnableControls"
			this.btnConnectDisconnect.Text	= RscPrireroGo.Connect;
			this.EnableOrDisableDebugControls();
			#endregion
			if(dtPrireroDownload != null)
			{
				dtPrireroDownload.Clear();
			}
			gridLookUpEditBankAccount.Properties.DataSource = null;
			gridViewUL.ActiveFilterString = "BankAccount=''";
    }

		/// <summary>
		/// Browse button to choose the working folder form Prirero
		/// </summary>
		private void btnBrowseWorkingFolder_Click(object sender, System.EventArgs e)
		{
			// Only fills the text box; the client uses the folder once SetWorkingFolder runs, from
			// btnSetWorkingFolder_Click or btnConnect.
			string myFile = txtWorkingFolder.Text;

			try
			{
				FolderBrowserDialog myOpenFD = new FolderBrowserDialog();
				if (myOpenFD.ShowDialog() == DialogResult.Cancel)
					return;

				myFile = myOpenFD.SelectedPath;
				txtWorkingFolder.Text = myFile;
			}
			catch (System.SystemException err)
			{
				System.Windows.Forms.MessageBox.Show(err.Message);
			}
		}

		/// <summary>
		/// Set the working folder for Prirero
		/// </summary>
		private void btnSetWorkingFolder_Click(object sender, System.EventArgs e)
		{
			// DEBUG version
			this.SetWorkingFolder(txtWorkingFolder.Text);
			// Both the client and clsProcess take the folder, as btnConnect does.
			clsProcess.WorkingDir		= txtWorkingFolder.Text;
		}

		/// <summary>
		/// Call the Prirero function to get the ContractId/UserId from the Smart Card.
		/// </summary>
		private void btnConnectedKPI_Click(object sender, System.EventArgs e)
		{
			// DEBUG version
			string strOutput;
			// The returned text is shown as-is in the text box.
			clsPrirero.ConnectedKpIUser(out strOutput);
			txtConnectedKPI.Text = strOutput;
		}

		/// <summary>
		/// Browse for a call XML file
		/// </summary>
		private void btnXML_Click(object sender, System.EventArgs e)
		{
			// DEBUG version
			string myFile;
			myFile = "";

			try 
			{
				OpenFileDialog myOpenFD = new OpenFileDialog();
				// The filter shows and matches the pattern *.xml.
				myOpenFD.Filter = "*.xml|*.xml";
				if (myOpenFD.ShowDialog() == DialogResult.Cancel)
					return;

				myFile = myOpenFD.FileName;
				txtRequestXML.Text = myFile;
			}
			catch(System.SystemException err)
			{
				System.Windows.Forms.MessageBox.Show(err.Message);
				return;
			}

		
		}

		/// <summary>
		/// Execute the current Request file
		/// </summary>
		private void btnCall_Click(object sender, System.EventArgs e)
		{
			// DEBUG version
			clsPrirero.CallExecute();
			// Button states are refreshed because the call may have produced a response file.
			EnableOrDisableDebugControls();
		}

		/// <summary>
		/// Add a request file to Prirero
		/// </summary>
		private void btnAddRequestFile_Click(object sender, System.EventArgs e)
		{
			// DEBUG version
			clsPrirero.AddRequest(txtRequestXML.Text);
		}

		private void btnGetResponseFile_Click(object sender, System.EventArgs e)
		{
			// DEBUG version
			txtResponseFile.Text = "";
			String szResponseDocument;
			
			// The box is cleared first so it stays empty when the fetch throws.
			if(this.GetResponseFile(out szResponseDocument))
			{
				txtResponseFile.Text = szResponseDocument;
				EnableOrDisableDebugControls();
			}
		}

		/// <summary>
		/// Show the current error in case there is one 
		/// </summary>
		private void btnGetLastError_Click(object sender, System.EventArgs e)
		{
			// DEBUG version
			clsPrirero.ShowCurrentError();
		}

		/// <summary>
		/// Textbox event
		/// </summary>
		private void txtRequestXML_TextChanged(object sender, System.EventArgs e)
		{
			// DEBUG version
			EnableOrDisableDebugControls();
		}

		private void btnReadXmlFile_Click(object sender, System.EventArgs e)
		{

			string strBankingContractIdList = "";
			string strError = "";

			// Parses whatever txtResponseFile holds, the value from GetResponseFile, and shows the
			// contract list and error text together.
			clsProcess.ReadContracts(txtResponseFile.Text, out strBankingContractIdList, out strError);
			
			System.Windows.Forms.MessageBox.Show(strBankingContractIdList+" - "+strError);
		}


		/// <summary>
		/// EnableOrDisableDebugControls
		/// </summary>
		private void EnableOrDisableDebugControls()
		{
			bool bzIsConnected		= false;
			bool bzHasResponseFile	= false;

			// Both states are read from the client on each call; every debug button state derives
			// from them.
			bzIsConnected	= clsPrirero.IsConnected();
			bzHasResponseFile	= clsPrirero.HasResponseFile();

			// Without a connection the folder, add, call and get-response buttons are disabled;
			// btnReadXmlFile keeps its last state in that branch and when the request text is
			// empty.
			if (bzIsConnected)
			{
				this.btnSetWorkingFolder.Enabled					= true;

				if (txtRequestXML.Text != "")
				{
					// Add and Call need an existing request file; the response button also needs
					// HasResponseFile.
					if (System.IO.File.Exists(txtRequestXML.Text))
					{
						this.btnAddRequestFile.Enabled = true;
						this.btnCall.Enabled = true;
					
						if (bzHasResponseFile)
						{
							this.btnGetResponseFile.Enabled = true;
						}
						else 
						{
							this.btnGetResponseFile.Enabled = false;
						}
					}
					else
					{
						this.btnAddRequestFile.Enabled = false;
						this.btnCall.Enabled = false;
						this.btnGetResponseFile.Enabled = false;
					}

					// The response box is read as a path, so reading is allowed only when that
					// file exists.
					if (System.IO.File.Exists(txtResponseFile.Text))
					{
						this.btnReadXmlFile.Enabled = true;
					}
					else
					{
						this.btnReadXmlFile.Enabled = false;
					}
				}
				else
				{
					this.btnAddRequestFile.Enabled = false;
					this.btnCall.Enabled = false;
					this.btnGetResponseFile.Enabled = false;
				}
			
			}
			else
			{
				this.btnSetWorkingFolder.Enabled					= false;
				
				this.btnAddRequestFile.Enabled	= false;
				this.btnCall.Enabled = false;
				this.btnGetResponseFile.Enabled = false;

			}


		}

		/// <summary>
		/// Always returns true.
		/// </summary>
		private bool MyFunction()
		{
			bool bzRetValue = true;
			return bzRetValue;
		}

		/// <summary>
		/// Always returns true; the real connect work is in btnConnect.
		/// </summary>
		private bool Connect()
		{
			bool bzRetValue = true;

			return bzRetValue;
		}

		/// <summary>
		/// Call Prirero to set the new workingdirectory
		/// </summary>
		private bool SetWorkingFolder(string strWorkingDirectory)
		{

			// Any SystemException from the client is shown and turned into false.
			bool bzRetValue = true;

			try
			{
				clsPrirero.SetWorkingFolder(strWorkingDirectory);
			}
			catch(System.SystemException err)
			{
				System.Windows.Forms.MessageBox.Show(err.Message);
				bzRetValue = false;
			}
			
			return bzRetValue;
		}

		/// <summary>
		/// Gets the necessary data from the response file (eg CODA)
		/// </summary>
		private bool GetResponseFile(out string strResponseFile)
		{
			// Only a SystemException makes this return false; the bool returned by
			// clsPrirero.GetResponseFile is not read.
			bool bzRetValue = true;
			strResponseFile = "";
			try
			{
				clsPrirero.GetResponseFile(out strResponseFile);
			}
			catch(System.SystemException err)
			{
				System.Windows.Forms.MessageBox.Show(err.Message);
				bzRetValue = false;
			}
			return bzRetValue;
		}

		/// <summary>
		/// Gets the information for all available contracts
		/// </summary>
		private bool CIS_ManageContractInfo(out string szResponseDocument)
		{
			// Runs the contracts round and returns true only when ReadContracts succeeds; the
			// parsed contracts are then in clsProcess.DictContracts.
			szResponseDocument = "";
			m_bzContractInit = false;
			
			// A session is begun if none is open; its result is not checked and the button turns
			// to Disconnect.
			if (this.clsPrirero.CISSession == IntPtr.Zero)
			{
				// If the session ends then the window doesn't exist anymore.
				this.clsPrirero.BeginSession();
				this.btnConnectDisconnect.Text	= RscPrireroGo.Disconnect;
			}

			string szRequestDocument;

			// When the request cannot be built, false is returned with no message.
			if (clsProcess.GetContractInfoRequest(out szRequestDocument))
			{
				if (this.clsPrirero.AddRequest(szRequestDocument))
				{
					if(this.clsPrirero.CallExecute())
					{
						if(this.clsPrirero.GetResponseFile(out szResponseDocument))
						{
							string strBankingContractIdList;
							string strError;
							if (clsProcess.ReadContracts(szResponseDocument, out strBankingContractIdList, out strError))
							{
								m_bzContractInit = true;
							}
						}
						else
						{
							// A failed response fetch shows the error but keeps the session;
							// failures of AddRequest or CallExecute also disconnect.
							this.clsPrirero.ShowCurrentError();
						}
					}
					else
					{
						this.clsPrirero.ShowCurrentError();
						this.btnDisconnect();
					}
				}
				else
				{
					this.clsPrirero.ShowCurrentError();
					this.btnDisconnect();
				}
			}

			return m_bzContractInit;
		}

		/// <summary>
		/// Gets the information for each account
		/// </summary>
		private bool CIS_ManageAccountInfo(out string szResponseDocument)
		{
			// Same round as the contract version, with the accounts request; a true result means
			// clsProcess.DictAccounts holds the parsed accounts.
			szResponseDocument = "";
			m_bzAccountInit = false;

			if (this.clsPrirero.CISSession == IntPtr.Zero)
			{
				// If the session ends then the window doesn't exist anymore.
				this.clsPrirero.BeginSession();
				this.btnConnectDisconnect.Text	= RscPrireroGo.Disconnect;
			}

			string szRequestDocument;

			// When the request cannot be built, false is returned with no message.
			if (clsProcess.GetAccountsRequest(out szRequestDocument))
			{
				if (this.clsPrirero.AddRequest(szRequestDocument))
				{
					if(this.clsPrirero.CallExecute())
					{
						if(this.clsPrirero.GetResponseFile(out szResponseDocument))
						{
							string strBankingContractIdList;
							string strError;
							if (clsProcess.ReadAccounts(szResponseDocument, out strBankingContractIdList, out strError))
							{
								m_bzAccountInit = true;
							}
						}
						else
						{
							this.clsPrirero.ShowCurrentError();
						}
					}
					else
					{
						this.clsPrirero.ShowCurrentError();
						btnDisconnect();
					}
				}
				else
				{
					this.clsPrirero.ShowCurrentError();
					// As in the contract round, a failed add or execute ends the session.
					btnDisconnect();
				}
			}

			return m_bzAccountInit;
		}

		/// <summary>
		/// Generates a list of accounts with its contract and user information
		/// </summary>
		private bool CIS_ManageBankAccounts()
		{
			// == Get Account Info ==
			Dictionary<int,stContractInfo> dictContracts;
			Dictionary<int,stAccountInfo> dictAccounts;
			string szResponseDocument;
			string strIBAN = "";
			string strBANKID = "";

			// The current selection is cleared first, so a failed run leaves no account chosen and
			// m_CurrentUploadRights null.
			m_CurrentUserId			= "";
			m_CurrentContractId		= "";
			m_CurrentBankAccount	= "";
			m_CurrentUploadRights = null;

			// Create a datatable that will hold the complete list
			dtBankAccountsInfo = new System.Data.DataTable();
				
			dtBankAccountsInfo.Columns.Add("BankAccount", typeof(string));
			dtBankAccountsInfo.Columns.Add("ContractId", typeof(string));
			dtBankAccountsInfo.Columns.Add("UserId", typeof(string));
			dtBankAccountsInfo.Columns.Add("BankId", typeof(string));
			// These two columns hold a list object per row, the formats the contract allows to
			// upload and download.
			dtBankAccountsInfo.Columns.Add("AllowedUploadList", typeof(System.Collections.ArrayList));
			dtBankAccountsInfo.Columns.Add("AllowedDownloadList", typeof(System.Collections.ArrayList));
			dtBankAccountsInfo.Columns.Add("IsTordeDorBankAccount", typeof(bool));

			dtBankAccountsInfo.Clear();
			// Until the accounts are read, downloads have no account either.
			dtBankAccountsInfoDL = dtBankAccountsInfo.Copy();
			// The lookup is emptied so every false return below leaves it empty.
			this.gridLookUpEditBankAccount.Properties.DataSource = null;
			
			szResponseDocument = "";
			if (this.clsPrirero.CISSession == IntPtr.Zero)
			{
				// If the session ends then the window doesn't exist anymore.
				this.clsPrirero.BeginSession();
				this.btnConnectDisconnect.Text	= RscPrireroGo.Disconnect;
			}
			
			// == call the function to get contract information ==
			if (CIS_ManageContractInfo(out szResponseDocument))
			{
				dictContracts = clsProcess.DictContracts; 
					
			}
			else
			{
				return false;
			}
			// if failed - exit

			if (dictContracts == null)
			{
				return false;
			}

			// == call the function to get account information ==

			
			if (CIS_ManageAccountInfo(out szResponseDocument))
			{
				dictAccounts = clsProcess.DictAccounts; 
					
			}
			else
			{
				return false;
			}
			
			if (dictAccounts == null)
			{
				return false;
			}

			if (dictContracts.Values.Count == 0)
			{
				return false;
			}

			if (dictAccounts.Values.Count == 0)
			{
				return false;
			}

			// == Validations ==
			// Check records in the different dictionaries to find requirements
			//
			this.ValidateBankAccounts(dictContracts, dictAccounts);

			// For each contract, every account with the same contract id adds one row per IBAN
			// representation. Example: contract C1 with account A holding an IBAN and account B
			// holding only a BBAN gives one row, for A.
			foreach(stContractInfo stContract in dictContracts.Values)
			{
				// Find BBAN/IBAN
				foreach(stAccountInfo stAccount in dictAccounts.Values)
				{
					if (stContract.Sc_EbankingContractId == stAccount.Sa_EbankingContractId)
					{
						foreach (DataRow myRow in stAccount.Sa_Representations.Rows)
						{
							// Representation rows hold the value in column 0 and its type in
							// column 1.
							if (myRow[1].ToString() == "IBAN")
							{
								strIBAN = myRow[0].ToString();
								strBANKID = stAccount.Sa_BankId;

								ArrayList arDLList = new ArrayList();
								ArrayList arULList = new ArrayList();

								// Allowed-action rows with key FileFormat go to the upload list
								// for UPLOAD and to the download list for DWNLD; every row gets
								// new lists, filled from the same contract.
								foreach(DataRow myRowL in stContract.Sc_AllowedActionsList.Rows)
								{
									if (myRowL["ActionPropertyKey"].ToString() == "FileFormat")
									{
										if (myRowL["ActionName"].ToString()=="UPLOAD")
										{
											arULList.Add(myRowL["ActionPropertyValue"]);
										}
										if (myRowL["ActionName"].ToString()=="DWNLD")
										{
											arDLList.Add(myRowL["ActionPropertyValue"]);
										}
									}
								}
								// This marks accounts known to the TordeDor file. Only those stay
								// in the upload lookup.
								if (clsTordedor.TordeDorFinAccs.Contains(strIBAN))
								{
									dtBankAccountsInfo.Rows.Add(new object[] {strIBAN, stContract.Sc_EbankingContractId, stContract.Sc_EbankingUserId, strBANKID, arULList, arDLList, true });
								}
								else
								{
									dtBankAccountsInfo.Rows.Add(new object[] {strIBAN, stContract.Sc_EbankingContractId, stContract.Sc_EbankingUserId, strBANKID, arULList, arDLList, false });
								}
							}
						}
					}
					
				}
			}


			// The copy is taken before the non-TordeDor rows are removed. Downloads cover every
			// account on the card, while the upload lookup keeps only accounts listed in the
			// TordeDor file.
			dtBankAccountsInfoDL = dtBankAccountsInfo.Copy(); 
			// Select returns an array, so deleting inside the loop is allowed. The rows are still
			// in the Added state, and Delete removes such rows at once, so Rows.Count below counts
			// only TordeDor accounts.
			foreach (DataRow myRow in dtBankAccountsInfo.Select("IsTordeDorBankAccount=false"))
			{
				myRow.Delete();
			}

			// The lookup view builds its columns from the table; the extra ones are hidden below
			// once they exist.
			this.gridLookUpEditBankAccount.Properties.View.OptionsBehavior.AutoPopulateColumns = true;
			// BankAccount, ContractId, UserId, BankId, AllowedUploadList, AllowedDownloadList, IsTordeDorBankAccount
			this.gridLookUpEditBankAccount.Properties.DataSource = dtBankAccountsInfo;
			this.gridLookUpEditBankAccount.Properties.DisplayMember = "BankAccount";
			this.gridLookUpEditBankAccount.Properties.ValueMember = "BankAccount";
			
			this.gridLookUpEditBankAccountView.Columns["BankAccount"].Caption=RscPrireroGo.BankAccount;

			// When at least one TordeDor account remains, the first one is chosen and the same
			// four fields are read as in gridLookUpEditBankAccount_EditValueChanged.
			if (dtBankAccountsInfo.Rows.Count > 0)
			{
				this.gridLookUpEditBankAccount.Text = dtBankAccountsInfo.Rows[0]["BankAccount"].ToString();
				DataRowView drv =  this.gridLookUpEditBankAccount.GetSelectedDataRow() as DataRowView;
				m_CurrentUserId		= drv["UserId"].ToString();
				m_CurrentContractId = drv["ContractId"].ToString();
				m_CurrentBankAccount = drv["BankAccount"].ToString();
				m_CurrentUploadRights = (System.Collections.ArrayList)drv["AllowedUploadList"];

				// The upload filter is set only when the upload table exists, since it is built
				// only on a successful load.
				if (dtPrirero != null)
				{
					this.SetGridNewFilesActiveFilterString();
				}
			}
			// These columns exist only after DataSource is set, so hiding them must follow it.
			gridLookUpEditBankAccountView.Columns["ContractId"].Visible = false;
			gridLookUpEditBankAccountView.Columns["UserId"].Visible = false;
			gridLookUpEditBankAccountView.Columns["BankId"].Visible = false;
			gridLookUpEditBankAccountView.Columns["IsTordeDorBankAccount"].Visible = false;

			return true;
		}

		/// <summary>
		/// Collects two kinds of problem, contracts with a null or empty contract id and accounts
		/// without an IBAN representation, shows them in one message and returns false if any was
		/// found.
		/// </summary>
		private bool ValidateBankAccounts(Dictionary<int,stContractInfo> dictContracts, Dictionary<int,stAccountInfo> dictAccounts)
		{
			ArrayList arMistakesFound = new ArrayList(); 
			string strErrorMessage = string.Empty;
			StringBuilder sbLog;
			bool bValid = true;
			bool bIBANFound = false;
			string strBBAN = string.Empty;

			foreach(stContractInfo stContract in dictContracts.Values)
			{
				if (stContract.Sc_EbankingContractId == string.Empty || stContract.Sc_EbankingContractId == null)
				{
					stValidations stVal = new stValidations();
					stVal.Stv_Source = "ContractInfo";
					// The PKI user is shown without its last character; an empty string would make
					// Substring throw.
					stVal.Stv_PKIuser = stContract.Sc_PKIUser.Substring(0,stContract.Sc_PKIUser.Length - 1);
					stVal.Stv_BankId = stContract.Sc_BankId;
					stVal.Stv_EBankingUser = stContract.Sc_EbankingUserId;

					arMistakesFound.Add(stVal);
				}
			}

			// Find BBAN/IBAN
			foreach(stAccountInfo stAccount in dictAccounts.Values)
			{
				bIBANFound = false;
				strBBAN = string.Empty;
				foreach (DataRow myRow in stAccount.Sa_Representations.Rows)
				{
					if (myRow[1].ToString() == "IBAN")
					{
						bIBANFound = true;
					}
					// The | operator evaluates every comparison; the BBAN kept is the value of the
					// last row whose type is one of these five.
					if (myRow[1].ToString() == "BE_L" | myRow[1].ToString() == "BE_M" | myRow[1].ToString() == "IBAM" | myRow[1].ToString() == "BE_E" | myRow[1].ToString() == "BE_X")
					{
						strBBAN = myRow[0].ToString();
					}
				}

				if (!bIBANFound)
				{
					stValidations stVal = new stValidations();
					stVal.Stv_Source = "AccountInfo";
					stVal.Stv_PKIuser = stAccount.Sa_PKIUser.Substring(0,stAccount.Sa_PKIUser.Length - 1);
					stVal.Stv_BankId = stAccount.Sa_BankId;
					stVal.Stv_BBan = strBBAN;
					stVal.Stv_EBankingContractId = stAccount.Sa_EbankingContractId;

					arMistakesFound.Add(stVal);

				}
			}
			if (arMistakesFound.Count > 0)
			{
				sbLog = new StringBuilder();
				sbLog.Remove(0,sbLog.Length);
				strErrorMessage = RscPrireroGo.MsgValidateFoundErrors;
				sbLog.AppendLine(strErrorMessage);
				foreach (stValidations stVal in arMistakesFound)
				{
					// Each problem becomes one formatted line, chosen by the source recorded with
					// it.
					switch (stVal.Stv_Source)
					{
						case "ContractInfo":
							strErrorMessage = String.Format(RscPrireroGo.MsgValidateContractsMissingEBankingContractID, stVal.Stv_PKIuser, stVal.Stv_EBankingUser, stVal.Stv_BankId);
							sbLog.AppendLine(strErrorMessage);
							break;
						case "AccountInfo":
							strErrorMessage = String.Format(RscPrireroGo.MsgValidateAccountsMissingIBAN, stVal.Stv_PKIuser, stVal.Stv_BBan);
							sbLog.AppendLine(strErrorMessage);
							break;
						default :
							break;
					}

				}
				System.Windows.Forms.MessageBox.Show(sbLog.ToString());
				bValid = false;
			}
			else
			{
				bValid = true;
			}
			return bValid;
		}

		#region "Prirero - Upload Request"
		/// <summary>
		/// Sends each eligible row in turn with its file attached, marks it sent on an OK response
		/// and records the error text otherwise. It always returns true, so StartUpload always
		/// waits and then asks for feedback.
		/// </summary>
		private bool CIS_ManageUploadRequest()
		{

			string szRequestDocument = "";
			string szResponseDocument = "";
			string szReturnCode = "";
			string szLastErrorMessage = "";
			System.Collections.ArrayList arFileId = new System.Collections.ArrayList();

			// == Create a session if there is none ==
			if (this.clsPrirero.CISSession == IntPtr.Zero)
			{
				// If the session ends then the window doesn't exist anymore.
				this.clsPrirero.BeginSession();
				this.btnConnectDisconnect.Text	= RscPrireroGo.Disconnect;
			}

			// Processing the upload XML based on the checkbox selection
			foreach (DataRow myRow in dtPrirero.Rows)
			{
				// A row is sent only when selected, for the chosen account and still at StatusId
				// 0; rows of other accounts are skipped even when selected.
				if ((myRow["Selected"].ToString().ToLower() == "true")&(myRow["BankAccount"].ToString() == m_CurrentBankAccount)&((int)myRow["StatusId"] == 0))
				{
					toolStripStatusLabelProgress.Text = RscPrireroGo.Uploading + ": " + myRow["FileName"].ToString();
					Application.DoEvents();

					// The row's format must be in the chosen account's UPLOAD list; otherwise only
					// a Feedback message is written and no request is made.
					if (m_CurrentUploadRights.Contains(myRow["BankFileFormat"].ToString()))
					{
						stFileForUpload stFile = new stFileForUpload();

						// Contract, user, locale and feedback address come from form state, while
						// the file path serves as both local name and reference.
						stFile.Stu_EbankingContractId	= m_CurrentContractId;
						stFile.Stu_EbankingUserId		= m_CurrentUserId;
						stFile.Stu_Locale				= m_CurrentLocale;
						stFile.Stu_FeedBackAddress		= m_strPAEmail;
						stFile.Stu_LocalFileName		= myRow["FileName"].ToString();
						stFile.Stu_FileFormat			= myRow["BankFileFormat"].ToString();
						stFile.Stu_Reference			= myRow["FileName"].ToString();
						// The hash is computed from the reference, here the file path, and is
						// stored on the row once the upload succeeds.
						stFile.Stu_HashValue			= this.clsProcess.GetHashValue(stFile.Stu_Reference);
	
						if (clsProcess.GetUploadRequest(out szRequestDocument, stFile))
						{
							// A. Create Request Document and Save to working dir ;
							// B. Add Request File
							if (this.clsPrirero.AddRequest(szRequestDocument))
							{
								// Add an attachment to the request for Upload
								if (this.clsPrirero.AddAttachment(stFile.Stu_LocalFileName))
								{

									// C. Execute process
									if (this.clsPrirero.CallExecute())
									{
										// D. GetResponseFile
										if (this.clsPrirero.GetResponseFile(out szResponseDocument))
										{
											// The response yields the return code, an error text
											// and a list of file ids, of which only the first is
											// kept.
											arFileId = clsProcess.ReadUploadResponse(szResponseDocument, out szReturnCode, out szLastErrorMessage);
											if (szReturnCode == "OK")
											{

												toolStripStatusLabelProgress.Text = RscPrireroGo.UploadComplete + ": " + myRow["FileName"].ToString();
												Application.DoEvents();

												myRow.BeginEdit();
												// StatusId 1 is what makes
												// CIS_ManageUploadFeedbackRequest pick this row up
												// after the pause.
												myRow["Status"] = "Sent";
												myRow["StatusId"] = 1;
												if (arFileId.Count > 0)
												{
													myRow["FileId"] = arFileId[0];
												}

												myRow["HashValue"] = stFile.Stu_HashValue;
												myRow.EndEdit();
											}
											else
											{
												toolStripStatusLabelProgress.Text = RscPrireroGo.UploadFailed + ": " + myRow["FileName"].ToString();
												Application.DoEvents();
												clsPrirero.ShowLongError(szLastErrorMessage);
												myRow.BeginEdit();
												// "FeedbackId" and "Feedback" reach the FeedBackId
												// and FeedBack columns because DataTable column
												// lookup falls back to a case-insensitive match when
												// only one column fits. AddUploadToPrireroHistory
												// relies on the same fallback.
												myRow["FeedbackId"] = szReturnCode;
												myRow["Feedback"] = szLastErrorMessage;
												myRow.EndEdit();

											}
									
										}
									}
									else
									{
										// Execute, attachment or add failures end the session, and
										// the loop then moves on to the next row.
										this.clsPrirero.ShowCurrentError();
										this.btnDisconnect();
										toolStripStatusLabelProgress.Text = RscPrireroGo.UploadFailed + ": " + myRow["FileName"].ToString();
									}
								}
								else
								{
									this.clsPrirero.ShowCurrentError();
									this.btnDisconnect();
									toolStripStatusLabelProgress.Text = RscPrireroGo.UploadFailed + ": " + myRow["FileName"].ToString();
								}
							}
							else
							{
								this.clsPrirero.ShowCurrentError();
								this.btnDisconnect();
								toolStripStatusLabelProgress.Text = RscPrireroGo.UploadFailed + ": " + myRow["FileName"].ToString();
							}
						}
					}
					else
					{
						// The row is left at StatusId 0 with the missing-rights message in
						// Feedback.
						toolStripStatusLabelProgress.Text = RscPrireroGo.UploadFailed + ": " + myRow["FileName"].ToString();
						myRow.BeginEdit();
						myRow["Feedback"] = RscPrireroGo.MsgNoRightsToUploadThisFormat;
						myRow.EndEdit();

					}
				}
			}

			toolStripStatusLabelProgress.Text = "Ready";
			return true;
		}

		private bool CIS_ManageUploadFeedbackRequest()
		{
			
			string szRequestDocument = "";
			string szResponseDocument = "";
			string szReturnCode = "";
			string szLastErrorMessage = "";
			System.Data.DataTable dtUploadFeedBack = null;

			// == Create a session if there is none ==
			if (this.clsPrirero.CISSession == IntPtr.Zero)
			{
				// If the session ends then the window doesn't exist anymore.
				this.clsPrirero.BeginSession();
				this.btnConnectDisconnect.Text	= RscPrireroGo.Disconnect;
			}

			// Processing the upload Feedback XML based on the checkbox selection and if the file status is uploaded
			foreach (DataRow myRow in dtPrirero.Rows)
			{
				// btnStart refuses to start when a selected row already has StatusId 1, so the
				// rows matched here are those marked sent earlier in this same run.
				if ((myRow["Selected"].ToString().ToLower() == "true")
					& (myRow["BankAccount"].ToString() == m_CurrentBankAccount)
					& ((int)myRow["StatusId"] == 1))
				{

					// Only files still present on disk get a feedback request.
					if (System.IO.File.Exists(myRow["FileName"].ToString()))
					{
						// The request is built from the row itself, which carries the FileId
						// stored at upload, with the chosen contract and user.
						if (this.clsProcess.GetUploadFeedbackRequest(out szRequestDocument, myRow, m_CurrentContractId, m_CurrentUserId))
						{
							// B. Add Request File
							if (this.clsPrirero.AddRequest(szRequestDocument))
							{
							
								// C. Execute process
								if (this.clsPrirero.CallExecute())
								{
									// D. GetResponseFile
									if (this.clsPrirero.GetResponseFile(out szResponseDocument))
									{
										// The response is parsed into a table whose first row
										// carries the file's status code.
										dtUploadFeedBack = clsProcess.ReadUploadFeedBackResponse(szResponseDocument, out szReturnCode, out szLastErrorMessage);
										myRow.BeginEdit();
										if (szReturnCode == "OK")
										{
											// The status code goes to FeedBackId and its long text
											// to FeedBack.
											myRow["FeedBack"] = this.clsPrirero.GetLongStatus(dtUploadFeedBack.Rows[0]["Status"].ToString());
											myRow["FeedBackId"] = dtUploadFeedBack.Rows[0]["Status"].ToString();
											// On OK the file leaves the TordeDor list of new bank
											// files and is handed to MoveBankXMLToBackupFolder.
											clsTordedor.RemoveNewBankFileFromXMList(myRow["FileName"].ToString());
											// The file leaves the TordeDor list and is moved to
											// the backup folder under the program folder.
											this.clsTordedor.MoveBankXMLToBackupFolder(Application.StartupPath, myRow["FileName"].ToString());

										}
										else
										{
											myRow["FeedBackId"] = szReturnCode;
											// The long error text is used as a format string with
											// the file name as its {0}.
											myRow["FeedBack"] = string.Format(this.clsPrirero.GetLongError(szLastErrorMessage), myRow["FileName"].ToString());
										}
										myRow.EndEdit();
										// A history record is written for every response received,
										// OK or not.
										this.AddUploadToPrireroHistory(myRow);
									}
								}
								else
								{
									this.clsPrirero.ShowCurrentError();
									this.btnDisconnect();
								}
							}
							else
							{
								this.clsPrirero.ShowCurrentError();
								this.btnDisconnect();
							}
						}
					}
				}
			}
			
			return true;
		}
		#endregion

		#region "History"
		/// <summary>
		/// Adds an uploaded file to the history
		/// </summary>
		private void AddUploadToPrireroHistory(DataRow dtRow)
		{
			// Contract and user come from the current selection, not from the row.
			PrireroHistory prireroHistory = new PrireroHistory();
			prireroHistory.Action = "Upload";
			prireroHistory.BankAccount = dtRow["BankAccount"].ToString();
			prireroHistory.BankFileFormat = dtRow["BankFileFormat"].ToString();
			prireroHistory.ContractId = m_CurrentContractId;
			prireroHistory.UserId = m_CurrentUserId;
			prireroHistory.FileId = dtRow["FileId"].ToString();
			prireroHistory.FileName = dtRow["FileName"].ToString();
			prireroHistory.HashValue = dtRow["HashValue"].ToString();
			// ProcessingDate is null on rows built by ReadIncomingFiles, so the stored text is
			// empty.
			prireroHistory.ProcessingDate = dtRow["ProcessingDate"].ToString();
			prireroHistory.Status = dtRow["Status"].ToString();
			prireroHistory.ActionDate = DateTime.Now.ToString();
			prireroHistory.FeedbackId = dtRow["FeedbackId"].ToString();
			prireroHistory.Feedback = dtRow["Feedback"].ToString();
			// Feedback longer than 100 characters keeps only the first 100; a 150-character text
			// loses its last 50.
			if (prireroHistory.Feedback.Length > 100)
			{
				prireroHistory.Feedback = dtRow["Feedback"].ToString().Substring(0, 100);
			}
			// Adding to the bound collection shows the record in the history grid, and Save writes
			// it to the history file.
			this.xpCollectionHistory.Add(prireroHistory);
			prireroHistory.Save();
		}

		/// <summary>
		/// Adds a downloaded file to the history
		/// </summary>
		private void AddDownloadToPrireroHistory(DataRow dtRow)
		{
			PrireroHistory prireroHistory = new PrireroHistory();
			prireroHistory.Action = "Download";
			prireroHistory.BankAccount = dtRow["BankAccount"].ToString();
			prireroHistory.BankFileFormat = dtRow["FileFormat"].ToString();
			prireroHistory.ContractId = dtRow["ContractId"].ToString();
			prireroHistory.UserId = dtRow["UserId"].ToString();
			prireroHistory.FileId = dtRow["FileId"].ToString();
			prireroHistory.FileName = dtRow["FileName"].ToString();
			// Only download records set FileFolder, which GetBankAccountInfoFromHistory relies on.
			prireroHistory.FileFolder = dtRow["DownloadFolder"].ToString();
			// Reception date comes as ddMMyyyy
			if (dtRow["ReceptionDate"].ToString().Length >= 8)
			{
				// An eight-character DDMMYYYY value becomes DD/MM/YYYY; shorter values are stored
				// unchanged, and characters after the eighth are dropped.
				prireroHistory.ProcessingDate = dtRow["ReceptionDate"].ToString().Substring(0, 2) + "/"
					+ dtRow["ReceptionDate"].ToString().Substring(2, 2) + "/"
					+ dtRow["ReceptionDate"].ToString().Substring(4, 4);
			}
			else
			{
				prireroHistory.ProcessingDate = dtRow["ReceptionDate"].ToString();
			}
			prireroHistory.Status = "Downloaded";
			prireroHistory.ActionDate = DateTime.Now.ToString();
			this.xpCollectionHistory.Add(prireroHistory);
			prireroHistory.Save();
		}
		#endregion

		#region "Prirero - Download Request"
		/// <summary>
		/// Gets the available downloads for every contract/user combination
		/// </summary>
		private void GetAllAvailableDownloads()
		{
			// A session is required because every contract/user pair is queried through it.
			if (this.clsPrirero.CISSession == IntPtr.Zero)
			{
				System.Windows.Forms.MessageBox.Show(RscPrireroGo.MsgValidSessionRequired);
				return;
			}

			// Old rows are removed first because GetAvailableDownloads only appends.
			dtPrireroDownload.Clear();
			DataRow[] arFoundRows;
			System.Data.DataTable dtContracts = new System.Data.DataTable();
			dtContracts.Columns.Add("BankId");
			dtContracts.Columns.Add("ContractId");
			dtContracts.Columns.Add("UserId");
			dtContracts.Clear();
			arFoundRows = null;

			// dtBankAccountsInfo is checked while dtBankAccountsInfoDL is iterated;
			// CIS_ManageBankAccounts sets both together.
			if (dtBankAccountsInfo == null)
			{
				return;
			}

			string strBankAccount;
			string strFileFolder;

			// Collect the distinct contract/user combinations
			foreach (DataRow myRow in dtBankAccountsInfoDL.Rows)
			{
				// Each bank/contract/user triple is kept once. Example: three accounts under one
				// contract and user give one dtContracts row, so one request.
				arFoundRows = dtContracts.Select("BankId='" + myRow["BankId"].ToString()
					+ "' AND ContractId='" + myRow["ContractId"].ToString()
					+ "' AND UserId='" + myRow["UserId"].ToString() + "'");
				if (arFoundRows.Length == 0)
				{
					dtContracts.Rows.Add(new object[] {myRow["BankId"].ToString(), myRow["ContractId"].ToString(), myRow["UserId"].ToString() });
				}
			}

			if (dtContracts.Rows.Count > 0)
			{
				foreach (DataRow myRow in dtContracts.Rows)
				{
					// Only contract and user are passed; BankId served only to keep the triples
					// apart.
					this.GetAvailableDownloads(myRow["ContractId"].ToString(), myRow["UserId"].ToString());
				}
			}

			if (dtPrireroDownload == null)
			{
				System.Windows.Forms.MessageBox.Show(RscPrireroGo.MsgNoDownloadsAvailable);
				return;
			}
			if (dtPrireroDownload.Rows.Count == 0)
			{
				System.Windows.Forms.MessageBox.Show(RscPrireroGo.MsgNoDownloadsAvailable);
				return;
			}

			// Complete the already downloaded files with the info from the history
			foreach (DataRow myRow in dtPrireroDownload.Rows)
			{
				strBankAccount = "";
				strFileFolder = "";
				// Rows already downloaded take account and folder from the history records of the
				// same file name; without a matching record both become empty.
				if (myRow["DownloadStatus"].ToString() == "DOWNLOADED")
				{
					myRow.BeginEdit();
					this.GetBankAccountInfoFromHistory(myRow["FileName"].ToString(), ref strBankAccount, ref strFileFolder);
					myRow["BankAccount"] = strBankAccount;
					myRow["DownloadFolder"] = strFileFolder;
					myRow.EndEdit();
				}
			}
			// The grid is rebound and the red conditions rebuilt after every fetch.
			this.InitDataGridDownload();
			this.FormatDataGridDownload();
		}

		/// <summary>
		/// Gets the available downloads for one contract/user
		/// </summary>
		private void GetAvailableDownloads(string strBankingContractId, string strBankingUserId)
		{
			// This appends the files available for one contract/user pair to dtPrireroDownload.
			string szRequestDocument = "";
			string szResponseDocument = "";
			string szReturnCode = "";
			string szLastErrorMessage = "";

			// Without a status selection no request is made; this check runs once per
			// contract/user pair, so the message can repeat.
			if (cmbDownloadStatus.SelectedIndex < 0)
			{
				System.Windows.Forms.MessageBox.Show(RscPrireroGo.MsgDownloadStatusNotSelected);
				return;
			}

			// With &&, BeginSession runs only when no session is open, and the button text changes
			// only if it succeeds.
			if (this.clsPrirero.CISSession == IntPtr.Zero && this.clsPrirero.BeginSession())
			{
				this.btnConnectDisconnect.Text	= RscPrireroGo.Disconnect;
			}

			stContractAndBankingId stContract = new stContractAndBankingId();
			stContract.Scb_EbankingContractId = strBankingContractId;
			stContract.Scb_EbankingUserId = strBankingUserId;
			stContract.Scb_Country = "BE";

			if (dateEditDLFrom.EditValue != null)
			{
				// Dates are sent as ddMMyyyy; without a chosen date, fixed far-apart bounds stand
				// for an open range.
				stContract.Scb_FromDate = string.Format("{0:ddMMyyyy}", dateEditDLFrom.EditValue);
			}
			else
			{
				stContract.Scb_FromDate = "01011800";
			}
			if (dateEditDLTo.EditValue != null)
			{
				stContract.Scb_ToDate = string.Format("{0:ddMMyyyy}", dateEditDLTo.EditValue);
			}
			else
			{
				stContract.Scb_ToDate = "31122099";
			}

			// The index maps to the status text of the request; the same texts are used as grid
			// filters in SetGridDownloadActiveFilterString.
			switch (cmbDownloadStatus.SelectedIndex)
			{
				case (int)enmFileDownloadStatus.All:
					stContract.Scb_Status = "ALL";
					break;
				case (int)enmFileDownloadStatus.Downloaded:
					stContract.Scb_Status = "DOWNLOADED";
					break;
				case (int)enmFileDownloadStatus.NotDownloaded:
					stContract.Scb_Status = "NOT DOWNLOADED";
					break;
			}

			// Repeats the session check so a failed begin above gets one more attempt.
			if (this.clsPrirero.CISSession == IntPtr.Zero)
			{
				this.clsPrirero.BeginSession();
				this.btnConnectDisconnect.Text	= RscPrireroGo.Disconnect;
			}

			if (clsProcess.GetAvailableReportFilesRequest(out szRequestDocument, stContract))
			{
				if (this.clsPrirero.AddRequest(szRequestDocument))
				{
					if (this.clsPrirero.CallExecute())
					{
						if (this.clsPrirero.GetResponseFile(out szResponseDocument))
						{
							// Rows for this contract are appended to dtPrireroDownload, which is
							// passed by reference.
							clsProcess.ReadAvailableReportFilesResponse(szResponseDocument, stContract, ref dtPrireroDownload, out szReturnCode, out szLastErrorMessage);
							if (szReturnCode != "OK")
							{
								System.Windows.Forms.MessageBox.Show(szLastErrorMessage);
							}
						}
						else
						{
							this.clsPrirero.ShowCurrentError();
						}
					}
					else
					{
						this.clsPrirero.ShowCurrentError();
						this.btnDisconnect();
					}
				}
				else
				{
					this.clsPrirero.ShowCurrentError();
					this.btnDisconnect();
				}
			}
			else
			{
				this.clsPrirero.ShowCurrentError();
			}
			// Captions are set again each time, in case the columns were rebuilt.
			this.TranslateDownloadColumns();
		}

		/// <summary>
		/// Downloads all selected files
		/// </summary>
		private void PrireroDownload()
		{
			stFileForDownload stFile;
			string strCurrentStatus;
			string strBackupFolder = "";
			string strBankAccount = "";
			string strAttachment = "";
			bool blnFolderExists;

			if (dtPrireroDownload == null)
			{
				System.Windows.Forms.MessageBox.Show(RscPrireroGo.MsgNoDownloadsAvailable);
				return;
			}

			// Only download mode runs this; each selected row gets its own download request.
			if (rSelectionTypeDL.Checked)
			{
				foreach (DataRow myRow in dtPrireroDownload.Rows)
				{
					if ((bool)myRow["Selected"])
					{
						toolStripStatusLabelProgress.Text = RscPrireroGo.Downloading + ": " + myRow["FileName"].ToString();
						Application.DoEvents();
						myRow.BeginEdit();
						// The row shows Downloading while the request runs, and DoEvents repaints
						// the grid.
						myRow["Status"] = RscPrireroGo.Downloading;
						myRow.EndEdit();
						Application.DoEvents();

						stFile = new stFileForDownload();
						stFile.Std_EbankingContractId = myRow["ContractId"].ToString();
						stFile.Std_EbankingUserId = myRow["UserId"].ToString();
						stFile.Std_FileId = myRow["FileId"].ToString();

						if (this.DownloadFile(stFile, out strCurrentStatus))
						{
							// The first attachment is read to find the account, and the account
							// decides the backup folder.
							strAttachment = this.clsPrirero.GetAttachment(0);
							strBankAccount = this.clsTordedor.ReadBankAccountFromCodaFile(strAttachment);
							strBackupFolder = this.clsTordedor.GetBackupFolderForBankAccount(strBankAccount);
							// When the account's folder does not exist, nothing is copied and no
							// history is written. The row status then names the account and the
							// folder. When a copy fails, the row says the download failed and no
							// history is written either.
							blnFolderExists = clsProcess.CheckImportDirExists(strBackupFolder);
							// With &&, the copy runs only when the folder exists.
							if (blnFolderExists && this.CopyDownloadFiletoAnotherDir(strBackupFolder, myRow["FileName"].ToString()))
							{
								myRow.BeginEdit();
								myRow["Status"] = "OK";
								myRow["BankAccount"] = strBankAccount;
								myRow["DownloadFolder"] = strBackupFolder;
								myRow.EndEdit();
								this.AddDownloadToPrireroHistory(myRow);
								toolStripStatusLabelProgress.Text = RscPrireroGo.DownloadComplete + ": " + myRow["FileName"].ToString();
								Application.DoEvents();
							}
							else
							{
								myRow.BeginEdit();
								myRow["Status"] = blnFolderExists ? RscPrireroGo.DownloadFailed : string.Format(RscPrireroGo.MsgCodaDirectoryDoesNotExist, strBankAccount) + " " + strBackupFolder;
								myRow.EndEdit();
								toolStripStatusLabelProgress.Text = RscPrireroGo.DownloadFailed + ": " + myRow["FileName"].ToString();
								Application.DoEvents();
							}
						}
						else
						{
							myRow.BeginEdit();
							myRow["Status"] = RscPrireroGo.DownloadFailed;
							myRow.EndEdit();
							toolStripStatusLabelProgress.Text = RscPrireroGo.DownloadFailed + ": " + myRow["FileName"].ToString();
							Application.DoEvents();
						}
					}
				}
			}
		}

		/// <summary>
		/// Copies the downloaded attachments to the backup folder
		/// </summary>
		public bool CopyDownloadFiletoAnotherDir(string strBackupFolder, string strFilename)
		{
			long lngNumberOfAttachments;
			string strAttachment;
			bool blnCopied = true;

			// Every attachment from index 0 up to the count is copied into strBackupFolder under
			// strFilename and then deleted; an exception sets the result false and the loop goes
			// on.
			this.clsPrirero.GetNumberAttachment(out lngNumberOfAttachments);
			for (int i = 0; i < lngNumberOfAttachments; i++)
			{
				strAttachment = this.clsPrirero.GetAttachment(i);
				try
				{
					// File.Copy does not overwrite. When it throws, the delete is skipped, the
					// attachment stays where it is and false is returned.
					File.Copy(strAttachment, strBackupFolder + "\\" + strFilename);
					File.Delete(strAttachment);
				}
				catch
				{
					blnCopied = false;
				}
			}
			return blnCopied;
		}

		/// <summary>
		/// Requests the download of one file
		/// </summary>
		private bool DownloadFile(stFileForDownload stDownloadFile, out string vsCurrentStatus)
		{
			bool bzRetValue = false;
			string szRequestDocument;

			// The build and AddRequest results are not checked; the outcome is CallExecute's, and
			// on success the attachments are read from clsPrirero.
			clsProcess.GetDownloadReportFilesRequest(out szRequestDocument, stDownloadFile);
			this.clsPrirero.AddRequest(szRequestDocument);
			bzRetValue = this.clsPrirero.CallExecute();
			if (bzRetValue)
			{
				// The status text is the resource text for the outcome; PrireroDownload does not
				// use it.
				vsCurrentStatus = RscPrireroGo.DownloadComplete;
			}
			else
			{
				vsCurrentStatus = RscPrireroGo.DownloadFailed;
			}
			return bzRetValue;
		}

		/// <summary>
		/// Looks up the bank account and folder of a downloaded file in the history
		/// </summary>
		private void GetBankAccountInfoFromHistory(string strFilename, ref string strBankAccount, ref string strFileFolder)
		{
			// A new UnitOfWork uses the default data layer that InitDAL set, so it reads the same
			// history file.
			UnitOfWork uow = new UnitOfWork();
			XPCollection<PrireroHistory> xpHistory = new XPCollection<PrireroHistory>(uow, new BinaryOperator("FileName", strFilename));
			foreach (PrireroHistory prireroHistory in xpHistory)
			{
				strBankAccount = prireroHistory.BankAccount;
				strFileFolder = prireroHistory.FileFolder;
				// Upload records never set FileFolder, so a download record of the same name wins;
				// when no record has both values, the last record's values remain and may be null.
				if (strBankAccount != null && strFileFolder != null)
				{
					return;
				}
			}
		}
		#endregion

		private void btnCreateXMLContracts_Click(object sender, System.EventArgs e)
		{
			string strRequestDocument;
			// The built request is put into the request box, which raises TextChanged and
			// refreshes the debug buttons.
			clsProcess.GetContractInfoRequest(out strRequestDocument);
			txtRequestXML.Text = strRequestDocument;
		}

		private void btnCreateXMLAccounts_Click(object sender, System.EventArgs e)
		{
			string strRequestDocument;
			clsProcess.GetAccountsRequest(out strRequestDocument);
			txtRequestXML.Text = strRequestDocument;
		}
		#endregion

		private void btnGetBankAccsForContracts_Click(object sender, System.EventArgs e)
		{
			this.GetBankAccounts();
		}

		/// <summary>
		/// True only when CIS_ManageBankAccounts completed and filled the lookup.
		/// </summary>
		private bool GetBankAccounts()
		{
			
			if (this.CIS_ManageBankAccounts())
			{
				return true;
			}
			return false;
		}

		private void btnEncodeSHA1_Click(object sender, System.EventArgs e)
		{
			// Shows the hash clsProcess gives for an empty reference.
			string strHash = clsProcess.GetHashValue("");
			System.Windows.Forms.MessageBox.Show(strHash);
		}

		private void btnSetLanguage_Click(object sender, System.EventArgs e)
		{
			// Always switches to Dutch.
			this.SetUiLanguage("nl");
		}

		/// <summary>
		///Inits the input language by the language of the user.
		/// </summary>
		private void SetUiLanguage(string uILanguage)
		
		{
			// The culture must be set before TranslateToCurrentLanguage, because every
			// RscPrireroGo string is read in the current UI culture.
			System.Threading.Thread.CurrentThread.CurrentUICulture=System.Globalization.CultureInfo.CreateSpecificCulture(uILanguage);  
			
			this.TranslateToCurrentLanguage();

			// Maps to the locale sent with uploads: "nl" gives "nl:BE", "fr" gives "fr:FR" and
			// "en" gives "en:EN"; any other code leaves m_CurrentLocale unchanged.
			switch(uILanguage)

			{

				case "nl":
					m_CurrentLocale = "nl:BE";
					break;

				case "fr":
					m_CurrentLocale = "fr:FR";
					break;

				case "en":

					m_CurrentLocale = "en:EN";
					break;
			}
		}

		/// <summary>
		///Fills in the label, message and tooltip for the prirero objects that have to changed according to the current language.
		/// </summary>
		private void TranslateToCurrentLanguage()
		{
			lblFileType.Text = RscPrireroGo.FileType;
			lblBankAccount.Text = RscPrireroGo.BankAccount;
			lblDateRange.Text = RscPrireroGo.DateRange;
			lblLanguage.Text = RscPrireroGo.Language;
			lblStatus.Text = RscPrireroGo.Status;

			xtraTabPageHistory.Text = RscPrireroGo.History;
			grpSelection.Text = RscPrireroGo.Selection;
			grpSelectionUL.Text = "Upload " + RscPrireroGo.Selection;
			grpSelectionDL.Text = "Download " + RscPrireroGo.Selection;
			btnStart.Text = RscPrireroGo.Start;
			btnSettings.Text = RscPrireroGo.Settings;
			checkEditSelectAll.Text = RscPrireroGo.SelectAll;
			btnGetDownloads.Text = RscPrireroGo.GetDownloads;
			xtraTabPageDownload.Text = RscPrireroGo.DownloadsAvailable;

			// Columns
			// Bank Account
			if (this.gridLookUpEditBankAccountView.Columns.Count > 0)
			{
				this.gridLookUpEditBankAccountView.Columns["BankAccount"].Caption=RscPrireroGo.BankAccount;
			}
			this.TranslateUploadColumns();
			this.TranslateDownloadColumns();
			this.TranslateHistoryColumns();

			// Both status lists are cleared and refilled so their items appear in the new
			// language.
			this.InitDownloadStatusList();
			this.InitFileSentStatusList();

		}

		private void TranslateUploadColumns()
		{
			// Upload
			if (this.gridViewUL.Columns.Count > 0)
			{
				this.gridViewUL.Columns["BankAccount"].Caption=RscPrireroGo.BankAccount;
				this.gridViewUL.Columns["BankFileFormat"].Caption=RscPrireroGo.BankfileFormat;
				this.gridViewUL.Columns["ProcessingDate"].Caption=RscPrireroGo.ProcessingDate;
				this.gridViewUL.Columns["FileName"].Caption=RscPrireroGo.FileName;
				this.gridViewUL.Columns["Selected"].Caption=RscPrireroGo.Selected;
				this.gridViewUL.Columns["Status"].Caption=RscPrireroGo.Status;
				this.gridViewUL.Columns["FeedBack"].Caption=RscPrireroGo.Feedback;
			}
		}
		private void TranslateDownloadColumns()
		{
			// Download
			if (this.gridViewDL.Columns.Count > 0)
			{
				this.gridViewDL.Columns["BankAccount"].Caption=RscPrireroGo.BankAccount;
				this.gridViewDL.Columns["FileFormat"].Caption=RscPrireroGo.BankfileFormat;
				this.gridViewDL.Columns["ReceptionDate"].Caption=RscPrireroGo.ReceptionDate;
				this.gridViewDL.Columns["FileName"].Caption=RscPrireroGo.Bankfile;
				this.gridViewDL.Columns["FileSize"].Caption=RscPrireroGo.FileSize;
				this.gridViewDL.Columns["Reference"].Caption=RscPrireroGo.Reference;
				this.gridViewDL.Columns["DownloadStatus"].Caption=RscPrireroGo.DownloadStatus;
				this.gridViewDL.Columns["DownloadFolder"].Caption=RscPrireroGo.Folder;
				this.gridViewDL.Columns["Selected"].Caption=RscPrireroGo.Selected;
				this.gridViewDL.Columns["Status"].Caption=RscPrireroGo.Status;
			}
		}
		private void TranslateHistoryColumns()
		{
			if (this.gridViewHistory.Columns.Count > 0)
			{
				// History
				this.gridViewHistory.Columns["Action"].Caption=RscPrireroGo.Action;
				this.gridViewHistory.Columns["ActionDate"].Caption=RscPrireroGo.ActionDate;
				this.gridViewHistory.Columns["BankAccount"].Caption=RscPrireroGo.BankAccount;
				this.gridViewHistory.Columns["BankFileFormat"].Caption=RscPrireroGo.BankfileFormat;
				this.gridViewHistory.Columns["ProcessingDate"].Caption=RscPrireroGo.ProcessingDate;
				this.gridViewHistory.Columns["FileName"].Caption=RscPrireroGo.FileName;
				this.gridViewHistory.Columns["FileFolder"].Caption=RscPrireroGo.Folder;
				this.gridViewHistory.Columns["Status"].Caption=RscPrireroGo.Status;
				this.gridViewHistory.Columns["Feedback"].Caption=RscPrireroGo.Feedback;

			}
		}

		/// <summary>
		/// Start button - Start the upload or donwload process
		/// </summary>
		private void btnStart_Click(object sender, System.EventArgs e)
		{

			// Check for an open session
			if (this.clsPrirero.CISSession == IntPtr.Zero)
			{
				System.Windows.Forms.MessageBox.Show(RscPrireroGo.MsgValidSessionRequired);
				return;
			}
			
			// The non-short-circuit & always runs the probe, which can end the session; the reset
			// below happens only when the session is then closed.
			if(SmartCardRemoved() & this.clsPrirero.CISSession == IntPtr.Zero)
			{
				System.Windows.Forms.MessageBox.Show(RscPrireroGo.ErrorMsgSmartCardHasBeenRemoved);
				this.gridLookUpEditBankAccount.Properties.DataSource = null;
				this.dtBankAccountsInfo = null;
				this.btnConnectDisconnect.Text = RscPrireroGo.Connect;
				toolStripStatusLabelProgress.Text = RscPrireroGo.ConnectionClosed;
				return;
			}
			

			if(!this.clsPrirero.IsConnected())
			{
				System.Windows.Forms.MessageBox.Show(RscPrireroGo.Disconnected);
				return;
			}

			// A null or empty account stops both modes, because uploads send it and the bank
			// account checks depend on it.
			if(m_CurrentBankAccount == null)
			{
				System.Windows.Forms.MessageBox.Show(RscPrireroGo.MsgBankAccountNotSelected);
				return;
			}
			else if(m_CurrentBankAccount == String.Empty)
			{
				System.Windows.Forms.MessageBox.Show(RscPrireroGo.MsgBankAccountNotSelected);
				return;
			}

			if(rSelectionTypeUL.Checked)
			{
				// An upload needs at least one selected row and no selected row already sent.
				if(!this.CheckForSelectedFilesToUpload())
				{
					System.Windows.Forms.MessageBox.Show(RscPrireroGo.MsgNoBankFilesSelected);
					return;
				}

				if (this.CheckForSelectedFilesAlreadySent())
				{
					return;
				}
			}
			
			if(rSelectionTypeDL.Checked)
			{
				if (!this.CheckForSelectedFilesToDownload())
				{
					System.Windows.Forms.MessageBox.Show(RscPrireroGo.MsgNoBankFilesSelected);
					return;
				}

			}
			
			// Controls are disabled for the transfer, which runs on the UI thread; DoEvents calls
			// keep the status bar painted.
			this.EnableDisableControls(false);
			
			if(rSelectionTypeUL.Checked)
			{
				this.StartUpload();
			}

			if(rSelectionTypeDL.Checked)
			{
				this.StartDownload();
			}

			this.EnableDisableControls(true);

		}

		/// <summary>
		/// Check to find if there are selected items to upload in the Datatable
		/// </summary>
		private bool CheckForSelectedFilesToUpload()
		{
			bool bzRetValue = false;
			
			// Any selected row counts, whichever account it belongs to.
			foreach (DataRow myRow in dtPrirero.Rows)
			{
				if(myRow["Selected"].ToString().ToLower()=="true")
				{
					bzRetValue = true;
				}
			}		

			return bzRetValue;
		}

		/// <summary>
		/// Check if a selected file has already been uploaded
		/// </summary>
		private bool CheckForSelectedFilesAlreadySent()
		{
			bool bzRetValue = false;
			ArrayList arFilesSelectedAlreadySent = new ArrayList();
			
			foreach (DataRow myRow in dtPrirero.Rows)
			{
				// Selected rows with StatusId 1 are listed in one message, and true makes btnStart
				// stop.
				if(myRow["Selected"].ToString().ToLower()=="true" & (int)myRow["StatusId"] ==1)
				{
					arFilesSelectedAlreadySent.Add(myRow["FileName"].ToString());
				}
			}		

			if (arFilesSelectedAlreadySent.Count > 0)
			{
				StringBuilder sbLog;
				bzRetValue = true;
				sbLog = new StringBuilder();
				sbLog.AppendLine( RscPrireroGo.MsgSelectedBankFilesAlreadySent);

				foreach (string s in arFilesSelectedAlreadySent)
				{
					sbLog.AppendLine(s);
				}
		    
				MessageBox.Show(sbLog.ToString());
			}
			arFilesSelectedAlreadySent = null;
			return bzRetValue;
		}

		/// <summary>
		/// Start the upload to Prirero
		/// </summary>
		private void StartUpload()
		{
			if (this.CIS_ManageUploadRequest())
			{
				// Forse the program to pause for a while before asking for the upload feedback
				int intTimeOut = 3;
				// TryParse overwrites the initial 3. Example: setting "10" waits ten seconds,
				// while "0" or text that does not parse gives 0 and a three-second wait.
				Int32.TryParse(clsSetting.FeedbackRequestTimeout, out intTimeOut);
				if(intTimeOut == 0)
				{
					Thread.Sleep(3000);
				}
				else
				{
					Thread.Sleep(intTimeOut*1000);
				}
				// The UI thread sleeps during the wait, so the form does not respond until the
				// feedback round begins.
				this.CIS_ManageUploadFeedbackRequest();
			}
		}

		/// <summary>
		/// Check to find if there are selected items to start the download in the Datatable
		/// </summary>
		private bool CheckForSelectedFilesToDownload()
		{
			bool bzRetValue = false;
			
			// dtPrireroDownload is created in the constructor, so the loop has a table to read.
			foreach (DataRow myRow in dtPrireroDownload.Rows)
			{
				if(myRow["Selected"].ToString().ToLower()=="true")
				{
					bzRetValue = true;
				}
			}		

			return bzRetValue;
		}

		private void StartDownload()
		{
			// Get multiple accounts
			this.PrireroDownload();
		}

		/// <summary>
		/// SmartCardRemoved - Checks whether the smart card has been removed and ends the session if so
		/// </summary>
		private bool SmartCardRemoved()
		{
			// Builds an accounts request and only adds it, without executing, as a probe of the
			// session's error state.
			string strSmartCardRemoved = "";
			try
			{
				clsProcess.GetAccountsRequest(out strSmartCardRemoved);
				this.clsPrirero.AddRequest(strSmartCardRemoved);
				// The error status is read unless AddRequest left ErrorCode at -2999; code -1018
				// ends the session and returns true.
				if (this.clsPrirero.ErrorCode != -2999)
				{
					this.clsPrirero.GetErrorStatus();
				}
				if (this.clsPrirero.ErrorCode != 0)
				{
					if (this.clsPrirero.ErrorCode == -1018)
					{
						this.clsPrirero.EndSession();
						return true;
					}
				}
			}
			catch
			{
				// An exception also returns true but leaves the session open, so callers that also
				// test CISSession do not reset.
				return true;
			}

			return false;
		}

		private void gridLookUpEditBankAccount_EditValueChanged(object sender, EventArgs e)
		{
			// Every account change runs the probe, as btnStart does, and resets the lookup when
			// the session is gone.
			if(SmartCardRemoved() & this.clsPrirero.CISSession == IntPtr.Zero)
			{
				System.Windows.Forms.MessageBox.Show(RscPrireroGo.ErrorMsgSmartCardHasBeenRemoved);
				this.gridLookUpEditBankAccount.Properties.DataSource = null;
				this.dtBankAccountsInfo = null;
				this.btnConnectDisconnect.Text = RscPrireroGo.Connect;
				
				toolStripStatusLabelProgress.Text = RscPrireroGo.ConnectionClosed;
				return;
			}
			

			// The four current fields are taken from the selected lookup row, as in
			// CIS_ManageBankAccounts.
			DataRowView drv =  this.gridLookUpEditBankAccount.GetSelectedDataRow() as DataRowView;
				
			m_CurrentUserId		= drv["UserId"].ToString();
			m_CurrentContractId = drv["ContractId"].ToString();
			m_CurrentBankAccount = drv["BankAccount"].ToString();
			m_CurrentUploadRights = (System.Collections.ArrayList)drv["AllowedUploadList"];

			if (dtPrirero != null)
			{
				this.SetGridNewFilesActiveFilterString();
			}
		}

		private void SetGridNewFilesActiveFilterString()
		{
			// Builds the upload filter from account, file type and status; "all" or an empty combo
			// adds no condition, giving four combinations.
			if (m_CurrentBankAccount != null)
			{
				// Add two if's to cope with:
				// (a) an empty Filetype selection e.g. no values are leading
				// (b) a value in the Filetype selection to create a filter
				if ((this.cmbFileType.Text == "" | this.cmbFileType.SelectedIndex == 0) 
					& (this.cmbStatus.Text == "" | this.cmbStatus.SelectedIndex == 0))
				{
					// Neither combo narrows: only the account filters.
					this.gridViewUL.ActiveFilterString = "BankAccount='" + m_CurrentBankAccount+ "'";
				}
				if ((this.cmbFileType.Text != "" & this.cmbFileType.SelectedIndex >0) 
					& (this.cmbStatus.Text == "" | this.cmbStatus.SelectedIndex == 0))
				{
					this.gridViewUL.ActiveFilterString = "BankAccount='" + m_CurrentBankAccount + "' AND BankFileFormat='" + this.cmbFileType.Text + "'";
				}
			
				// Add two if's to cope with:
				// (a) an empty Status selection e.g. no values are leading
				// (b) a value in the Status selection to create a filter
				if ((this.cmbFileType.Text == "" | cmbFileType.SelectedIndex == 0) 
					& (this.cmbStatus.Text != "" & this.cmbStatus.SelectedIndex > 0))
				{
					// Status index 1 gives StatusId='0' and index 2 gives StatusId='1'.
					this.gridViewUL.ActiveFilterString = "BankAccount='" + m_CurrentBankAccount + "' AND StatusId='" + (this.cmbStatus.SelectedIndex - 1) + "'";
				}
				if ((this.cmbFileType.Text != "" & this.cmbFileType.SelectedIndex > 0) 
					& (this.cmbStatus.Text != "" & this.cmbStatus.SelectedIndex > 0))
				{
					// Example: account X, type XMLCT and status index 2 give "BankAccount='X' AND
					// StatusId='1' AND BankFileFormat='XMLCT'".
					this.gridViewUL.ActiveFilterString = "BankAccount='" + m_CurrentBankAccount + "' AND StatusId='" + (this.cmbStatus.SelectedIndex - 1) + "' AND BankFileFormat='" + this.cmbFileType.Text + "'";
				}
			}
		}

		private void rSelectionTypeUL_CheckedChanged(object sender, System.EventArgs e)
		{
			// Both radio handlers fire on a switch; only the one now checked changes the screen.
			if(rSelectionTypeUL.Checked)
			{
				// Add BankAccount and Status to Filter on DataGrid
				lblBankAccount.Visible = true;
				this.gridLookUpEditBankAccount.Visible = true;

				this.grpSelectionUL.Visible = true;
				this.grpSelectionDL.Visible = false;
				this.xtraTabPageDownload.PageVisible = false;
				this.xtraTabPageUpload.PageVisible = true;
				this.xtraTabFiles.SelectedTabPage = this.xtraTabPageUpload;
				this.xtraTabPageUpload.Focus();
			}
		}

		private void cmbFileType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SetGridNewFilesActiveFilterString();
		}

		private void cmbStatus_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SetGridNewFilesActiveFilterString();
		}


		private void btnDeleteHistory_Click(object sender, System.EventArgs e)
		{
			// DeleteObjectOnRemove is set first; every history object is then deleted, saved and
			// purged from the history file.
			this.xpCollectionHistory.DeleteObjectOnRemove = true;
			this.xpCollectionHistory.Session.Delete(xpCollectionHistory);
			this.xpCollectionHistory.Session.Save(xpCollectionHistory);
			this.xpCollectionHistory.Session.PurgeDeletedObjects();

		}

		private void btnDeleteXMLNode_Click(object sender, System.EventArgs e)
		{
			// Only the first selected row is removed; the break also stops the loop from going on
			// over a collection that Delete has just changed.
			foreach (DataRow myRow in dtPrirero.Rows)
			{
				if((bool)myRow["Selected"])
				{
					this.clsTordedor.RemoveNewBankFileFromXMList(myRow["FileName"].ToString());
					myRow.Delete();
					break;
				}
			}
		}

		private void btnGetDownloads_Click(object sender, System.EventArgs e)
		{
			// Refreshes the list with the current status and date choices.
			this.GetAllAvailableDownloads();
		}

		private void SaveGridLayouts()
		{
			// Check forthe existance of a Layouts directory
			if (!Directory.Exists(Application.StartupPath + "\\Layouts"))
			{
				Directory.CreateDirectory(Application.StartupPath + "\\Layouts");
			}
			
			// FileMode.Create overwrites each layout file; InitGridLayouts reads the three files
			// back on the next start.
			FileStream fs = new FileStream(Application.StartupPath + "\\Layouts\\LayoutUL.xml", FileMode.Create);
			this.gridViewUL.SaveLayoutToStream(fs);
			fs.Close();

			fs = new FileStream(Application.StartupPath + "\\Layouts\\LayoutDL.xml", FileMode.Create);
			this.gridViewDL.SaveLayoutToStream(fs);
			fs.Close();

			fs = new FileStream(Application.StartupPath + "\\Layouts\\LayoutHistory.xml", FileMode.Create);
			this.gridViewHistory.SaveLayoutToStream(fs);
			fs.Close();
		}

		/// <summary>
		/// Clean up in case the user closes this window without pressing stop
		/// </summary>
		private void frmMain_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Also runs when frmMain_Load closes a failed load; session end, folder cleanup and
			// layout saving always happen in this order.
			this.clsPrirero.EndSession();
			this.clsPrirero.CleanWorkingFolder(txtWorkingFolder.Text);
			this.SaveGridLayouts();
		}

		private void cmbLanguage_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The indexes follow the item order of ApplyLanguage: 0 Dutch, 1 French, 2 English.
			switch(this.cmbLanguage.SelectedIndex)
			{
				case 2:
					SetUiLanguage("en");
					break;
				case 0:
					SetUiLanguage("nl");
					break;
				case 1:
					SetUiLanguage("fr");
					break;
				default:
					break;
			}
		}

		private void rSelectionTypeDL_CheckedChanged(object sender, System.EventArgs e)
		{

			if(rSelectionTypeDL.Checked)
			{
				this.lblBankAccount.Visible = false;
				this.gridLookUpEditBankAccount.Visible = false;

				this.grpSelectionUL.Visible = false;
				this.grpSelectionDL.Visible = true;
				// Status "all" is selected before the fetch so GetAvailableDownloads finds a
				// selection; the change also applies the download filter.
				this.cmbDownloadStatus.SelectedIndex = 0;
				// The list is fetched again on every switch to download mode; without a session
				// this only shows a message.
				this.GetAllAvailableDownloads();
				this.SetGridDownloadActiveFilterString();
				this.xtraTabPageUpload.PageVisible = false;
				this.xtraTabPageDownload.PageVisible = true;
				this.xtraTabFiles.SelectedTabPage = this.xtraTabPageDownload;
				this.xtraTabPageDownload.Focus();
			}
		}

		private void cmbDownloadStatus_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.SetGridDownloadActiveFilterString();
		}

		private void SetGridDownloadActiveFilterString()
		{
			if (dtPrireroDownload == null){return;}
			// With no rows the current filter is left unchanged.
			if (dtPrireroDownload.Rows.Count > 0)
			{
				switch (cmbDownloadStatus.SelectedIndex)
				{
					case (int)enmFileDownloadStatus.All:
						this.gridViewDL.ActiveFilterString = "";
						break;
					case (int)enmFileDownloadStatus.Downloaded:
						this.gridViewDL.ActiveFilterString = "DownloadStatus='DOWNLOADED'";
						break;
					case (int)enmFileDownloadStatus.NotDownloaded:
						this.gridViewDL.ActiveFilterString = "DownloadStatus='NOT DOWNLOADED'";
						break;
				}
			}
		}

        private void btnSettings_Click(object sender, System.EventArgs e)
        {
			frmSettings frmSet = new frmSettings();
			// OK re-reads the settings and updates the folder box; the client uses a new folder
			// only after SetWorkingFolder runs again, as on connect.
			if(frmSet.ShowDialog()==DialogResult.OK)
			{
				clsSetting.ReadAllSettings();

				m_BankListTXTorXML = clsSetting.BankListTXTorXML;
				m_PrireroWorkingDir = clsSetting.PrireroWorkingDir;
				txtWorkingFolder.Text = m_PrireroWorkingDir;
			}
		}

		private void xtraTabFiles_Click(object sender, System.EventArgs e)
		{
			// Indexes 2 and 3 are the History and Debug tabs in TabPages order; select-all is
			// hidden there.
			switch (this.xtraTabFiles.SelectedTabPageIndex)
			{
				case 2:
				case 3:
					this.checkEditSelectAll.Visible = false;
					break;
				default:
					this.checkEditSelectAll.Visible = true;
					break;
			}
		}

		private void checkEditSelectAll_CheckedChanged(object sender, System.EventArgs e)
		{
			bool bSelectAll;
			double dbFileSize = 0;

			if (((DevExpress.XtraEditors.CheckEdit)sender).Checked){bSelectAll = true;}
			else{bSelectAll = false;}

			// In upload mode every row is set, including rows hidden by the account filter.
			if (rSelectionTypeUL.Checked && dtPrirero != null)
			{
				foreach (DataRow myRow in dtPrirero.Rows)
				{
					myRow.BeginEdit();
					myRow["Selected"] = bSelectAll;
					myRow.EndEdit();
					
				}
			}
			if (rSelectionTypeDL.Checked && dtPrireroDownload != null)
			{
				foreach (DataRow myRow in dtPrireroDownload.Rows)
				{
					double.TryParse(myRow["FileSize"].ToString(), out dbFileSize);
					// In download mode only CODA rows with a non-zero parsed size change, the same
					// rule as xCheckEdit_EditValueChanging.
					if (myRow["FileFormat"].ToString()=="CODA" && dbFileSize != 0)
					{
						myRow.BeginEdit();
						myRow["Selected"] = bSelectAll;
						myRow.EndEdit();
					}
				}
			}

		}

		private void EnableDisableControls(bool blnEnable)
		{
			this.btnConnectDisconnect.Enabled = blnEnable;
			this.checkEditSelectAll.Enabled = blnEnable;
			this.btnSettings.Enabled = blnEnable;
			this.gridLookUpEditBankAccount.Enabled = blnEnable;
			this.cmbLanguage.Enabled = blnEnable;
			this.rSelectionTypeDL.Enabled = blnEnable;
			this.rSelectionTypeUL.Enabled = blnEnable;
			this.grpSelectionDL.Enabled = blnEnable;
			this.grpSelectionUL.Enabled = blnEnable;
			// The Selected columns are locked or unlocked only when their tables have rows.
			if (dtPrirero != null && dtPrirero.Rows.Count > 0)
			{
				this.gridViewUL.Columns["Selected"].OptionsColumn.ReadOnly = !blnEnable;
			}
			if (dtPrireroDownload != null && dtPrireroDownload.Rows.Count > 0)
			{
				this.gridViewDL.Columns["Selected"].OptionsColumn.ReadOnly = !blnEnable;
			}
			this.btnStart.Enabled = blnEnable;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Releases the designer components before the base form is disposed.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.lblErrorMessage = new System.Windows.Forms.Label();
			this.lblErrorCode = new System.Windows.Forms.Label();
			this.grpSelection = new System.Windows.Forms.GroupBox();
			this.btnSettings = new System.Windows.Forms.Button();
			this.grpSelectionUL = new System.Windows.Forms.GroupBox();
			this.cmbFileType = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lblFileType = new System.Windows.Forms.Label();
			this.lblStatus = new System.Windows.Forms.Label();
			this.cmbStatus = new DevExpress.XtraEditors.ComboBoxEdit();
			this.gridLookUpEditBankAccount = new DevExpress.XtraEditors.GridLookUpEdit();
			this.gridLookUpEditBankAccountView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.lblBankAccount = new System.Windows.Forms.Label();
			this.lblSelectionType = new System.Windows.Forms.Label();
			this.rSelectionTypeDL = new System.Windows.Forms.RadioButton();
			this.rSelectionTypeUL = new System.Windows.Forms.RadioButton();
			this.grpSelectionDL = new System.Windows.Forms.GroupBox();
			this.dateEditDLTo = new DevExpress.XtraEditors.DateEdit();
			this.dateEditDLFrom = new DevExpress.XtraEditors.DateEdit();
			this.cmbDownloadStatus = new DevExpress.XtraEditors.ComboBoxEdit();
			this.btnGetDownloads = new System.Windows.Forms.Button();
			this.lblDateRange = new System.Windows.Forms.Label();
			this.lblStatusDL = new System.Windows.Forms.Label();
			this.txtConnectedKPI = new System.Windows.Forms.TextBox();
			this.grpPrireroDebug = new System.Windows.Forms.GroupBox();
			this.btnCreateXMLAccounts = new System.Windows.Forms.Button();
			this.btnCreateXMLContracts = new System.Windows.Forms.Button();
			this.btnReadXmlFile = new System.Windows.Forms.Button();
			this.btnGetResponseFile = new System.Windows.Forms.Button();
			this.lblResponseFile = new System.Windows.Forms.Label();
			this.txtResponseFile = new System.Windows.Forms.TextBox();
			this.btnBrowseWorkingFolder = new System.Windows.Forms.Button();
			this.btnGetLastError = new System.Windows.Forms.Button();
			this.btnAddRequestFile = new System.Windows.Forms.Button();
			this.btnXML = new System.Windows.Forms.Button();
			this.lblRequestFile = new System.Windows.Forms.Label();
			this.txtRequestXML = new System.Windows.Forms.TextBox();
			this.btnCall = new System.Windows.Forms.Button();
			this.btnConnectedKPI = new System.Windows.Forms.Button();
			this.btnSetWorkingFolder = new System.Windows.Forms.Button();
			this.lblWorkingFolder = new System.Windows.Forms.Label();
			this.txtWorkingFolder = new System.Windows.Forms.TextBox();
			this.lblConnectedKPI = new System.Windows.Forms.Label();
			this.btnEncodeSHA1 = new System.Windows.Forms.Button();
			this.btnStart = new System.Windows.Forms.Button();
			this.xtraTabFiles = new DevExpress.XtraTab.XtraTabControl();
			this.xtraTabPageUpload = new DevExpress.XtraTab.XtraTabPage();
			this.gdViewUL = new DevExpress.XtraGrid.GridControl();
			this.gridViewUL = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.xtraTabPageDownload = new DevExpress.XtraTab.XtraTabPage();
			this.gdViewDL = new DevExpress.XtraGrid.GridControl();
			this.gridViewDL = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.xtraTabPageHistory = new DevExpress.XtraTab.XtraTabPage();
			this.gdViewHistory = new DevExpress.XtraGrid.GridControl();
			this.gridViewHistory = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.xtraTabPageDebug = new DevExpress.XtraTab.XtraTabPage();
			this.btnDeleteHistory = new System.Windows.Forms.Button();
			this.btnDeleteXMLNode = new System.Windows.Forms.Button();
			this.xpCollectionHistory = new DevExpress.Xpo.XPCollection();
			this.cmbLanguage = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lblLanguage = new System.Windows.Forms.Label();
			this.statusBar = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelProgress = new System.Windows.Forms.ToolStripStatusLabel();
			this.btnConnectDisconnect = new System.Windows.Forms.Button();
			this.checkEditSelectAll = new DevExpress.XtraEditors.CheckEdit();
			this.grpSelection.SuspendLayout();
			this.grpSelectionUL.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbFileType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbStatus.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridLookUpEditBankAccount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridLookUpEditBankAccountView)).BeginInit();
			this.grpSelectionDL.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dateEditDLTo.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditDLTo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditDLFrom.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditDLFrom.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbDownloadStatus.Properties)).BeginInit();
			this.grpPrireroDebug.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabFiles)).BeginInit();
			this.xtraTabFiles.SuspendLayout();
			this.xtraTabPageUpload.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gdViewUL)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewUL)).BeginInit();
			this.xtraTabPageDownload.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gdViewDL)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewDL)).BeginInit();
			this.xtraTabPageHistory.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gdViewHistory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewHistory)).BeginInit();
			this.xtraTabPageDebug.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.xpCollectionHistory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbLanguage.Properties)).BeginInit();
			this.statusBar.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditSelectAll.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// lblErrorMessage
			// 
			this.lblErrorMessage.AutoSize = true;
			this.lblErrorMessage.Location = new System.Drawing.Point(96, 180);
			this.lblErrorMessage.Name = "lblErrorMessage";
			this.lblErrorMessage.Size = new System.Drawing.Size(72, 13);
			this.lblErrorMessage.TabIndex = 3;
			this.lblErrorMessage.Text = "ErrorMessage";
			// 
			// lblErrorCode
			// 
			this.lblErrorCode.AutoSize = true;
			this.lblErrorCode.Location = new System.Drawing.Point(14, 180);
			this.lblErrorCode.Name = "lblErrorCode";
			this.lblErrorCode.Size = new System.Drawing.Size(54, 13);
			this.lblErrorCode.TabIndex = 4;
			this.lblErrorCode.Text = "ErrorCode";
			// 
			// grpSelection
			// 
			this.grpSelection.Controls.Add(this.btnSettings);
			this.grpSelection.Controls.Add(this.grpSelectionUL);
			this.grpSelection.Controls.Add(this.gridLookUpEditBankAccount);
			this.grpSelection.Controls.Add(this.lblBankAccount);
			this.grpSelection.Controls.Add(this.lblSelectionType);
			this.grpSelection.Controls.Add(this.rSelectionTypeDL);
			this.grpSelection.Controls.Add(this.rSelectionTypeUL);
			this.grpSelection.Controls.Add(this.grpSelectionDL);
			this.grpSelection.Location = new System.Drawing.Point(190, 12);
			this.grpSelection.Name = "grpSelection";
			this.grpSelection.Size = new System.Drawing.Size(517, 197);
			this.grpSelection.TabIndex = 5;
			this.grpSelection.TabStop = false;
			this.grpSelection.Text = "Selection";
			// 
			// btnSettings
			// 
			this.btnSettings.Location = new System.Drawing.Point(436, 19);
			this.btnSettings.Name = "btnSettings";
			this.btnSettings.Size = new System.Drawing.Size(75, 23);
			this.btnSettings.TabIndex = 4;
			this.btnSettings.Text = "Settings";
			this.btnSettings.UseVisualStyleBackColor = true;
			this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
			// 
			// grpSelectionUL
			// 
			this.grpSelectionUL.Controls.Add(this.cmbFileType);
			this.grpSelectionUL.Controls.Add(this.lblFileType);
			this.grpSelectionUL.Controls.Add(this.lblStatus);
			this.grpSelectionUL.Controls.Add(this.cmbStatus);
			this.grpSelectionUL.Location = new System.Drawing.Point(18, 79);
			this.grpSelectionUL.Name = "grpSelectionUL";
			this.grpSelectionUL.Size = new System.Drawing.Size(372, 99);
			this.grpSelectionUL.TabIndex = 22;
			this.grpSelectionUL.TabStop = false;
			this.grpSelectionUL.Text = "Upload selection";
			// 
			// cmbFileType
			// 
			this.cmbFileType.Location = new System.Drawing.Point(108, 19);
			this.cmbFileType.Name = "cmbFileType";
			this.cmbFileType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbFileType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbFileType.Size = new System.Drawing.Size(157, 20);
			this.cmbFileType.TabIndex = 21;
			this.cmbFileType.SelectedIndexChanged += new System.EventHandler(this.cmbFileType_SelectedIndexChanged);
			// 
			// lblFileType
			// 
			this.lblFileType.AutoSize = true;
			this.lblFileType.Location = new System.Drawing.Point(14, 24);
			this.lblFileType.Name = "lblFileType";
			this.lblFileType.Size = new System.Drawing.Size(50, 13);
			this.lblFileType.TabIndex = 4;
			this.lblFileType.Text = "File Type";
			// 
			// lblStatus
			// 
			this.lblStatus.AutoSize = true;
			this.lblStatus.Location = new System.Drawing.Point(14, 48);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(40, 13);
			this.lblStatus.TabIndex = 7;
			this.lblStatus.Text = "Status:";
			// 
			// cmbStatus
			// 
			this.cmbStatus.Location = new System.Drawing.Point(108, 45);
			this.cmbStatus.Name = "cmbStatus";
			this.cmbStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbStatus.Size = new System.Drawing.Size(157, 20);
			this.cmbStatus.TabIndex = 22;
			this.cmbStatus.SelectedIndexChanged += new System.EventHandler(this.cmbStatus_SelectedIndexChanged);
			// 
			// gridLookUpEditBankAccount
			// 
			this.gridLookUpEditBankAccount.EditValue = "";
			this.gridLookUpEditBankAccount.Location = new System.Drawing.Point(126, 21);
			this.gridLookUpEditBankAccount.Name = "gridLookUpEditBankAccount";
			this.gridLookUpEditBankAccount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.gridLookUpEditBankAccount.Properties.NullText = "";
			this.gridLookUpEditBankAccount.Properties.View = this.gridLookUpEditBankAccountView;
			this.gridLookUpEditBankAccount.Size = new System.Drawing.Size(264, 20);
			this.gridLookUpEditBankAccount.TabIndex = 19;
			this.gridLookUpEditBankAccount.EditValueChanged += new System.EventHandler(this.gridLookUpEditBankAccount_EditValueChanged);
			// 
			// gridLookUpEditBankAccountView
			// 
			this.gridLookUpEditBankAccountView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
			this.gridLookUpEditBankAccountView.Name = "gridLookUpEditBankAccountView";
			this.gridLookUpEditBankAccountView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridLookUpEditBankAccountView.OptionsView.ShowGroupPanel = false;
			// 
			// lblBankAccount
			// 
			this.lblBankAccount.AutoSize = true;
			this.lblBankAccount.Location = new System.Drawing.Point(15, 25);
			this.lblBankAccount.Name = "lblBankAccount";
			this.lblBankAccount.Size = new System.Drawing.Size(78, 13);
			this.lblBankAccount.TabIndex = 5;
			this.lblBankAccount.Text = "Bank Account:";
			// 
			// lblSelectionType
			// 
			this.lblSelectionType.AutoSize = true;
			this.lblSelectionType.Location = new System.Drawing.Point(15, 51);
			this.lblSelectionType.Name = "lblSelectionType";
			this.lblSelectionType.Size = new System.Drawing.Size(31, 13);
			this.lblSelectionType.TabIndex = 2;
			this.lblSelectionType.Text = "Type";
			// 
			// rSelectionTypeDL
			// 
			this.rSelectionTypeDL.AutoSize = true;
			this.rSelectionTypeDL.Location = new System.Drawing.Point(160, 52);
			this.rSelectionTypeDL.Name = "rSelectionTypeDL";
			this.rSelectionTypeDL.Size = new System.Drawing.Size(73, 17);
			this.rSelectionTypeDL.TabIndex = 1;
			this.rSelectionTypeDL.TabStop = true;
			this.rSelectionTypeDL.Text = "Download";
			this.rSelectionTypeDL.UseVisualStyleBackColor = true;
			this.rSelectionTypeDL.CheckedChanged += new System.EventHandler(this.rSelectionTypeDL_CheckedChanged);
			// 
			// rSelectionTypeUL
			// 
			this.rSelectionTypeUL.AutoSize = true;
			this.rSelectionTypeUL.Checked = true;
			this.rSelectionTypeUL.Location = new System.Drawing.Point(71, 51);
			this.rSelectionTypeUL.Name = "rSelectionTypeUL";
			this.rSelectionTypeUL.Size = new System.Drawing.Size(59, 17);
			this.rSelectionTypeUL.TabIndex = 0;
			this.rSelectionTypeUL.TabStop = true;
			this.rSelectionTypeUL.Text = "Upload";
			this.rSelectionTypeUL.UseVisualStyleBackColor = true;
			this.rSelectionTypeUL.CheckedChanged += new System.EventHandler(this.rSelectionTypeUL_CheckedChanged);
			// 
			// grpSelectionDL
			// 
			this.grpSelectionDL.Controls.Add(this.dateEditDLTo);
			this.grpSelectionDL.Controls.Add(this.dateEditDLFrom);
			this.grpSelectionDL.Controls.Add(this.cmbDownloadStatus);
			this.grpSelectionDL.Controls.Add(this.btnGetDownloads);
			this.grpSelectionDL.Controls.Add(this.lblDateRange);
			this.grpSelectionDL.Controls.Add(this.lblStatusDL);
			this.grpSelectionDL.Location = new System.Drawing.Point(18, 80);
			this.grpSelectionDL.Name = "grpSelectionDL";
			this.grpSelectionDL.Size = new System.Drawing.Size(354, 104);
			this.grpSelectionDL.TabIndex = 21;
			this.grpSelectionDL.TabStop = false;
			this.grpSelectionDL.Text = "Download selection";
			this.grpSelectionDL.Visible = false;
			// 
			// dateEditDLTo
			// 
			this.dateEditDLTo.EditValue = null;
			this.dateEditDLTo.Location = new System.Drawing.Point(193, 46);
			this.dateEditDLTo.Name = "dateEditDLTo";
			this.dateEditDLTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateEditDLTo.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.dateEditDLTo.Size = new System.Drawing.Size(100, 20);
			this.dateEditDLTo.TabIndex = 29;
			// 
			// dateEditDLFrom
			// 
			this.dateEditDLFrom.EditValue = null;
			this.dateEditDLFrom.Location = new System.Drawing.Point(87, 46);
			this.dateEditDLFrom.Name = "dateEditDLFrom";
			this.dateEditDLFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.dateEditDLFrom.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.dateEditDLFrom.Size = new System.Drawing.Size(100, 20);
			this.dateEditDLFrom.TabIndex = 28;
			// 
			// cmbDownloadStatus
			// 
			this.cmbDownloadStatus.Location = new System.Drawing.Point(87, 19);
			this.cmbDownloadStatus.Name = "cmbDownloadStatus";
			this.cmbDownloadStatus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbDownloadStatus.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbDownloadStatus.Size = new System.Drawing.Size(206, 20);
			this.cmbDownloadStatus.TabIndex = 27;
			this.cmbDownloadStatus.SelectedIndexChanged += new System.EventHandler(this.cmbDownloadStatus_SelectedIndexChanged);
			// 
			// btnGetDownloads
			// 
			this.btnGetDownloads.Location = new System.Drawing.Point(164, 72);
			this.btnGetDownloads.Name = "btnGetDownloads";
			this.btnGetDownloads.Size = new System.Drawing.Size(128, 23);
			this.btnGetDownloads.TabIndex = 22;
			this.btnGetDownloads.Text = "Get Downloads";
			this.btnGetDownloads.UseVisualStyleBackColor = true;
			this.btnGetDownloads.Click += new System.EventHandler(this.btnGetDownloads_Click);
			// 
			// lblDateRange
			// 
			this.lblDateRange.AutoSize = true;
			this.lblDateRange.Location = new System.Drawing.Point(13, 46);
			this.lblDateRange.Name = "lblDateRange";
			this.lblDateRange.Size = new System.Drawing.Size(68, 13);
			this.lblDateRange.TabIndex = 25;
			this.lblDateRange.Text = "Date Range:";
			// 
			// lblStatusDL
			// 
			this.lblStatusDL.AutoSize = true;
			this.lblStatusDL.Location = new System.Drawing.Point(13, 22);
			this.lblStatusDL.Name = "lblStatusDL";
			this.lblStatusDL.Size = new System.Drawing.Size(40, 13);
			this.lblStatusDL.TabIndex = 23;
			this.lblStatusDL.Text = "Status:";
			// 
			// txtConnectedKPI
			// 
			this.txtConnectedKPI.Location = new System.Drawing.Point(99, 45);
			this.txtConnectedKPI.Name = "txtConnectedKPI";
			this.txtConnectedKPI.Size = new System.Drawing.Size(167, 20);
			this.txtConnectedKPI.TabIndex = 6;
			// 
			// grpPrireroDebug
			// 
			this.grpPrireroDebug.Controls.Add(this.btnCreateXMLAccounts);
			this.grpPrireroDebug.Controls.Add(this.btnCreateXMLContracts);
			this.grpPrireroDebug.Controls.Add(this.btnReadXmlFile);
			this.grpPrireroDebug.Controls.Add(this.btnGetResponseFile);
			this.grpPrireroDebug.Controls.Add(this.lblResponseFile);
			this.grpPrireroDebug.Controls.Add(this.lblErrorMessage);
			this.grpPrireroDebug.Controls.Add(this.lblErrorCode);
			this.grpPrireroDebug.Controls.Add(this.txtResponseFile);
			this.grpPrireroDebug.Controls.Add(this.btnBrowseWorkingFolder);
			this.grpPrireroDebug.Controls.Add(this.btnGetLastError);
			this.grpPrireroDebug.Controls.Add(this.btnAddRequestFile);
			this.grpPrireroDebug.Controls.Add(this.btnXML);
			this.grpPrireroDebug.Controls.Add(this.lblRequestFile);
			this.grpPrireroDebug.Controls.Add(this.txtRequestXML);
			this.grpPrireroDebug.Controls.Add(this.btnCall);
			this.grpPrireroDebug.Controls.Add(this.btnConnectedKPI);
			this.grpPrireroDebug.Controls.Add(this.btnSetWorkingFolder);
			this.grpPrireroDebug.Controls.Add(this.lblWorkingFolder);
			this.grpPrireroDebug.Controls.Add(this.txtWorkingFolder);
			this.grpPrireroDebug.Controls.Add(this.lblConnectedKPI);
			this.grpPrireroDebug.Controls.Add(this.txtConnectedKPI);
			this.grpPrireroDebug.Location = new System.Drawing.Point(3, 3);
			this.grpPrireroDebug.Name = "grpPrireroDebug";
			this.grpPrireroDebug.Size = new System.Drawing.Size(552, 218);
			this.grpPrireroDebug.TabIndex = 7;
			this.grpPrireroDebug.TabStop = false;
			this.grpPrireroDebug.Text = "Debug Prirero";
			// 
			// btnCreateXMLAccounts
			// 
			this.btnCreateXMLAccounts.Location = new System.Drawing.Point(205, 106);
			this.btnCreateXMLAccounts.Name = "btnCreateXMLAccounts";
			this.btnCreateXMLAccounts.Size = new System.Drawing.Size(100, 23);
			this.btnCreateXMLAccounts.TabIndex = 23;
			this.btnCreateXMLAccounts.Text = "Accounts XML";
			this.btnCreateXMLAccounts.UseVisualStyleBackColor = true;
			this.btnCreateXMLAccounts.Click += new System.EventHandler(this.btnCreateXMLAccounts_Click);
			// 
			// btnCreateXMLContracts
			// 
			this.btnCreateXMLContracts.Location = new System.Drawing.Point(99, 106);
			this.btnCreateXMLContracts.Name = "btnCreateXMLContracts";
			this.btnCreateXMLContracts.Size = new System.Drawing.Size(100, 23);
			this.btnCreateXMLContracts.TabIndex = 22;
			this.btnCreateXMLContracts.Text = "Contracts XML";
			this.btnCreateXMLContracts.UseVisualStyleBackColor = true;
			this.btnCreateXMLContracts.Click += new System.EventHandler(this.btnCreateXMLContracts_Click);
			// 
			// btnReadXmlFile
			// 
			this.btnReadXmlFile.Enabled = false;
			this.btnReadXmlFile.Location = new System.Drawing.Point(277, 169);
			this.btnReadXmlFile.Name = "btnReadXmlFile";
			this.btnReadXmlFile.Size = new System.Drawing.Size(128, 23);
			this.btnReadXmlFile.TabIndex = 21;
			this.btnReadXmlFile.Text = "Read xml-file";
			this.btnReadXmlFile.UseVisualStyleBackColor = true;
			this.btnReadXmlFile.Click += new System.EventHandler(this.btnReadXmlFile_Click);
			// 
			// btnGetResponseFile
			// 
			this.btnGetResponseFile.Enabled = false;
			this.btnGetResponseFile.Location = new System.Drawing.Point(412, 162);
			this.btnGetResponseFile.Name = "btnGetResponseFile";
			this.btnGetResponseFile.Size = new System.Drawing.Size(128, 23);
			this.btnGetResponseFile.TabIndex = 20;
			this.btnGetResponseFile.Text = "Get response file";
			this.btnGetResponseFile.UseVisualStyleBackColor = true;
			this.btnGetResponseFile.Click += new System.EventHandler(this.btnGetResponseFile_Click);
			// 
			// lblResponseFile
			// 
			this.lblResponseFile.AutoSize = true;
			this.lblResponseFile.Location = new System.Drawing.Point(14, 146);
			this.lblResponseFile.Name = "lblResponseFile";
			this.lblResponseFile.Size = new System.Drawing.Size(74, 13);
			this.lblResponseFile.TabIndex = 19;
			this.lblResponseFile.Text = "Response file:";
			// 
			// txtResponseFile
			// 
			this.txtResponseFile.Enabled = false;
			this.txtResponseFile.Location = new System.Drawing.Point(99, 143);
			this.txtResponseFile.Name = "txtResponseFile";
			this.txtResponseFile.Size = new System.Drawing.Size(306, 20);
			this.txtResponseFile.TabIndex = 18;
			// 
			// btnBrowseWorkingFolder
			// 
			this.btnBrowseWorkingFolder.Location = new System.Drawing.Point(411, 17);
			this.btnBrowseWorkingFolder.Name = "btnBrowseWorkingFolder";
			this.btnBrowseWorkingFolder.Size = new System.Drawing.Size(128, 23);
			this.btnBrowseWorkingFolder.TabIndex = 17;
			this.btnBrowseWorkingFolder.Text = "Browse working folder";
			this.btnBrowseWorkingFolder.UseVisualStyleBackColor = true;
			this.btnBrowseWorkingFolder.Click += new System.EventHandler(this.btnBrowseWorkingFolder_Click);
			// 
			// btnGetLastError
			// 
			this.btnGetLastError.Location = new System.Drawing.Point(412, 191);
			this.btnGetLastError.Name = "btnGetLastError";
			this.btnGetLastError.Size = new System.Drawing.Size(128, 23);
			this.btnGetLastError.TabIndex = 16;
			this.btnGetLastError.Text = "Get Last Error";
			this.btnGetLastError.UseVisualStyleBackColor = true;
			this.btnGetLastError.Click += new System.EventHandler(this.btnGetLastError_Click);
			// 
			// btnAddRequestFile
			// 
			this.btnAddRequestFile.Enabled = false;
			this.btnAddRequestFile.Location = new System.Drawing.Point(411, 106);
			this.btnAddRequestFile.Name = "btnAddRequestFile";
			this.btnAddRequestFile.Size = new System.Drawing.Size(128, 23);
			this.btnAddRequestFile.TabIndex = 15;
			this.btnAddRequestFile.Text = "Add request file";
			this.btnAddRequestFile.UseVisualStyleBackColor = true;
			this.btnAddRequestFile.Click += new System.EventHandler(this.btnAddRequestFile_Click);
			// 
			// btnXML
			// 
			this.btnXML.Location = new System.Drawing.Point(411, 79);
			this.btnXML.Name = "btnXML";
			this.btnXML.Size = new System.Drawing.Size(128, 23);
			this.btnXML.TabIndex = 14;
			this.btnXML.Text = "Browse xml-file";
			this.btnXML.UseVisualStyleBackColor = true;
			this.btnXML.Click += new System.EventHandler(this.btnXML_Click);
			// 
			// lblRequestFile
			// 
			this.lblRequestFile.AutoSize = true;
			this.lblRequestFile.Location = new System.Drawing.Point(14, 85);
			this.lblRequestFile.Name = "lblRequestFile";
			this.lblRequestFile.Size = new System.Drawing.Size(66, 13);
			this.lblRequestFile.TabIndex = 13;
			this.lblRequestFile.Text = "Request file:";
			// 
			// txtRequestXML
			// 
			this.txtRequestXML.Location = new System.Drawing.Point(99, 82);
			this.txtRequestXML.Name = "txtRequestXML";
			this.txtRequestXML.Size = new System.Drawing.Size(306, 20);
			this.txtRequestXML.TabIndex = 12;
			this.txtRequestXML.TextChanged += new System.EventHandler(this.txtRequestXML_TextChanged);
			// 
			// btnCall
			// 
			this.btnCall.Enabled = false;
			this.btnCall.Location = new System.Drawing.Point(412, 133);
			this.btnCall.Name = "btnCall";
			this.btnCall.Size = new System.Drawing.Size(128, 23);
			this.btnCall.TabIndex = 11;
			this.btnCall.Text = "Call";
			this.btnCall.UseVisualStyleBackColor = true;
			this.btnCall.Click += new System.EventHandler(this.btnCall_Click);
			// 
			// btnConnectedKPI
			// 
			this.btnConnectedKPI.Location = new System.Drawing.Point(272, 45);
			this.btnConnectedKPI.Name = "btnConnectedKPI";
			this.btnConnectedKPI.Size = new System.Drawing.Size(37, 21);
			this.btnConnectedKPI.TabIndex = 10;
			this.btnConnectedKPI.Text = "KPI";
			this.btnConnectedKPI.UseVisualStyleBackColor = true;
			this.btnConnectedKPI.Click += new System.EventHandler(this.btnConnectedKPI_Click);
			// 
			// btnSetWorkingFolder
			// 
			this.btnSetWorkingFolder.Enabled = false;
			this.btnSetWorkingFolder.Location = new System.Drawing.Point(411, 41);
			this.btnSetWorkingFolder.Name = "btnSetWorkingFolder";
			this.btnSetWorkingFolder.Size = new System.Drawing.Size(128, 23);
			this.btnSetWorkingFolder.TabIndex = 9;
			this.btnSetWorkingFolder.Text = "Set Working folder";
			this.btnSetWorkingFolder.UseVisualStyleBackColor = true;
			this.btnSetWorkingFolder.Click += new System.EventHandler(this.btnSetWorkingFolder_Click);
			// 
			// lblWorkingFolder
			// 
			this.lblWorkingFolder.AutoSize = true;
			this.lblWorkingFolder.Location = new System.Drawing.Point(14, 22);
			this.lblWorkingFolder.Name = "lblWorkingFolder";
			this.lblWorkingFolder.Size = new System.Drawing.Size(79, 13);
			this.lblWorkingFolder.TabIndex = 8;
			this.lblWorkingFolder.Text = "Working folder:";
			// 
			// txtWorkingFolder
			// 
			this.txtWorkingFolder.Location = new System.Drawing.Point(99, 19);
			this.txtWorkingFolder.Name = "txtWorkingFolder";
			this.txtWorkingFolder.Size = new System.Drawing.Size(306, 20);
			this.txtWorkingFolder.TabIndex = 7;
			// 
			// lblConnectedKPI
			// 
			this.lblConnectedKPI.AutoSize = true;
			this.lblConnectedKPI.Location = new System.Drawing.Point(14, 51);
			this.lblConnectedKPI.Name = "lblConnectedKPI";
			this.lblConnectedKPI.Size = new System.Drawing.Size(79, 13);
			this.lblConnectedKPI.TabIndex = 0;
			this.lblConnectedKPI.Text = "ConnectedKPI:";
			// 
			// btnEncodeSHA1
			// 
			this.btnEncodeSHA1.Location = new System.Drawing.Point(574, 15);
			this.btnEncodeSHA1.Name = "btnEncodeSHA1";
			this.btnEncodeSHA1.Size = new System.Drawing.Size(86, 23);
			this.btnEncodeSHA1.TabIndex = 10;
			this.btnEncodeSHA1.Text = "Encode SHA1";
			this.btnEncodeSHA1.UseVisualStyleBackColor = true;
			this.btnEncodeSHA1.Click += new System.EventHandler(this.btnEncodeSHA1_Click);
			// 
			// btnStart
			// 
			this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnStart.Location = new System.Drawing.Point(627, 481);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(75, 23);
			this.btnStart.TabIndex = 12;
			this.btnStart.Text = "Start";
			this.btnStart.UseVisualStyleBackColor = true;
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// xtraTabFiles
			// 
			this.xtraTabFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.xtraTabFiles.Location = new System.Drawing.Point(13, 219);
			this.xtraTabFiles.Name = "xtraTabFiles";
			this.xtraTabFiles.SelectedTabPage = this.xtraTabPageUpload;
			this.xtraTabFiles.Size = new System.Drawing.Size(694, 261);
			this.xtraTabFiles.TabIndex = 17;
			this.xtraTabFiles.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
				this.xtraTabPageUpload,
				this.xtraTabPageDownload,
				this.xtraTabPageHistory,
				this.xtraTabPageDebug});
			this.xtraTabFiles.Click += new System.EventHandler(this.xtraTabFiles_Click);
			// 
			// xtraTabPageUpload
			// 
			this.xtraTabPageUpload.Controls.Add(this.gdViewUL);
			this.xtraTabPageUpload.Name = "xtraTabPageUpload";
			this.xtraTabPageUpload.Size = new System.Drawing.Size(687, 232);
			this.xtraTabPageUpload.Text = "Upload";
			// 
			// gdViewUL
			// 
			this.gdViewUL.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gdViewUL.Location = new System.Drawing.Point(0, 0);
			this.gdViewUL.MainView = this.gridViewUL;
			this.gdViewUL.Name = "gdViewUL";
			this.gdViewUL.Size = new System.Drawing.Size(687, 232);
			this.gdViewUL.TabIndex = 18;
			this.gdViewUL.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.gridViewUL});
			// 
			// gridViewUL
			// 
			this.gridViewUL.GridControl = this.gdViewUL;
			this.gridViewUL.Name = "gridViewUL";
			this.gridViewUL.OptionsFilter.AllowColumnMRUFilterList = false;
			this.gridViewUL.OptionsFilter.AllowFilterEditor = false;
			this.gridViewUL.OptionsFilter.AllowMRUFilterList = false;
			this.gridViewUL.OptionsLayout.StoreDataSettings = false;
			// 
			// xtraTabPageDownload
			// 
			this.xtraTabPageDownload.Controls.Add(this.gdViewDL);
			this.xtraTabPageDownload.Name = "xtraTabPageDownload";
			this.xtraTabPageDownload.PageVisible = false;
			this.xtraTabPageDownload.Size = new System.Drawing.Size(687, 232);
			this.xtraTabPageDownload.Text = "Download";
			// 
			// gdViewDL
			// 
			this.gdViewDL.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gdViewDL.Location = new System.Drawing.Point(0, 0);
			this.gdViewDL.MainView = this.gridViewDL;
			this.gdViewDL.Name = "gdViewDL";
			this.gdViewDL.Size = new System.Drawing.Size(687, 232);
			this.gdViewDL.TabIndex = 19;
			this.gdViewDL.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.gridViewDL});
			// 
			// gridViewDL
			// 
			this.gridViewDL.GridControl = this.gdViewDL;
			this.gridViewDL.Name = "gridViewDL";
			this.gridViewDL.OptionsFilter.AllowColumnMRUFilterList = false;
			this.gridViewDL.OptionsFilter.AllowFilterEditor = false;
			this.gridViewDL.OptionsFilter.AllowMRUFilterList = false;
			this.gridViewDL.OptionsLayout.StoreDataSettings = false;
			// 
			// xtraTabPageHistory
			// 
			this.xtraTabPageHistory.Controls.Add(this.gdViewHistory);
			this.xtraTabPageHistory.Name = "xtraTabPageHistory";
			this.xtraTabPageHistory.Size = new System.Drawing.Size(687, 232);
			this.xtraTabPageHistory.Text = "History";
			// 
			// gdViewHistory
			// 
			this.gdViewHistory.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gdViewHistory.Location = new System.Drawing.Point(0, 0);
			this.gdViewHistory.MainView = this.gridViewHistory;
			this.gdViewHistory.Name = "gdViewHistory";
			this.gdViewHistory.Size = new System.Drawing.Size(687, 232);
			this.gdViewHistory.TabIndex = 20;
			this.gdViewHistory.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.gridViewHistory});
			// 
			// gridViewHistory
			// 
			this.gridViewHistory.GridControl = this.gdViewHistory;
			this.gridViewHistory.Name = "gridViewHistory";
			this.gridViewHistory.OptionsLayout.StoreDataSettings = false;
			// 
			// xtraTabPageDebug
			// 
			this.xtraTabPageDebug.Controls.Add(this.btnDeleteHistory);
			this.xtraTabPageDebug.Controls.Add(this.btnDeleteXMLNode);
			this.xtraTabPageDebug.Controls.Add(this.grpPrireroDebug);
			this.xtraTabPageDebug.Controls.Add(this.btnEncodeSHA1);
			this.xtraTabPageDebug.Name = "xtraTabPageDebug";
			this.xtraTabPageDebug.PageVisible = false;
			this.xtraTabPageDebug.Size = new System.Drawing.Size(687, 232);
			this.xtraTabPageDebug.Text = "DEBUG";
			// 
			// btnDeleteHistory
			// 
			this.btnDeleteHistory.Location = new System.Drawing.Point(564, 194);
			this.btnDeleteHistory.Name = "btnDeleteHistory";
			this.btnDeleteHistory.Size = new System.Drawing.Size(98, 23);
			this.btnDeleteHistory.TabIndex = 20;
			this.btnDeleteHistory.Text = "Delete History";
			this.btnDeleteHistory.UseVisualStyleBackColor = true;
			this.btnDeleteHistory.Click += new System.EventHandler(this.btnDeleteHistory_Click);
			// 
			// btnDeleteXMLNode
			// 
			this.btnDeleteXMLNode.Location = new System.Drawing.Point(564, 165);
			this.btnDeleteXMLNode.Name = "btnDeleteXMLNode";
			this.btnDeleteXMLNode.Size = new System.Drawing.Size(98, 23);
			this.btnDeleteXMLNode.TabIndex = 21;
			this.btnDeleteXMLNode.Text = "Del XML Node";
			this.btnDeleteXMLNode.UseVisualStyleBackColor = true;
			this.btnDeleteXMLNode.Click += new System.EventHandler(this.btnDeleteXMLNode_Click);
			// 
			// xpCollectionHistory
			// 
			this.xpCollectionHistory.ObjectType = typeof(PrireroHistory);
			// 
			// cmbLanguage
			// 
			this.cmbLanguage.Location = new System.Drawing.Point(12, 63);
			this.cmbLanguage.Name = "cmbLanguage";
			this.cmbLanguage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbLanguage.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cmbLanguage.Size = new System.Drawing.Size(135, 20);
			this.cmbLanguage.TabIndex = 28;
			this.cmbLanguage.SelectedIndexChanged += new System.EventHandler(this.cmbLanguage_SelectedIndexChanged);
			// 
			// lblLanguage
			// 
			this.lblLanguage.AutoSize = true;
			this.lblLanguage.Location = new System.Drawing.Point(9, 46);
			this.lblLanguage.Name = "lblLanguage";
			this.lblLanguage.Size = new System.Drawing.Size(55, 13);
			this.lblLanguage.TabIndex = 29;
			this.lblLanguage.Text = "Language";
			// 
			// statusBar
			// 
			this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripStatusLabel1,
				this.toolStripStatusLabel2,
				this.toolStripStatusLabelProgress});
			this.statusBar.Location = new System.Drawing.Point(0, 511);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(715, 22);
			this.statusBar.TabIndex = 30;
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(118, 17);
			this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
			// 
			// toolStripStatusLabel2
			// 
			this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
			this.toolStripStatusLabel2.Size = new System.Drawing.Size(43, 17);
			this.toolStripStatusLabel2.Text = "            ";
			// 
			// toolStripStatusLabelProgress
			// 
			this.toolStripStatusLabelProgress.Name = "toolStripStatusLabelProgress";
			this.toolStripStatusLabelProgress.Size = new System.Drawing.Size(157, 17);
			this.toolStripStatusLabelProgress.Text = "toolStripStatusLabelProgress";
			// 
			// btnConnectDisconnect
			// 
			this.btnConnectDisconnect.Location = new System.Drawing.Point(12, 12);
			this.btnConnectDisconnect.Name = "btnConnectDisconnect";
			this.btnConnectDisconnect.Size = new System.Drawing.Size(119, 23);
			this.btnConnectDisconnect.TabIndex = 31;
			this.btnConnectDisconnect.Text = "Connect";
			this.btnConnectDisconnect.UseVisualStyleBackColor = true;
			this.btnConnectDisconnect.Click += new System.EventHandler(this.btnConnectDisconnect_Click);
			// 
			// checkEditSelectAll
			// 
			this.checkEditSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.checkEditSelectAll.Location = new System.Drawing.Point(13, 485);
			this.checkEditSelectAll.Name = "checkEditSelectAll";
			this.checkEditSelectAll.Properties.Caption = "Select All";
			this.checkEditSelectAll.Size = new System.Drawing.Size(214, 19);
			this.checkEditSelectAll.TabIndex = 33;
			this.checkEditSelectAll.CheckedChanged += new System.EventHandler(this.checkEditSelectAll_CheckedChanged);
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(715, 533);
			this.Controls.Add(this.checkEditSelectAll);
			this.Controls.Add(this.btnConnectDisconnect);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.lblLanguage);
			this.Controls.Add(this.cmbLanguage);
			this.Controls.Add(this.xtraTabFiles);
			this.Controls.Add(this.btnStart);
			this.Controls.Add(this.grpSelection);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmMain";
			this.Text = "TordeDor Prirero GO";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.grpSelection.ResumeLayout(false);
			this.grpSelection.PerformLayout();
			this.grpSelectionUL.ResumeLayout(false);
			this.grpSelectionUL.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbFileType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbStatus.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridLookUpEditBankAccount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridLookUpEditBankAccountView)).EndInit();
			this.grpSelectionDL.ResumeLayout(false);
			this.grpSelectionDL.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dateEditDLTo.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditDLTo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditDLFrom.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditDLFrom.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbDownloadStatus.Properties)).EndInit();
			this.grpPrireroDebug.ResumeLayout(false);
			this.grpPrireroDebug.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabFiles)).EndInit();
			this.xtraTabFiles.ResumeLayout(false);
			this.xtraTabPageUpload.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gdViewUL)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewUL)).EndInit();
			this.xtraTabPageDownload.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gdViewDL)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewDL)).EndInit();
			this.xtraTabPageHistory.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gdViewHistory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewHistory)).EndInit();
			this.xtraTabPageDebug.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.xpCollectionHistory)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbLanguage.Properties)).EndInit();
			this.statusBar.ResumeLayout(false);
			this.statusBar.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditSelectAll.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
