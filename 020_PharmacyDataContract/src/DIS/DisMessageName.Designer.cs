namespace Pharmacy.DataContract.DIS {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class DisMessageName {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DisMessageName() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Pharmacy.DataContract.DIS.DisMessageName", typeof(DisMessageName).Assembly);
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

        public static string PatientAdd {
            get {
                return ResourceManager.GetString("PatientAdd", resourceCulture);
            }
        }

        public static string PatientUpdate {
            get {
                return ResourceManager.GetString("PatientUpdate", resourceCulture);
            }
        }

        public static string RecordAllergyIntolerance {
            get {
                return ResourceManager.GetString("RecordAllergyIntolerance", resourceCulture);
            }
        }

        public static string PatientMerge {
            get {
                return ResourceManager.GetString("PatientMerge", resourceCulture);
            }
        }

        public static string PatientUnmerge {
            get {
                return ResourceManager.GetString("PatientUnmerge", resourceCulture);
            }
        }

        public static string RecordDispense {
            get {
                return ResourceManager.GetString("RecordDispense", resourceCulture);
            }
        }

        public static string UndoRecordDispense {
            get {
                return ResourceManager.GetString("UndoRecordDispense", resourceCulture);
            }
        }

        public static string DispenseReversal {
            get {
                return ResourceManager.GetString("DispenseReversal", resourceCulture);
            }
        }

        public static string DispensePickup {
            get {
                return ResourceManager.GetString("DispensePickup", resourceCulture);
            }
        }

        public static string UndoDispensePickup {
            get {
                return ResourceManager.GetString("UndoDispensePickup", resourceCulture);
            }
        }

        public static string RecordOtherMedication {
            get {
                return ResourceManager.GetString("RecordOtherMedication", resourceCulture);
            }
        }

        public static string UndoRecordOtherMedication {
            get {
                return ResourceManager.GetString("UndoRecordOtherMedication", resourceCulture);
            }
        }

        public static string UpdateOtherMedication {
            get {
                return ResourceManager.GetString("UpdateOtherMedication", resourceCulture);
            }
        }

        public static string SuspendPrescription {
            get {
                return ResourceManager.GetString("SuspendPrescription", resourceCulture);
            }
        }

        public static string ResumePrescription {
            get {
                return ResourceManager.GetString("ResumePrescription", resourceCulture);
            }
        }

        public static string AbortPrescription {
            get {
                return ResourceManager.GetString("AbortPrescription", resourceCulture);
            }
        }

        public static string UndoAbortPrescription {
            get {
                return ResourceManager.GetString("UndoAbortPrescription", resourceCulture);
            }
        }

        public static string RecordMedicalCondition {
            get {
                return ResourceManager.GetString("RecordMedicalCondition", resourceCulture);
            }
        }

        public static string RecordSupplyEventWs {
            get {
                return ResourceManager.GetString("RecordSupplyEventWs", resourceCulture);
            }
        }

        public static string RecordAdverseReaction {
            get {
                return ResourceManager.GetString("RecordAdverseReaction", resourceCulture);
            }
        }

        public static string TransferAssignedDispense {
            get {
                return ResourceManager.GetString("TransferAssignedDispense", resourceCulture);
            }
        }

        public static string UpdateAdverseReaction {
            get {
                return ResourceManager.GetString("UpdateAdverseReaction", resourceCulture);
            }
        }

        public static string UpdateAllergyIntolerance {
            get {
                return ResourceManager.GetString("UpdateAllergyIntolerance", resourceCulture);
            }
        }

        public static string AddPatientNote {
            get {
                return ResourceManager.GetString("AddPatientNote", resourceCulture);
            }
        }

        public static string DeprecatePatientNote {
            get {
                return ResourceManager.GetString("DeprecatePatientNote", resourceCulture);
            }
        }

        public static string UpdateMedicalCondition {
            get {
                return ResourceManager.GetString("UpdateMedicalCondition", resourceCulture);
            }
        }

        public static string RecordProfessionalService {
            get {
                return ResourceManager.GetString("RecordProfessionalService", resourceCulture);
            }
        }

        public static string UndoRecordAdverseReaction {
            get {
                return ResourceManager.GetString("UndoRecordAdverseReaction", resourceCulture);
            }
        }

        public static string ActivatePrescription {
            get {
                return ResourceManager.GetString("ActivatePrescription", resourceCulture);
            }
        }

        public static string PersonNullified {
            get {
                return ResourceManager.GetString("PersonNullified", resourceCulture);
            }
        }

        public static string RecordBasicObservation {
            get {
                return ResourceManager.GetString("RecordBasicObservation", resourceCulture);
            }
        }

        public static string UndoRecordBasicObservation {
            get {
                return ResourceManager.GetString("UndoRecordBasicObservation", resourceCulture);
            }
        }

        public static string RefusalRecordProfessionalService {
            get {
                return ResourceManager.GetString("RefusalRecordProfessionalService", resourceCulture);
            }
        }

        public static string AddNote {
            get {
                return ResourceManager.GetString("AddNote", resourceCulture);
            }
        }

        public static string UndoAddNote {
            get {
                return ResourceManager.GetString("UndoAddNote", resourceCulture);
            }
        }

        public static string RetractPrescription {
            get {
                return ResourceManager.GetString("RetractPrescription", resourceCulture);
            }
        }

        public static string RevokePrescription {
            get {
                return ResourceManager.GetString("RevokePrescription", resourceCulture);
            }
        }

        public static string RefusalToDispense {
            get {
                return ResourceManager.GetString("RefusalToDispense", resourceCulture);
            }
        }

        public static string ReviseAssignedDispense {
            get {
                return ResourceManager.GetString("ReviseAssignedDispense", resourceCulture);
            }
        }

        public static string ModifyRefusalToFill {
            get {
                return ResourceManager.GetString("ModifyRefusalToFill", resourceCulture);
            }
        }

        public static string UndoRefusalToFill {
            get {
                return ResourceManager.GetString("UndoRefusalToFill", resourceCulture);
            }
        }

        public static string UndoRecordProfessionalService {
            get {
                return ResourceManager.GetString("UndoRecordProfessionalService", resourceCulture);
            }
        }

        public static string UndoAddPatientNote {
            get {
                return ResourceManager.GetString("UndoAddPatientNote", resourceCulture);
            }
        }

        public static string UndoDeprecatePatientNote {
            get {
                return ResourceManager.GetString("UndoDeprecatePatientNote", resourceCulture);
            }
        }

        public static string UndoMedicalCondition {
            get {
                return ResourceManager.GetString("UndoMedicalCondition", resourceCulture);
            }
        }

        public static string UndoAllergyIntolerance {
            get {
                return ResourceManager.GetString("UndoAllergyIntolerance", resourceCulture);
            }
        }

        public static string UndoRevokePrescription {
            get {
                return ResourceManager.GetString("UndoRevokePrescription", resourceCulture);
            }
        }

        public static string UndoTransferOut {
            get {
                return ResourceManager.GetString("UndoTransferOut", resourceCulture);
            }
        }

        public static string RetractPrescriptionOE {
            get {
                return ResourceManager.GetString("RetractPrescriptionOE", resourceCulture);
            }
        }

        public static string RecordImmunization {
            get {
                return ResourceManager.GetString("RecordImmunization", resourceCulture);
            }
        }

        public static string UpdateImmunization {
            get {
                return ResourceManager.GetString("UpdateImmunization", resourceCulture);
            }
        }

        public static string RetractImmunization {
            get {
                return ResourceManager.GetString("RetractImmunization", resourceCulture);
            }
        }
    }
}
