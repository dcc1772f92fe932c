namespace Pharmacy.DataContract.Ressource.Prescription {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class PrescriptionServiceBalanceOwingItemDataContractRes {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal PrescriptionServiceBalanceOwingItemDataContractRes() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.DataContract.Ressource.Prescription.PrescriptionServiceBalanceOwingItemDataContractRes", typeof(PrescriptionServiceBalanceOwingItemDataContractRes).Assembly);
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

        public static string Charge {
            get {
                return ResourceManager.GetString("Charge", resourceCulture);
            }
        }

        public static string Delivery {
            get {
                return ResourceManager.GetString("Delivery", resourceCulture);
            }
        }

        public static string NoCharge {
            get {
                return ResourceManager.GetString("NoCharge", resourceCulture);
            }
        }

        public static string OrderNo {
            get {
                return ResourceManager.GetString("OrderNo", resourceCulture);
            }
        }

        public static string OrderedProduct {
            get {
                return ResourceManager.GetString("OrderedProduct", resourceCulture);
            }
        }

        public static string PatientAdvised {
            get {
                return ResourceManager.GetString("PatientAdvised", resourceCulture);
            }
        }

        public static string Pickup {
            get {
                return ResourceManager.GetString("Pickup", resourceCulture);
            }
        }

        public static string ProductReceived {
            get {
                return ResourceManager.GetString("ProductReceived", resourceCulture);
            }
        }

        public static string QtyIssuedInvalid {
            get {
                return ResourceManager.GetString("QtyIssuedInvalid", resourceCulture);
            }
        }

        public static string Supplier {
            get {
                return ResourceManager.GetString("Supplier", resourceCulture);
            }
        }
    }
}
