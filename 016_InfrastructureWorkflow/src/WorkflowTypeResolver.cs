/*
 * Maps each WorkflowType value to the interface type that stands for that workflow, and maps back
 * again, using one static list of pairs. Both lookups scan the same list in order with
 * FirstOrDefault, so one entry serves both directions and the first matching entry wins. A lookup
 * that finds nothing returns the default of the side it asked for and does not throw. Adding a
 * workflow takes a single new pair in the list, and both Resolve overloads pick it up with no
 * further change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Implementation.Interfaces.DIS;
using Infrastructure.Workflow.Implementation.Interfaces.Group;
using Infrastructure.Workflow.Implementation.Interfaces.Note;
using Infrastructure.Workflow.Implementation.Interfaces.Patient;
using Infrastructure.Workflow.Implementation.Interfaces.TorsaTro;
using Infrastructure.Workflow.Implementation.Interfaces.Prescription;
using Infrastructure.Workflow.Implementation.Interfaces.Printing;
using Infrastructure.Workflow.Implementation.Interfaces.ProfessionalService;
using Infrastructure.Workflow.Implementation.Interfaces.Dispenser;
using Infrastructure.Workflow.Implementation.Interfaces.Claim;
namespace Infrastructure.Workflow
{
    /// <summary>
    /// This class is responsible for resolving is contained in the type of workflow
    /// </summary>
    public static class WorkflowTypeResolver
    {
        /// <summary>
        /// A list of pairs, not a dictionary, so lookups are linear scans in the order written
        /// here, and a duplicated key or type would not be rejected: the earlier entry would shadow
        /// the later one in that direction. The category comments only group entries for reading
        /// and do not affect lookup. The field is private and readonly and is filled once by the
        /// collection initializer when the class is initialized; after that, nothing here changes
        /// it, and both methods only read it, so concurrent lookups do not mutate shared state.
        /// </summary>
        private static readonly List<KeyValuePair<WorkflowType, Type>> Registry =
        new List<KeyValuePair<WorkflowType, Type>>
        {
            //Patient
            new KeyValuePair<WorkflowType, Type>(WorkflowType.ConsultPatient, typeof(IConsultPatientWorkflow)),
            new KeyValuePair<WorkflowType, Type>(WorkflowType.CreatePatient, typeof(ICreatePatientWorkflow)),
            new KeyValuePair<WorkflowType, Type>(WorkflowType.UpdatePatient, typeof(IUpdatePatientWorkflow)),
            new KeyValuePair<WorkflowType, Type>(WorkflowType.DeletePatient, typeof(IDeletePatientWorkflow)),
            new KeyValuePair<WorkflowType, Type>(WorkflowType.Printing, typeof (IPrintingWorkflow)), 
			new KeyValuePair<WorkflowType, Type>(WorkflowType.PrintingWithoutConsultation, typeof (IPrintingWorkflowWithoutConsultation)), 
            // Note
            new KeyValuePair<WorkflowType, Type>(WorkflowType.BatchCreateNote, typeof (IBatchCreateNoteWorkflow)),
            new KeyValuePair<WorkflowType, Type>(WorkflowType.CreateNote, typeof(ICreateNoteWorkflow)),
            new KeyValuePair<WorkflowType, Type>(WorkflowType.DeleteNote, typeof(IDeleteNoteWorkflow)),
            new KeyValuePair<WorkflowType, Type>(WorkflowType.MoveNote, typeof(IMoveNoteWorkflow)),
            new KeyValuePair<WorkflowType, Type>(WorkflowType.MergePatient, typeof(IMergePatientWorkflow)),
			//Prescription
            new KeyValuePair<WorkflowType, Type>(WorkflowType.CreatePrescription, typeof(ICreatePrescriptionWorkflow)),
            new KeyValuePair<WorkflowType, Type>(WorkflowType.PrescribeAcceptedERarPrescription, typeof(IPrescribeAcceptedERarPrescriptionWorkflow)),
			new KeyValuePair<WorkflowType, Type>(WorkflowType.BatchImportPrescription, typeof(IBatchImportPrescriptionWorkflow)),
            new KeyValuePair<WorkflowType, Type>(WorkflowType.DeletePrescription, typeof(IDeletePrescriptionWorkflow)),
            new KeyValuePair<WorkflowType, Type>(WorkflowType.MovePrescription, typeof(IMovePrescriptionWorkflow)),
            new KeyValuePair<WorkflowType, Type>(WorkflowType.DeletePrescriptionService, typeof(IDeletePrescriptionServiceWorkflow)),
			new KeyValuePair<WorkflowType, Type>(WorkflowType.RefillPrescription, typeof(IRefillPrescriptionWorkflow)),
            new KeyValuePair<WorkflowType, Type>(WorkflowType.UpdatePrescription, typeof(IUpdatePrescriptionWorkflow)),
			new KeyValuePair<WorkflowType, Type>(WorkflowType.UpdatePrescriptionService, typeof(IUpdatePrescriptionServiceWorkflow)),
			new KeyValuePair<WorkflowType, Type>(WorkflowType.CreateProfessionalService, typeof(ICreateProfessionalServiceWorkflow)),
            new KeyValuePair<WorkflowType, Type>(WorkflowType.DeleteProfessionalService, typeof(IDeleteProfessionalServiceWorkflow)),
            new KeyValuePair<WorkflowType, Type>(WorkflowType.UnMergePatient, typeof(IUnMergePatientWorkflow)),
			new KeyValuePair<WorkflowType, Type>(WorkflowType.ReversalClaim, typeof(IReversalClaimWorkflow)),
            new KeyValuePair<WorkflowType, Type>(WorkflowType.TransferOutPrescription, typeof(ITransferOutPrescriptionWorkflow)),
            //DIS
            new KeyValuePair<WorkflowType, Type>(WorkflowType.UserConnect, typeof(IUserConnectWorkflow)),
            new KeyValuePair<WorkflowType, Type>(WorkflowType.PatientSearchDis, typeof(IDisPatientSearchWorkflow)),
            //TorsaTro
            new KeyValuePair<WorkflowType, Type>(WorkflowType.PatientPortalProcessRequest, typeof(IPatientPortalProcessRequestWorkflow)),
            //Prescription Transfer
            new KeyValuePair<WorkflowType, Type>(WorkflowType.UpdateTransferPrescription, typeof(IUpdateTransferPrescriptionWorkflow)),
            new KeyValuePair<WorkflowType, Type>(WorkflowType.DeleteTransferPrescription, typeof(IDeleteTransferPrescriptionWorkflow)),
            new KeyValuePair<WorkflowType, Type>(WorkflowType.UserDisconnect, typeof(IUserDisconnectWorkflow)),
            new KeyValuePair<WorkflowType, Type>(WorkflowType.ConsultPrescription, typeof(IConsultPrescriptionWorkflow)),
            //Disconnection transaction
            new KeyValuePair<WorkflowType, Type>(WorkflowType.AbortPrescription, typeof(IAbortPrescriptionWorkflow)),
            new KeyValuePair<WorkflowType, Type>(WorkflowType.ResendPrescription, typeof(IResendPrescriptionWorkflow)),
            //ONDA
            new KeyValuePair<WorkflowType, Type>(WorkflowType.ChangeUserPassword, typeof(IChangeUserPasswordWorkflow)),
            //Professional service pour DIS
            new KeyValuePair<WorkflowType, Type>(WorkflowType.UpdateProfessionalService, typeof(IUpdateProfessionalServiceWorkflow)),
            //New Code for DIS transaction
            new KeyValuePair<WorkflowType, Type>(WorkflowType.Transaction, typeof(ITransactionWorkflow)),
			new KeyValuePair<WorkflowType, Type>(WorkflowType.TorsaTroUnsubscribePatient, typeof(IUnsubscribePatientWorkflow)),
			new KeyValuePair<WorkflowType, Type>(WorkflowType.TorsaTroCreateElectronicRefillAuthorization, typeof(ICreateElectronicRefillAuthorizationWorkflow)),
			//Group
            new KeyValuePair<WorkflowType, Type>(WorkflowType.ConsultPatientGroup, typeof(IConsultPatientGroupWorkflow)),
            new KeyValuePair<WorkflowType, Type>(WorkflowType.BatchPrinting, typeof(IBatchPrintingWorkflow)),
            //Torsatro
            new KeyValuePair<WorkflowType, Type>(WorkflowType.TorsaTroSubscribePatient, typeof(ISubscribePatientWorkflow)),

            // Batch
            new KeyValuePair<WorkflowType, Type>(WorkflowType.GroupBatchRefill, typeof(IGroupBatchRefillWorkflow)),
            new KeyValuePair<WorkflowType, Type>(WorkflowType.BatchRefill, typeof(IBatchRefillPrescriptionWorkflow)),
			new KeyValuePair<WorkflowType, Type>(WorkflowType.SendToPackagingDispenser, typeof(ISendToPacmedWorkflow)),

            //Batch fax
            new KeyValuePair<WorkflowType, Type>(WorkflowType.BatchSendToDispenser, typeof(IBatchSendToDispenserWorkflow)),
            new KeyValuePair<WorkflowType, Type>(WorkflowType.SynchronizePrescription, typeof(ISynchronizePrescriptionWorkflow)),
            new KeyValuePair<WorkflowType, Type>(WorkflowType.BatchDeleteService, typeof(IBatchDeletePrescriptionServiceWorkflow)),

            new KeyValuePair<WorkflowType, Type>(WorkflowType.PrintSheet, typeof(IPrintSheetWorkflow)),
			new KeyValuePair<WorkflowType, Type>(WorkflowType.GroupBatchTransaction, typeof(IGroupBatchTransactionWorkflow)),

			//Group comsultation

			new KeyValuePair<WorkflowType, Type>(WorkflowType.ConsultTransactionGroup, typeof(IConsultTransactionGroupWorkflow)),
			
            //Connect User Preference
			new KeyValuePair<WorkflowType, Type>(WorkflowType.UserPreference, typeof(IUserPreferenceWorkflow)), 
			new KeyValuePair<WorkflowType, Type>(WorkflowType.ManageBalanceOwing, typeof(IManageBalanceOwingWorkflow)), 
			new KeyValuePair<WorkflowType, Type>(WorkflowType.Faxing, typeof(IFaxingWorkflow)), 
			new KeyValuePair<WorkflowType, Type>(WorkflowType.BatchPreAuthorizedRefills, typeof(IBatchPreAuthorizedRefillsWorkflow)), 
			new KeyValuePair<WorkflowType, Type>(WorkflowType.SendToDispenser, typeof(ISendToDispenserWorkflow)),
            
			// Care plan
			new KeyValuePair<WorkflowType, Type>(WorkflowType.CreateCarePlanNote, typeof(ICreateCarePlanNoteWorkflow)),			
			new KeyValuePair<WorkflowType, Type>(WorkflowType.UpdateCarePlanNote, typeof(IUpdateCarePlanNoteWorkflow)), 

			new KeyValuePair<WorkflowType, Type>(WorkflowType.UpdateMultiplePrescriptionService, typeof(IUpdateMultiplePrescriptionServiceWorkflow)),

			new KeyValuePair<WorkflowType, Type>(WorkflowType.BatchSendNotification, typeof(IBatchSendNotificationWorkflow)),

			//Add Dashboard Tile
			new KeyValuePair<WorkflowType, Type>(WorkflowType.ManageDashboardTile, typeof(IManageDashboardTileWorkflow)), 
    };
        /// <summary>
        /// Chosen when the argument is a WorkflowType, for example Resolve(WorkflowType.CreateNote)
        /// returns typeof(ICreateNoteWorkflow). The caller gets the interface type and must do the
        /// resolution or instantiation itself.
        /// </summary>
        public static Type Resolve(WorkflowType type)
        {
            // KeyValuePair is a struct, so on no match FirstOrDefault yields default(KeyValuePair)
            // and reading Value gives null, not an exception. For example, an enum value with no
            // entry scans the whole list and returns null, so callers must check for null before
            // they use the type.
            return Registry.FirstOrDefault(r => r.Key == type).Value;
        }

        /// <summary>
        /// Chosen when the argument is a Type. The comparison is exact type equality, not
        /// assignability, so passing a concrete class that implements ICreateNoteWorkflow finds no
        /// match. Only the interface itself, such as typeof(ICreateNoteWorkflow), maps back to
        /// WorkflowType.CreateNote.
        /// </summary>
        public static WorkflowType Resolve(Type type)
        {
            // On no match, which includes a null argument because every stored value is a typeof
            // result, Key is default(WorkflowType), the enum value whose underlying number is 0,
            // so the result alone does not show whether an entry was found.
            return Registry.FirstOrDefault(r => r.Value == type).Key;
        }
    }
}
