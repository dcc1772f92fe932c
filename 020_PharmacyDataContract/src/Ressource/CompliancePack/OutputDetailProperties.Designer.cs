namespace Pharmacy.DataContract.Ressource.CompliancePack {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class OutputDetailProperties {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal OutputDetailProperties() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.DataContract.Ressource.CompliancePack.OutputDetailProperties", typeof(OutputDetailProperties).Assembly);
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

        public static string Manufacturer {
            get {
                return ResourceManager.GetString("Manufacturer", resourceCulture);
            }
        }

        public static string MedicationForm {
            get {
                return ResourceManager.GetString("MedicationForm", resourceCulture);
            }
        }

        public static string MedicationGenericName {
            get {
                return ResourceManager.GetString("MedicationGenericName", resourceCulture);
            }
        }

        public static string MedicationStrength {
            get {
                return ResourceManager.GetString("MedicationStrength", resourceCulture);
            }
        }

        public static string PRN {
            get {
                return ResourceManager.GetString("PRN", resourceCulture);
            }
        }

        public static string PrescriberFirstNameAndLastName {
            get {
                return ResourceManager.GetString("PrescriberFirstNameAndLastName", resourceCulture);
            }
        }

        public static string PrescriberLicenceNumber {
            get {
                return ResourceManager.GetString("PrescriberLicenceNumber", resourceCulture);
            }
        }

        public static string ProductIdentifier {
            get {
                return ResourceManager.GetString("ProductIdentifier", resourceCulture);
            }
        }

        public static string ProductName {
            get {
                return ResourceManager.GetString("ProductName", resourceCulture);
            }
        }

        public static string QtyIssued {
            get {
                return ResourceManager.GetString("QtyIssued", resourceCulture);
            }
        }

        public static string QtyRemaining {
            get {
                return ResourceManager.GetString("QtyRemaining", resourceCulture);
            }
        }

        public static string RxNumber {
            get {
                return ResourceManager.GetString("RxNumber", resourceCulture);
            }
        }

        public static string Schedule {
            get {
                return ResourceManager.GetString("Schedule", resourceCulture);
            }
        }

        public static string SigDecoded {
            get {
                return ResourceManager.GetString("SigDecoded", resourceCulture);
            }
        }

        public static string TxNumber {
            get {
                return ResourceManager.GetString("TxNumber", resourceCulture);
            }
        }
    }
}
