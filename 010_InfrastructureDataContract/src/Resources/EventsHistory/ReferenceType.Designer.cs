namespace Infrastructure.DataContract.Resources.EventsHistory {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ReferenceType {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal ReferenceType() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Infrastructure.DataContract.Resources.EventsHistory.ReferenceType", typeof(ReferenceType).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string CarePlanNote {
            get {
                return ResourceManager.GetString("CarePlanNote", resourceCulture);
            }
        }
        
        public static string ChronicServiceJustification {
            get {
                return ResourceManager.GetString("ChronicServiceJustification", resourceCulture);
            }
        }
        
        public static string ClinicalNote {
            get {
                return ResourceManager.GetString("ClinicalNote", resourceCulture);
            }
        }
        
        public static string ClinicalProblem {
            get {
                return ResourceManager.GetString("ClinicalProblem", resourceCulture);
            }
        }
        
        public static string DisScheduledTransaction {
            get {
                return ResourceManager.GetString("DisScheduledTransaction", resourceCulture);
            }
        }
        
        public static string ElectronicTransferOut {
            get {
                return ResourceManager.GetString("ElectronicTransferOut", resourceCulture);
            }
        }
        
        public static string LabTest {
            get {
                return ResourceManager.GetString("LabTest", resourceCulture);
            }
        }
        
        public static string MedicalCondition {
            get {
                return ResourceManager.GetString("MedicalCondition", resourceCulture);
            }
        }
        
        public static string Patient {
            get {
                return ResourceManager.GetString("Patient", resourceCulture);
            }
        }
        
        public static string PatientCard {
            get {
                return ResourceManager.GetString("PatientCard", resourceCulture);
            }
        }
        
        public static string PatientConsent {
            get {
                return ResourceManager.GetString("PatientConsent", resourceCulture);
            }
        }
        
        public static string PatientGroup {
            get {
                return ResourceManager.GetString("PatientGroup", resourceCulture);
            }
        }
        
        public static string PatientPaymentCard {
            get {
                return ResourceManager.GetString("PatientPaymentCard", resourceCulture);
            }
        }
        
        public static string PillboxJustification {
            get {
                return ResourceManager.GetString("PillboxJustification", resourceCulture);
            }
        }
        
        public static string PreAuthorizedRefill {
            get {
                return ResourceManager.GetString("PreAuthorizedRefill", resourceCulture);
            }
        }
        
        public static string PrescriptionNote {
            get {
                return ResourceManager.GetString("PrescriptionNote", resourceCulture);
            }
        }
        
        public static string PrescriptionService {
            get {
                return ResourceManager.GetString("PrescriptionService", resourceCulture);
            }
        }
        
        public static string PrescriptionServiceNote {
            get {
                return ResourceManager.GetString("PrescriptionServiceNote", resourceCulture);
            }
        }
        
        public static string ProfessionalService {
            get {
                return ResourceManager.GetString("ProfessionalService", resourceCulture);
            }
        }
        
        public static string ProfessionalServiceNote {
            get {
                return ResourceManager.GetString("ProfessionalServiceNote", resourceCulture);
            }
        }
        
        public static string Provider {
            get {
                return ResourceManager.GetString("Provider", resourceCulture);
            }
        }
        
        public static string TransferIn {
            get {
                return ResourceManager.GetString("TransferIn", resourceCulture);
            }
        }
        
        public static string TransferOut {
            get {
                return ResourceManager.GetString("TransferOut", resourceCulture);
            }
        }
        
        public static string Vaccination {
            get {
                return ResourceManager.GetString("Vaccination", resourceCulture);
            }
        }
        
        public static string WorkOrder {
            get {
                return ResourceManager.GetString("WorkOrder", resourceCulture);
            }
        }
    }
}
