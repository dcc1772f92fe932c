namespace Pharmacy.DataContract.Ressource.TorsaTro {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class TorsaTroDeactivationReason {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TorsaTroDeactivationReason() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.DataContract.Ressource.TorsaTro.TorsaTroDeactivationReason", typeof(TorsaTroDeactivationReason).Assembly);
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

        public static string AccountNeverActivated {
            get {
                return ResourceManager.GetString("AccountNeverActivated", resourceCulture);
            }
        }

        public static string ConsentExpired {
            get {
                return ResourceManager.GetString("ConsentExpired", resourceCulture);
            }
        }

        public static string DoNotLikeThisService {
            get {
                return ResourceManager.GetString("DoNotLikeThisService", resourceCulture);
            }
        }

        public static string FindTheServiceUnreliable {
            get {
                return ResourceManager.GetString("FindTheServiceUnreliable", resourceCulture);
            }
        }

        public static string FindTheWebsiteToBeInflexible {
            get {
                return ResourceManager.GetString("FindTheWebsiteToBeInflexible", resourceCulture);
            }
        }

        public static string FindWebsiteDifficultToUse {
            get {
                return ResourceManager.GetString("FindWebsiteDifficultToUse", resourceCulture);
            }
        }

        public static string InactiveAccount {
            get {
                return ResourceManager.GetString("InactiveAccount", resourceCulture);
            }
        }

        public static string MoveToAnotherLocation {
            get {
                return ResourceManager.GetString("MoveToAnotherLocation", resourceCulture);
            }
        }

        public static string MoveToAnotherPharmacy {
            get {
                return ResourceManager.GetString("MoveToAnotherPharmacy", resourceCulture);
            }
        }

        public static string Other {
            get {
                return ResourceManager.GetString("Other", resourceCulture);
            }
        }
    }
}
