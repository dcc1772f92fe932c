namespace Pharmacy.DataContract.Ressource.Group {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class GroupDataContractRes {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal GroupDataContractRes() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.DataContract.Ressource.Group.GroupDataContractRes", typeof(GroupDataContractRes).Assembly);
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

        public static string AdministrativeFeePerService {
            get {
                return ResourceManager.GetString("AdministrativeFeePerService", resourceCulture);
            }
        }

        public static string AdministrativeFeePerServiceNotValid {
            get {
                return ResourceManager.GetString("AdministrativeFeePerServiceNotValid", resourceCulture);
            }
        }

        public static string AdministrativeFeePerServiceOutOfRange {
            get {
                return ResourceManager.GetString("AdministrativeFeePerServiceOutOfRange", resourceCulture);
            }
        }

        public static string CompliancePackPreparationFee {
            get {
                return ResourceManager.GetString("CompliancePackPreparationFee", resourceCulture);
            }
        }

        public static string CompliancePackStartDay {
            get {
                return ResourceManager.GetString("CompliancePackStartDay", resourceCulture);
            }
        }

        public static string DistributionMethod {
            get {
                return ResourceManager.GetString("DistributionMethod", resourceCulture);
            }
        }

        public static string DistributionMethodFormat {
            get {
                return ResourceManager.GetString("DistributionMethodFormat", resourceCulture);
            }
        }

        public static string DistributionMethodPackagingType {
            get {
                return ResourceManager.GetString("DistributionMethodPackagingType", resourceCulture);
            }
        }

        public static string FieldIsTooLong {
            get {
                return ResourceManager.GetString("FieldIsTooLong", resourceCulture);
            }
        }

        public static string ManagementDay {
            get {
                return ResourceManager.GetString("ManagementDay", resourceCulture);
            }
        }

        public static string ManagementPeriod {
            get {
                return ResourceManager.GetString("ManagementPeriod", resourceCulture);
            }
        }

        public static string ManagementPeriodOutOfRange {
            get {
                return ResourceManager.GetString("ManagementPeriodOutOfRange", resourceCulture);
            }
        }

        public static string MonthlyAdministrationFee {
            get {
                return ResourceManager.GetString("MonthlyAdministrationFee", resourceCulture);
            }
        }

        public static string MonthlyAdministrationFeeNotValid {
            get {
                return ResourceManager.GetString("MonthlyAdministrationFeeNotValid", resourceCulture);
            }
        }

        public static string MonthlyAdministrationFeeOutOfRange {
            get {
                return ResourceManager.GetString("MonthlyAdministrationFeeOutOfRange", resourceCulture);
            }
        }

        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }

        public static string NameRequired {
            get {
                return ResourceManager.GetString("NameRequired", resourceCulture);
            }
        }

        public static string Note {
            get {
                return ResourceManager.GetString("Note", resourceCulture);
            }
        }

        public static string Number {
            get {
                return ResourceManager.GetString("Number", resourceCulture);
            }
        }

        public static string NumberRequired {
            get {
                return ResourceManager.GetString("NumberRequired", resourceCulture);
            }
        }

        public static string PatientSortOrder {
            get {
                return ResourceManager.GetString("PatientSortOrder", resourceCulture);
            }
        }

        public static string PriceCode {
            get {
                return ResourceManager.GetString("PriceCode", resourceCulture);
            }
        }

        public static string ReceiptPrintFormat {
            get {
                return ResourceManager.GetString("ReceiptPrintFormat", resourceCulture);
            }
        }

        public static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
    }
}
