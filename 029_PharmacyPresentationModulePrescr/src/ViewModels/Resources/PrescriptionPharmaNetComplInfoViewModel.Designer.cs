namespace Pharmacy.Presentation.Module.Prescription.ViewModels.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class PrescriptionPharmaNetComplInfoViewModel {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal PrescriptionPharmaNetComplInfoViewModel() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Prescription.ViewModels.Resources.PrescriptionPharmaNetComplInfoViewModel", typeof(PrescriptionPharmaNetComplInfoViewModel).Assembly);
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

        public static string ConfirmationMessageFirstService_Text {
            get {
                return ResourceManager.GetString("ConfirmationMessageFirstService_Text", resourceCulture);
            }
        }

        public static string ConfirmationMessageMultiFirstService_Text {
            get {
                return ResourceManager.GetString("ConfirmationMessageMultiFirstService_Text", resourceCulture);
            }
        }

        public static string ConfirmationMessageMultiInstructionService_Text {
            get {
                return ResourceManager.GetString("ConfirmationMessageMultiInstructionService_Text", resourceCulture);
            }
        }

        public static string ConfirmationMessageMultiPosoG2V9_Text {
            get {
                return ResourceManager.GetString("ConfirmationMessageMultiPosoG2V9_Text", resourceCulture);
            }
        }

        public static string CreateMultipleRx {
            get {
                return ResourceManager.GetString("CreateMultipleRx", resourceCulture);
            }
        }

        public static string CreateRx {
            get {
                return ResourceManager.GetString("CreateRx", resourceCulture);
            }
        }

        public static string PickupTime {
            get {
                return ResourceManager.GetString("PickupTime", resourceCulture);
            }
        }
    }
}
