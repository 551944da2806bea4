using System;
using System.Configuration;
using System.Collections.Specialized;

using CalmeVia.CoreSystem.Configuration;
using System.Diagnostics;

namespace CalmeVia.Outcome
{
    /// <summary>
    /// Summary description for OutcomeURLs.
    /// </summary>
    public class OutcomeURI
    {

        /// <summary>
        /// Enum defining the types of HTTP request that can be built
        /// </summary>
        public enum OutcomeHTTPRequestType : int
        {

            /// <summary>
            /// Get both companies and publications
            /// from a given Vat Number
            /// </summary>            
            CompanyAndPubData_OnVat,

            /// <summary>
            /// Get only Companies from a given Vat Number
            /// </summary>            
            CompanyData_OnVat,

            /// <summary>
            /// Get companies given a name and/ ord a Postcode</summary>            
            CompanyData_OnNameAndOrPostCode,

            /// <summary>
            /// Get companies and publication given a name and/ord a Postcode</summary>            
            CompanyAndPubData_OnNameAndOrPostCode,

            /// <summary>
            /// Get the last Legal Pulication FRrom a giveb VatNumber </summary>            
            LastPub
        };

        //--------------------------------------------------
        // OutcomeURI Members
        //--------------------------------------------------
        private string _configFileName;

        /// <summary>
        /// The URL fields stay empty until a constructor fills them, either from config or from the
        /// defaults. Login, Pswd, CompanyName, PostCode and Vat stay null until set.
        /// </summary>
        private string _companyAndPubsOnVat = string.Empty;
        private string _companyOnVat = string.Empty;
        private string _companyOnNameAndPC = string.Empty;
        private string _companyAndPubsOnNameAndPC = string.Empty;
        private string _lastPub = string.Empty;
        private string _login;
        private string _pswd;
        private string _companyName;
        private string _postcode;
        private string _vat;

        //--------------------------------------------------
        // Default Values
        //--------------------------------------------------
        private const string _dfltCompanyAndPubsOnVat = "http://odm.companydata.example/odmcompanyandpubdata_onvat.asp";
        private const string _dfltCompanyOnVat = "http://odm.companydata.example/odmcompanydata_onvat.asp";
        private const string _dfltCompanyOnNameAndPC = "http://odm.companydata.example/odmcompanydata_onnameandorpc.asp";
        private const string _dfltCompanyAndPubsOnNameAndPC = "http://odm.companydata.example/odmcompanyandpubdata_onnameandorpc.asp";
        private const string _dfltLastPub = "http://odm.companydata.example/lastpub.asp";
        
        //--------------------------------------------------
        // OutcomeURI Class Constructor
        //--------------------------------------------------

        /// <summary>
        /// Initialise the URLs from the config file or with default values
        /// </summary>
        public OutcomeURI()
        {
            // The file name is fixed before loading. Changing ConfigFileName later does not reload
            // the URLs.
            this.ConfigFileName = "OutcomeCompanies.config";

            try
            {
                InitURLs(this.ConfigFileName);
            }
            catch (System.Exception)
            {
                // Trace.Assert reports this only when TRACE is defined. The defaults are loaded
                // either way.
                System.Diagnostics.Trace.Assert(false, "Config file seems to be corrupted. Initialising default values");
                InitDefaultURLs();
            }
        }

        /// <summary>
        /// Chains to the default constructor, so the URLs are loaded before the credentials are
        /// stored.
        /// </summary>
        public OutcomeURI(string login, string pswd) : this()
        {
            this.Login = login;
            this.Pswd = pswd;
        }

        #region OutcomeURI Properties

        /// <summary>
        /// Get an set the config file name of all URLs
        /// </summary>
        public string ConfigFileName
        {
            get { return _configFileName; }
            set { _configFileName = value; }
        }

        /// <summary>
        /// Get an set Start URL used to start an HTTP Request
        /// to retrieve both companies and associated official journal
        /// data from a given Vat Number
        /// </summary>
        public string CompanyAndPubsOnVat
        {
            get { return _companyAndPubsOnVat; }
            set { _companyAndPubsOnVat = value; }
        }

        /// <summary>
        /// Get an set Start URL used to start an HTTP Request
        /// to retrieve company data from a given Vat Number
        /// </summary>
        public string CompanyOnVat
        {
            get { return _companyOnVat; }
            set { _companyOnVat = value; }
        }

        /// <summary>
        /// Get an set Start URL used to start an HTTP Request
        /// to retrieve company data given a postcode and/name
        /// </summary>
        public string CompanyOnNameAndPC
        {
            get { return _companyOnNameAndPC; }
            set { _companyOnNameAndPC = value; }
        }

        /// <summary>
        /// Get an set Start URL used to start an HTTP Request
        /// to retrieve  company and associated official journal
        /// data given a name and/or a postcode
        /// </summary>
        public string CompanyAndPubsOnNameAndPC
        {
            get { return _companyAndPubsOnNameAndPC; }
            set { _companyAndPubsOnNameAndPC = value; }
        }

        /// <summary>
        /// Get an set Start URL used to start an HTTP Request
        /// to retrieve last mosited official journals
        /// </summary>
        public string LastPub
        {
            get { return _lastPub; }
            set { _lastPub = value; }
        }

        /// <summary>
        /// Get or set the login used to logon to Outcome services
        /// </summary>
        public string Login
        {
            get { return _login; }
            set { _login = value; }
        }

        /// <summary>
        /// Get or set the password used to logon to Outcome services
        /// </summary>
        public string Pswd
        {
            get { return _pswd; }
            set { _pswd = value; }
        }

        /// <summary>
        /// Get or set The comapny Name
        /// </summary>
        public string CompanyName
        {
            get { return _companyName; }
            set { _companyName = value; }
        }

        /// <summary>
        /// Get or set the post code 
        /// </summary>
        public string PostCode
        {
            get { return _postcode; }
            set { _postcode = value; }
        }


        /// <summary>
        /// Set or Get the VAT number
        /// </summary>
        public string Vat
        {
            get { return _vat; }
            set { _vat = value; }
        }
        #endregion

        #region OutcomeURLs Public Methods

        /// <summary>
        /// Create a Http Resquest mathcing the parameterized type 
        /// and based on the Login/ password of this OutcomeUri
        /// </summary>
        /// <param name="type">One of <see cref="OutcomeHTTPRequestType"/> </param>
        /// <returns>A well formated HTTPRequest</returns>
        public string CreateHTTPRequest(OutcomeHTTPRequestType type)
        {
            // This name/postcode format is the starting value. The VAT-based cases replace it with
            // a format that carries only vat.
            string strFormat = "{0}?login={1}&pswd={2}&name={3}&pc={4}";
            string login = EscapeQueryValue(this.Login);
            string pswd = EscapeQueryValue(this.Pswd);
            string companyName = EscapeQueryValue(this.CompanyName);
            string postCode = EscapeQueryValue(this.PostCode);
            string vat = EscapeQueryValue(this.Vat);
            // Every value is escaped first, so reserved characters stay inside their parameter.
            // For example, login "a b" and pswd "p&q" give login=a%20b&pswd=p%26q.
            switch (type)
            {
                case OutcomeHTTPRequestType.CompanyAndPubData_OnNameAndOrPostCode:
                    return String.Format(strFormat,
                                                this.CompanyAndPubsOnNameAndPC,
                                                login,
                                                pswd,
                                                companyName,
                                                postCode);

                case OutcomeHTTPRequestType.CompanyAndPubData_OnVat:
                    strFormat = "{0}?login={1}&pswd={2}&vat={3}";
                    return string.Format(strFormat,
                                                this.CompanyAndPubsOnVat,
                                                login,
                                                pswd,
                                                vat);

                case OutcomeHTTPRequestType.CompanyData_OnNameAndOrPostCode:
                    return string.Format(strFormat,
                                                this.CompanyOnNameAndPC,
                                                login,
                                                pswd,
                                                companyName,
                                                postCode);

                case OutcomeHTTPRequestType.CompanyData_OnVat:
                    strFormat = "{0}?login={1}&pswd={2}&vat={3}";
                    return string.Format(strFormat,
                                                this.CompanyOnVat,
                                                login,
                                                pswd,
                                                vat);

                case OutcomeHTTPRequestType.LastPub:
                    strFormat = "{0}?login={1}&pswd={2}&vat={3}";
                    return string.Format(strFormat,
                                               this.LastPub,
                                               login,
                                               pswd,
                                               vat);
                // Enum values not listed above build a company-and-publications request by name
                // and postcode.
                default:
                    return string.Format(strFormat,
                                               this.CompanyAndPubsOnNameAndPC,
                                               login,
                                               pswd,
                                               companyName,
                                               postCode);
            }
        }

        private static string EscapeQueryValue(string value)
        {
            // Uri.EscapeDataString throws on null, hence the guard. An unset value still yields
            // its parameter with nothing after '=', as in name=&pc=.
            return string.IsNullOrEmpty(value) ? string.Empty : Uri.EscapeDataString(value);
        }

        /// <summary>
        /// Create an HTTP Request required by the respective method 
        /// using the given Vat as one of the resquest parameters
        /// </summary>
        /// <param name="type">One of <see cref="OutcomeHTTPRequestType"/> </param>
        /// <param name="vat">A Vat number</param>
        /// <returns>A well formated HTTPRequest</returns>
        public string CreateHTTPRequest(OutcomeHTTPRequestType type,string vat)
        {
            // The VAT is stored on the instance, so later calls to CreateHTTPRequest(type) reuse
            // it.
            this.Vat = vat;
            return CreateHTTPRequest(type);
        }

        /// <summary>
        /// Create an HTTP Request required by the respective method 
        /// using the given company name and  postcode as one of the resquest parameters
        /// </summary>
        /// <param name="type">One of <see cref="OutcomeHTTPRequestType"/> </param>
        /// <param name="companyName">Company name or part of the company name</param>
        /// <param name="postCode">A post code </param>
        /// <returns>A well formated HTTPRequest</returns>
        public string CreateHTTPRequest(OutcomeHTTPRequestType type, string companyName, string postCode)
        {
            // Both values are stored on the instance and persist for later calls. Passing null for
            // one clears that one.
            this.CompanyName = companyName;
            this.PostCode = postCode;
            return CreateHTTPRequest(type);
        }

        #endregion

        #region OutcomeURLs Protected methods

        protected void InitURLs(string configFileName)
        {
            NameValueCollection URLsCollection = null;
            using (AppconfigSwitch filelocator = new AppconfigSwitch(configFileName))
            {
                // GetConfig returns null when the section is absent, which leads to the defaults
                // below. A section that is not a NameValueCollection makes the cast throw, and the
                // constructor then loads the defaults.
                URLsCollection = (NameValueCollection)ConfigurationSettings.GetConfig("OutcomeURLs");
            }

            if (URLsCollection != null)
            {
                // Each key falls back to its own default independently. A config file can
                // therefore override only some of the URLs.
                if (ValidateConfValue("CompanyAndPubsOnVat", URLsCollection))
                    this.CompanyAndPubsOnVat = URLsCollection.Get("CompanyAndPubsOnVat");
                else
                    this.CompanyAndPubsOnVat = _dfltCompanyAndPubsOnVat;

                if (ValidateConfValue("CompanyOnVat", URLsCollection))
                    this.CompanyOnVat = URLsCollection.Get("CompanyOnVat");
                else
                    this.CompanyOnVat = _dfltCompanyOnVat;

                if (ValidateConfValue("CompanyOnNameAndPC", URLsCollection))
                    this.CompanyOnNameAndPC = URLsCollection.Get("CompanyOnNameAndPC");
                else
                    this.CompanyOnNameAndPC = _dfltCompanyOnNameAndPC;

                if (ValidateConfValue("CompanyAndPubsOnNameAndPC", URLsCollection))
                    this.CompanyAndPubsOnNameAndPC = URLsCollection.Get("CompanyAndPubsOnNameAndPC");
                else
                    this.CompanyAndPubsOnNameAndPC = _dfltCompanyAndPubsOnNameAndPC;

                if (ValidateConfValue("LastPub", URLsCollection))
                    this.LastPub = URLsCollection.Get("LastPub");
                else
                    this.LastPub = _dfltLastPub;
            }
            else
            {
                InitDefaultURLs();
            }

            // Each call adds one more console listener to the shared Debug listener list.
            Debug.Listeners.Add(new TextWriterTraceListener(Console.Out));  

        }



        protected bool ValidateConfValue(string confValue, NameValueCollection nvc)
        {
            bool ret = true;
            // A missing key gives null from Get.
            ret = (nvc.Get(confValue) == null) ? false : true;
            if (ret)
                ret = (nvc.Get(confValue) != string.Empty);
            return ret;
        }

        /// <summary>
        /// Overwrites all five URLs, including any that were already read from config.
        /// </summary>
        protected void InitDefaultURLs()
        {
            this.CompanyAndPubsOnNameAndPC = _dfltCompanyAndPubsOnNameAndPC;
            this.CompanyAndPubsOnVat = _dfltCompanyAndPubsOnVat;
            this.CompanyOnNameAndPC = _dfltCompanyOnNameAndPC;
            this.CompanyOnVat = _dfltCompanyOnVat;
            this.LastPub = _dfltLastPub;
        }
        #endregion
    }
}
