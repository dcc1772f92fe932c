namespace Pharmacy.DataContract.Ressource.Patient {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class PatientDataContractRes {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal PatientDataContractRes() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.DataContract.Ressource.Patient.PatientDataContractRes", typeof(PatientDataContractRes).Assembly);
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

        public static string AlterFirstNameLength {
            get {
                return ResourceManager.GetString("AlterFirstNameLength", resourceCulture);
            }
        }

        public static string AlterLastNameLength {
            get {
                return ResourceManager.GetString("AlterLastNameLength", resourceCulture);
            }
        }

        public static string AnimalBreedLength {
            get {
                return ResourceManager.GetString("AnimalBreedLength", resourceCulture);
            }
        }

        public static string BodyMassBetween0And100 {
            get {
                return ResourceManager.GetString("BodyMassBetween0And100", resourceCulture);
            }
        }

        public static string FirstNameLength {
            get {
                return ResourceManager.GetString("FirstNameLength", resourceCulture);
            }
        }

        public static string HeightBetween0And300 {
            get {
                return ResourceManager.GetString("HeightBetween0And300", resourceCulture);
            }
        }

        public static string LastNameLength {
            get {
                return ResourceManager.GetString("LastNameLength", resourceCulture);
            }
        }

        public static string LastNameRequired {
            get {
                return ResourceManager.GetString("LastNameRequired", resourceCulture);
            }
        }

        public static string PatientSupportProgramNumberLength {
            get {
                return ResourceManager.GetString("PatientSupportProgramNumberLength", resourceCulture);
            }
        }

        public static string PhnNameLength {
            get {
                return ResourceManager.GetString("PhnNameLength", resourceCulture);
            }
        }

        public static string WeightBetween0And500 {
            get {
                return ResourceManager.GetString("WeightBetween0And500", resourceCulture);
            }
        }
    }
}
