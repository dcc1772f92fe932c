namespace Infrastructure.WPF.TokenizedTextBox.Resources {
    /// <summary>
    ///   Strongly typed access to the texts of TokenizedTextBoxControl.resx.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class TokenizedTextBoxControl {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal TokenizedTextBoxControl() {
        }
        
        /// <summary>
        ///   The cached ResourceManager of this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Infrastructure.WPF.TokenizedTextBox.Resources.TokenizedTextBoxControl", typeof(TokenizedTextBoxControl).Assembly);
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
        ///   Message when a token is already entered; {0} is the token.
        /// </summary>
        internal static string ErrorDuplicatedTagFound {
            get {
                return ResourceManager.GetString("ErrorDuplicatedTagFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message when a token already exists in the profile; {0} is the token.
        /// </summary>
        internal static string ErrorDuplicatedTagFoundAlreadyExistInThisProfile {
            get {
                return ResourceManager.GetString("ErrorDuplicatedTagFoundAlreadyExistInThisProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message when an empty token is entered.
        /// </summary>
        internal static string ErrorEmptyTokenKeysNotAllowed {
            get {
                return ResourceManager.GetString("ErrorEmptyTokenKeysNotAllowed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message when a token is longer than allowed; {0} is the token.
        /// </summary>
        internal static string ErrorMaxLength {
            get {
                return ResourceManager.GetString("ErrorMaxLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Message when a token is refused; {0} is the token.
        /// </summary>
        internal static string ErrorTagIsNotValid {
            get {
                return ResourceManager.GetString("ErrorTagIsNotValid", resourceCulture);
            }
        }
    }
}
