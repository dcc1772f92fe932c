namespace Pharmacy.DataContract.Ressource.Common {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class TypePhoneContactInfo {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TypePhoneContactInfo() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.DataContract.Ressource.Common.TypePhoneContactInfo", typeof(TypePhoneContactInfo).Assembly);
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

        public static string Billing {
            get {
                return ResourceManager.GetString("Billing", resourceCulture);
            }
        }

        public static string Cell {
            get {
                return ResourceManager.GetString("Cell", resourceCulture);
            }
        }

        public static string Delivery {
            get {
                return ResourceManager.GetString("Delivery", resourceCulture);
            }
        }

        public static string Fax {
            get {
                return ResourceManager.GetString("Fax", resourceCulture);
            }
        }

        public static string Home {
            get {
                return ResourceManager.GetString("Home", resourceCulture);
            }
        }

        public static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }

        public static string Others {
            get {
                return ResourceManager.GetString("Others", resourceCulture);
            }
        }

        public static string Pager {
            get {
                return ResourceManager.GetString("Pager", resourceCulture);
            }
        }

        public static string Work {
            get {
                return ResourceManager.GetString("Work", resourceCulture);
            }
        }
    }
}
