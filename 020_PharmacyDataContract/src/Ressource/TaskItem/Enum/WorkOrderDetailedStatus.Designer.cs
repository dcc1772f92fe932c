namespace Pharmacy.DataContract.Ressource.TaskItem.Enum {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class WorkOrderDetailedStatus {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal WorkOrderDetailedStatus() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.DataContract.Ressource.TaskItem.Enum.WorkOrderDetailedStatus", typeof(WorkOrderDetailedStatus).Assembly);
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

        public static string AwaitingDelivery {
            get {
                return ResourceManager.GetString("AwaitingDelivery", resourceCulture);
            }
        }

        public static string AwaitingPayment {
            get {
                return ResourceManager.GetString("AwaitingPayment", resourceCulture);
            }
        }

        public static string AwaitingValidation {
            get {
                return ResourceManager.GetString("AwaitingValidation", resourceCulture);
            }
        }

        public static string Closed {
            get {
                return ResourceManager.GetString("Closed", resourceCulture);
            }
        }

        public static string Delivered {
            get {
                return ResourceManager.GetString("Delivered", resourceCulture);
            }
        }

        public static string PaidInPerson {
            get {
                return ResourceManager.GetString("PaidInPerson", resourceCulture);
            }
        }

        public static string PickedUpInPharmacy {
            get {
                return ResourceManager.GetString("PickedUpInPharmacy", resourceCulture);
            }
        }

        public static string Refunded {
            get {
                return ResourceManager.GetString("Refunded", resourceCulture);
            }
        }

        public static string Shipped {
            get {
                return ResourceManager.GetString("Shipped", resourceCulture);
            }
        }
    }
}
