namespace Infrastructure.WPF.Resources {
    /// <summary>
    ///   Strongly typed access to the texts of ConfirmationButtonView.resx.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ConfirmationButtonView {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal ConfirmationButtonView() {
        }
        
        /// <summary>
        ///   The cached ResourceManager of this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Infrastructure.WPF.Resources.ConfirmationButtonView", typeof(ConfirmationButtonView).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current UI culture for the lookups of this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Text of the button that answers "no".
        /// </summary>
        internal static string NoButton_Text {
            get {
                return ResourceManager.GetString("NoButton_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Text of the button that answers "yes".
        /// </summary>
        internal static string YesButton_Text {
            get {
                return ResourceManager.GetString("YesButton_Text", resourceCulture);
            }
        }
    }
}
