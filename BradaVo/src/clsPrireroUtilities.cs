/*
 * Defines plain data records for contract, account, contract-and-banking-id, file download, file
 * upload and validation details; each is a struct whose private fields sit behind get/set
 * properties with no checks. clsErrorMsgs turns numeric return codes, server exception names and
 * banking-file status codes into readable text, falling back to the input when it knows no entry.
 * PrireroHistory is a DevExpress XPO persistent object that records one action on a banking file.
 * The types share no state and need no particular order of calls; the structs are filled by
 * callers and read back field by field.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Runtime.InteropServices;

using DevExpress.Xpo;


namespace BradaVo
{
    #region Structures

    /*************************************************************
        *  VARIABLES CONNOTING CONTRACT INFO                     */
    public struct stContractInfo
    {
        /// <summary>
        /// Because stContractInfo is a struct, each assignment or pass by value copies all ten
        /// fields, so a default instance has every string null and sc_accountBased false until the
        /// setters run.
        /// </summary>
        private String sc_ebankingUserId;
        private String sc_ebankingContractId;
        private String sc_PKIUser;
        private String sc_legalEntityName;
        private String sc_bankId;
        private String sc_bankName;
        private bool sc_accountBased;
        private String sc_adminId;
        private String sc_identificationField;
        /// <summary>
        /// This is the one reference-typed member, so struct copies share the same DataTable: row
        /// changes made through one copy show in every copy, but assigning a new table through a
        /// copy's setter leaves the others pointing at the old table.
        /// </summary>
        private System.Data.DataTable sc_allowedActionsList;

        /// <summary>
        /// The accessors pass values straight through with no trimming or null check, so a null or
        /// empty string set here is returned unchanged; setting a property on a copy of the struct,
        /// for example one read out of a collection, changes only that copy.
        /// </summary>
        public string Sc_EbankingUserId
        {
            get { return sc_ebankingUserId; }
            set { sc_ebankingUserId = value; }
        }
        public string Sc_EbankingContractId
        {
            get { return sc_ebankingContractId; }
            set { sc_ebankingContractId = value; }
        }
        public string Sc_PKIUser
        {
            get { return sc_PKIUser; }
            set { sc_PKIUser = value; }
        }
        public string Sc_LegalEntityName
        {
            get { return sc_legalEntityName; }
            set { sc_legalEntityName = value; }
        }
        public string Sc_BankId
        {
            get { return sc_bankId; }
            set { sc_bankId = value; }
        }
        public string Sc_BankName
        {
            get { return sc_bankName; }
            set { sc_bankName = value; }
        }
        public bool Sc_AccountBased
        {
            get { return sc_accountBased; }
            set { sc_accountBased = value; }
        }
        public string Sc_AdminId
        {
            get { return sc_adminId; }
            set { sc_adminId = value; }
        }
        public string Sc_IdentificationField
        {
            get { return sc_identificationField; }
            set { sc_identificationField = value; }
        }
        /// <summary>
        /// The getter hands out the shared table itself, not a snapshot, so callers that edit it
        /// edit what every copy of this struct sees.
        /// </summary>
        public System.Data.DataTable Sc_AllowedActionsList
        {
            get { return sc_allowedActionsList; }
            set { sc_allowedActionsList = value; }
        }
    };

    /*************************************************************
        *  VARIABLES CONNOTING ACCOUNT INFO                     */
    public struct stAccountInfo
    {
        /// <summary>
        /// stAccountInfo has two reference members, sa_currencies and sa_representations, that
        /// copies of the struct share, while its strings and bools are copied independently.
        /// </summary>
        private String sa_alias;
        private String sa_country;
        private String sa_PKIUser;
        /// <summary>
        /// An untyped ArrayList, so elements come back as object and readers must cast them; it
        /// stays null in a default instance until a list is assigned.
        /// </summary>
        private System.Collections.ArrayList sa_currencies;
        private String sa_accountHolderName;
        private String sa_ebankingContractId;
        private String sa_bankId;
        private String sa_bankName;
        private String sa_bankProtocolNumber;
        private System.Data.DataTable sa_representations;
        /// <summary>
        /// Both flags default to false, so an instance nobody has filled reports no rights and a
        /// missing account rather than an unknown state.
        /// </summary>
        private bool sa_hasRights;
        private bool sa_accountExists;
        private String sa_bankAccount;

        public String Sa_PKIUser
        {
            get { return sa_PKIUser; }
            set { sa_PKIUser = value; }
        }
        public String Sa_Alias
        {
            get { return sa_alias; }
            set { sa_alias = value; }
        }
        public String Sa_Country
        {
            get { return sa_country; }
            set { sa_country = value; }
        }
        /// <summary>
        /// The getter returns the shared list; adding or removing currencies through any copy of
        /// the struct changes the list for all copies that hold it.
        /// </summary>
        public System.Collections.ArrayList Sa_Currencies
        {
            get { return sa_currencies; }
            set { sa_currencies = value; }
        }
        public String Sa_AccountHolderName
        {
            get { return sa_accountHolderName; }
            set { sa_accountHolderName = value; }
        }
        public String Sa_EbankingContractId
        {
            get { return sa_ebankingContractId; }
            set { sa_ebankingContractId = value; }
        }
        public String Sa_BankId
        {
            get { return sa_bankId; }
            set { sa_bankId = value; }
        }
        public String Sa_BankName
        {
            get { return sa_bankName; }
            set { sa_bankName = value; }
        }
        public String Sa_BankProtocolNumber
        {
            get { return sa_bankProtocolNumber; }
            set { sa_bankProtocolNumber = value; }
        }
        /// <summary>
        /// As with the currencies list, the returned DataTable is shared, and a null value is
        /// returned as is when none was assigned.
        /// </summary>
        public System.Data.DataTable Sa_Representations
        {
            get { return sa_representations; }
            set { sa_representations = value; }
        }
        public bool Sa_HasRights
        {
            get { return sa_hasRights; }
            set { sa_hasRights = value; }
        }
        public bool Sa_AccountExists
        {
            get { return sa_accountExists; }
            set { sa_accountExists = value; }
        }
        public String Sa_BankAccount
        {
            get { return sa_bankAccount; }
            set { sa_bankAccount = value; }
        }
    };
    /// <summary>
    /// Every member of stContractAndBankingId is a string, so a copy of the struct is fully
    /// independent of the original.
    /// </summary>
    public struct stContractAndBankingId
    {
        private String scb_ebankingUserId;
        private String scb_ebankingContractId;
        private String scb_PKIUser;
        private String scb_bankName;
        private String scb_country;
        /// <summary>
        /// The validity dates and the status are kept as text and never parsed here, so no format,
        /// range or from-before-to order is enforced; a reader that needs dates must parse them
        /// itself.
        /// </summary>
        private String scb_fromDate;
        private String scb_toDate;
        private String scb_status;

        public String Scb_EbankingUserId
        {
            get { return scb_ebankingUserId; }
            set { scb_ebankingUserId = value; }
        }
        public String Scb_EbankingContractId
        {
            get { return scb_ebankingContractId; }
            set { scb_ebankingContractId = value; }
        }
        public String Scb_PKIUser
        {
            get { return scb_PKIUser; }
            set { scb_PKIUser = value; }
        }
        public String Scb_BankName
        {
            get { return scb_bankName; }
            set { scb_bankName = value; }
        }
        public String Scb_Country
        {
            get { return scb_country; }
            set { scb_country = value; }
        }
        public String Scb_FromDate
        {
            get { return scb_fromDate; }
            set { scb_fromDate = value; }
        }
        public String Scb_ToDate
        {
            get { return scb_toDate; }
            set { scb_toDate = value; }
        }
        public String Scb_Status
        {
            get { return scb_status; }
            set { scb_status = value; }
        }
    };

    /*************************************************************
        *  VARIABLES CONNOTING FILE DOWNLOAD                     */
    public struct stFileForDownload
    {
        /// <summary>
        /// The three strings in stFileForDownload hold the user, the contract and the file to
        /// fetch; nothing here checks that they are set.
        /// </summary>
        private String std_ebankingUserId;
        private String std_ebankingContractId;
        private String std_fileId;

        public string Std_EbankingUserId
        {
            get { return std_ebankingUserId; }
            set { std_ebankingUserId = value; }
        }
        public string Std_EbankingContractId
        {
            get { return std_ebankingContractId; }
            set { std_ebankingContractId = value; }
        }
        public string Std_FileId
        {
            get { return std_fileId; }
            set { std_fileId = value; }
        }
    };

    /*************************************************************
        *  VARIABLES CONNOTING FILE UPLOAD                       */
    public struct stFileForUpload
    {
        /// <summary>
        /// stFileForUpload carries the upload parameters as eight independent strings, including
        /// the hash value and locale, which are stored exactly as the caller supplies them and not
        /// computed or validated here.
        /// </summary>
        private String stu_ebankingUserId;
        private String stu_ebankingContractId;
        private String stu_localFileName;
        private String stu_fileFormat;
        private String stu_reference;
        private String stu_hashValue;
        private String stu_feedBackAddress;
        private String stu_locale;

        public string Stu_EbankingUserId
        {
            get { return stu_ebankingUserId; }
            set { stu_ebankingUserId = value; }
        }
        public string Stu_EbankingContractId
        {
            get { return stu_ebankingContractId; }
            set { stu_ebankingContractId = value; }
        }
        public string Stu_LocalFileName
        {
            get { return stu_localFileName; }
            set { stu_localFileName = value; }
        }
        public string Stu_FileFormat
        {
            get { return stu_fileFormat; }
            set { stu_fileFormat = value; }
        }
        public string Stu_Reference
        {
            get { return stu_reference; }
            set { stu_reference = value; }
        }
        public string Stu_HashValue
        {
            get { return stu_hashValue; }
            set { stu_hashValue = value; }
        }
        public string Stu_FeedBackAddress
        {
            get { return stu_feedBackAddress; }
            set { stu_feedBackAddress = value; }
        }
        public string Stu_Locale
        {
            get { return stu_locale; }
            set { stu_locale = value; }
        }
    };
    /// <summary>
    /// The backing fields use a str prefix while the properties use Stv_, and they map one to one
    /// in declaration order, with the casing of Stv_PKIuser and Stv_BBan kept as written.
    /// </summary>
    public struct stValidations
    {
        /// <summary>
        /// All seven members are strings, so a default stValidations has every property null.
        /// </summary>
        private String strSource;
        private String strErrorType;
        private String strPKIUser;
        private String strEBankingUser;
        private String strEbankingContractId;
        private String strBankId;
        private String strBBAN;

        public string Stv_Source
        {
            get { return strSource; }
            set { strSource = value; }
        }
        public string Stv_ErrorType
        {
            get { return strErrorType; }
            set { strErrorType = value; }
        }
        public string Stv_PKIuser
        {
            get { return strPKIUser; }
            set { strPKIUser = value; }
        }
        public string Stv_EBankingUser
        {
            get { return strEBankingUser; }
            set { strEBankingUser = value; }
        }
        public string Stv_EBankingContractId
        {
            get { return strEbankingContractId; }
            set { strEbankingContractId = value; }
        }
        public string Stv_BankId
        {
            get { return strBankId; }
            set { strBankId = value; }
        }
        public string Stv_BBan
        {
            get { return strBBAN; }
            set { strBBAN = value; }
        }
    }

    #endregion

    /*********************************************************
       * ERROR MESSAGES------------------------------------ */
    class clsErrorMsgs
    {
        // Returns an error message describing the return code
        public string ErrorCodeToMessage(long nCode)
        {
            // Each case is an exact match on the long code; the int labels are widened to long, so
            // any value including ones outside int range can be tested. Codes fall into groups by
            // range: -1 to -5 and 0, -100, -1001 to -1023, -2000 to -2009, -2100 to -2111, -2195
            // to -2199 and -2201 to -2267, plus three single codes at the end. A code in a gap,
            // such as -2101 or -2204, matches no case and goes to the default branch.
            switch (nCode)
            {
                // Entries taken from RscPrireroGo come from the resource file and can be localised.
                // The literal strings are fixed English whatever the UI culture.
                case -5: return RscPrireroGo.ErrorMsgCertificateIsExpired;
                case -4: return RscPrireroGo.ErrorMsgUnableToFindWritableTempFolder;
                case -3: return "User UID could not be retrieved from certificate";
                case -2: return RscPrireroGo.ErrorMsgNoCertificateSelected;
                case -1: return "Valid session requested";
                case 0: return RscPrireroGo.ErrorMsgNoError;
                case -100: return "Logging not activated";
                // Invalid argument while calling method
                case -1001: return "Memory allocation error";
                case -1002: return "NULL argument";
                case -1003: return "Empty argument";
                case -1004: return "Invalid argument (file or directory doesn't exist)";
                case -1005: return "Call method already executed successfully";
                case -1006: return "Call method not yet executed successfully";
                case -1007: return "No response available";
                case -1008: return "Argument out of range";
                case -1009: return "No argument available for this index";
                //XML errors
                case -1010: return "Request document is not an XML document";
                case -1011: return "Unknown document type";
                case -1012: return "Invalid URL";
                case -1013: return "Error while parsing XML document";
                case -1014: return "No Schema available to parse XML document";
                case -1015: return "With this attachment, the total number of attachments exceeds 20: refused";
                case -1016: return "With this attachment, the total size of the attachments exceeds 50 Mb: refused";
                case -1017: return "Schema Cab file badly or not signed !";
                case -1018: return RscPrireroGo.ErrorMsgSmartCardHasBeenRemoved;
                case -1019: return "Schema Cab file signed, but corresponding certificate isn't trusted !";
                case -1020: return "Unable to define a temporary file name";
                case -1021: return "Unable to write date to temporary file";
                case -1022: return "Unable to open received file to extract data";
                case -1023: return "Error while converting to or from base 64";
                // Invalid call of method
                case -2000: return "Call method already executed";
                case -2001: return "No request document";
                case -2002: return "Unable to prepare file to be sent";
                case -2003: return "Unable to open one of the files to be sent";
                case -2004: return "Unable to treat received file";
                case -2005: return "Invalid received file";
                case -2006: return "Unable to create received file on file system";
                case -2007: return "No Response file";
                case -2008: return RscPrireroGo.ErrorMsgNoCISModuleURLFoundInRegistry;
                case -2009: return "Error while processing payment to be signed !";
                //Certificate errors
                case -2100: return RscPrireroGo.ErrorMsgCertificateIsInvalid;
                case -2102: return "Unable to open certificate store";
                case -2103: return "Unable to convert string to wide char string while retrieving CA certificate";
                case -2104: return "Requested CA certificate not found in ROOT certificate store";
                case -2105: return "File could not be written while retrieving CA certificate";
                case -2106: return "DER certificate could not be converted to PEM format";
                case -2110: return "Unable to access crypto API";
                case -2111: return "Unable to hash certificate";
                //ENGINE errors
                case -2199: return "Unable to start IOS csp engine";
                case -2198: return "Unable to start CURL with IOS csp engine";
                case -2197: return "Proxy error";
                // The returned text is this literal string exactly as written; the method is not
                // called.
                case -2196: return "Return GetLastEngineErrorText();";
                case -2195: return "Unable to decrypt pin code";
                //CURL errors
                case -2201: return "Unsupported protocol";
                case -2202: return "Failed initialisation";
                case -2203: return "URL not formatted correctly";
                case -2205: return "Proxy couldn't be resolved";
                case -2206: return "Host couldn't be resolved";
                case -2207: return "Couldn't establish a connection";
                case -2218: return "Partial file";
                case -2222: return "HTTP error returned";
                case -2223: return "Write error";
                case -2226: return "Could not open/read from file";
                case -2227: return "Out of memory";
                case -2228: return "The timeout time was reached";
                case -2233: return "RANGE 'command' didn't work";
                case -2234: return "HTTP post error";
                case -2235: return "Error when connecting with SSL";
                case -2236: return "Couldn't resume download";
                case -2237: return "Could not read the file";
                case -2238: return "Can not bind LDAP";
                case -2239: return "LDAP search failed";
                case -2240: return "Library not found";
                case -2241: return "Function not found";
                case -2242: return "Aborted by callback";
                case -2243: return "Bad function argument";
                case -2245: return "CURLOPT_INTERFACE failed";
                case -2247: return "Catch endless redirect loops";
                case -2248: return "User specified an unknown option";
                case -2249: return "Malformed telnet option";
                case -2251: return "Peer's certificate wasn't ok";
                case -2252: return "Nothing was returned from the server (most probably an authentication problem)";
                case -2253: return "SSL crypto engine not found";
                case -2254: return "Can not set SSL crypto engine as default";
                case -2255: return "Failed sending network data";
                case -2256: return "Failure in receiving network data";
                case -2257: return "Share is in use";
                case -2258: return "Problem with the local certificate";
                case -2259: return "Couldn't use specified cipher";
                case -2260: return "Problem with the CA cert (path?)";
                case -2261: return "Unrecognized transfer encoding";
                case -2262: return "Invalid LDAP URL";
                case -2263: return "Maximum file size exceeded";
                case -2265: return "Sending the data requires a rewind that failed";
                case -2266: return "Failed to initialise ENGINE";
                case -2267: return "User, password or similar was not accepted and we failed to login";

                // These three codes sit after the CURL group and out of numeric order; order does
                // not matter in a C# switch, since each label matches only its own exact value.
                case -2999: return RscPrireroGo.ErrorMsgCouldNotLoadCISModuleDLL;
                case -2700: return "An internal server error has occured (http error code 500)";
                case -2603: return "User is not allowed for this service";
                // ToString with an empty format string behaves like the general format, so an
                // unknown code such as -9999 comes back as the text "-9999" and a caller always
                // gets a non-null string.
                default: return nCode.ToString("");
            }
        }

        /// <summary>
        /// Matches the server's exception name exactly and case-sensitively against the known
        /// names; anything else, including a null argument, is returned unchanged, so a null in
        /// gives null out.
        /// </summary>
        public string LongStatusMessage(String szStatusMessage)
        {
            switch (szStatusMessage)
            {
                case "InvalidRequestDocumentException":
                    // The items are separated by the two characters backslash and n, not by a
                    // newline character, because the literals use an escaped backslash; several
                    // other entries below use the same separator.
                    return "- The CisRequest is not a GetAccountsRequest\\n" + "- The CisRequest is not a GetContractInfoRequest\\n"
                        + "- The CisRequest is not a DeleteReportFilesRequest, GetAvailableReportFilesRequest or DownloadReportFilesRequest.\\n"
                        + "- The CIS request is not an UploadFeedbackRequest.\\n" + "- The CIS request is not an UploadRequest.";
                case "Exception.MC_CISAccountsTechnicalProblem":
                    return "jaxb-exception when creating objects";

                case "Exception.MC_CISContractsTechnicalProblem":
                    return "- There is a jaxb-exception when creating objects\\n" + "- The BankServiceID for the eBanking user is invalid\\n"
                        + "- There is a problem finding the logo files.\\n" + "- There is a problem in the persister.";

                case "Exception.MC_CISDownloadTechnicalProblem":
                    return "- There is a jaxb-exception when creating objects\\n" + "- There is a problem retrieving the allowed report file formats.";

                case "Exception.MC_CISEbUserNotInContext":
                    return "The specified eBanking user is not found in this context.";

                case "Exception.MC_CISDownloadNoReportingRights":
                    // The second sentence is joined without the leading dash the first one has, so
                    // the two lines read differently when shown.
                    return "- The user does not have the necessary rights to download the report files.\\n" + "The user has no mandate for downloading report files.";

                case "Exception.MC_CISDownloadAtLeastOneSearchCriteria":
                    return "There are no search criteria specified for getAvailableReportFilesRequest.";

                case "Exception.MC_CISDownloadInvalidDate":
                    return "The specified fromDate and toDate are invalid.";

                case "Exception.MC_CISDownloadInvalidResponseType":
                    return "The specified responsetype is not valid: use either DETAIL, SUMMARY or leave empty (DETAIL is the default).";

                case "Exception.MC_CISDownloadInvalidDownloadStatus":
                    return "The specified download status is not valid (must be DOWNLOADED, NOT DOWNLOADED, or ALL)";

                case "Exception.MC_CISDownloadInvalidFileId":
                    return "The file ID specified is invalid.";

                case "Exception.MC_CISDownloadAllDownloadedFilesInvalid":
                    return "The value for allDownloadedFiles is invalid.";

                case "Exception.MC_CISDownloadInvalidFileFormat":
                    return "The fileFormat specified is invalid.";

                case "Exception.MC_CISDownloadToDateAfterFromDate":
                    return "The specified toDate is earlier then specified fromDate.";

                case "Exception.MC_CISInvalidContractForEbUser":
                    return "An invalid contract was provided for the eBanking user.";

                case "Exception.MC_CISUploadInvalidParameterWrongApplicationId":
                    return "An invalid applicationId  was specified.";

                case "Exception.MC_CISUploadFeedbackInvalidBfId":
                    return "The (technical) banking file ID specified is not valid.";

                case "Exception.MC_CISUploadFeedbackTechnicalProblem":
                    return "There is a  jaxb-exception when creating objects.";

                case "Exception.MC_CISUploadFeedbackToManyFileIds":
                    return "Too many files specified for retrieving feedback (maximally 20).";

                case "Exception.MC_CISUploadFeedbackNoAccessBfSummary":
                    // This is the only entry in this method taken from RscPrireroGo; every other
                    // message here is fixed English text.
                    return RscPrireroGo.ErrorMsgNoAccessBfSummary;

                case "Exception.MC_CIS_BankServiceNotFound":
                    return "The specified contract is invalid.";

                case "Exception.MC_CISUploadFeedbackInvalidStatus":
                    return "The banking file has an invalid status.";

                case "Exception.MC_CISUploadTechnicalProblem":
                    return "- There is a jaxb-exception when creating objects.\\n" + "- A problem occurred while trying to create METADATA.\\n"
                        + "- A problem occurred while trying to copy file.\\n" + "- Unable to create UploadData.\\n" + "- Unable to create UploadToken.";

                case "Exception.MC_CISUploadInvalidParameterNoLocale":
                    return "No or invalid locale specified.";

                case "Exception.MC_CISUploadInvalidParameterAttachmentCountMismatch":
                    return "The number of specified files is different from number of attachments.";

                case "Exception.MC_CIS_Max_Number_Of_Files_Exceeded":
                    // One exception name covers two causes, file size and file count, so the text
                    // lists both; the name alone cannot tell which limit was hit.
                    return "The maximum file size is exceeded.\\n" + "The maximum number of files is exceeded.";

                case "Exception.MC_CISUploadInvalidParameterUnknownSubType":
                    return "The qualifiedTransactionTypeCode is invalid.";

                case "Exception.MC_User_Does_Not_Belong_To_Profile":
                    return "The specified eBanking user does not belong to the profile.";

                case "Exception.MC_User_Does_Not_Belong_To_BankCustomer":
                    return "The specified eBanking user does not belong to bank customer.";

                case "Exception.MC_Auto_Detect_Not_Allowed_In_CIS":
                    return "Auto detect is not allowed when uploading banking file via the CIS.";

                case "Exception.MC_Div_SubType_Not_Allowed_For_BankCustomer":
                    return "The specified DIV-subtype is not allowed for this bank customer.";

                case "Exception.MC_CISUploadFeedbackBfNotFound":
                    return "The specified bankingFile is not know to the system";

                case "Exception.MC_CISApplicationIdNotExisting":
                    return "The application is using an application id not existing in the IBS6 platform";

                case "Exception.MC_CISApplicationNotYetStarted":
                    return "The application has a start activation date in the IBS6 platform and this date is not yet reached";

                case "Exception.MC_CISApplicationExpired":
                    return "The application has an expiration date in the IBS6 platform and this date has been reached";

                case "Exception.MC_CISUserNotSubscribedToApplicationModule":
                    return "The user has not subscribed to the corresponding service module";

                case "Exception.MC_CISUserNotSubscribedToApplicationFunctionModule":
                    return "The user is trying to perform an action that is not permitted/authorized";

                // Returning the original name means a new server exception still shows something
                // readable, just its raw identifier.
                default:
                    return szStatusMessage;
            }
        }
        /// <summary>
        /// ToUpper makes the match case-insensitive, so "st_processed" and "ST_PROCESSED" give the
        /// same text; a null status throws because ToUpper is called on it before any case is
        /// tested. ToUpper follows the current culture, so how lower-case input maps depends on
        /// that culture's casing rules.
        /// </summary>
        public string LongFileStatus(String szStatus)
        {
            switch (szStatus.ToUpper())
            {
                // The resource-based entries, this one and those for ST_AWAIT_CONFIRMATION and
                // ST_NOT_OK, can be localised; the rest are fixed English.
                case "ST_VALIDATION_OK":
                    return RscPrireroGo.StatusMsgFileUploadOK;

                case "ST_INSUFF_SIGNED":
                    // Unlike LongStatusMessage, the texts in this method use a real newline
                    // character, so they break into separate lines when displayed.
                    return "Currently this file is not sufficiently signed.\n" + "Note that files in such status can be sent anyway if the contract allows so.";

                case "ST_SUFF_SIGNED":
                    return "This file is sufficiently signed to be sent.";

                // Seven codes in this method return this identical text, so a caller cannot tell
                // those statuses apart from the returned string alone.
                case "ST_NOT_SEND":
                    return "Status not used";

                case "ST_SEND":
                    return "Status not used";

                case "ST_PRE_PROC_NOT_DONE":
                    return "The file is ready for upload processing (intermediary status).";

                case "ST_VAL_NOT_DONE":
                    return "An intermediary technical status used during the upload to flag the child files created by a split.";

                case "ST_AWAIT_DIV":
                    // Three lines are produced: a heading, then one line each for the unknown
                    // contract and the unknown subtype.
                    return "Status of an uploaded for which the following are unknown:\n" + "- The eBanking Contract\n" + "- The DIV subtype";

                case "ST_DISCARDED":
                    return "Status not used";

                case "ST_AWAIT_CONFIRMATION":
                    return RscPrireroGo.StatusMsgAwaitConfirmation;

                case "ST_AWAIT_PROC_OPTION":
                    return "Status not used";

                case "ST_REFUSED":
                    return "Status of a banking file when the user refuses the extra condition (st_await_proc_option)" +
                        " or when the user refuses the transaction.";

                case "ST_NOT_OK":
                    return RscPrireroGo.StatusMsgUploadProcessingFailed;

                case "ST_NOT_OK_CORRECTABLE":
                    return "Upload processing failed, but the file is correctable.";

                case "ST_DELETED":
                    return "File has been deleted by the user or the system.";

                case "ST_ENCODED_DRAFT":
                    return "When the user has just encoded a payment.\n" + "Not relevant in case of files uploaded via CIS.";

                case "ST_TO_BE_PROCESSED":
                    return "Status not used";

                case "ST_SIGN_STATUS_PENDING":
                    return "A user has signed the file, and the system is waiting for the evaluation to decide whether the file is sufficiently signed";

                case "ST_SEND_PENDING":
                    return "The user has requested to send the file.";

                case "ST_AWAIT_MEMO_DATE":
                    return "Status not used";

                case "ST_SUBMITTED_TO_POSTOFFICE":
                    return "The file has been sent to the post office client.";

                case "ST_SENT_BY_POSTOFFICE":
                    return "Status not used";

                case "ST_RECEIVED_BY_RECIPIENT":
                    return "Prirero 6 has received a delivery notification from the bank.";

                case "ST_SUBMIT_TO_POSTOFFICE_FAILED":
                    return "Prirero 6 is unable to send the file to the bank.";

                case "ST_AWAIT_DESTINATION_BANK":
                    return "The file has been uploaded but Prirero 6  awaits a manual intervention from the user.";

                case "ST_NOT_RECEIVED_BY_RECIPIENT":
                    return "The bank indicated it did not receive the banking file (no delivery notification).";

                case "ST_PROCESSED":
                    return "Prirero 6 received a notification (IsaNot) from the bank. The file has been received and processed.\n" + "Result of an ISANOT from the bank.";

                case "ST_WAIT_IN_RESERVOIR":
                    return "The file is waiting for the memo-date to be reached.";

                case "ST_SIGN_FAILED":
                    return "A technical problem occurred during signature verification.";

                case "ST_NOT_OK_FORMAT_ERROR":
                    return "The file format detected does not correspond to the file contents.";

                case "ST_PROCESSED_ERROR":
                    return "The notification from the indicates an error for the banking file.\n" + "Result of an ISANOT from the bank.";

                case "ST_PROCESSED_PARTIAL":
                    return "The banking file has been partially processed by the bank.\n" + "Result of an ISANOT from the bank.";

                // The default returns the status as the caller passed it, not the upper-cased
                // form, so "st_new_code" comes back as "st_new_code".
                default:
                    return szStatus;
            }
        }
    }
    /*********************************************************
      * SECTION HISTORY CLASS ---------------------------- */
    public class PrireroHistory : XPObject
    {
        public string Action;
        public string ActionDate;
        public string BankAccount;
        public string BankFileFormat;
        public string UserId;
        public string ContractId;
        public string ProcessingDate;
        public string FileName;
        public string FileFolder;
        public string FileId;
        public string HashValue;
        /// <summary>
        /// Status holds the raw status code, which LongFileStatus can turn into readable text.
        /// </summary>
        public string Status;
        /// <summary>
        /// Feedback and FeedbackId are plain strings with no link to another persistent object, so
        /// XPO keeps no reference between history rows.
        /// </summary>
        public string Feedback;
        public string FeedbackId;

        /// <summary>
        /// The parameterless constructor leaves the choice of session to the XPObject base, while
        /// the Session overload attaches the new object to the caller's session, which is the one
        /// that tracks and saves it.
        /// </summary>
        public PrireroHistory() { }
        public PrireroHistory(Session session) : base(session) { }

        /// <summary>
        /// XPO runs AfterConstruction for newly created objects, not for those loaded from storage,
        /// so starting values for a new history record belong here after the base call, which must
        /// stay so the base class can do its own setup.
        /// </summary>
        public override void AfterConstruction()
        {
            base.AfterConstruction();
        }
    }
}
