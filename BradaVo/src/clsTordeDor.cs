/*
 * Reads and updates an XML configuration file whose path is held in CurrentTordeDorFile, and
 * inspects bank files to find the account and format they belong to. The settings methods reload
 * that file from disk on each call and, when they change it, save it straight back, so no parsed
 * document is kept between calls. Two read methods fill shared state: one builds the list of
 * configured IBANs and a table mapping each to a backup folder, the other lists the configured
 * bank files that exist on disk. GetBackupFolderForBankAccount depends on the first of these
 * having run. GetBankFileInfo sends XML payment files to a forward-only reader that finds the
 * debtor or creditor IBAN, and fixed-width text files to a column check that rebuilds a Belgian
 * IBAN from a 12-digit account number; ReadBankAccountFromCodaFile uses that same conversion.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace BradaVo {
    class clsTordeDor {
        /// <summary>
        /// IBANs with spaces removed, one per IBAN_Number element.
        /// ReadTordeDorFinancialAccountsFromXML clears and refills this instance, and
        /// TordeDorFinAccs hands out the same instance, so a caller's reference sees each refill.
        /// </summary>
        private ArrayList m_TordeDorFinAccs;
        /// <summary>
        /// Paths, as written in the config, of listed bank files that existed at the last
        /// ReadTordeDorNewBankFilesFromXML; the same instance is exposed by TordeDorBankFiles.
        /// </summary>
        private ArrayList m_TordeDorBankFiles;
        /// <summary>
        /// Path of the config XML. Set it before any settings or read method; while it is null,
        /// File.Exists returns false and every method behaves as for a missing file.
        /// </summary>
        private string m_CurrentTordeDorFile;
        private string m_CurrentTordeDorFormat;
        /// <summary>
        /// Null until ReadTordeDorFinancialAccountsFromXML runs; each run replaces it with a new
        /// table instead of clearing the old one.
        /// </summary>
        private DataTable dtFinAccsBackups;
        /// <summary>
        /// Folder name under Backup used by MoveBankXMLToBackupFolder; set from a file name by
        /// GetTordeDorAdminNameFromFileName or directly through the property.
        /// </summary>
        private string m_CurrentAdministration;

        public clsTordeDor() {
            m_TordeDorFinAccs = new ArrayList();
            m_TordeDorBankFiles = new ArrayList();
        }

        private string GetBankingXMLLocation() {
            string strXMLPath = m_CurrentTordeDorFile;
            return strXMLPath;
        }

        /// <summary>
        /// Returns null when the config file doesn't exist, and each caller treats that as nothing
        /// to read or write. Setting XmlResolver to null stops the load from fetching external DTDs
        /// or entities. A malformed file makes Load throw, and that exception reaches the caller.
        /// </summary>
        private XmlDocument GetBankingXmlDocument() {
            XmlDocument xmlConfig = null;
            string strXMLPath = GetBankingXMLLocation();

            if (File.Exists(strXMLPath)) {
                xmlConfig = new XmlDocument();
                xmlConfig.XmlResolver = null;
                xmlConfig.Load(strXMLPath);
            }

            return xmlConfig;
        }

        public string GetSetting(string pXPath) {
            XmlDocument xmlconfig = GetBankingXmlDocument();
            string strValue = string.Empty;
            XmlNode xmlSetting = null;

            if (xmlconfig != null) {
                // Any failure here, including the null node when the XPath matches nothing, is
                // swallowed and leaves the empty string, so a missing setting and an empty one
                // look the same to the caller.
                try {
                    xmlSetting = xmlconfig.SelectSingleNode(pXPath);
                    strValue = xmlSetting.InnerText;
                } catch (Exception) { }
            }
            return strValue;
        }

        /// <summary>
        /// Saves nothing when the XPath matches no node; the change is written back to disk at once.
        /// </summary>
        public void SetSetting(string pXPath, string pInnerText) {
            // Reloading here means the edit starts from the file's current content, and every
            // other part is written back as loaded.
            XmlDocument xmlconfig = GetBankingXmlDocument();

            if (xmlconfig != null) {
                XmlNode xmlSetting = xmlconfig.SelectSingleNode(pXPath);
                if (xmlSetting != null) {
                    xmlSetting.InnerText = pInnerText;
                    xmlconfig.Save(GetBankingXMLLocation());
                }
            }
        }

        public void RemoveNewBankFileFromXMList(string strBankFileName) {
            string strXPath = "//BradaVo/NewBankFiles";

            XmlDocument xmlconfig = GetBankingXmlDocument();
            if (xmlconfig != null) {
                XmlNode xmlNewBankFiles = xmlconfig.SelectSingleNode(strXPath);
                // Matching uses the InnerText of the whole NewBankFile element, which joins the
                // text of all its children; with only a FileName child, that text is the stored
                // file path.
                foreach (XmlNode xmlBankFile in xmlNewBankFiles.ChildNodes) {
                    if (xmlBankFile.Name == "NewBankFile") {
                        if (xmlBankFile.InnerText == strBankFileName) {
                            xmlNewBankFiles.RemoveChild(xmlBankFile);
                        }
                    }
                }
                // Saved even when nothing matched.
                xmlconfig.Save(GetBankingXMLLocation());
            }
        }

        public void ReadTordeDorFinancialAccountsFromXML() {
            string strXPath = "//BradaVo/FinancialAccounts";
            XmlDocument xmlconfig = GetBankingXmlDocument();
            string strIBAN = "";
            string strBackupFolder = "";

            m_TordeDorFinAccs.Clear();

            // A local table is filled and only assigned to the field at the end, so the field
            // keeps its previous table until the read completes.
            DataTable dtFinAccsBackups = new DataTable();
            dtFinAccsBackups.Columns.Add("BankAccount", typeof(String));
            dtFinAccsBackups.Columns.Add("BackupFolder", typeof(String));

            if (xmlconfig != null) {
                XmlNode xmlFinancialAccounts = xmlconfig.SelectSingleNode(strXPath);
                // Children are read in document order, and a BackupFolder row takes the IBAN of
                // the most recent IBAN_Number, which isn't reset between accounts. IBAN_Number
                // must come before BackupFolder inside each account, or the row gets the previous
                // account's IBAN, or an empty one for the first account. Example: IBAN_Number
                // 'BE00 1111 2222 3333' followed by BackupFolder 'D:\b' adds 'BE00111122223333' to
                // the list and the row ('BE00111122223333', 'D:\b').
                foreach (XmlNode xmlFinancialAccount in xmlFinancialAccounts.ChildNodes) {
                    if (xmlFinancialAccount.Name == "FinancialAccount") {
                        foreach (XmlNode xmlFinAccSettings in xmlFinancialAccount.ChildNodes) {
                            if (xmlFinAccSettings.Name == "IBAN_Number") {
                                strIBAN = xmlFinAccSettings.InnerText.Replace(" ", "");
                                m_TordeDorFinAccs.Add(strIBAN);
                            }
                            if (xmlFinAccSettings.Name == "BackupFolder") {
                                strBackupFolder = xmlFinAccSettings.InnerText;
                                dtFinAccsBackups.Rows.Add(new Object[] { strIBAN, strBackupFolder });
                            }
                        }
                    }
                }
            }
            this.dtFinAccsBackups = dtFinAccsBackups;
        }

        public void ReadTordeDorNewBankFilesFromXML() {
            string strXPath = "//BradaVo/NewBankFiles";
            XmlDocument xmlconfig = GetBankingXmlDocument();
            m_TordeDorBankFiles.Clear();
            if (xmlconfig != null) {
                XmlNode xmlNewBankFiles = xmlconfig.SelectSingleNode(strXPath);
                // A missing NewBankFiles section leaves the list empty instead of failing.
                if (xmlNewBankFiles != null)
								{
                    foreach (XmlNode xmlNewBankFile in xmlNewBankFiles.ChildNodes) {
                        if (xmlNewBankFile.Name == "NewBankFile") {
                            foreach (XmlNode xmlAttribute in xmlNewBankFile.ChildNodes) {
                                if (xmlAttribute.Name == "FileName") {
                                    // Paths that no longer exist are left out without notice;
                                    // relative paths are checked against the process's current
                                    // directory.
                                    if (File.Exists(xmlAttribute.InnerText)) {
                                        m_TordeDorBankFiles.Add(xmlAttribute.InnerText);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        public bool GetBankFileInfo(string strBankFileName, out string strBankAccount, out string strBankType) {
            FileInfo cFI = new FileInfo(strBankFileName);
            bool blnBankFileParsed = true;

            // The extension test ignores case, so '.XML' also takes the XML route; every other
            // extension, including none, is treated as a fixed-width text file. Both helpers
            // assign the out values on every path.
            if (cFI.Extension.ToLower() == ".xml") {
                blnBankFileParsed = DetermineXML(strBankFileName, out strBankAccount, out strBankType);
            } else {
                blnBankFileParsed = DetermineTXT(strBankFileName, out strBankAccount, out strBankType);
            }

            cFI = null;
            return blnBankFileParsed;
        }

        private bool DetermineXML(string strBankFileName, out string strBankAccount, out string strBankType) {
            strBankAccount = "";
            // 'DIV' remains the type when no credit transfer or direct debit initiation element
            // follows Document.
            strBankType = "DIV";
            bool blnReturn = false;

            XmlTextReader xmlReader = null;
            try {
                xmlReader = new XmlTextReader(strBankFileName);
                xmlReader.XmlResolver = null;
                while (xmlReader.Read()) {
                    // The reader only moves forward: once Document is found, the inner loop scans
                    // every later element. A helper called from it advances this same reader, so
                    // scanning resumes after the IBAN the helper consumed.
                    if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "Document") {
                        while (xmlReader.Read()) {
                            if (xmlReader.NodeType == XmlNodeType.Element) {
                                // Compared by Name, which includes any namespace prefix, so a
                                // prefixed element wouldn't match. Example:
                                // <Document><CstmrCdtTrfInitn>…<PmtInf>…<DbtrAcct><Id><IBAN>BE…</IBAN>
                                // gives type XMLCT and that IBAN text.
                                if (xmlReader.Name == "pain.001.001.02" || xmlReader.Name == "CstmrCdtTrfInitn") {
                                    strBankType = "XMLCT";
                                    // a credit transfer, get the the debtor account
                                    blnReturn = GetBankAccountFromXMLCT(ref xmlReader, ref strBankAccount);
                                }
                                if (xmlReader.Name == "pain.008.001.01" || xmlReader.Name == "CstmrDrctDbtInitn") {
                                    strBankType = "XMLDD";
                                    // a direct debit, get the creditor account
                                    blnReturn = GetBankAccountFromXMLDD(ref xmlReader, ref strBankAccount);
                                }
                            }
                        }
                    }
                }
            } catch (Exception) {
                // A malformed or unreadable file ends up here; the type may already read XMLCT or
                // XMLDD while the result is false.
                blnReturn = false;
            } finally {
                if (xmlReader != null) {
                    xmlReader.Close();
                }
            }
            return blnReturn;
        }

        private bool GetBankAccountFromXMLCT(ref XmlTextReader xmlReader, ref string strBankAccount) {
            // debtor (for Direct Debit is the creditor
            bool blnReturn = false;
            try {
                while (xmlReader.Read()) {
                    // Each nested loop only looks ahead for its next element and never checks
                    // where the enclosing one ends. The result is the first text node after the
                    // first IBAN start tag, after the first Id, after the first DbtrAcct or Dbtr,
                    // after the first PmtInf. When Dbtr comes first and its Id holds no IBAN, the
                    // search simply continues until an IBAN element appears later, for instance
                    // inside DbtrAcct.
                    if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "PmtInf") {
                        while (xmlReader.Read()) {
                            if (xmlReader.NodeType == XmlNodeType.Element) {
                                if (xmlReader.Name == "DbtrAcct" || xmlReader.Name == "Dbtr") {
                                    while (xmlReader.Read()) {
                                        if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "Id") {
                                            while (xmlReader.Read()) {
                                                if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "IBAN") {
                                                    while (xmlReader.Read()) {
                                                        // Whitespace between tags arrives as Whitespace
                                                        // nodes, not Text, so only real content ends the
                                                        // search.
                                                        if (xmlReader.NodeType == XmlNodeType.Text) {
                                                            strBankAccount = xmlReader.Value;
                                                            blnReturn = true;
                                                            return blnReturn;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            } catch (Exception) {
                blnReturn = false;
            }
            // False when the stream ends before the whole chain has been found.
            return blnReturn;
        }

        private bool GetBankAccountFromXMLDD(ref XmlTextReader xmlReader, ref string strBankAccount) {
            // creditor (for Direct Debit is the debtor
            bool blnReturn = false;
            try {
                while (xmlReader.Read()) {
                    // Mirrors GetBankAccountFromXMLCT but follows the CdtrAcct or Cdtr chain
                    // instead of the debtor chain.
                    if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "PmtInf") {
                        while (xmlReader.Read()) {
                            if (xmlReader.NodeType == XmlNodeType.Element) {
                                if (xmlReader.Name == "CdtrAcct" || xmlReader.Name == "Cdtr") {
                                    while (xmlReader.Read()) {
                                        if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "Id") {
                                            while (xmlReader.Read()) {
                                                if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == "IBAN") {
                                                    while (xmlReader.Read()) {
                                                        if (xmlReader.NodeType == XmlNodeType.Text) {
                                                            strBankAccount = xmlReader.Value;
                                                            blnReturn = true;
                                                            return blnReturn;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            } catch (Exception) {
                blnReturn = false;
            }
            return blnReturn;
        }

        private bool DetermineTXT(string strBankFileName, out string strBankAccount, out string strBankType) {
            /* CIRI FBF, VME: Vërhersementen aan Eigen Orde, 
             * CIRI DOM: Vërhersementen uit naam van derden 
             * CIRI VCE: Votre Compte en Euros.
             */

            string strDisposition = "";
            strBankAccount = "";
            strBankType = "";
            bool bReturn = false;

            try {
                using (StreamReader sr = new StreamReader(strBankFileName)) {
                    strDisposition = sr.ReadLine();

                    // At least 27 characters are required. Each branch reads further columns, and
                    // a line too short for them throws ArgumentOutOfRangeException, which the
                    // catch turns into false; the FBF branch, for example, needs 38 characters for
                    // columns 26 to 37.
                    if (strDisposition.Length > 26) {
                        // The branches are tried in this order, and the single & evaluates every
                        // comparison. The third test only needs '0' in column 0, so it has to stay
                        // after the two stricter tests, whose lines also start with '0'.
                        if (strDisposition.Substring(0, 5) == "00 00" & strDisposition.Substring(14, 2) == "01" & strDisposition.Substring(23, 3) == "000") {
                            // Validerferen Votre Compte in Euros (FBF)
                            strBankType = "CIRI_FBF";
                            strBankAccount = strDisposition.Substring(26, 12);
                            // CalculateBelgiumIban gives an empty string for an account that fails
                            // its check-digit test, and the method still returns true in that
                            // case.
                            strBankAccount = CalculateBelgiumIban(strBankAccount);
                            sr.Close();
                            bReturn = true;
                            return bReturn;
                        } else if (strDisposition.Substring(0, 5) == "00000" & strDisposition.Substring(14, 2) == "02") {
                            // Verhersementen (Domiciliëwring) uit naam van derden (DOM)
                            strBankType = "CIRI_DOM";
                            // DOM: the 12-digit account sits in columns 48 to 59 of the first
                            // line.
                            strBankAccount = strDisposition.Substring(48, 12);
                            strBankAccount = CalculateBelgiumIban(strBankAccount);
                            sr.Close();
                            bReturn = true;
                            return bReturn;
                        } else if (strDisposition.Substring(0, 1) == "0" & strDisposition.Substring(7, 12) == "            " & strDisposition.Substring(22, 2) == "51") {
                            // Verhersementen aan eigen order
                            strBankType = "CIRI_VME";
                            // VME: the account is taken from the second line, columns 59 to 70.
                            strDisposition = sr.ReadLine();
                            strBankAccount = strDisposition.Substring(59, 12);
                            strBankAccount = CalculateBelgiumIban(strBankAccount);
                            sr.Close();
                            bReturn = true;
                            return bReturn;
                        }
                    }
                }
            } catch (Exception) {
                // An empty file makes ReadLine return null and also ends here.
                bReturn = false;
            }
            return bReturn;
        }

        private string CalculateBelgiumIban(string strBankAccount) {
            string strIBAN = "";
            string strValidBankAccount = "";
            // Returns the empty string when the check-digit test fails.
            if (ValidBankAccount(strBankAccount)) {
                strValidBankAccount = strBankAccount.Replace("-", "");
                long lngValidBankAccount;
                // IBAN check digits: the 12 digits followed by 111400 (B=11, E=14, then 00) form
                // an 18-digit number that fits in a long; its remainder mod 97 is r, and the check
                // digits are 98 - r.
                if (Int64.TryParse(strValidBankAccount.Substring(0, 12) + "111400", out lngValidBankAccount)) {
                    long lngCheckCode;
                    long lngDivRes = Math.DivRem(lngValidBankAccount, 97L, out lngCheckCode);
                    // 198 - r always lies between 102 and 198, so its last two digits equal 98 - r
                    // already padded to two digits. Example: '000000009797' gives
                    // 000000009797111400 mod 97 = 44, then 198 - 44 = 154, and the result
                    // 'BE54000000009797'.
                    lngCheckCode = 198 - lngCheckCode;
                    strIBAN = "BE" + Program.Right(lngCheckCode.ToString(), 2) + strValidBankAccount.Substring(0, 12);
                }
            }
            return strIBAN;
        }

        private bool ValidBankAccount(string strBankAccount) {
            // Accepts 3, 7 and 2 digit groups with at most one separator (-, space, . or /)
            // between groups, e.g. '000-0000097-97'; the separators are then stripped from the
            // local copy only.
            Match match = Regex.Match(strBankAccount, @"^(\d{3})[- ./]?(\d{7})[- ./]?(\d{2})$");
            if (match.Success) {
                strBankAccount = strBankAccount.Replace("-", "").Replace(".", "").Replace("/", "").Replace(" ", "");
                long lngCheckValue = 0;
                if (Int64.TryParse(strBankAccount, out lngCheckValue)) {
                    // Rejects an all-zero number.
                    if (lngCheckValue > 0) {
                        // Belgian account check: the first 10 digits mod 97 must equal the last
                        // two digits, where 97 counts as 0 because a remainder is never 97. For
                        // '000-0000097-97', 97 mod 97 = 0 and 97 becomes 0, so it passes. Ten
                        // digits stay below 2^53, so the double arithmetic is exact.
                        double dblFirst10Numbers = Convert.ToDouble(strBankAccount.Substring(0, 10));
                        double dblSecondDigitNr = Convert.ToInt16(strBankAccount.Substring(10));
                        double dblCalcedDigitNrModRes = dblFirst10Numbers % 97;
                        if (dblSecondDigitNr == 97) {
                            dblSecondDigitNr = 0;
                        }
                        if (dblCalcedDigitNrModRes == dblSecondDigitNr) {
                            return true;
                        }
                    }
                }
            }
            return false;
        }


        public bool IsTordeDorFile(string strTordeDorFile) {
            bool blnIsTordeDorFile = false;
            XmlDocument xmlConfig = null;

            // False when the file doesn't exist or Load throws on malformed XML.
            if (File.Exists(strTordeDorFile)) {
                xmlConfig = new XmlDocument();
                xmlConfig.XmlResolver = null;
                try {
                    xmlConfig.Load(strTordeDorFile);
                    string strXPath = "//BradaVo";
                    xmlConfig.SelectSingleNode(strXPath);
                    blnIsTordeDorFile = true;
                } catch {
                    blnIsTordeDorFile = false;
                }
            }
            return blnIsTordeDorFile;
        }

        public void GetTordeDorAdminNameFromFileName(string strTordeDorFile) {
            FileInfo cFI = new FileInfo(strTordeDorFile);
            // The directory is dropped, the name is lowercased and every '.xml' or '.txt' in it is
            // removed. For example, 'D:\in\Admin01.XML' gives 'admin01', and 'a.xml.txt' gives
            // 'a'.
            m_CurrentAdministration = (cFI.Name.ToLower().Replace(".xml", "").Replace(".txt", ""));
            cFI = null;
        }

        public void MoveBankXMLToBackupFolder(string appPath, string strTordeDorXML) {
            FileInfo cFI = new FileInfo(strTordeDorXML);
            // Example: appPath 'C:\App', administration 'admin01' and file 'D:\in\pay.xml' lead to
            // 'C:\App\Backup\admin01\pay.xml'.
            string backupTordeDorDir = appPath + @"\Backup\" + m_CurrentAdministration;
            // Creating a directory that already exists does nothing; failures here aren't caught
            // and reach the caller.
            Directory.CreateDirectory(backupTordeDorDir);
            try {
                // File.Move throws if the target already exists or the source can't be moved. The
                // catch shows the reason and carries on, so the caller is not told the move
                // failed.
                File.Move(strTordeDorXML, backupTordeDorDir + "\\" + cFI.Name);
            } catch (SystemException ex) {
                MessageBox.Show("Backup of " + strTordeDorXML + " to " + backupTordeDorDir + " failed.\n" + ex.Message);
            }
            cFI = null;
        }

        /// <summary>
        /// Returns the first non-empty folder for an exact IBAN match, or "" when there is none.
        /// ReadTordeDorFinancialAccountsFromXML must have run first, or the table is null.
        /// </summary>
        public string GetBackupFolderForBankAccount(string strBankAccount) {
            string strBackupFolder = "";
            foreach (DataRow rowResult in dtFinAccsBackups.Rows) {
                // Compared as-is and case-sensitive against IBANs stored without spaces, so the
                // argument must be passed without spaces too.
                if (rowResult["BankAccount"].ToString() == strBankAccount) {
                    if (rowResult["BackupFolder"].ToString() != "") {
                        strBackupFolder = rowResult["BackupFolder"].ToString();
                        return strBackupFolder;
                    }
                }
            }
            return strBackupFolder;
        }

        public string ReadBankAccountFromCodaFile(string strFilename) {
            string strIBAN = "";
            string strLine = "";
            string strBankSystemCode = "";

            // Returns the empty string when the file doesn't exist.
            if (!File.Exists(strFilename)) {
                return "";
            }

            using (StreamReader sr = new StreamReader(strFilename)) {
                // read first line, may contain something in rec7
                strLine = sr.ReadLine();
                if (strLine.Length >= 127) {
                    if (strLine.Substring(0, 1) == "0") {
                        strLine.Substring(127, 1);
                    }
                }

                // The second line must be a type 1 record of at least 127 characters: column 1
                // holds the account structure code and columns 5 to 41 hold the account field.
                strLine = sr.ReadLine();
                if (strLine.Length >= 127) {
                    if (strLine.Substring(0, 1) == "1") {
                        strBankSystemCode = strLine.Substring(1, 1);
                        strIBAN = strLine.Substring(5, 37);
                        // With code 0 or blank, the field is a Belgian account number ending at
                        // the first space, converted to an IBAN, so the result is empty if its
                        // check digits fail. Code 2 keeps the first 31 characters and code 3 the
                        // first 34, both trimmed; any other code returns the whole 37 characters
                        // unchanged.
                        if (strBankSystemCode == "0" || strBankSystemCode == " ") {
                            strIBAN = strIBAN.Substring(0, strIBAN.IndexOf(" "));
                            strIBAN = CalculateBelgiumIban(strIBAN);
                        } else if (strBankSystemCode == "2") {
                            strIBAN = strIBAN.Substring(0, 31).Trim();
                        } else if (strBankSystemCode == "3") {
                            strIBAN = strIBAN.Substring(0, 34).Trim();
                        }
                    }
                }
                sr.Close();
            }
            return strIBAN;
        }
        /// <summary>
        /// Live list, not a copy: later reads clear and refill this same instance.
        /// </summary>
        public ArrayList TordeDorFinAccs {
            get { return m_TordeDorFinAccs; }
        }

        public ArrayList TordeDorBankFiles {
            get { return m_TordeDorBankFiles; }
        }

        public string CurrentTordeDorFile {
            get { return m_CurrentTordeDorFile; }
            set { m_CurrentTordeDorFile = value; }
        }

        /// <summary>
        /// Null before the first ReadTordeDorFinancialAccountsFromXML, and a new table after each
        /// one, so callers should fetch it again after a read.
        /// </summary>
        public DataTable DTFinAccsBackups {
            get { return dtFinAccsBackups; }
        }

        public string CurrentTordeDorAdministration {
            get { return m_CurrentAdministration; }
            set { m_CurrentAdministration = value; }
        }

        public string CurrentTordeDorFormat {
            get { return m_CurrentTordeDorFormat; }
            set { m_CurrentTordeDorFormat = value; }
        }
    }
}
