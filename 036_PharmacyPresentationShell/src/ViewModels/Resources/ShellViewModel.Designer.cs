#pragma warning disable 1591

namespace Pharmacy.Presentation.Shell.ViewModels.Resources {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ShellViewModel {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal ShellViewModel() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Shell.ViewModels.Resources.ShellViewModel", typeof(ShellViewModel).Assembly);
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
        
        public static string DisLogin_Header {
            get {
                return ResourceManager.GetString("DisLogin_Header", resourceCulture);
            }
        }
        
        public static string DisLoginEnable_Header {
            get {
                return ResourceManager.GetString("DisLoginEnable_Header", resourceCulture);
            }
        }
        
        public static string DisLogout_Header {
            get {
                return ResourceManager.GetString("DisLogout_Header", resourceCulture);
            }
        }
        
        public static string DisLogoutOffline_Header {
            get {
                return ResourceManager.GetString("DisLogoutOffline_Header", resourceCulture);
            }
        }
        
        public static string DisUserPreferenceAB_Header {
            get {
                return ResourceManager.GetString("DisUserPreferenceAB_Header", resourceCulture);
            }
        }
        
        public static string DisUserPreferenceNL_Header {
            get {
                return ResourceManager.GetString("DisUserPreferenceNL_Header", resourceCulture);
            }
        }
        
        public static string InitializeEHRCertificateHeader {
            get {
                return ResourceManager.GetString("InitializeEHRCertificateHeader", resourceCulture);
            }
        }
        
        public static string ResetEHRCertificateHeader {
            get {
                return ResourceManager.GetString("ResetEHRCertificateHeader", resourceCulture);
            }
        }
        
        public static string ResponsiblePharmacistTitle {
            get {
                return ResourceManager.GetString("ResponsiblePharmacistTitle", resourceCulture);
            }
        }
    }
}
