namespace Pharmacy.Presentation.Module.Patient.Views.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // ReSharper disable once ClassNeverInstantiated.Global
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class PatientCompliancePackCompositeView {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal PatientCompliancePackCompositeView() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Patient.Views.Resources.PatientCompliancePackComp" +
                            "ositeView", typeof(PatientCompliancePackCompositeView).Assembly);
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
        ///   Looks up a localized string similar to Customize Compliance Pack sections.
        /// </summary>
        public static string CompliancePackLayoutViewPortContentPanel_CustomizeToolTip {
            get {
                return ResourceManager.GetString("CompliancePackLayoutViewPortContentPanel_CustomizeToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No existing content.
        /// </summary>
        public static string CompliancePackLayoutViewPortContentPanel_EmptySectionMessage {
            get {
                return ResourceManager.GetString("CompliancePackLayoutViewPortContentPanel_EmptySectionMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign changes.
        /// </summary>
        public static string CompliancePackLayoutViewPortContentPanel_SignChangesToolTip {
            get {
                return ResourceManager.GetString("CompliancePackLayoutViewPortContentPanel_SignChangesToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No signed history exists for this Compliance Pack.
        /// </summary>
        public static string CompliancePackVersionListViewPortContentPanel_EmptySectionMessage {
            get {
                return ResourceManager.GetString("CompliancePackVersionListViewPortContentPanel_EmptySectionMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Audit Logs.
        /// </summary>
        public static string CompliancePackVersionListViewPortContentPanel_HeaderTitle {
            get {
                return ResourceManager.GetString("CompliancePackVersionListViewPortContentPanel_HeaderTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete note.
        /// </summary>
        public static string DeleteNoteButton_ToolTip {
            get {
                return ResourceManager.GetString("DeleteNoteButton_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit note.
        /// </summary>
        public static string EditNoteButton_ToolTip {
            get {
                return ResourceManager.GetString("EditNoteButton_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This version is empty or was generated using a Compliance Pack Layout that is pevious to the creation of the image completion audit log feature..
        /// </summary>
        public static string EmptySignedVersionImageTemplateGrid_ToolTip {
            get {
                return ResourceManager.GetString("EmptySignedVersionImageTemplateGrid_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Include my comment.
        /// </summary>
        public static string IncludeEmptyCheckBox_Content {
            get {
                return ResourceManager.GetString("IncludeEmptyCheckBox_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add new Note.
        /// </summary>
        public static string NotesViewPortContentPanel_AddButtonToolTip {
            get {
                return ResourceManager.GetString("NotesViewPortContentPanel_AddButtonToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Notes were added.
        /// </summary>
        public static string NotesViewPortContentPanel_EmptySectionMessage {
            get {
                return ResourceManager.GetString("NotesViewPortContentPanel_EmptySectionMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Notes.
        /// </summary>
        public static string NotesViewPortContentPanel_HeaderTitle {
            get {
                return ResourceManager.GetString("NotesViewPortContentPanel_HeaderTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unsigned modified content (in bold)..
        /// </summary>
        public static string UnsignedChangesTextDecorator_Content {
            get {
                return ResourceManager.GetString("UnsignedChangesTextDecorator_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unsigned modifications exist.
        /// </summary>
        public static string UnsignedIconStackPanel_ToolTip {
            get {
                return ResourceManager.GetString("UnsignedIconStackPanel_ToolTip", resourceCulture);
            }
        }
    }
}
