namespace Pharmacy.Presentation.Module.Patient.Views.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // ReSharper disable once ClassNeverInstantiated.Global
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class CommunicationTemplateManagerView {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CommunicationTemplateManagerView() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Patient.Views.Resources.CommunicationTemplateMana" +
                            "gerView", typeof(CommunicationTemplateManagerView).Assembly);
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
        ///   Looks up a localized string similar to _Close.
        /// </summary>
        public static string CloseButton_Content {
            get {
                return ResourceManager.GetString("CloseButton_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Template.
        /// </summary>
        public static string TemplateEditButton_ToolTip {
            get {
                return ResourceManager.GetString("TemplateEditButton_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string TemplateNameColumnHeaderTextBlock_Text {
            get {
                return ResourceManager.GetString("TemplateNameColumnHeaderTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to English:.
        /// </summary>
        public static string TextEnglishTooltipTitleLabel_Text {
            get {
                return ResourceManager.GetString("TextEnglishTooltipTitleLabel_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to French:.
        /// </summary>
        public static string TextFrenchTooltipTitleLabel_Text {
            get {
                return ResourceManager.GetString("TextFrenchTooltipTitleLabel_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Template.
        /// </summary>
        public static string ViewPortContentPanel_Popup_HeaderContent {
            get {
                return ResourceManager.GetString("ViewPortContentPanel_Popup_HeaderContent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _New.
        /// </summary>
        public static string ViewPortContentPanel_ViewPortTitle_AddButtonToolTip {
            get {
                return ResourceManager.GetString("ViewPortContentPanel_ViewPortTitle_AddButtonToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _Edit.
        /// </summary>
        public static string ViewPortContentPanel_ViewPortTitle_CustomButton1ToolTip {
            get {
                return ResourceManager.GetString("ViewPortContentPanel_ViewPortTitle_CustomButton1ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        public static string ViewPortContentPanel_ViewPortTitle_DeleteButtonToolTip {
            get {
                return ResourceManager.GetString("ViewPortContentPanel_ViewPortTitle_DeleteButtonToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No communication templates have been defined.
        /// </summary>
        public static string ViewPortContentPanel_ViewPortTitle_EmptySectionMessage {
            get {
                return ResourceManager.GetString("ViewPortContentPanel_ViewPortTitle_EmptySectionMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Communication Templates.
        /// </summary>
        public static string ViewPortContentPanel_ViewPortTitle_HeaderTitle {
            get {
                return ResourceManager.GetString("ViewPortContentPanel_ViewPortTitle_HeaderTitle", resourceCulture);
            }
        }
    }
}
