namespace Pharmacy.Presentation.Module.Prescription.ViewModels.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class GroupsListViewModel {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal GroupsListViewModel() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Prescription.ViewModels.Resources.GroupsListViewModel", typeof(GroupsListViewModel).Assembly);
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

        public static string Departure_Text {
            get {
                return ResourceManager.GetString("Departure_Text", resourceCulture);
            }
        }

        public static string PatientRxsValidationToolTip_ToolTip {
            get {
                return ResourceManager.GetString("PatientRxsValidationToolTip_ToolTip", resourceCulture);
            }
        }

        public static string Return_Text {
            get {
                return ResourceManager.GetString("Return_Text", resourceCulture);
            }
        }

        public static string WarningTypeAlert_ToolTip {
            get {
                return ResourceManager.GetString("WarningTypeAlert_ToolTip", resourceCulture);
            }
        }

        public static string WarningTypeWarning_ToolTip {
            get {
                return ResourceManager.GetString("WarningTypeWarning_ToolTip", resourceCulture);
            }
        }
    }
}
