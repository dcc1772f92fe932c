namespace Pharmacy.Presentation.Module.Prescription.ViewModels.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class PrescriptionStatusChangeViewModel {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal PrescriptionStatusChangeViewModel() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Prescription.ViewModels.Resources.PrescriptionStatusChangeViewModel", typeof(PrescriptionStatusChangeViewModel).Assembly);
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

        public static string NotesCliniquesTextBlockEHR_Text {
            get {
                return ResourceManager.GetString("NotesCliniquesTextBlockEHR_Text", resourceCulture);
            }
        }

        public static string NotesCliniquesTextBlock_Text {
            get {
                return ResourceManager.GetString("NotesCliniquesTextBlock_Text", resourceCulture);
            }
        }

        public static string RxInScheduledClaimTransactionsAndConnotBeStopped {
            get {
                return ResourceManager.GetString("RxInScheduledClaimTransactionsAndConnotBeStopped", resourceCulture);
            }
        }

        public static string StopRxPermissionWarning {
            get {
                return ResourceManager.GetString("StopRxPermissionWarning", resourceCulture);
            }
        }
    }
}
