/*
 * Declares the delete-prescription workflow on top of ClaimViewerBaseWorkflowDefinition. The
 * constructor registers two milestones, the parameters a caller supplies, the named requests the
 * workflow can raise with their payload types, and six display tags. Parameters identify the
 * prescription by two Guids and carry six string values named after the same tags that
 * TagCollection exposes, so each tag and its parameter share one name. Only six keys are
 * constants: two activity names, two output names and two request names. Every other key is a
 * string literal written inline.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Workflow.Definition.Claim;

namespace Pharmacy.DataContract.Workflow.Definition.Prescription
{
    /// <summary>
    /// Holds no state besides constants, and makes all of its registrations in the constructor.
    /// </summary>
    public class DeletePrescriptionWorkflowDefinition : ClaimViewerBaseWorkflowDefinition
    {
        public override WorkflowType Type { get { return WorkflowType.DeletePrescription; } }

        public const string DeletePrescriptionActivityName = "DeletePrescription";
        public const string CommunicationActivityName = "Communication";
        /// <summary>
        /// Output names for the deleted prescription and its service data. Neither is added to a
        /// collection by this class.
        /// </summary>
        public const string DeletedPrescriptionOutParameter = "DeletedPrescription";
        public const string DeletedPrescriptionServiceOutParameter = "DeletedPrescriptionService";

        //Requests
        public const string ConfirmPrescriptionDeletionRequest = "Prescription.WorkflowMessage.ConfirmPrescriptionDeletionRequest";
        /// <summary>
        /// The value has no namespace prefix, unlike ConfirmPrescriptionDeletionRequest. The
        /// constructor registers it as a request typed WorkflowMessage.
        /// </summary>
        public const string CannotDeleteStoppedRxMessage = "CannotDeleteStoppedRxMessage";

        public DeletePrescriptionWorkflowDefinition()
        {
            // DeletePrescription declares Failed as its supported milestone state and
            // Communication declares Succeed. Neither sets ManageMileStoneStateManually, so both
            // keep the ActivityDefinition default.
            MilestoneCollection.Add(new ActivityDefinition()
            {
                Name = DeletePrescriptionActivityName,
                SupportedMilestone = MilestoneState.Failed
            });

            MilestoneCollection.Add(new ActivityDefinition()
            {
                Name = CommunicationActivityName,
                SupportedMilestone = MilestoneState.Succeed
            });

            // The two Guid identifiers use literal keys, so a caller's parameters must carry
            // exactly these names.
            ParameterCollection.Add(new ParameterDefinition()
            {
                Name = "PrescriptionRxUniqueId",
                ValueType = typeof(System.Guid)
            });
            ParameterCollection.Add(new ParameterDefinition()
            {
                Name = "PrescriptionIdentifier",
                ValueType = typeof(System.Guid)
            });
            // The next six parameters take their names from WorkflowTagDefinition entries via
            // .Name and are all typed string. They mirror the six tags added at the end of the
            // constructor, so keep both lists in step if either changes.
            ParameterCollection.Add(new ParameterDefinition()
            {
                Name = WorkflowTagDefinition.RxNumber.Name,
                ValueType = typeof(string)
            });
            ParameterCollection.Add(new ParameterDefinition()
            {
                Name = WorkflowTagDefinition.DispensedQuantity.Name,
                ValueType = typeof(string)
            });
            ParameterCollection.Add(new ParameterDefinition()
            {
                Name = WorkflowTagDefinition.ProductName.Name,
                ValueType = typeof(string)
            });
            ParameterCollection.Add(new ParameterDefinition()
            {
                Name = WorkflowTagDefinition.MedicationStrength.Name,
                ValueType = typeof(string)
            });
            ParameterCollection.Add(new ParameterDefinition()
            {
                Name = WorkflowTagDefinition.MedicationForm.Name,
                ValueType = typeof(string)
            });
            ParameterCollection.Add(new ParameterDefinition()
            {
                Name = WorkflowTagDefinition.TxNumber.Name,
                ValueType = typeof(string)
            });

            // These two requests share the WorkflowManageNotificationRequest payload and differ
            // only by name.
            RequestCollection.Add(new WorkflowDataRequest()
            {
                Name = "Prescription.WorkflowMessage.NotificationResponseRequest",
                Type = typeof(WorkflowManageNotificationRequest)
            });
            
            RequestCollection.Add(new WorkflowDataRequest()
            {
                Name = "CommunicationNotificationRequest",
                Type = typeof(WorkflowManageNotificationRequest)
            });

            RequestCollection.Add(new WorkflowDataRequest()
            {
                Name = "Prescription.TorsaTro.WorkflowMessage.DeclineComment",
                Type = typeof(WorkflowMessage)
            });

            // The same seven DIS certificate-credential requests as the create-prescription
            // definition, each answered with DisCredentialResponse.
            RequestCollection.Add(new WorkflowDataRequest()
            {
                Name = "GetDisCertificateCredentialForPrescriptionDetailsRequest",
                Type = typeof(DisCredentialResponse)
            });

            RequestCollection.Add(new WorkflowDataRequest()
            {
                Name = "GetDisCertificateCredentialForContinuePrescriptionSummaryRequest",
                Type = typeof(DisCredentialResponse)
            });

            RequestCollection.Add(new WorkflowDataRequest()
            {
                Name = "GetDisCertificateCredentialForContinueProfileSummaryRequest",
                Type = typeof(DisCredentialResponse)
            });

            RequestCollection.Add(new WorkflowDataRequest()
            {
                Name = "GetDisCertificateCredentialForPatientMedicationSummaryRequest",
                Type = typeof(DisCredentialResponse)
            });

            RequestCollection.Add(new WorkflowDataRequest()
            {
                Name = "GetDisCertificateCredentialForMedicationPrescriptionFillSummaryRequest",
                Type = typeof(DisCredentialResponse)
            });

            RequestCollection.Add(new WorkflowDataRequest()
            {
                Name = "GetDisCertificateCredentialForMedicationDispenseDetailRequest",
                Type = typeof(DisCredentialResponse)
            });

            RequestCollection.Add(new WorkflowDataRequest()
            {
                Name = "GetDisCertificateCredentialForContinueMedicationPrescriptionFillSummaryRequest",
                Type = typeof(DisCredentialResponse)
            });

            RequestCollection.Add(new WorkflowDataRequest()
            {
                Name = "DeletePrescriptionPromptRetractAbort",
                Type = typeof(WorkflowMessage)
            });

            // The name carries an UpdatePrescription prefix even though this workflow deletes, and
            // it must be used exactly as written.
            RequestCollection.Add(new WorkflowDataRequest()
            {
                Name = "Prescription.UpdatePrescription.WorkflowMessage.DispenseReversalReason",
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest()
            {
                Name = ConfirmPrescriptionDeletionRequest,
                Type = typeof(WorkflowMessage)
            });

            RequestCollection.Add(new WorkflowDataRequest()
            {
                Name = CannotDeleteStoppedRxMessage,
                Type = typeof(WorkflowMessage)
            });

            // The only request here whose payload is a PrintingQueueDataContract.
            RequestCollection.Add(new WorkflowDataRequest()
            {
                Name = "Prescription.Print.PrintingQueueDataContract",
                Type = typeof(PrintingQueueDataContract)
            });

            // The same six tags, in the same order, as the first six in the create-prescription
            // definition.
            TagCollection.Add(WorkflowTagDefinition.RxNumber);
            TagCollection.Add(WorkflowTagDefinition.DispensedQuantity);
            TagCollection.Add(WorkflowTagDefinition.ProductName);
            TagCollection.Add(WorkflowTagDefinition.MedicationStrength);
            TagCollection.Add(WorkflowTagDefinition.MedicationForm);
            TagCollection.Add(WorkflowTagDefinition.TxNumber);
        }

        //WorkflowName indicates the name (class) of the WorkflowDesignerBaseDataContract to use
        public override string WorkflowName { get { return "PrescriptionDeletePrescriptionService"; } }

        /// <summary>
        /// Same priority value as the create-prescription workflow.
        /// </summary>
        public override short WorkflowPriority { get { return 2; } }
    }
}
