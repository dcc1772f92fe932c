namespace Pharmacy.DataContract.Ressource.Group {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class LongTermCareDataContractRes {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LongTermCareDataContractRes() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.DataContract.Ressource.Group.LongTermCareDataContractRes", typeof(LongTermCareDataContractRes).Assembly);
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

        public static string Address {
            get {
                return ResourceManager.GetString("Address", resourceCulture);
            }
        }

        public static string Address_MaximumLength {
            get {
                return ResourceManager.GetString("Address_MaximumLength", resourceCulture);
            }
        }

        public static string City {
            get {
                return ResourceManager.GetString("City", resourceCulture);
            }
        }

        public static string City_MaximumLength {
            get {
                return ResourceManager.GetString("City_MaximumLength", resourceCulture);
            }
        }

        public static string ContactEmail {
            get {
                return ResourceManager.GetString("ContactEmail", resourceCulture);
            }
        }

        public static string ContactName {
            get {
                return ResourceManager.GetString("ContactName", resourceCulture);
            }
        }

        public static string ContactName_MaximumLength {
            get {
                return ResourceManager.GetString("ContactName_MaximumLength", resourceCulture);
            }
        }

        public static string ContactPhone {
            get {
                return ResourceManager.GetString("ContactPhone", resourceCulture);
            }
        }

        public static string ContactPhoneNotValid {
            get {
                return ResourceManager.GetString("ContactPhoneNotValid", resourceCulture);
            }
        }

        public static string EmailNotValid {
            get {
                return ResourceManager.GetString("EmailNotValid", resourceCulture);
            }
        }

        public static string Email_MaximumLength {
            get {
                return ResourceManager.GetString("Email_MaximumLength", resourceCulture);
            }
        }

        public static string Fax {
            get {
                return ResourceManager.GetString("Fax", resourceCulture);
            }
        }

        public static string FaxNotValid {
            get {
                return ResourceManager.GetString("FaxNotValid", resourceCulture);
            }
        }

        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }

        public static string Name_MaximumLength {
            get {
                return ResourceManager.GetString("Name_MaximumLength", resourceCulture);
            }
        }

        public static string Phone {
            get {
                return ResourceManager.GetString("Phone", resourceCulture);
            }
        }

        public static string PhoneNotValid {
            get {
                return ResourceManager.GetString("PhoneNotValid", resourceCulture);
            }
        }

        public static string PostalCode {
            get {
                return ResourceManager.GetString("PostalCode", resourceCulture);
            }
        }

        public static string PostalCode_Invalid {
            get {
                return ResourceManager.GetString("PostalCode_Invalid", resourceCulture);
            }
        }

        public static string Province {
            get {
                return ResourceManager.GetString("Province", resourceCulture);
            }
        }
    }
}
