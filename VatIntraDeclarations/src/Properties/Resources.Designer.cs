namespace VatIntraDeclarations.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("VatIntraDeclarations.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string NotEnteredName {
            get {
                return ResourceManager.GetString("NotEnteredName", resourceCulture);
            }
        }
        
        internal static string NotEnteredStreet {
            get {
                return ResourceManager.GetString("NotEnteredStreet", resourceCulture);
            }
        }
        
        internal static string NotEnteredCity {
            get {
                return ResourceManager.GetString("NotEnteredCity", resourceCulture);
            }
        }
        
        internal static string NotEnteredCountry {
            get {
                return ResourceManager.GetString("NotEnteredCountry", resourceCulture);
            }
        }
        
        internal static string DeclarationsNotChecked {
            get {
                return ResourceManager.GetString("DeclarationsNotChecked", resourceCulture);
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
        
        internal static string PleaseCorrectErrors {
            get {
                return ResourceManager.GetString("PleaseCorrectErrors", resourceCulture);
            }
        }
        
        internal static string WrongVATNumber {
            get {
                return ResourceManager.GetString("WrongVATNumber", resourceCulture);
            }
        }
    }
}
