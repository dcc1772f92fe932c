namespace Pharmacy.DataContract.Ressource.Patient.Enum {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class PatientConsentStatusRes {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal PatientConsentStatusRes() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.DataContract.Ressource.Patient.Enum.PatientConsentStatusRes", typeof(PatientConsentStatusRes).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string Active {
            get {
                return ResourceManager.GetString("Active", resourceCulture);
            }
        }

        public static string ContCondChanged {
            get {
                return ResourceManager.GetString("ContCondChanged", resourceCulture);
            }
        }

        public static string ContCondNotChanged {
            get {
                return ResourceManager.GetString("ContCondNotChanged", resourceCulture);
            }
        }

        public static string Expired {
            get {
                return ResourceManager.GetString("Expired", resourceCulture);
            }
        }

        public static string InReevaluation {
            get {
                return ResourceManager.GetString("InReevaluation", resourceCulture);
            }
        }

        public static string Inactive {
            get {
                return ResourceManager.GetString("Inactive", resourceCulture);
            }
        }

        public static string Refused {
            get {
                return ResourceManager.GetString("Refused", resourceCulture);
            }
        }

        public static string Revoke {
            get {
                return ResourceManager.GetString("Revoke", resourceCulture);
            }
        }

        public static string Stop {
            get {
                return ResourceManager.GetString("Stop", resourceCulture);
            }
        }

        public static string Undefined {
            get {
                return ResourceManager.GetString("Undefined", resourceCulture);
            }
        }
    }
}
