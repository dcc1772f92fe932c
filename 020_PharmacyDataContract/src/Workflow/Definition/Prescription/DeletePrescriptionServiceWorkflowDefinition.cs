/*
 * Defines the workflow that deletes a prescription service as a set of named entries, built once
 * in the constructor and stored in collections inherited from ClaimViewerBaseWorkflowDefinition.
 * The constructor adds two milestone activities, a latency checkpoint on the delete activity, nine
 * typed input parameters, a list of typed data requests keyed by string, six tags and one
 * notification step. The public string constants are keys shared between this definition and
 * whatever code reads or writes those entries, so a key and its registration must change together.
 * WorkflowName, WorkflowPriority and Type identify the workflow and fix its priority at Realtime.
 */
using System;
using Infrastructure.DataContract.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Workflow.Definition.Claim;

namespace Pharmacy.DataContract.Workflow.Definition.Prescription
{
    /// <summary>
    /// Represents the Workflow DeletePrescriptionServiceWorkflowDefinition
    /// </summary>
    public class DeletePrescriptionServiceWorkflowDefinition : ClaimViewerBaseWorkflowDefinition
    {
        #region Fields

        #region MileStones

        /// <summary>
        /// Name of the activity to delete a prescription service.
        /// </summary>
        public const string DeletePrescriptionServiceActivityName = "DeletePrescriptionService";

        /// <summary>
        /// Name of the activity to communicate between the front and the back office.
        /// </summary>
        public const string CommunicationActivityName = "Communication";

        #endregion

        #region Parameters

        /// <summary>
        /// Key of the Guid input parameter that identifies the prescription service to delete; the
        /// constructor registers it first in ParameterCollection with ValueType typeof(Guid).
        /// </summary>
        public const string PrescriptionServiceUniqueIdParameter = "PrescriptionServiceUniqueId";

        /// <summary>
        /// Parameter key for the deleted prescription service after the workflow is completed. 
        /// </summary>
        public const string DeletedPrescriptionServiceOutParameter = "DeletedPrescriptionService";

        #endregion

        #region Workflow Messages
        
        /// <summary>
        /// Workflow message to confirm the deletion of a prescription service.
        /// </summary>
        public const string ConfirmPrescriptionServiceDeletionRequest = "Prescription.WorkflowMessage.ConfirmPrescriptionServiceDeletionRequest";

        public const string PrescriptionServiceToDelete = "PrescriptionServiceToDelete";

        /// <summary>
        /// Workflow message to confirm the refund of a payment.
        /// </summary>
        public const string RefundPaymentConfirmationRequest = "Prescription.WorkflowMessage.RefundPaymentConfirmationRequest";

        /// <summary>
        /// Message key registered in the constructor as a WorkflowMessage request, next to the
        /// refund confirmation key declared above it.
        /// </summary>
        public const string NewPaymentAttemptQuestionRequest = "Prescription.WorkflowMessage.NewPaymentAttemptQuestionRequest";

        /// <summary>
        /// The value ends in NotifyOnRxBecomesDeferred, without the Request suffix that the
        /// constant name carries; lookups match the string value, so keep it exactly as written.
        /// </summary>
        public const string NotifyOnRxBecomesDeferredRequest = "Prescription.WorkflowMessage.NotifyOnRxBecomesDeferred";

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Type of the Workflow
        /// </summary>
        public override WorkflowType Type => WorkflowType.DeletePrescriptionService;

        #endregion

        #region Constructor

        /// <summary>
        /// Instantiates a new instance of the DeletePrescriptionServiceWorkflowDefinition class.
        /// </summary>
        public DeletePrescriptionServiceWorkflowDefinition()
        {
            // The delete activity needs only RequiresPerform, while the communication activity
            // below needs RequiresClaimAndPerform. Both names come from the constants, so the
            // checkpoint and any reader match them exactly.
            MilestoneCollection.Add(new ActivityDefinition
            {
                Name = DeletePrescriptionServiceActivityName,
                SupportedMilestone = MilestoneState.RequiresPerform
            });
           
            MilestoneCollection.Add(new ActivityDefinition
            {
                Name = CommunicationActivityName,
                SupportedMilestone = MilestoneState.RequiresClaimAndPerform
            });

            // The latency checkpoint refers to the delete activity by name, not by object, so its
            // ActivityName must stay equal to the milestone Name added above; renaming only one of
            // them breaks the link.
            LatencyCheckpointCollection.Add(new CheckpointDefinition
            {
                ActivityName = DeletePrescriptionServiceActivityName
            });

            // Parameters are declared as name and type pairs. The three identifiers are Guid
            // values and the rest are strings. Only the first uses a constant; the next two are
            // literals that callers must spell the same way.
            ParameterCollection.Add(new ParameterDefinition { Name = PrescriptionServiceUniqueIdParameter, ValueType = typeof(Guid) });
            ParameterCollection.Add(new ParameterDefinition { Name = "PrescriptionIdentifier", ValueType = typeof(Guid) });
            ParameterCollection.Add(new ParameterDefinition { Name = "PrescriptionRxUniqueId", ValueType = typeof(Guid) });
            // These six parameter names come from the WorkflowTagDefinition entries that are also
            // added to TagCollection below, in the same order, so each tag has a string parameter
            // with the same name. Adding a tag in one place means adding it in the other.
            ParameterCollection.Add(new ParameterDefinition { Name = WorkflowTagDefinition.RxNumber.Name, ValueType = typeof(string) });
            ParameterCollection.Add(new ParameterDefinition { Name = WorkflowTagDefinition.DispensedQuantity.Name, ValueType = typeof(string) });
            ParameterCollection.Add(new ParameterDefinition { Name = WorkflowTagDefinition.ProductName.Name, ValueType = typeof(string) });
            ParameterCollection.Add(new ParameterDefinition { Name = WorkflowTagDefinition.MedicationStrength.Name, ValueType = typeof(string) });
            ParameterCollection.Add(new ParameterDefinition { Name = WorkflowTagDefinition.MedicationForm.Name, ValueType = typeof(string) });
            ParameterCollection.Add(new ParameterDefinition { Name = WorkflowTagDefinition.TxNumber.Name, ValueType = typeof(string) });

            #region Data

            // Each request pairs a string key with the type expected under it. The keys from here
            // down to the antivirals entry carry the CreatePrescription prefix, yet they are
            // registered in this delete workflow as WorkflowMessage requests. Their text must
            // match the producing code character for character.
            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = "Prescription.CreatePrescription.WorkflowMessage.MustManageCphaCodeEuRequest",
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = "Prescription.CreatePrescription.WorkflowMessage.MustManageAccomodationRequest",
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = "Prescription.CreatePrescription.WorkflowMessage.MustManageEarlyRefillRequest",
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = "Prescription.CreatePrescription.WorkflowMessage.MustManageSameDayRefillRequest",
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = "Prescription.CreatePrescription.WorkflowMessage.ManageEmergencyTransportCodes",
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = "Prescription.CreatePrescription.WorkflowMessage.AskForCodeOorNRequestRequest",
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = "Prescription.CreatePrescription.WorkflowMessage.RamqAskForCodeOorNRequestRequest",
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = "Prescription.CreatePrescription.WorkflowMessage.RamqAskForCodeOor6RequestRequest",
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = "Prescription.CreatePrescription.WorkflowMessage.RamqAskForCodeOorNor6RequestRequest",
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = "Prescription.CreatePrescription.WorkflowMessage.RamqAskForCodePorNRequestRequest",
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = "Prescription.CreatePrescription.WorkflowMessage.RamqAskForCodePorOor6RequestRequest",
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = "Prescription.CreatePrescription.WorkflowMessage.MustManageSyringeRequest",
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = "Prescription.CreatePrescription.WorkflowMessage.MustManageVaccinationRequest",
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = "Prescription.CreatePrescription.WorkflowMessage.MustManageCovid19Request",
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = "Prescription.CreatePrescription.WorkflowMessage.MustManageEmergencyDrugAdministrationRequest",
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = "Prescription.CreatePrescription.WorkflowMessage.ManageNaloxoneTrainingCodes",
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = "Prescription.CreatePrescription.WorkflowMessage.ManageAntiviralsCriteria",
                Type = typeof(WorkflowMessage)
            });

            // Unlike their neighbours, these two requests expect a
            // WorkflowManageNotificationRequest rather than a plain WorkflowMessage.
            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = "Prescription.WorkflowMessage.NotificationResponseRequest",
                Type = typeof(WorkflowManageNotificationRequest),
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = "CommunicationNotificationRequest",
                Type = typeof(WorkflowManageNotificationRequest),
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = "Prescription.TorsaTro.WorkflowMessage.DeclineComment",
                Type = typeof(WorkflowMessage)
            });

            // The confirmation, refund and new payment attempt requests reuse the public
            // constants, so outside code can refer to the same key without copying the literal.
            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = ConfirmPrescriptionServiceDeletionRequest,
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = RefundPaymentConfirmationRequest,
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = NewPaymentAttemptQuestionRequest,
                Type = typeof(WorkflowMessage)
            });

            // This access-denied key has no constant and can be matched only through the literal.
            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = "Prescription.WorkflowMessage.RefundPaymentAccessDeniedNotificationRequest",
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = NotifyOnRxBecomesDeferredRequest,
                Type = typeof(WorkflowMessage)
            });

            // This is the only request in the list that is not a message; it carries a
            // PrintingQueueDataContract from the Printing namespace.
            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = "Prescription.Print.PrintingQueueDataContract",
                Type = typeof(PrintingQueueDataContract)
            });

            #endregion

            #region Workflow Tag Mappping

            // Tags are added in the same order as the string parameters registered above from the
            // same definitions.
            TagCollection.Add(WorkflowTagDefinition.RxNumber);
            TagCollection.Add(WorkflowTagDefinition.DispensedQuantity);
            TagCollection.Add(WorkflowTagDefinition.ProductName);
            TagCollection.Add(WorkflowTagDefinition.MedicationStrength);
            TagCollection.Add(WorkflowTagDefinition.MedicationForm);
            TagCollection.Add(WorkflowTagDefinition.TxNumber);

            #endregion

            #region Notifications

            // Binds the PharmacyRxDeleted notification identifier to the first notification step;
            // this is the only notification step this definition adds.
            NotificationStepCollection.Add(NotificationIdentifier.PharmacyRxDeleted, NotificationStep.Notification1);

            #endregion
        }

        #endregion

        #region Methods

        /// <summary>
        /// A fixed name string for this workflow, separate from the Type enum value; both are
        /// overrides, so each definition class supplies its own.
        /// </summary>
        public override string WorkflowName
        {
            get { return "PrescriptionDeletePrescriptionServiceService"; }
        }

        /// <summary>
        /// Returns the Realtime member of WorkflowPriorityType with an explicit cast, because the
        /// overridden property is typed Int16 rather than the enum.
        /// </summary>
        public override Int16 WorkflowPriority
        {
            get { return (Int16)WorkflowPriorityType.Realtime; }
        }
        #endregion
    }
}
