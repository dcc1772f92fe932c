namespace Pharmacy.DataContract.Ressource.AR.Enum {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ARDetailSource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ARDetailSource() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.DataContract.Ressource.AR.Enum.ARDetailSource", typeof(ARDetailSource).Assembly);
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

        public static string BalanceOwingDelivery {
            get {
                return ResourceManager.GetString("BalanceOwingDelivery", resourceCulture);
            }
        }

        public static string NewDeferredRxRequest {
            get {
                return ResourceManager.GetString("NewDeferredRxRequest", resourceCulture);
            }
        }

        public static string NewRxPharmacistAddition {
            get {
                return ResourceManager.GetString("NewRxPharmacistAddition", resourceCulture);
            }
        }

        public static string NewRxRequest {
            get {
                return ResourceManager.GetString("NewRxRequest", resourceCulture);
            }
        }

        public static string ProfessionalService {
            get {
                return ResourceManager.GetString("ProfessionalService", resourceCulture);
            }
        }

        public static string RefillPharmacistAddition {
            get {
                return ResourceManager.GetString("RefillPharmacistAddition", resourceCulture);
            }
        }

        public static string RefillRxRequest {
            get {
                return ResourceManager.GetString("RefillRxRequest", resourceCulture);
            }
        }

        public static string TransferDeferredRxRequest {
            get {
                return ResourceManager.GetString("TransferDeferredRxRequest", resourceCulture);
            }
        }

        public static string TransferPharmacistAddition {
            get {
                return ResourceManager.GetString("TransferPharmacistAddition", resourceCulture);
            }
        }

        public static string TransferRxRequest {
            get {
                return ResourceManager.GetString("TransferRxRequest", resourceCulture);
            }
        }
    }
}
