namespace Pharmacy.DataContract.Ressource.Prescription.Enum {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class RxListTabRes {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RxListTabRes() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.DataContract.Ressource.Prescription.Enum.RxListTabRes", typeof(RxListTabRes).Assembly);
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

        public static string AdministrativeService {
            get {
                return ResourceManager.GetString("AdministrativeService", resourceCulture);
            }
        }

        public static string Deferred {
            get {
                return ResourceManager.GetString("Deferred", resourceCulture);
            }
        }

        public static string Dis {
            get {
                return ResourceManager.GetString("Dis", resourceCulture);
            }
        }

        public static string ElectronicRxDomain {
            get {
                return ResourceManager.GetString("ElectronicRxDomain", resourceCulture);
            }
        }

        public static string Main {
            get {
                return ResourceManager.GetString("Main", resourceCulture);
            }
        }

        public static string OTC {
            get {
                return ResourceManager.GetString("OTC", resourceCulture);
            }
        }

        public static string Reference {
            get {
                return ResourceManager.GetString("Reference", resourceCulture);
            }
        }

        public static string TorsaTro {
            get {
                return ResourceManager.GetString("TorsaTro", resourceCulture);
            }
        }
    }
}
