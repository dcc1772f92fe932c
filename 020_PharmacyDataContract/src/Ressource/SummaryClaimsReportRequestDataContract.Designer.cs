namespace Pharmacy.DataContract.Ressource {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class SummaryClaimsReportRequestDataContract {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SummaryClaimsReportRequestDataContract() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.DataContract.Ressource.SummaryClaimsReportRequestDataContract", typeof(SummaryClaimsReportRequestDataContract).Assembly);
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

        public static string AmountAcceptedClaims {
            get {
                return ResourceManager.GetString("AmountAcceptedClaims", resourceCulture);
            }
        }

        public static string NbrTotalAcceptedClaims {
            get {
                return ResourceManager.GetString("NbrTotalAcceptedClaims", resourceCulture);
            }
        }

        public static string NbrTotalAnnulAcceptedSameDay {
            get {
                return ResourceManager.GetString("NbrTotalAnnulAcceptedSameDay", resourceCulture);
            }
        }

        public static string NbrTotalPreviousCacellationAccepted {
            get {
                return ResourceManager.GetString("NbrTotalPreviousCacellationAccepted", resourceCulture);
            }
        }

        public static string ReportDate {
            get {
                return ResourceManager.GetString("ReportDate", resourceCulture);
            }
        }

        public static string TotalAmountAnnulAcceptedSameDay {
            get {
                return ResourceManager.GetString("TotalAmountAnnulAcceptedSameDay", resourceCulture);
            }
        }

        public static string TotalAmountPreviousCancellationAccepted {
            get {
                return ResourceManager.GetString("TotalAmountPreviousCancellationAccepted", resourceCulture);
            }
        }
    }
}
