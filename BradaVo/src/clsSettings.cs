using System;
using System.Xml;
using System.Reflection;
using System.IO;
using System.Windows.Forms;


namespace BradaVo
{
	/// <summary>
	/// Reads and writes the application settings stored in Settings.xml
	/// </summary>
	class clsSettings
	{
		#region data members

		/// <summary>
		/// private variables for properties
		/// </summary>
		private string m_PrireroWorkingDir;
		private string m_BankListTXTorXML;
		private string m_FeedbackRequestTimeout;

		#endregion

		#region private methods

	    /// <summary>
		/// Get path where settings.xml resides
		/// Always the directory of the entry assembly
		/// </summary>
		private string GetSettingsLocation()
		{
			// Get directory where the entry assembly resides
			Assembly exeAssembly = Assembly.GetEntryAssembly();
			string exeDirectory = Path.GetDirectoryName(exeAssembly.Location);
			DirectoryInfo exeDirInfo = new DirectoryInfo(exeDirectory);
			// The file is always expected beside the executable, for example a program in C:\Tools
			// gives C:\Tools\Settings.xml.
			exeDirectory = exeDirInfo.FullName + "\\Settings.xml";
			return exeDirectory;
		}


        /// <summary>
        /// Get XmlDocument object with Settings.xml
        /// </summary>
        /// <returns>XmlDocument with Settings.xml</returns>
        private XmlDocument GetSettingsXmlDocument()
		{
			// Stays null when Settings.xml does not exist; every caller must check for null before
			// use.
			XmlDocument xmldoc = null;
			string settingsPath = GetSettingsLocation();
			// Create an XML document object
			// Load the XML document from the specified file
			if (File.Exists(settingsPath))
			{
				xmldoc = new XmlDocument();
				// With no resolver, the document does not fetch external DTDs or entities while
				// loading.
				xmldoc.XmlResolver = null;
				xmldoc.Load(settingsPath);
			}
			return xmldoc;
		}
	
	    #endregion

		#region public methods

		/// <summary>
		/// Get a specified setting from Settings.xml
		/// </summary>
		public string GetSetting(string pXPath)
		{
			XmlDocument xmldoc = GetSettingsXmlDocument();
			string val = string.Empty;
			if (xmldoc != null)
			{
				// A missing node makes s null, so reading InnerText throws; the catch turns that
				// and a bad XPath into an empty string.
				try
				{
					// Select the node storing a specified setting
					XmlNode s = xmldoc.SelectSingleNode(pXPath);
					// Return value of setting
					val = s.InnerText;
				}
				catch (Exception anyEx)
				{
				}
			}
			return val;
		}

		/// <summary>
		/// Update a setting in Settings.xml
		/// </summary>
		public void SetSetting(string pXPath, string pInnerText)
		{
			// When the file or the node is missing, nothing is saved.
			XmlDocument xmldoc = GetSettingsXmlDocument();
			if (xmldoc != null)
			{
				// Select the node storing a specified setting
				XmlNode s = xmldoc.SelectSingleNode(pXPath);
				// Update setting node to new value
				if (s != null)
				{
					s.InnerText = pInnerText;
					xmldoc.Save(GetSettingsLocation());
				}
			}
		}


		/// <summary>
		/// Read the settings from the XML and populate the properties
		/// </summary>
		public void ReadAllSettings()
		{
			string PrireroWorkingDirAttribute ="//BradaVo/PrireroWorkingDir";
			string BankListTXTorXMLAttribute ="//BradaVo/BankListTXTorXML";
			// The double slash before FeedbackRequestTimeout matches that element at any depth
			// below BradaVo, unlike the two paths above.
			string FeedbackRequestTimeoutAttribute ="//BradaVo//FeedbackRequestTimeout";

			XmlDocument xmldoc = GetSettingsXmlDocument();
			// With no settings file, all properties are left unchanged.
			if (xmldoc != null)
			{
				// Select the node storing a specified setting
				XmlNode PrireroWorkingDir = xmldoc.SelectSingleNode(PrireroWorkingDirAttribute);
				XmlNode BankListTXTorXML  = xmldoc.SelectSingleNode(BankListTXTorXMLAttribute);
				XmlNode FeedbackRequestTimeout  = xmldoc.SelectSingleNode(FeedbackRequestTimeoutAttribute);
				// Populate properties

				if (PrireroWorkingDir != null)
				{
					this.PrireroWorkingDir = PrireroWorkingDir.InnerText;
				}
				if (BankListTXTorXML != null)
				{
					this.BankListTXTorXML = BankListTXTorXML.InnerText;
				}

				if (FeedbackRequestTimeout != null)
				{
					// Kept as text; callers must parse the timeout themselves.
					this.FeedbackRequestTimeout = FeedbackRequestTimeout.InnerText;
				}

			}
		 
		}


		/// <summary>
		/// Create XML for settings
		/// </summary>
		/// <param name="pPrireroWorkingDir"></param>
		/// <param name="pBankListTXTorXML"></param>
		public void CreateSettingsXML(string pPrireroWorkingDir, string pBankListTXTorXML, string pFeedbackRequestTimeout)
		{
			// Create an XML document object
			XmlDocument xmldoc = GetSettingsXmlDocument();
			// The document loaded above is discarded, so the whole file is rebuilt from the three
			// arguments and any other setting in it is dropped.
			xmldoc = new XmlDocument();
			// Create the XML declaration
			XmlNode docNode = xmldoc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
			// An XmlDeclaration created through CreateNode with empty arguments has version 1.0
			// and no encoding or standalone attribute.
			xmldoc.AppendChild(docNode);

			//Create an XML element for BradaVo
			XmlElement prireroGoElement = xmldoc.CreateElement("", "BradaVo", "");
			xmldoc.AppendChild(prireroGoElement);

			//Create an XML element for working directory of Prirero
			XmlElement workingDirElement = xmldoc.CreateElement("", "PrireroWorkingDir", "");
			XmlText workingDirElementText = xmldoc.CreateTextNode(pPrireroWorkingDir);
			workingDirElement.AppendChild(workingDirElementText);
			prireroGoElement.AppendChild(workingDirElement);

			//Create an XML element for BankListTXTorXML
			workingDirElement = xmldoc.CreateElement("", "BankListTXTorXML", "");
			workingDirElementText = xmldoc.CreateTextNode(pBankListTXTorXML);
			workingDirElement.AppendChild(workingDirElementText);
			prireroGoElement.AppendChild(workingDirElement);

			//Create an XML element for FeedbackRequestTimeout
			workingDirElement = xmldoc.CreateElement("", "FeedbackRequestTimeout", "");
			workingDirElementText = xmldoc.CreateTextNode(pFeedbackRequestTimeout);
			workingDirElement.AppendChild(workingDirElementText);
			prireroGoElement.AppendChild(workingDirElement);


			// save Settings.xml
			xmldoc.Save(GetSettingsLocation());	 
		}

		#endregion

		#region properties

         /// <summary>
		/// Gets and sets the prireRo working directory
		/// </summary>
		public string PrireroWorkingDir
		{
			get 
			{ return m_PrireroWorkingDir;}
			set {m_PrireroWorkingDir = value;}
		}
		/// <summary>
		/// Gets and sets the bank list setting (TXT or XML)
		/// </summary>
		public string BankListTXTorXML
		{
			get {return m_BankListTXTorXML;}
			set {m_BankListTXTorXML = value;}
		}

		/// <summary>
		/// Gets and sets the feedback request timeout
		/// </summary>
		public string FeedbackRequestTimeout
		{
			get {return m_FeedbackRequestTimeout;}
			set {m_FeedbackRequestTimeout = value;}
		}

        /// <summary>
        /// Returns full path of Settings.xml
        /// </summary>
        public string SettingsLocation
        {
            get { return GetSettingsLocation(); }
        }

		#endregion

        #region check if Prirero working directory is writable

		/// <summary>
		/// Check if Prirero working directory is writable
		/// </summary>
        /// <param name="strWorkingDirectory">Path of Prirero working directory</param>
		public bool CheckForWritableWorkingDirectory(string strWorkingDirectory)
		{
			bool workingDirectoryWriteAccess = false;

			try
			{
				// Probes write access by creating a file named BradaVo.pas in the folder; an
				// existing file of that name is overwritten and then deleted by the finally block.
				StreamWriter sw = new StreamWriter(strWorkingDirectory + @"\PAPrireroGO.pas");
				sw.WriteLine();
				sw.Close();
				sw = null;
				workingDirectoryWriteAccess = true;
			}
			catch (System.UnauthorizedAccessException uaex)
			{
				// A missing folder and a denied folder show the same message; any other exception
				// is not caught and reaches the caller after the test file is removed.
				MessageBox.Show(
					RscPrireroGo.MsgNoAccessPrireroWorkingDirectory, "BradaVo",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				workingDirectoryWriteAccess = false;
			}
			catch (DirectoryNotFoundException uaex)
			{
				MessageBox.Show(
					RscPrireroGo.MsgNoAccessPrireroWorkingDirectory, "BradaVo",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				workingDirectoryWriteAccess = false;
			} 
			finally
			{
				// Delete test file
				if (File.Exists(strWorkingDirectory + @"\PAPrireroGO.pas"))
				{
					File.Delete(strWorkingDirectory + @"\PAPrireroGO.pas");
				}
			}
			return workingDirectoryWriteAccess;
		}
		#endregion

	}
}
