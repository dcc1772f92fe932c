namespace Pharmacy.Presentation.Module.Patient.Views.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // ReSharper disable once ClassNeverInstantiated.Global
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class CommunicationTemplateEditorView {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CommunicationTemplateEditorView() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Patient.Views.Resources.CommunicationTemplateEdit" +
                            "orView", typeof(CommunicationTemplateEditorView).Assembly);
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
        
        /// <summary>
        ///   Looks up a localized string similar to .
        /// </summary>
        public static string CommunicationTemplateEditorViewPortContentPanel_HeaderContent {
            get {
                return ResourceManager.GetString("CommunicationTemplateEditorViewPortContentPanel_HeaderContent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The communication template &apos;{0}&apos; already exists..
        /// </summary>
        public static string NameAlreadyExistsMessage_Content {
            get {
                return ResourceManager.GetString("NameAlreadyExistsMessage_Content", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SMS Count for English Message: {2}
        ///Total Characters: {0}
        ///Character per SMS: {1}.
        /// </summary>
        public static string PreviewEnglishMessageCharacterAndSmsCountInfo_ToolTip {
            get {
                return ResourceManager.GetString("PreviewEnglishMessageCharacterAndSmsCountInfo_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Nombre de SMS pour le message anglais: {2}
        ///Caractères au total: {0}
        ///Caractères par SMS: {1}.
        /// </summary>
        public static string PreviewFrenchMessageCharacterAndSmsCountInfo_ToolTip {
            get {
                return ResourceManager.GetString("PreviewFrenchMessageCharacterAndSmsCountInfo_ToolTip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Name (English):.
        /// </summary>
        public static string TemplateNameEnglishTextBlock_Text {
            get {
                return ResourceManager.GetString("TemplateNameEnglishTextBlock_Text", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Name (French):.
        /// </summary>
        public static string TemplateNameFrenchTextBlock_Text {
            get {
                return ResourceManager.GetString("TemplateNameFrenchTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You cannot save a communication template without text content..
        /// </summary>
        // ReSharper disable once InconsistentNaming
        public static string TextContentWarning_Content {
            get {
                return ResourceManager.GetString("TextContentWarning_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text (English):.
        /// </summary>
        public static string TextEnglishTextBlock_Text {
            get {
                return ResourceManager.GetString("TextEnglishTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text (French):.
        /// </summary>
        public static string TextFrenchTextBlock_Text {
            get {
                return ResourceManager.GetString("TextFrenchTextBlock_Text", resourceCulture);
            }
        }
    }
}
