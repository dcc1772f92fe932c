namespace Infrastructure.DataContract.Resources.Enum {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class WorkflowType {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal WorkflowType() {
        }
        
        /// <summary>
        ///  Retourne l'instance de ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Infrastructure.DataContract.Resources.Enum.WorkflowType", typeof(WorkflowType).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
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
        ///   Recherche une chaîne localisée semblable à Abort a prescription.
        /// </summary>
        internal static string AbortPrescription {
            get {
                return ResourceManager.GetString("AbortPrescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Create note in batch.
        /// </summary>
        internal static string BatchCreateNote {
            get {
                return ResourceManager.GetString("BatchCreateNote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Delete service in batch.
        /// </summary>
        internal static string BatchDeleteService {
            get {
                return ResourceManager.GetString("BatchDeleteService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Import a batch of prescriptions into the system.
        /// </summary>
        internal static string BatchImportPrescription {
            get {
                return ResourceManager.GetString("BatchImportPrescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Manage batch pre authorized refills.
        /// </summary>
        internal static string BatchPreAuthorizedRefills {
            get {
                return ResourceManager.GetString("BatchPreAuthorizedRefills", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Batch printing.
        /// </summary>
        internal static string BatchPrinting {
            get {
                return ResourceManager.GetString("BatchPrinting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Refill a batch of prescriptions for important migration.
        /// </summary>
        internal static string BatchRefill {
            get {
                return ResourceManager.GetString("BatchRefill", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Batch send notification.
        /// </summary>
        internal static string BatchSendNotification {
            get {
                return ResourceManager.GetString("BatchSendNotification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Batch send to dispenser.
        /// </summary>
        internal static string BatchSendToDispenser {
            get {
                return ResourceManager.GetString("BatchSendToDispenser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Change pharmacy user password.
        /// </summary>
        internal static string ChangeUserPassword {
            get {
                return ResourceManager.GetString("ChangeUserPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Consult a patient.
        /// </summary>
        internal static string ConsultPatient {
            get {
                return ResourceManager.GetString("ConsultPatient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Consult a patient group.
        /// </summary>
        internal static string ConsultPatientGroup {
            get {
                return ResourceManager.GetString("ConsultPatientGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Consult a prescription.
        /// </summary>
        internal static string ConsultPrescription {
            get {
                return ResourceManager.GetString("ConsultPrescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Consult transaction group.
        /// </summary>
        internal static string ConsultTransactionGroup {
            get {
                return ResourceManager.GetString("ConsultTransactionGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Creation of care plan note.
        /// </summary>
        internal static string CreateCarePlanNote {
            get {
                return ResourceManager.GetString("CreateCarePlanNote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Creation of general note.
        /// </summary>
        internal static string CreateNote {
            get {
                return ResourceManager.GetString("CreateNote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Creating a patient.
        /// </summary>
        internal static string CreatePatient {
            get {
                return ResourceManager.GetString("CreatePatient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Creating a prescription.
        /// </summary>
        internal static string CreatePrescription {
            get {
                return ResourceManager.GetString("CreatePrescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Creation of professional service.
        /// </summary>
        internal static string CreateProfessionalService {
            get {
                return ResourceManager.GetString("CreateProfessionalService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Delete note.
        /// </summary>
        internal static string DeleteNote {
            get {
                return ResourceManager.GetString("DeleteNote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Deleting patient.
        /// </summary>
        internal static string DeletePatient {
            get {
                return ResourceManager.GetString("DeletePatient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Deleting a prescription.
        /// </summary>
        internal static string DeletePrescription {
            get {
                return ResourceManager.GetString("DeletePrescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Deletion of service in line of service.
        /// </summary>
        internal static string DeletePrescriptionService {
            get {
                return ResourceManager.GetString("DeletePrescriptionService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Delete professional service.
        /// </summary>
        internal static string DeleteProfessionalService {
            get {
                return ResourceManager.GetString("DeleteProfessionalService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Refuse a prescription transfer.
        /// </summary>
        internal static string DeleteTransferPrescription {
            get {
                return ResourceManager.GetString("DeleteTransferPrescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Faxing.
        /// </summary>
        internal static string Faxing {
            get {
                return ResourceManager.GetString("Faxing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Group batch refill workflow.
        /// </summary>
        internal static string GroupBatchRefill {
            get {
                return ResourceManager.GetString("GroupBatchRefill", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Group batch transaction workflow.
        /// </summary>
        internal static string GroupBatchTransaction {
            get {
                return ResourceManager.GetString("GroupBatchTransaction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Manage balance owing.
        /// </summary>
        internal static string ManageBalanceOwing {
            get {
                return ResourceManager.GetString("ManageBalanceOwing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Manage dashboard tile.
        /// </summary>
        internal static string ManageDashboardTile {
            get {
                return ResourceManager.GetString("ManageDashboardTile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Patient merge.
        /// </summary>
        internal static string MergePatient {
            get {
                return ResourceManager.GetString("MergePatient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Move note.
        /// </summary>
        internal static string MoveNote {
            get {
                return ResourceManager.GetString("MoveNote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Move prescription.
        /// </summary>
        internal static string MovePrescription {
            get {
                return ResourceManager.GetString("MovePrescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Patient portal process request.
        /// </summary>
        internal static string PatientPortalProcessRequest {
            get {
                return ResourceManager.GetString("PatientPortalProcessRequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Patient search in DIS.
        /// </summary>
        internal static string PatientSearchDis {
            get {
                return ResourceManager.GetString("PatientSearchDis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Torsatro create electronic refill authorization workflow type.
        /// </summary>
        internal static string TorsaTroCreateElectronicRefillAuthorization {
            get {
                return ResourceManager.GetString("TorsaTroCreateElectronicRefillAuthorization", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Torsatro subscribe patient workflow type.
        /// </summary>
        internal static string TorsaTroSubscribePatient {
            get {
                return ResourceManager.GetString("TorsaTroSubscribePatient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Torsatro unsubscribe patient workflow type.
        /// </summary>
        internal static string TorsaTroUnsubscribePatient {
            get {
                return ResourceManager.GetString("TorsaTroUnsubscribePatient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prescribe accepted and error ar prescription.
        /// </summary>
        internal static string PrescribeAcceptedERarPrescription {
            get {
                return ResourceManager.GetString("PrescribeAcceptedERarPrescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Printing.
        /// </summary>
        internal static string Printing {
            get {
                return ResourceManager.GetString("Printing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Printing without consultation.
        /// </summary>
        internal static string PrintingWithoutConsultation {
            get {
                return ResourceManager.GetString("PrintingWithoutConsultation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Printing sheet.
        /// </summary>
        internal static string PrintSheet {
            get {
                return ResourceManager.GetString("PrintSheet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Refill a prescription.
        /// </summary>
        internal static string RefillPrescription {
            get {
                return ResourceManager.GetString("RefillPrescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Resend a prescription.
        /// </summary>
        internal static string ResendPrescription {
            get {
                return ResourceManager.GetString("ResendPrescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Reversal Claim.
        /// </summary>
        internal static string ReversalClaim {
            get {
                return ResourceManager.GetString("ReversalClaim", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Send to dispenser.
        /// </summary>
        internal static string SendToDispenser {
            get {
                return ResourceManager.GetString("SendToDispenser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Stock template send to dispenser.
        /// </summary>
        internal static string SendToPackagingDispenser {
            get {
                return ResourceManager.GetString("SendToPackagingDispenser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Synchronize a prescription.
        /// </summary>
        internal static string SynchronizePrescription {
            get {
                return ResourceManager.GetString("SynchronizePrescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transaction.
        /// </summary>
        internal static string Transaction {
            get {
                return ResourceManager.GetString("Transaction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transferring a prescription.
        /// </summary>
        internal static string TransferOutPrescription {
            get {
                return ResourceManager.GetString("TransferOutPrescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unknown.
        /// </summary>
        internal static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unmerge patient.
        /// </summary>
        internal static string UnMergePatient {
            get {
                return ResourceManager.GetString("UnMergePatient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Update care plan note.
        /// </summary>
        internal static string UpdateCarePlanNote {
            get {
                return ResourceManager.GetString("UpdateCarePlanNote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Update multiple prescription services.
        /// </summary>
        internal static string UpdateMultiplePrescriptionService {
            get {
                return ResourceManager.GetString("UpdateMultiplePrescriptionService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Updating a patient.
        /// </summary>
        internal static string UpdatePatient {
            get {
                return ResourceManager.GetString("UpdatePatient", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Updating a prescription.
        /// </summary>
        internal static string UpdatePrescription {
            get {
                return ResourceManager.GetString("UpdatePrescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Update a prescription service.
        /// </summary>
        internal static string UpdatePrescriptionService {
            get {
                return ResourceManager.GetString("UpdatePrescriptionService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Update professional service.
        /// </summary>
        internal static string UpdateProfessionalService {
            get {
                return ResourceManager.GetString("UpdateProfessionalService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modify a prescription transfer.
        /// </summary>
        internal static string UpdateTransferPrescription {
            get {
                return ResourceManager.GetString("UpdateTransferPrescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à User connect.
        /// </summary>
        internal static string UserConnect {
            get {
                return ResourceManager.GetString("UserConnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à User disconnect.
        /// </summary>
        internal static string UserDisconnect {
            get {
                return ResourceManager.GetString("UserDisconnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à User preference,.
        /// </summary>
        internal static string UserPreference {
            get {
                return ResourceManager.GetString("UserPreference", resourceCulture);
            }
        }
    }
}
