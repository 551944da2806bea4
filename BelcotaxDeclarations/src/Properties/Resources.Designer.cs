namespace BelcotaxDeclarations.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BelcotaxDeclarations.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ApplicationName {
            get {
                return ResourceManager.GetString("ApplicationName", resourceCulture);
            }
        }
        
        internal static string ColumnContainsNonUniqueValues {
            get {
                return ResourceManager.GetString("ColumnContainsNonUniqueValues", resourceCulture);
            }
        }
        
        internal static string DeclarationsNotChecked {
            get {
                return ResourceManager.GetString("DeclarationsNotChecked", resourceCulture);
            }
        }
        
        internal static string DifferentIncomeYearsChecked {
            get {
                return ResourceManager.GetString("DifferentIncomeYearsChecked", resourceCulture);
            }
        }
        
        internal static string LanguageDutch {
            get {
                return ResourceManager.GetString("LanguageDutch", resourceCulture);
            }
        }
        
        internal static string LanguageFrench {
            get {
                return ResourceManager.GetString("LanguageFrench", resourceCulture);
            }
        }
        
        internal static string LanguageGerman {
            get {
                return ResourceManager.GetString("LanguageGerman", resourceCulture);
            }
        }
        
        internal static string NotEnteredCity {
            get {
                return ResourceManager.GetString("NotEnteredCity", resourceCulture);
            }
        }
        
        internal static string NotEnteredCompanyNumber {
            get {
                return ResourceManager.GetString("NotEnteredCompanyNumber", resourceCulture);
            }
        }
        
        internal static string NotEnteredContactPerson {
            get {
                return ResourceManager.GetString("NotEnteredContactPerson", resourceCulture);
            }
        }
        
        internal static string NotEnteredCountry {
            get {
                return ResourceManager.GetString("NotEnteredCountry", resourceCulture);
            }
        }
        
        internal static string NotEnteredDivision {
            get {
                return ResourceManager.GetString("NotEnteredDivision", resourceCulture);
            }
        }
        
        internal static string NotEnteredEmail {
            get {
                return ResourceManager.GetString("NotEnteredEmail", resourceCulture);
            }
        }
        
        internal static string NotEnteredFax {
            get {
                return ResourceManager.GetString("NotEnteredFax", resourceCulture);
            }
        }
        
        internal static string NotEnteredLanguage {
            get {
                return ResourceManager.GetString("NotEnteredLanguage", resourceCulture);
            }
        }
        
        internal static string NotEnteredName {
            get {
                return ResourceManager.GetString("NotEnteredName", resourceCulture);
            }
        }
        
        internal static string NotEnteredPhone {
            get {
                return ResourceManager.GetString("NotEnteredPhone", resourceCulture);
            }
        }
        
        internal static string NotEnteredStreet {
            get {
                return ResourceManager.GetString("NotEnteredStreet", resourceCulture);
            }
        }
        
        internal static string NotEnteredZipCode {
            get {
                return ResourceManager.GetString("NotEnteredZipCode", resourceCulture);
            }
        }
        
        internal static string PleaseCorrectErrors {
            get {
                return ResourceManager.GetString("PleaseCorrectErrors", resourceCulture);
            }
        }
        
        internal static string QuestionAreYouSure {
            get {
                return ResourceManager.GetString("QuestionAreYouSure", resourceCulture);
            }
        }
        
        internal static string QuestionUploadFile {
            get {
                return ResourceManager.GetString("QuestionUploadFile", resourceCulture);
            }
        }
        
        internal static string WrongCompanyNumber {
            get {
                return ResourceManager.GetString("WrongCompanyNumber", resourceCulture);
            }
        }
    }
}
