namespace Pharmacy.DataContract.Ressource.Patient {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class BloodGroupType {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal BloodGroupType() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.DataContract.Ressource.Patient.BloodGroupType", typeof(BloodGroupType).Assembly);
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

        public static string ABminus {
            get {
                return ResourceManager.GetString("ABminus", resourceCulture);
            }
        }

        public static string ABplus {
            get {
                return ResourceManager.GetString("ABplus", resourceCulture);
            }
        }

        public static string Aminus {
            get {
                return ResourceManager.GetString("Aminus", resourceCulture);
            }
        }

        public static string Aplus {
            get {
                return ResourceManager.GetString("Aplus", resourceCulture);
            }
        }

        public static string Bminus {
            get {
                return ResourceManager.GetString("Bminus", resourceCulture);
            }
        }

        public static string Bplus {
            get {
                return ResourceManager.GetString("Bplus", resourceCulture);
            }
        }

        public static string Ominus {
            get {
                return ResourceManager.GetString("Ominus", resourceCulture);
            }
        }

        public static string Oplus {
            get {
                return ResourceManager.GetString("Oplus", resourceCulture);
            }
        }

        public static string Undefined {
            get {
                return ResourceManager.GetString("Undefined", resourceCulture);
            }
        }

        public static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }
    }
}
