namespace Pharmacy.DataContract.Ressource.Patient {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class PillboxJustificationCriteriaReasonRes {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal PillboxJustificationCriteriaReasonRes() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.DataContract.Ressource.Patient.PillboxJustificationCriteriaReasonRes", typeof(PillboxJustificationCriteriaReasonRes).Assembly);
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

        public static string CogniProblemConf {
            get {
                return ResourceManager.GetString("CogniProblemConf", resourceCulture);
            }
        }

        public static string CogniProblemGen {
            get {
                return ResourceManager.GetString("CogniProblemGen", resourceCulture);
            }
        }

        public static string CogniProblemMem {
            get {
                return ResourceManager.GetString("CogniProblemMem", resourceCulture);
            }
        }

        public static string CogniProblemPsy {
            get {
                return ResourceManager.GetString("CogniProblemPsy", resourceCulture);
            }
        }

        public static string ComplicatedDosage {
            get {
                return ResourceManager.GetString("ComplicatedDosage", resourceCulture);
            }
        }

        public static string DangerClinicAdd {
            get {
                return ResourceManager.GetString("DangerClinicAdd", resourceCulture);
            }
        }

        public static string DangerClinicDep {
            get {
                return ResourceManager.GetString("DangerClinicDep", resourceCulture);
            }
        }

        public static string DangerClinicGen {
            get {
                return ResourceManager.GetString("DangerClinicGen", resourceCulture);
            }
        }

        public static string DangerClinicSui {
            get {
                return ResourceManager.GetString("DangerClinicSui", resourceCulture);
            }
        }

        public static string Other {
            get {
                return ResourceManager.GetString("Other", resourceCulture);
            }
        }

        public static string PhysicalDisorder {
            get {
                return ResourceManager.GetString("PhysicalDisorder", resourceCulture);
            }
        }

        public static string PhysicalEyeTrouble {
            get {
                return ResourceManager.GetString("PhysicalEyeTrouble", resourceCulture);
            }
        }

        public static string PhysicalHandicapGen {
            get {
                return ResourceManager.GetString("PhysicalHandicapGen", resourceCulture);
            }
        }

        public static string Undefined {
            get {
                return ResourceManager.GetString("Undefined", resourceCulture);
            }
        }

        public static string UsePillboxOnHisOwn {
            get {
                return ResourceManager.GetString("UsePillboxOnHisOwn", resourceCulture);
            }
        }
    }
}
