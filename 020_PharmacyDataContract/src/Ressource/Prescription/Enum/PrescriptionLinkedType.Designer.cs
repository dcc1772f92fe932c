namespace Pharmacy.DataContract.Ressource.Prescription.Enum {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class PrescriptionLinkedType {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal PrescriptionLinkedType() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.DataContract.Ressource.Prescription.Enum.PrescriptionLinkedType", typeof(PrescriptionLinkedType).Assembly);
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

        public static string CarePlanNote {
            get {
                return ResourceManager.GetString("CarePlanNote", resourceCulture);
            }
        }

        public static string ClinicalServiceToRx {
            get {
                return ResourceManager.GetString("ClinicalServiceToRx", resourceCulture);
            }
        }

        public static string EmergencyDrugAdministration {
            get {
                return ResourceManager.GetString("EmergencyDrugAdministration", resourceCulture);
            }
        }

        public static string Incident {
            get {
                return ResourceManager.GetString("Incident", resourceCulture);
            }
        }

        public static string Order {
            get {
                return ResourceManager.GetString("Order", resourceCulture);
            }
        }

        public static string RxToRx {
            get {
                return ResourceManager.GetString("RxToRx", resourceCulture);
            }
        }

        public static string TaskItem {
            get {
                return ResourceManager.GetString("TaskItem", resourceCulture);
            }
        }

        public static string Vaccination {
            get {
                return ResourceManager.GetString("Vaccination", resourceCulture);
            }
        }
    }
}
