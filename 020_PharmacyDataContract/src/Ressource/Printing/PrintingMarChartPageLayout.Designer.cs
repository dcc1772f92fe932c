namespace Pharmacy.DataContract.Ressource.Printing {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class PrintingMarChartPageLayout {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal PrintingMarChartPageLayout() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.DataContract.Ressource.Printing.PrintingMarChartPageLayout", typeof(PrintingMarChartPageLayout).Assembly);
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

        public static string InCompliancePack {
            get {
                return ResourceManager.GetString("InCompliancePack", resourceCulture);
            }
        }

        public static string InCompliancePackAndNotInCompliancePack {
            get {
                return ResourceManager.GetString("InCompliancePackAndNotInCompliancePack", resourceCulture);
            }
        }

        public static string NotInCompliancePack {
            get {
                return ResourceManager.GetString("NotInCompliancePack", resourceCulture);
            }
        }

        public static string OverTheCounter {
            get {
                return ResourceManager.GetString("OverTheCounter", resourceCulture);
            }
        }

        public static string PageBreak {
            get {
                return ResourceManager.GetString("PageBreak", resourceCulture);
            }
        }

        public static string Prn {
            get {
                return ResourceManager.GetString("Prn", resourceCulture);
            }
        }

        public static string ReferenceRx {
            get {
                return ResourceManager.GetString("ReferenceRx", resourceCulture);
            }
        }

        public static string Signature1 {
            get {
                return ResourceManager.GetString("Signature1", resourceCulture);
            }
        }

        public static string Signature2 {
            get {
                return ResourceManager.GetString("Signature2", resourceCulture);
            }
        }

        public static string Signature3 {
            get {
                return ResourceManager.GetString("Signature3", resourceCulture);
            }
        }

        public static string Signature4 {
            get {
                return ResourceManager.GetString("Signature4", resourceCulture);
            }
        }
    }
}
