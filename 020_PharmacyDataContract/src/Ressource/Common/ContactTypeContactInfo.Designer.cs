namespace Pharmacy.DataContract.Ressource.Common {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ContactTypeContactInfo {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ContactTypeContactInfo() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.DataContract.Ressource.Common.ContactTypeContactInfo", typeof(ContactTypeContactInfo).Assembly);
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

        public static string Daughter {
            get {
                return ResourceManager.GetString("Daughter", resourceCulture);
            }
        }

        public static string Daycare {
            get {
                return ResourceManager.GetString("Daycare", resourceCulture);
            }
        }

        public static string Father {
            get {
                return ResourceManager.GetString("Father", resourceCulture);
            }
        }

        public static string Friend {
            get {
                return ResourceManager.GetString("Friend", resourceCulture);
            }
        }

        public static string Mother {
            get {
                return ResourceManager.GetString("Mother", resourceCulture);
            }
        }

        public static string Neighbour {
            get {
                return ResourceManager.GetString("Neighbour", resourceCulture);
            }
        }

        public static string Nurse {
            get {
                return ResourceManager.GetString("Nurse", resourceCulture);
            }
        }

        public static string Other {
            get {
                return ResourceManager.GetString("Other", resourceCulture);
            }
        }

        public static string Partner {
            get {
                return ResourceManager.GetString("Partner", resourceCulture);
            }
        }

        public static string Personal {
            get {
                return ResourceManager.GetString("Personal", resourceCulture);
            }
        }

        public static string School {
            get {
                return ResourceManager.GetString("School", resourceCulture);
            }
        }

        public static string SocialWorker {
            get {
                return ResourceManager.GetString("SocialWorker", resourceCulture);
            }
        }

        public static string Son {
            get {
                return ResourceManager.GetString("Son", resourceCulture);
            }
        }

        public static string Tutor {
            get {
                return ResourceManager.GetString("Tutor", resourceCulture);
            }
        }
    }
}
