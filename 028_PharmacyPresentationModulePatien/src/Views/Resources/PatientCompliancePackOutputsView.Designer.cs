namespace Pharmacy.Presentation.Module.Patient.Views.Resources {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // ReSharper disable once ClassNeverInstantiated.Global
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class PatientCompliancePackOutputsView {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal PatientCompliancePackOutputsView() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.Presentation.Module.Patient.Views.Resources.PatientCompliancePackOut" +
                            "putsView", typeof(PatientCompliancePackOutputsView).Assembly);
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
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Compliance Pack Id.
        /// </summary>
        internal static string CompliancePackIdColumn_Header {
            get {
                return ResourceManager.GetString("CompliancePackIdColumn_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Printed On.
        /// </summary>
        internal static string CompliancePackLastPrintedDateColumn_Header {
            get {
                return ResourceManager.GetString("CompliancePackLastPrintedDateColumn_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _Compliance Packs.
        /// </summary>
        internal static string CompliancePacks_Header {
            get {
                return ResourceManager.GetString("CompliancePacks_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start Date.
        /// </summary>
        internal static string CompliancePackStartDateColumn_Header {
            get {
                return ResourceManager.GetString("CompliancePackStartDateColumn_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status.
        /// </summary>
        internal static string CompliancePackStatusColumn_Header {
            get {
                return ResourceManager.GetString("CompliancePackStatusColumn_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Type.
        /// </summary>
        internal static string CompliancePackTypeColumn_Header {
            get {
                return ResourceManager.GetString("CompliancePackTypeColumn_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Performed By.
        /// </summary>
        internal static string EventPerformedByColumn_Header {
            get {
                return ResourceManager.GetString("EventPerformedByColumn_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Performed On.
        /// </summary>
        internal static string EventPerformedOnColumn_Header {
            get {
                return ResourceManager.GetString("EventPerformedOnColumn_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _Events.
        /// </summary>
        internal static string Events_TabHeader {
            get {
                return ResourceManager.GetString("Events_TabHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Event Task.
        /// </summary>
        internal static string EventTaskColumn_Header {
            get {
                return ResourceManager.GetString("EventTaskColumn_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Include obsolete Compliance Packs.
        /// </summary>
        internal static string IncludeObsoleteCompliancePacksCheckBox_Content {
            get {
                return ResourceManager.GetString("IncludeObsoleteCompliancePacksCheckBox_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Compliance Pack to display for this patient.
        /// </summary>
        internal static string NoCompliancePackToDisplayTextBlock_Text {
            get {
                return ResourceManager.GetString("NoCompliancePackToDisplayTextBlock_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to _Prescriptions.
        /// </summary>
        internal static string Prescriptions_TabHeader {
            get {
                return ResourceManager.GetString("Prescriptions_TabHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Product Description.
        /// </summary>
        internal static string ProductDescription_Header {
            get {
                return ResourceManager.GetString("ProductDescription_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rejected.
        /// </summary>
        internal static string Rejected_Text {
            get {
                return ResourceManager.GetString("Rejected_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rejection Comment.
        /// </summary>
        internal static string RejectionComment_Text {
            get {
                return ResourceManager.GetString("RejectionComment_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rejection Performed By.
        /// </summary>
        internal static string RejectionPerformedBy_Text {
            get {
                return ResourceManager.GetString("RejectionPerformedBy_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rejection Performed On.
        /// </summary>
        internal static string RejectionPerformedOn_Text {
            get {
                return ResourceManager.GetString("RejectionPerformedOn_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rejection Reason.
        /// </summary>
        internal static string RejectionReason_Text {
            get {
                return ResourceManager.GetString("RejectionReason_Text", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status.
        /// </summary>
        internal static string Status_Header {
            get {
                return ResourceManager.GetString("Status_Header", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rx #.
        /// </summary>
        internal static string tooltipRxNumberLabel_Text {
            get {
                return ResourceManager.GetString("tooltipRxNumberLabel_Text", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Tx #.
        /// </summary>
        internal static string tooltipTxNumberLabel_Text {
            get {
                return ResourceManager.GetString("tooltipTxNumberLabel_Text", resourceCulture);
            }
        }
    }
}
