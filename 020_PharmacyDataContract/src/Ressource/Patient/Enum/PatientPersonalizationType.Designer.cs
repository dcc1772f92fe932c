namespace Pharmacy.DataContract.Ressource.Patient.Enum {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class PatientPersonalizationType {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal PatientPersonalizationType() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.DataContract.Ressource.Patient.Enum.PatientPersonalizationType", typeof(PatientPersonalizationType).Assembly);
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

        public static string DatePromptForPatientDisSearch {
            get {
                return ResourceManager.GetString("DatePromptForPatientDisSearch", resourceCulture);
            }
        }

        public static string DiscountType {
            get {
                return ResourceManager.GetString("DiscountType", resourceCulture);
            }
        }

        public static string DiscountValue {
            get {
                return ResourceManager.GetString("DiscountValue", resourceCulture);
            }
        }

        public static string MarChartPrintingPreferenceUniqueId {
            get {
                return ResourceManager.GetString("MarChartPrintingPreferenceUniqueId", resourceCulture);
            }
        }

        public static string ProviderDomedicXPillLight {
            get {
                return ResourceManager.GetString("ProviderDomedicXPillLight", resourceCulture);
            }
        }

        public static string ProviderDomedicXPillPro {
            get {
                return ResourceManager.GetString("ProviderDomedicXPillPro", resourceCulture);
            }
        }

        public static string RxLabelAccessibilityFormat {
            get {
                return ResourceManager.GetString("RxLabelAccessibilityFormat", resourceCulture);
            }
        }

        public static string ThermalReceiptCopyNumber {
            get {
                return ResourceManager.GetString("ThermalReceiptCopyNumber", resourceCulture);
            }
        }

        public static string ThermalReceiptCustomMessage {
            get {
                return ResourceManager.GetString("ThermalReceiptCustomMessage", resourceCulture);
            }
        }
    }
}
