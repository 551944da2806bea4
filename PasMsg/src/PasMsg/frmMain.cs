/*
 * Works as a command-line helper, not an interactive window: the constructor reads the first
 * argument, runs either the corporate FTP download path or a single HTTP download, and then ends
 * the process before the form is shown. In the corporate path, a downloaded config file names an
 * HTML page to fetch, and a tab-separated version file names the executable for an optional second
 * FTP connection.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.IO;

namespace PasMsg
{
	public class frmMain : Form
	{
		//used for corporate
		private string _MyDocuments;
		private bool _downloadExe;
		//end

		//used for DLweb
		private string _userName;
		private string _passWord;
		private string _URL;
		private string _ExportFile;
		//end
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;

		public frmMain(string[] args)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Only "PAC" or "DLHTML" as the first argument selects work. The PAC path reads
			// args[1] and args[2] directly, so it expects at least three arguments.
			if (args.Length > 0 && args[0] == "PAC")
			{
				//Agruments are [0]PAC, [1]myDocuments, [2]downloadexe(true or false)
				_MyDocuments = args[1];
				// Convert.ToBoolean accepts "true" or "false" in any letter case and throws a
				// FormatException on other text.
				_downloadExe = Convert.ToBoolean(args[2].ToString());
				// Credentials are read only when a fifth argument exists. With fewer arguments
				// both fields stay null and are passed on as null.
				if (args.Length > 4)
				{
					//username and password are provided as command line parameters
					_userName = args[3];
					_passWord = args[4];
				}
				GetFilesFromFTPCorporate(_downloadExe, _userName, _passWord);
			}
			else if (args.Length > 0 && args[0] == "DLHTML")
			{
				//arguments are [0]DLHTML, [1]URL, [2]EXPORTFILE
				_URL = args[1];
				_ExportFile = args[2];
				DownloadHTML(_URL, _ExportFile);
			}
			else
			{
				Environment.Exit(0);
			}
			// Both handled paths end here, so the constructor never returns normally.
			Environment.Exit(0);
		}

		#region Studio
		private void GetFilesFromFTPStudio()
		{
			string strFileName;

			clsFTP pas = new clsFTP("ftp://ftp.vendor.example/Studio", "YOUR_FTP_USER", "YOUR_FTP_PASSWORD");
			//download needed files
			//update file
			pas.download("PASUpdate.xml", _MyDocuments + "\\PASUpdate.xml");
			//call webpage
			pas.download("PasMsgs.cfg", _MyDocuments + "\\PasMsgs.cfg");
			StreamReader objstreamreader = new StreamReader(_MyDocuments + "\\PasMsgs.cfg");
			strFileName = objstreamreader.ReadLine();
			objstreamreader.Close();
			if (!string.IsNullOrEmpty(strFileName))
			{
				pas.download(strFileName + ".html", _MyDocuments + "\\" + strFileName + ".html");
			}
		}
		#endregion

		#region REAL
		private void GetFilesFromFTPCorporate(bool _downloadExe, string strUserName, string strPassWord)
		{
			//text for update checker
			string strVersion;
			string[] pacVersion;
			string strFileName;

			clsFTP corp = new clsFTP("ftp://ftp.vendor.example/Corporate", "YOUR_FTP_USER", "YOUR_FTP_PASSWORD");
			corp.OnIncreaseStepMessage += new clsFTP.IncreaseStepMessage(IncreaseStepMessage);

			//download needed filess
			//update file
			corp.download("CorpVersion.txt", _MyDocuments+"\\CorpVersion.txt");

			//call url
			corp.download("PacMsgs.cfg", _MyDocuments+"\\PacMsgs.cfg");
			// Only the first line of the config file is used. It names a page without its
			// extension, so a line "news" fetches news.html.
			StreamReader objstreamreader = new StreamReader(_MyDocuments+"\\PacMsgs.cfg");
			strFileName = objstreamreader.ReadLine();
			objstreamreader.Close();
			if (!string.IsNullOrEmpty(strFileName))
			{
				corp.download(strFileName + ".html", _MyDocuments+"\\" + strFileName + ".html");
			}
			corp = null;
			//VIP 
			//download exe
			if (_downloadExe)
			{
				clsFTP vip = new clsFTP("ftp://ftp.vendor.example/%2F/TordeDor/Corporate", strUserName, strPassWord);
				vip.OnIncreaseStepMessage += new clsFTP.IncreaseStepMessage(IncreaseStepMessage);

				// CorpVersion.txt was written by the first download in this method, so this read
				// depends on that step.
				StreamReader objVersionReader = new StreamReader(_MyDocuments + "\\CorpVersion.txt");
				strVersion = objVersionReader.ReadLine();
				objVersionReader.Close();
				if (!string.IsNullOrEmpty(strVersion))
				{
					// Code 9 is the tab character. A line "a<TAB>b<TAB>setup" gives pacVersion[2]
					// = "setup", so setup.exe is fetched and, if the download returns true,
					// started.
					pacVersion = strVersion.Split(Convert.ToChar(9));
					if (vip.download(pacVersion[2] + ".exe", _MyDocuments+"\\" + pacVersion[2] + ".exe"))
					{
						System.Diagnostics.Process.Start(_MyDocuments+"\\" + pacVersion[2] + ".exe");
					}
				}
				vip = null;
			}
			//END VIP
		}

		private void IncreaseStepMessage(string strMessage)
		{
		}

		private bool CheckLicenseCorporate(string strUsername, string strPassword)
		{
			bool blnSuccess = false;

			return blnSuccess;
		}
		#endregion

		#region ALL
		private void DownloadHTML(string strURL, string strExportfile)
		{
			try
			{
				WebClient objWebClient = new WebClient();
				objWebClient.DownloadFile(strURL,strExportfile);
			}
			catch (Exception)
			{
				// If the download fails, the export file is created or overwritten as an empty
				// file.
				StreamWriter sWriter = new StreamWriter(strExportfile);
				sWriter.Write("");
				sWriter.Close();
			}
		}
		#endregion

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
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(13, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "label1";
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(705, 250);
			this.Controls.Add(this.label1);
			this.Name = "frmMain";
			this.Text = "TordeDor Message";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
