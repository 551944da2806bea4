/*
 * Builds request XML files in a working directory for six remote calls (contract info, accounts,
 * upload, upload feedback, available report files and report download) and parses the matching
 * response files into dictionaries, DataTables or lists. WorkingDir must be set before any request
 * is generated, because every request path is built from it. Every response reader first checks
 * that the file exists, which shows a message box when it is missing, then reads statusCode and
 * statusMessage. Content is parsed only when the status is "OK"; otherwise the message is swapped
 * for longer text from the error-message helper. ReadContracts and ReadAccounts keep their results
 * in fields that DictContracts and DictAccounts expose, while the other readers return their
 * results directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Data;

namespace BradaVo
{
    class clsProcessPrirero
    {
        /// <summary>
        /// Folder prefix for every generated request file; each request method appends a backslash
        /// and the file name to it, so it is set through WorkingDir before any request method is
        /// called.
        /// </summary>
        private string m_WorkingDir;
        /// <summary>
        /// Contracts from the last successful ReadContracts, keyed 1, 2, 3… in the order the
        /// contractInfo elements appear; null until the first OK response.
        /// </summary>
        private Dictionary<int, stContractInfo> m_dictContracts;
        /// <summary>
        /// Accounts from the last successful ReadAccounts, keyed from 1 in document order, the same
        /// way as the contracts; null until the first OK response.
        /// </summary>
        private Dictionary<int, stAccountInfo> m_dictAccounts;
        /// <summary>
        /// Turns the short status texts from a response into the longer messages handed back to
        /// callers; the constructor creates it, so every reader can use it.
        /// </summary>
        private clsErrorMsgs clsErrors;

        // Necessary for action (storing if a given action is performed or not
        private bool m_bzSessionInit;
        private bool m_bzAccountInit;
        private bool m_bzContractInit;

        private string m_szConnectedUser;

        #region "Constructer"

        /// <summary>
        /// Only the error-message helper is created here; the working folder and both dictionaries
        /// stay null until WorkingDir is set or a read succeeds.
        /// </summary>
        public clsProcessPrirero()
        {
            clsErrors = new clsErrorMsgs();
        }

        #endregion


        #region "Methods to generate the necessary request"

        //Method to GENERATE REQUEST XML
        //Get the contracts XML request
        public bool GetContractInfoRequest(out string strRequestFile)
        {
            // The path is the working folder, a backslash, a fixed prefix, the request id and
            // ".xml", so a folder D gives D\getContractInfoRequest_<id>.xml; an existing file of
            // that name is overwritten.
            strRequestFile = m_WorkingDir + "\\getContractInfoRequest_" + this.GetClientRequestId() + ".xml";
            // Encoding.UTF8 writes a byte-order mark at the start of the file, and the writer
            // holds the file open until Close below.
            XmlTextWriter textWriter = new XmlTextWriter(strRequestFile, Encoding.UTF8);

            textWriter.Formatting = Formatting.Indented;
            textWriter.WriteStartDocument();
            // The tns and other prefixes are declared by the xmlns attributes written right after
            // the start tag. The child elements carry no prefix and no default namespace is
            // declared, so they sit in no namespace; the response readers rely on the same layout
            // when they query unprefixed children.
            textWriter.WriteStartElement("tns:getContractInfoRequest");
            textWriter.WriteAttributeString("xmlns:tns", "http://www.prirero.be/cis/contract_info");
            textWriter.WriteAttributeString("xmlns:envelop", "http://www.prirero.be/cis/envelop");
            textWriter.WriteAttributeString("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
            textWriter.WriteAttributeString("xsi:schemaLocation", "http://www.prirero.be/cis/contract_info cis_contract_info.xsd");
            // The envelope fields are serviceVersion, applicationId and clientRequestId, written
            // in that order as the first children of the root in every request built here.
            textWriter.WriteElementString("serviceVersion", "1");
            textWriter.WriteElementString("applicationId", "YOUR-APPLICATION-ID");
            textWriter.WriteElementString("clientRequestId", GetClientRequestId());
            // Closes the root element; WriteEndDocument then ends the document, and Close flushes
            // the text and releases the file so it can be sent on.
            textWriter.WriteEndElement();
            textWriter.WriteEndDocument();
            textWriter.Close();

            // Returns true on every path that gets this far; an I/O or writer error throws an
            // exception rather than returning false.
            return true;
        }

        //Get the accounts XML request
        public bool GetAccountsRequest(out string strRequestFile)
        {
            // Same layout as the contract request, with the accounts namespace and schema location
            // and a getAccountsRequest_ file prefix.
            strRequestFile = m_WorkingDir + "\\getAccountsRequest_" + GetClientRequestId() + ".xml";
            XmlTextWriter textWriter = new XmlTextWriter(strRequestFile, Encoding.UTF8);

            textWriter.Formatting = Formatting.Indented;
            textWriter.WriteStartDocument();
            textWriter.WriteStartElement("tns:getAccountsRequest");
            textWriter.WriteAttributeString("xmlns:tns", "http://www.prirero.be/cis/accounts");
            textWriter.WriteAttributeString("xmlns:envelop", "http://www.prirero.be/cis/envelop");
            textWriter.WriteAttributeString("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
            textWriter.WriteAttributeString("xsi:schemaLocation", "http://www.prirero.be/cis/accounts cis_accounts.xsd");
            textWriter.WriteElementString("serviceVersion", "1");
            textWriter.WriteElementString("applicationId", "YOUR-APPLICATION-ID");
            textWriter.WriteElementString("clientRequestId", GetClientRequestId());
            textWriter.WriteEndElement();
            textWriter.WriteEndDocument();
            textWriter.Close();

            return true;
        }

        //Get the upload XML request
        public bool GetUploadRequest(out string strRequestFile, stFileForUpload stFileInfo)
        {
            // Every field of stFileInfo is written verbatim, so the caller has to fill all of
            // them, including the hash, before this call.
            strRequestFile = m_WorkingDir + "\\getUploadRequest_" + GetClientRequestId() + ".xml";
            XmlTextWriter textWriter = new XmlTextWriter(strRequestFile, Encoding.UTF8);

            textWriter.Formatting = Formatting.Indented;
            textWriter.WriteStartDocument();
            textWriter.WriteStartElement("tns:uploadRequest");
            textWriter.WriteAttributeString("xmlns:tns", "http://www.prirero.be/cis/upload");
            textWriter.WriteAttributeString("xmlns:envelop", "http://www.prirero.be/cis/envelop");
            textWriter.WriteAttributeString("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
            textWriter.WriteAttributeString("xsi:schemaLocation", "http://www.prirero.be/cis/upload cis_upload.xsd");
            textWriter.WriteElementString("serviceVersion", "1");
            textWriter.WriteElementString("applicationId", "YOUR-APPLICATION-ID");
            textWriter.WriteElementString("clientRequestId", GetClientRequestId());
            // The feedback address and locale come before knownFile, and the element order here
            // follows the order the document is built in.
            textWriter.WriteElementString("feedBackAddress", stFileInfo.Stu_FeedBackAddress);
            textWriter.WriteElementString("locale", stFileInfo.Stu_Locale);
            // The nesting is knownFile containing the user and contract ids and fileProperties,
            // and fileProperties containing controlInfo, which holds the hash.
            textWriter.WriteStartElement("knownFile");
            textWriter.WriteElementString("ebankingUserId", stFileInfo.Stu_EbankingUserId);
            textWriter.WriteElementString("ebankingContractId", stFileInfo.Stu_EbankingContractId);
            textWriter.WriteStartElement("fileProperties");
            textWriter.WriteElementString("localFileName", stFileInfo.Stu_LocalFileName);
            textWriter.WriteElementString("fileFormat", stFileInfo.Stu_FileFormat);
            textWriter.WriteElementString("reference", stFileInfo.Stu_Reference);
            // The test flag is always written as the constant "P", whatever the file info holds.
            textWriter.WriteElementString("testFlag", "P");
            textWriter.WriteStartElement("controlInfo");
            // The algorithm is declared as SHA1; GetHashValue produces a Base64 SHA-1 string of
            // exactly that kind for a file.
            textWriter.WriteElementString("hashAlgo", "SHA1");
            textWriter.WriteElementString("hashValue", stFileInfo.Stu_HashValue);
            // These four WriteEndElement calls close, in order, controlInfo, fileProperties,
            // knownFile and the root element.
            textWriter.WriteEndElement();
            textWriter.WriteEndElement();
            textWriter.WriteEndElement();
            textWriter.WriteEndElement();
            textWriter.WriteEndDocument();
            textWriter.Close();

            return true;
        }

        //Get to file feedback of an upload file
        public bool GetUploadFeedbackRequest(out string strRequestFile, DataRow dtRow, string strCurrentContractId, string strCurrentUserId)
        {
            // dtRow must have a FileId column; its value, turned into a string, becomes the single
            // bankingFileId that is asked about.
            strRequestFile = m_WorkingDir + "\\getUploadFeedBackRequest_" + GetClientRequestId() + ".xml";
            XmlTextWriter textWriter = new XmlTextWriter(strRequestFile, Encoding.UTF8);

            textWriter.Formatting = Formatting.Indented;
            textWriter.WriteStartDocument();
            textWriter.WriteStartElement("tns:uploadFeedBackRequest");
            textWriter.WriteAttributeString("xmlns:tns", "http://www.prirero.be/cis/upload_feedback");
            textWriter.WriteAttributeString("xmlns:envelop", "http://www.prirero.be/cis/envelop");
            textWriter.WriteAttributeString("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
            // This schema location lists two namespace and schema pairs separated by spaces: the
            // feedback schema and the envelope schema at a relative path.
            textWriter.WriteAttributeString("xsi:schemaLocation", "http://www.prirero.be/cis/upload_feedback cis_upload_feedback.xsd http://www.prirero.be/cis/envelop ../envelop/cis_envelop.xsd");
            textWriter.WriteElementString("serviceVersion", "1");
            textWriter.WriteElementString("applicationId", "YOUR-APPLICATION-ID");
            textWriter.WriteElementString("clientRequestId", GetClientRequestId());
            // The locale for translated exceptions is fixed to "en:US" here and is not taken from
            // the caller.
            textWriter.WriteElementString("translateExceptionsLocale", "en:US");
            textWriter.WriteElementString("ebankingUserId", strCurrentUserId);
            textWriter.WriteElementString("ebankingContractId", strCurrentContractId);
            textWriter.WriteStartElement("bankingFileIds");
            textWriter.WriteElementString("bankingFileId", dtRow["FileId"].ToString());
            textWriter.WriteEndElement();
            // All three options are written as the literal "False", so summaries,
            // detailed-feedback checks and availability checks are not requested.
            textWriter.WriteElementString("includeSummaries", "False");
            textWriter.WriteElementString("checkAvailabilityOfDetailedFeedback", "False");
            textWriter.WriteElementString("checkAvailabilityOfIsanots", "False");
            textWriter.WriteEndElement();
            textWriter.WriteEndDocument();
            textWriter.Close();

            return true;
        }

        /// <summary>
        /// Asks to download one report file, identified by Std_FileId and scoped to the given
        /// e-banking user and contract. Unlike the earlier requests, this file name has no
        /// underscore before the request id.
        /// </summary>
        public bool GetDownloadReportFilesRequest(out string strRequestFile, stFileForDownload stFileDLRow)
        {
            strRequestFile = m_WorkingDir + "\\downloadReportFilesRequest" + this.GetClientRequestId() + ".xml";
            XmlTextWriter textWriter = new XmlTextWriter(strRequestFile, Encoding.UTF8);
            textWriter.Formatting = Formatting.Indented;
            textWriter.WriteStartDocument();
            textWriter.WriteStartElement("tns:downloadReportFilesRequest");
            textWriter.WriteAttributeString("xmlns:tns", "http://www.prirero.be/cis/download");
            textWriter.WriteAttributeString("xmlns:envelop", "http://www.prirero.be/cis/envelop");
            textWriter.WriteAttributeString("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
            textWriter.WriteAttributeString("xsi:schemaLocation", "http://www.prirero.be/cis/download cis_download.xsd");
            textWriter.WriteElementString("serviceVersion", "1");
            textWriter.WriteElementString("applicationId", "YOUR-APPLICATION-ID");
            textWriter.WriteElementString("clientRequestId", GetClientRequestId());
            textWriter.WriteElementString("ebankingUserId", stFileDLRow.Std_EbankingUserId);
            textWriter.WriteElementString("ebankingContractId", stFileDLRow.Std_EbankingContractId);
            textWriter.WriteStartElement("fileIds");
            textWriter.WriteElementString("fileId", stFileDLRow.Std_FileId);
            textWriter.WriteEndElement();
            textWriter.WriteEndElement();
            textWriter.WriteEndDocument();
            textWriter.Close();
            return true;
        }
        /// <summary>
        /// Lists the report files available for one user and contract in a date range. The from and
        /// to values are written as the strings the caller supplies, so the caller is responsible
        /// for their format.
        /// </summary>
        public bool GetAvailableReportFilesRequest(out string strRequestFile, stContractAndBankingId stCBRow)
        {
            strRequestFile = m_WorkingDir + "\\getAvailableReportFilesRequest" + this.GetClientRequestId() + ".xml";
            XmlTextWriter textWriter = new XmlTextWriter(strRequestFile, Encoding.UTF8);
            textWriter.Formatting = Formatting.Indented;
            textWriter.WriteStartDocument();
            textWriter.WriteStartElement("tns:getAvailableReportFilesRequest");
            textWriter.WriteAttributeString("xmlns:tns", "http://www.prirero.be/cis/download");
            textWriter.WriteAttributeString("xmlns:envelop", "http://www.prirero.be/cis/envelop");
            textWriter.WriteAttributeString("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
            textWriter.WriteAttributeString("xsi:schemaLocation", "http://www.prirero.be/cis/download cis_download.xsd");
            textWriter.WriteElementString("serviceVersion", "1");
            textWriter.WriteElementString("applicationId", "YOUR-APPLICATION-ID");
            textWriter.WriteElementString("clientRequestId", GetClientRequestId());
            textWriter.WriteElementString("ebankingUserId", stCBRow.Scb_EbankingUserId);
            textWriter.WriteElementString("ebankingContractId", stCBRow.Scb_EbankingContractId);

            textWriter.WriteStartElement("dateRange");
            textWriter.WriteElementString("from", stCBRow.Scb_FromDate);
            textWriter.WriteElementString("to", stCBRow.Scb_ToDate);
            textWriter.WriteEndElement();

            // The file format filter is always "CODA"; only the status filter comes from the
            // caller.
            textWriter.WriteElementString("fileFormat", "CODA");
            textWriter.WriteElementString("status", stCBRow.Scb_Status);
            textWriter.WriteEndElement();
            textWriter.WriteEndDocument();
            textWriter.Close();
            return true;
        }
        #endregion

        #region "ClientRequestId"
        /// <summary>
        /// Builds the id by concatenating zero-padded year, month, day, hour, minute, second and
        /// millisecond. For example, hour 9 becomes "09" and millisecond 7 becomes "07", but
        /// millisecond 123 stays "123", because it is padded to only two digits. The result is
        /// therefore 16 or 17 characters long. Two calls within the same millisecond return the
        /// same id.
        /// </summary>
        private string GetClientRequestId()
        {
            string strClientRequestID = "";
            string strYear, strMonth, strDay, strHour, strMinute, strSec, strMsec;

            // Year
            strYear = DateTime.Today.Year.ToString().PadLeft(4, '0');
            // Month
            strMonth = DateTime.Today.Month.ToString().PadLeft(2, '0');
            // Day
            strDay = DateTime.Today.Day.ToString().PadLeft(2, '0');
            // Hour
            strHour = DateTime.Now.Hour.ToString().PadLeft(2, '0');
            // Minute
            strMinute = DateTime.Now.Minute.ToString().PadLeft(2, '0');
            // Second
            strSec = DateTime.Now.Second.ToString().PadLeft(2, '0');
            // Millisecond
            strMsec = DateTime.Now.Millisecond.ToString().PadLeft(2, '0');
            // Forming the CliendRequestID
            strClientRequestID = strYear + strMonth + strDay + strHour + strMinute + strSec + strMsec;
            return strClientRequestID;
        }
        #endregion

        #region "Methods to read the responses"
        /// <summary>
        /// Returns false only when the response file is missing; in that case both out values are
        /// empty and a message box has already been shown. Otherwise it returns true even when the
        /// status is not OK, so callers decide success from statusCode.
        /// </summary>
        public bool ReadContracts(string xmlFileName, out string statusCode, out string statusMessage)
        {
            bool bz = true;
            if (!ResponseXMLFileExists(xmlFileName))
            {
                statusCode = string.Empty;
                statusMessage = string.Empty;
                bz = false;
                return false;
            }

            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, any external DTD or entity that the response file refers to is not
            // fetched while it loads.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(xmlFileName);

            XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlDoc.NameTable);
            // The ns2 prefix belongs to this query only; XPath matches on the namespace URI, so
            // the response file may use any prefix for that namespace.
            nsmgr.AddNamespace("ns2", "http://www.prirero.be/cis/contract_info");
            // The root is searched for anywhere in the document, while statusCode and the other
            // children are unprefixed and must be in no namespace. The statusCode, statusMessage
            // and uniqueRequestId elements have to be present: if one is missing, SelectSingleNode
            // returns null and reading InnerText throws.
            XmlNode staCode = xmlDoc.SelectSingleNode("//ns2:getContractInfoResponse/statusCode", nsmgr);
            XmlNode staMessage = xmlDoc.SelectSingleNode("//ns2:getContractInfoResponse/statusMessage", nsmgr);
            XmlNode uniqReq = xmlDoc.SelectSingleNode("//ns2:getContractInfoResponse/uniqueRequestId", nsmgr);
            statusCode = staCode.InnerText;
            statusMessage = staMessage.InnerText;

            // if status code == 'OK', we will process the contract info file
            if (statusCode == "OK")
            {
                XmlNode contractInfos = xmlDoc.SelectSingleNode("//ns2:getContractInfoResponse/contracts", nsmgr);

                // A new dictionary is made on each OK response, so contracts from an earlier call
                // are dropped; a response that is not OK leaves the previous dictionary in place.
                m_dictContracts = new Dictionary<int, stContractInfo>();
                m_dictContracts.Clear();

                stContractInfo stContract;
                // The contracts element must exist when the status is OK, and only its
                // contractInfo children become entries.
                foreach (XmlNode node in contractInfos.ChildNodes)
                {
                    if (node.Name == "contractInfo")
                    {
                        stContract = new stContractInfo();

                        // The PKI user is the text of uniqueRequestId before its first dot, so
                        // "abc.42" gives "abc". A value with no dot makes IndexOf return -1, and
                        // Substring then throws ArgumentOutOfRangeException.
                        stContract.Sc_PKIUser = uniqReq.InnerText.Substring(0, uniqReq.InnerText.IndexOf("."));

                        foreach (XmlNode child in node.ChildNodes) // iterate over every child node.
                        {
                            switch (child.Name)
                            {
                                case "ebankingUserId":
                                    stContract.Sc_EbankingUserId = child.InnerText;
                                    break;

                                case "ebankingContractId":
                                    stContract.Sc_EbankingContractId = child.InnerText;
                                    break;

                                case "legalEntityName":
                                    stContract.Sc_LegalEntityName = child.InnerText;
                                    break;

                                case "bankId":
                                    stContract.Sc_BankId = child.InnerText;
                                    break;

                                case "bankName":
                                    stContract.Sc_BankName = child.InnerText;
                                    break;

                                case "accountBased":
                                    // Convert.ToBoolean parses "true" or "false" in any case; any
                                    // other text, such as "1", throws FormatException.
                                    stContract.Sc_AccountBased = Convert.ToBoolean(child.InnerText);
                                    break;

                                case "adminId":
                                    stContract.Sc_AdminId = child.InnerText;
                                    break;

                                case "allowedActionsList":
                                    // The allowed actions are stored as a flat DataTable with one
                                    // row per action property.
                                    stContract.Sc_AllowedActionsList = ReadContractAllowedActionList(child);
                                    break;

                                default:
                                    break;
                            }
                        }
                        // Count + 1 numbers the contracts 1, 2, 3 in document order, so keys never
                        // collide within one read.
                        m_dictContracts.Add(m_dictContracts.Count + 1, stContract);
                    }
                }

                #region "ERROR"
            }
            else
            {
                // When the status is not OK, the message is replaced by its longer form and the
                // content of the response is not parsed.
                statusMessage = clsErrors.LongStatusMessage(statusMessage);
            }
            #endregion

            return bz;
        }

        #region "ContractInfo Related Methods"

        /// <summary>
        /// Flattens every action into one row per property: ActionName, key and value. An action
        /// named upload with two properties yields two rows, both named upload, and an action with
        /// no properties yields none. The name is not reset between actions, so a properties
        /// element must come after its name; otherwise it takes the previous action's name.
        /// </summary>
        private DataTable ReadContractAllowedActionList(XmlNode allowedActionListNode)
        {
            DataTable dtAllowedActionList = new DataTable();
            string szActionName = "";
            dtAllowedActionList.Columns.Add("ActionName");
            dtAllowedActionList.Columns.Add("ActionPropertyKey");
            dtAllowedActionList.Columns.Add("ActionPropertyValue");

            foreach (XmlNode node in allowedActionListNode)
            {
                if (node.Name == "action")
                {
                    foreach (XmlNode child in node) // iterate over every child node
                    {
                        if (child.Name == "name")
                        {
                            szActionName = child.InnerText;
                        }
                        if (child.Name == "properties")
                        {
                            DataTable dtActionProperties = ReadActionProperties(child);

                            foreach (DataRow row in dtActionProperties.Rows)
                            {
                                dtAllowedActionList.Rows.Add(szActionName, row["PropertyKey"], row["PropertyValue"]);
                            }
                        }
                    }
                }
            }
            return dtAllowedActionList;
        }

        /// <summary>
        /// Builds one row for each value element, using the most recent key. The key must come
        /// before its value inside a property, a key with no value adds no row, and a value with no
        /// key of its own reuses the previous key, or "" if there was none.
        /// </summary>
        private DataTable ReadActionProperties(XmlNode PropertiesNode)
        {
            DataTable dtActionProperties = new DataTable();
            dtActionProperties.Columns.Add("PropertyKey");
            dtActionProperties.Columns.Add("PropertyValue");
            string strPropertyKey = "";
            string strPropertyValue = "";

            foreach (XmlNode node in PropertiesNode)
            {
                if (node.Name == "property")
                {
                    foreach (XmlNode child in node)
                    {
                        if (child.Name == "key")
                        {
                            strPropertyKey = child.InnerText;
                        }
                        if (child.Name == "value")
                        {
                            strPropertyValue = child.InnerText;
                            dtActionProperties.Rows.Add(strPropertyKey, strPropertyValue);
                        }
                    }
                }
            }
            return dtActionProperties;
        }
        #endregion

        #region "ContractInfo Properties"
        /// <summary>
        /// Null until a ReadContracts call gets an OK response; it returns the live dictionary, not
        /// a copy.
        /// </summary>
        public Dictionary<int, stContractInfo> DictContracts
        {
            get { return m_dictContracts; }
        }
        #endregion

        #region "Read AccountsXML"
        /// <summary>
        /// Follows the same pattern as ReadContracts: false only for a missing file, true
        /// otherwise, and statusCode tells whether the accounts were parsed.
        /// </summary>
        public bool ReadAccounts(string xmlFileName, out string statusCode, out string statusMessage)
        {
            bool bz = true;
            if (!ResponseXMLFileExists(xmlFileName))
            {
                statusCode = string.Empty;
                statusMessage = string.Empty;
                bz = false;
                return false;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(xmlFileName);

            XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlDoc.NameTable);
            nsmgr.AddNamespace("ns2", "http://www.prirero.be/cis/accounts");
            XmlNode staCode = xmlDoc.SelectSingleNode("//ns2:getAccountsResponse/statusCode", nsmgr);
            XmlNode staMessage = xmlDoc.SelectSingleNode("//ns2:getAccountsResponse/statusMessage", nsmgr);
            XmlNode uniqReq = xmlDoc.SelectSingleNode("//ns2:getAccountsResponse/uniqueRequestId", nsmgr);
            statusCode = staCode.InnerText;
            statusMessage = staMessage.InnerText;

            // if status code == 'OK', we will process the account file
            if (statusCode == "OK")
            {
                XmlNode accounts = xmlDoc.SelectSingleNode("//ns2:getAccountsResponse/accounts", nsmgr);
                m_dictAccounts = new Dictionary<int, stAccountInfo>();

                stAccountInfo stAccount;
                foreach (XmlNode node in accounts.ChildNodes)
                {
                    if (node.Name == "account")
                    {
                        stAccount = new stAccountInfo();

                        // Same rule as for contracts: the text before the first dot of
                        // uniqueRequestId, and an exception if there is no dot.
                        stAccount.Sa_PKIUser = uniqReq.InnerText.Substring(0, uniqReq.InnerText.IndexOf("."));

                        foreach (XmlNode child in node.ChildNodes) // iterate over every child node.
                        {
                            switch (child.Name)
                            {
                                case "alias":
                                    stAccount.Sa_Alias = child.InnerText;
                                    break;

                                case "country":
                                    stAccount.Sa_Country = child.InnerText;
                                    break;

                                case "explicitAllowedCurrencies":
                                    // Currencies come back as an ArrayList of strings in document
                                    // order.
                                    stAccount.Sa_Currencies = ReadAccountCurrencies(child);
                                    break;

                                case "accountHolderName":
                                    stAccount.Sa_AccountHolderName = child.InnerText;
                                    break;

                                case "ebankingContractId":
                                    stAccount.Sa_EbankingContractId = child.InnerText;
                                    break;

                                case "bankId":
                                    stAccount.Sa_BankId = child.InnerText;
                                    break;

                                case "bankName":
                                    stAccount.Sa_BankName = child.InnerText;
                                    break;

                                case "bankProtocolNumber":
                                    stAccount.Sa_BankProtocolNumber = child.InnerText;
                                    break;

                                case "representations":
                                    stAccount.Sa_Representations = ReadAccountRepresentations(child);
                                    break;

                                default:
                                    break;
                            }
                        }
                        // Keys run from 1 in the order the account elements appear; a new read
                        // replaces the whole dictionary only on an OK response.
                        m_dictAccounts.Add(m_dictAccounts.Count + 1, stAccount);
                    }
                }
            }
            else
            {
                statusMessage = clsErrors.LongStatusMessage(statusMessage);
            }
            return bz;
        }

        /// <summary>
        /// Collects the text of each currency child in order and ignores other children; with no
        /// currency elements, the list is empty, not null.
        /// </summary>
        private ArrayList ReadAccountCurrencies(XmlNode currenciesNode)
        {
            ArrayList alCurrencies = new ArrayList();
            foreach (XmlNode node in currenciesNode)
            {
                if (node.Name == "currency")
                {
                    alCurrencies.Add(node.InnerText);
                }
            }

            return alCurrencies;
        }
        #endregion

        #region "AccountsRelated Methods"

        /// <summary>
        /// Adds one row for each forDisplay or other child, and the Representation column records
        /// which of the two it was. Account and type are reset for each node, so a node that lacks
        /// one of them stores "" in that column rather than the previous node's value.
        /// </summary>
        private DataTable ReadAccountRepresentations(XmlNode representationsNode)
        {
            string szAccount = "";
            string szAccountType = "";
            string szAccountTypeSource = "";
            DataTable dtRepresentation = new DataTable();
            dtRepresentation.Columns.Add("Account");
            dtRepresentation.Columns.Add("AccountType");
            dtRepresentation.Columns.Add("Representation");

            foreach (XmlNode node in representationsNode.ChildNodes)
            {
                // The non-short-circuit | evaluates both comparisons, which gives the same result
                // here as ||.
                if (node.Name == "forDisplay" | node.Name == "other")
                {
                    szAccount = "";
                    szAccountType = "";
                    szAccountTypeSource = node.Name;
                    foreach (XmlNode child in node.ChildNodes)
                    {
                        switch (child.Name)
                        {
                            case "account":
                                szAccount = child.InnerText;
                                break;
                            case "accountType":
                                szAccountType = child.InnerText;
                                break;
                        }
                    }
                    dtRepresentation.Rows.Add(szAccount, szAccountType, szAccountTypeSource);
                }
            }

            return dtRepresentation;
        }
        #endregion

        #region "Accounts Properties"
        /// <summary>
        /// Null until a ReadAccounts call gets an OK response.
        /// </summary>
        public Dictionary<int, stAccountInfo> DictAccounts
        {
            get { return m_dictAccounts; }
        }
        #endregion

        #region "Read UploadXML Response"
        /// <summary>
        /// Returns the bankingFileId values from an OK response. The list is empty when the file is
        /// missing or the status is not OK, so callers tell those cases apart by statusCode, which
        /// is empty when the file is missing.
        /// </summary>
        public ArrayList ReadUploadResponse(string xmlFileName, out string statusCode, out string statusMessage)
        {
            ArrayList alResults = new ArrayList();
            alResults.Clear();
            if (!ResponseXMLFileExists(xmlFileName))
            {
                statusCode = string.Empty;
                statusMessage = string.Empty;
                return alResults;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(xmlFileName);

            XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlDoc.NameTable);
            nsmgr.AddNamespace("ns2", "http://www.prirero.be/cis/upload");
            XmlNode staCode = xmlDoc.SelectSingleNode("//ns2:uploadResponse/statusCode", nsmgr);
            XmlNode staMessage = xmlDoc.SelectSingleNode("//ns2:uploadResponse/statusMessage", nsmgr);
            statusCode = staCode.InnerText;
            statusMessage = staMessage.InnerText;

            // if status code == 'OK', we will process the upload file
            if (statusCode == "OK")
            {
                // Only direct children of the root named bankingFileId are collected, in document
                // order.
                XmlNode bankingFileId = xmlDoc.SelectSingleNode("//ns2:uploadResponse", nsmgr);
                foreach (XmlNode child in bankingFileId.ChildNodes)
                {
                    if (child.Name == "bankingFileId")
                    {
                        alResults.Add(child.InnerText);
                    }
                }
            }
            else
            {
                // Upload errors are expanded through LongFileStatus rather than LongStatusMessage,
                // which the other readers use.
                statusMessage = clsErrors.LongFileStatus(statusMessage);
            }

            return alResults;
        }
        #endregion

        #region "Read UploadFeedBack Response"
        /// <summary>
        /// Returns null when the file is missing, when the status is not OK, or when the feedback
        /// holds no bankingFileFeedback element, so callers check for null before using the table.
        /// </summary>
        public DataTable ReadUploadFeedBackResponse(string xmlFileName, out string statusCode, out string statusMessage)
        {
            DataTable dtBankingFeedBack = null;
            if (!ResponseXMLFileExists(xmlFileName))
            {
                statusCode = string.Empty;
                statusMessage = string.Empty;
                return dtBankingFeedBack;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(xmlFileName);

            XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlDoc.NameTable);
            nsmgr.AddNamespace("ns2", "http://www.prirero.be/cis/upload_feedback");
            XmlNode staCode = xmlDoc.SelectSingleNode("//ns2:uploadFeedBackResponse/statusCode", nsmgr);
            XmlNode staMessage = xmlDoc.SelectSingleNode("//ns2:uploadFeedBackResponse/statusMessage", nsmgr);
            statusCode = staCode.InnerText;
            statusMessage = staMessage.InnerText;

            // if status code == 'OK', we will process the upload feedback file
            if (statusCode == "OK")
            {
                XmlNode feedbackNode = xmlDoc.SelectSingleNode("//ns2:uploadFeedBackResponse/feedback", nsmgr);
                dtBankingFeedBack = ReadFeedBack(feedbackNode);
            }
            else
            {
                statusMessage = clsErrors.LongStatusMessage(statusMessage);
            }
            return dtBankingFeedBack;
        }

        #region "Upload feedback related Methods"

        /// <summary>
        /// Each bankingFileFeedback element replaces the previous result, so when there are
        /// several, only the table for the last one is returned.
        /// </summary>
        private DataTable ReadFeedBack(XmlNode nodeFeedback)
        {
            DataTable dtBankingFileFeedback = null;
            foreach (XmlNode node in nodeFeedback)
            {
                if (node.Name == "bankingFileFeedback")
                {
                    dtBankingFileFeedback = ReadBankingFileFeedback(node);
                }
            }
            return dtBankingFileFeedback;
        }

        /// <summary>
        /// Produces one row per banking file in the list, each repeating the outer bankingFileId
        /// and hashCode. If an outer id F1 with hash H covers two bank files, the result is two
        /// rows, (F1, H, B1, status) and (F1, H, B2, status). The id and hash are copied only if
        /// they come before bankingFileList inside the element.
        /// </summary>
        private DataTable ReadBankingFileFeedback(XmlNode nodeBankingFileFeedback)
        {

            string strBankingFileId = "";
            string strHashCode = "";
            DataTable dtBankingFileList = null;
            DataTable dtBankingFileFeedback = new DataTable();
            dtBankingFileFeedback.Columns.Add("BankingFileId");
            dtBankingFileFeedback.Columns.Add("HashCode");
            dtBankingFileFeedback.Columns.Add("BankFileId");
            dtBankingFileFeedback.Columns.Add("Status");

            foreach (XmlNode child in nodeBankingFileFeedback)
            {
                if (child.Name == "bankingFileId")
                {
                    strBankingFileId = child.InnerText;
                }
                if (child.Name == "hashCode")
                {
                    strHashCode = child.InnerText;
                }
                if (child.Name == "bankingFileList")
                {
                    dtBankingFileList = ReadBankingFileList(child, strBankingFileId, strHashCode);
                    foreach (DataRow row in dtBankingFileList.Rows)
                    {
                        dtBankingFileFeedback.Rows.Add(strBankingFileId, strHashCode, row["BankFileId"], row["Status"]);
                    }
                }
            }
            return dtBankingFileFeedback;
        }

        /// <summary>
        /// Produces one row per bankingFile child, holding its id and status, in document order.
        /// </summary>
        private DataTable ReadBankingFileList(XmlNode nodeBankingFileList, string strBankingFileId, string strHashCode)
        {
            DataTable dtBankingFileList = new DataTable();
            dtBankingFileList.Columns.Add("BankFileId");
            dtBankingFileList.Columns.Add("Status");
            string strBankFileId, strStatus;

            foreach (XmlNode node in nodeBankingFileList)
            {
                if (node.Name == "bankingFile")
                {
                    strBankFileId = "";
                    strStatus = "";
                    ReadBankingFile(node, out strBankFileId, out strStatus);
                    dtBankingFileList.Rows.Add(strBankFileId, strStatus);
                }
            }
            return dtBankingFileList;
        }

        /// <summary>
        /// Both out values start as ""; a missing child leaves "", and a repeated child keeps the
        /// last value.
        /// </summary>
        private void ReadBankingFile(XmlNode nodeBankingFile, out string strBankFileId, out string strStatus)
        {
            strBankFileId = "";
            strStatus = "";
            foreach (XmlNode child in nodeBankingFile)
            {
                if (child.Name == "bankingFileId")
                {
                    strBankFileId = child.InnerText;
                }
                if (child.Name == "status")
                {
                    strStatus = child.InnerText;
                }
            }
        }
        #endregion

        #endregion

        #region "Read GetAvailableReportResponse"
        /// <summary>
        /// Appends rows to the caller's table and returns that same table. dtPrireroDL must already
        /// have the columns FileId, FileName, FileSize, FileFormat, ReceptionDate, BankId,
        /// Reference, DownloadStatus, Selected, ContractId and UserId; otherwise setting a column
        /// throws ArgumentException.
        /// </summary>
        public DataTable ReadAvailableReportFilesResponse(string strReponseFile, stContractAndBankingId stCBRow, ref DataTable dtPrireroDL, out string statusCode, out string statusMessage)
        {
            // The row currently being filled; a new one is created for each file element.
            DataRow Tablerow = null;
            if (!ResponseXMLFileExists(strReponseFile))
            {
                statusCode = string.Empty;
                statusMessage = string.Empty;
                // A missing file leaves the caller's table untouched and returns it as is.
                return dtPrireroDL;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(strReponseFile);

            XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlDoc.NameTable);
            nsmgr.AddNamespace("ns2", "http://www.prirero.be/cis/download");
            XmlNode staCode = xmlDoc.SelectSingleNode("//ns2:getAvailableReportFilesResponse/statusCode", nsmgr);
            XmlNode staMessage = xmlDoc.SelectSingleNode("//ns2:getAvailableReportFilesResponse/statusMessage", nsmgr);
            statusCode = staCode.InnerText;
            statusMessage = staMessage.InnerText;

            // if status code == 'OK', we will process the GetAvailableReprot file
            if (statusCode == "OK")
            {
                // The availableFiles element must exist when the status is OK; only its file
                // children become rows.
                XmlNode availableFiles = xmlDoc.SelectSingleNode("//ns2:getAvailableReportFilesResponse/availableFiles", nsmgr);
                foreach (XmlNode child in availableFiles.ChildNodes)
                {
                    if (child.Name == "file")
                    {
                        Tablerow = dtPrireroDL.NewRow();
                        ReadAvailableReportFile(child, ref Tablerow);
                        // Each new row starts unselected (0) and is tagged with the contract and
                        // user it was requested for, because the response rows do not carry them.
                        Tablerow["Selected"] = 0;
                        Tablerow["ContractId"] = stCBRow.Scb_EbankingContractId;
                        Tablerow["UserId"] = stCBRow.Scb_EbankingUserId;
                        // Rows are appended, so calling this once per contract collects every
                        // contract's files into one table.
                        dtPrireroDL.Rows.Add(Tablerow);
                    }
                }
            }
            else
            {
                statusMessage = clsErrors.LongStatusMessage(statusMessage);
            }
            return dtPrireroDL;
        }

        /// <summary>
        /// Copies each known child element into the column of the same name as text; an element
        /// that is missing leaves its column at the table's default, which is DBNull unless the
        /// table sets another, and unknown children are ignored.
        /// </summary>
        private void ReadAvailableReportFile(XmlNode nodeAvailableFile, ref DataRow dtRow)
        {
            foreach (XmlNode child in nodeAvailableFile.ChildNodes)
            {
                if (child.Name == "fileId")
                {
                    dtRow["FileId"] = child.InnerText;
                }
                if (child.Name == "fileName")
                {
                    dtRow["FileName"] = child.InnerText;
                }
                if (child.Name == "fileSize")
                {
                    dtRow["FileSize"] = child.InnerText;
                }
                if (child.Name == "fileFormat")
                {
                    dtRow["FileFormat"] = child.InnerText;
                }
                if (child.Name == "receptionDate")
                {
                    dtRow["ReceptionDate"] = child.InnerText;
                }
                if (child.Name == "bankId")
                {
                    dtRow["BankId"] = child.InnerText;
                }
                if (child.Name == "reference")
                {
                    dtRow["Reference"] = child.InnerText;
                }
                if (child.Name == "downloadStatus")
                {
                    dtRow["DownloadStatus"] = child.InnerText;
                }
            }
        }
        #endregion

        #endregion

        #region "Checks XML"
        /// <summary>
        /// Returns false for an empty path or a folder that does not exist; a null path throws on
        /// the Length check.
        /// </summary>
        public bool CheckImportDirExists(string strBackupFolder)
        {
            bool bIsDirExists = false;
            if (strBackupFolder.Length == 0)
            {
                return false;
            }

            DirectoryInfo objDI = new DirectoryInfo(strBackupFolder);

            if (objDI.Exists)
            {
                bIsDirExists = true;
            }
            return bIsDirExists;
        }

        /// <summary>
        /// Besides returning false, it shows a general error message box when the file is missing,
        /// so every reader that calls it produces that dialog.
        /// </summary>
        public bool ResponseXMLFileExists(string strResponseXML)
        {
            bool bzExists = true;
            if (!System.IO.File.Exists(strResponseXML))
            {
                MessageBox.Show(RscPrireroGo.MsgGeneralError);
                bzExists = false;
            }
            return bzExists;
        }
        #endregion

        #region "Properties"
        /// <summary>
        /// Set this before generating any request, because every request path is built from this
        /// value.
        /// </summary>
        public string WorkingDir
        {
            get { return m_WorkingDir; }
            set { m_WorkingDir = value; }
        }
        #endregion

        #region HashCode
        /// <summary>
        /// Hashes the whole file with SHA-1 and Base64-encodes the 20-byte digest, which always
        /// gives 28 characters ending in "="; this is the value the upload request labels with
        /// hashAlgo SHA1.
        /// </summary>
        public string GetHashValue(string strFilename)
        {
            string strHash;
            FileStream objFileStream = File.OpenRead(strFilename);
            SHA1CryptoServiceProvider objSha1 = new SHA1CryptoServiceProvider();
            byte[] objByteHashCMS = objSha1.ComputeHash(objFileStream);
            string strHashCMS = Convert.ToBase64String(objByteHashCMS);
            objFileStream.Close();
            strHash = strHashCMS;
            return strHash;
        }
        #endregion
    }
}
