namespace Pharmacy.DataContract.Ressource.Prescription.Enum {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class RxTabRes {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RxTabRes() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.DataContract.Ressource.Prescription.Enum.RxTabRes", typeof(RxTabRes).Assembly);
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

        public static string Detail {
            get {
                return ResourceManager.GetString("Detail", resourceCulture);
            }
        }

        public static string DisDetail {
            get {
                return ResourceManager.GetString("DisDetail", resourceCulture);
            }
        }

        public static string DisHistoryDetail {
            get {
                return ResourceManager.GetString("DisHistoryDetail", resourceCulture);
            }
        }

        public static string DisInstructionsDetail {
            get {
                return ResourceManager.GetString("DisInstructionsDetail", resourceCulture);
            }
        }

        public static string DisOtherDetail {
            get {
                return ResourceManager.GetString("DisOtherDetail", resourceCulture);
            }
        }

        public static string DisRefusalDetail {
            get {
                return ResourceManager.GetString("DisRefusalDetail", resourceCulture);
            }
        }

        public static string DisServicesDetail {
            get {
                return ResourceManager.GetString("DisServicesDetail", resourceCulture);
            }
        }

        public static string EventsHistory {
            get {
                return ResourceManager.GetString("EventsHistory", resourceCulture);
            }
        }

        public static string ExternalCommunicationDetails {
            get {
                return ResourceManager.GetString("ExternalCommunicationDetails", resourceCulture);
            }
        }

        public static string ExternalModules {
            get {
                return ResourceManager.GetString("ExternalModules", resourceCulture);
            }
        }

        public static string Link {
            get {
                return ResourceManager.GetString("Link", resourceCulture);
            }
        }

        public static string Notes {
            get {
                return ResourceManager.GetString("Notes", resourceCulture);
            }
        }

        public static string Other {
            get {
                return ResourceManager.GetString("Other", resourceCulture);
            }
        }

        public static string ScannedImages {
            get {
                return ResourceManager.GetString("ScannedImages", resourceCulture);
            }
        }

        public static string Transfer {
            get {
                return ResourceManager.GetString("Transfer", resourceCulture);
            }
        }

        public static string TransferIn {
            get {
                return ResourceManager.GetString("TransferIn", resourceCulture);
            }
        }
    }
}
