using Infrastructure.DataContract.Workflow;
using System;

namespace Pharmacy.DataContract.Workflow.Definition.Prescription
{
    /// <summary>
    /// Represents the container where the characteristics of a PrescriptionDeleteTransferPrescription workflow are kept.
    /// </summary>
    public class DeleteTransferPrescriptionWorkflowDefinition : EmptyWorkflowDefinition
    {
        #region Milestone names

        /// <summary>
        /// RequestData task name.
        /// Activity to request data to user.
        /// </summary>
        public const string RequestDeleteTransferDataContractActivityName = "RequestData";

        /// <summary>
        /// SendCommunication activity name.
        /// Sends communications to the patient.
        /// </summary>
        public const string CommunicationActivityName = "Communication";

        /// <summary>
        /// Update activity name.
        /// Updates information about prescription like MarkedForDelete flag.
        /// </summary>
        public const string UpdateActivityName = "UpdatePrescription";

        #endregion Milestone names

        #region Parameter names

        /// <summary>
        /// Delete transfer parameter name.
        /// Contains information on what prescription details to delete. Type: <see cref="WorkflowDeleteTransferPrescriptionContextDataContract"/> .
        /// </summary>
        public const string DeleteTransferContextParameter = "DeleteTransferContext";

        /// <summary>
        /// UpdatedPrescription out parameter name.
        /// Output of the workflow. Type: <see cref="PrescriptionDataContract"/>.
        /// </summary>
        public const string UpdatedPrescriptionServiceOutParameter = "UpdatedPrescriptionService";

        /// <summary>
        /// Message name for out confirmation message.
        /// </summary>
        public const string ConfirmTransferOutDeletionRequest = "Prescription.WorkflowMessage.ConfirmTransferOutDeletionRequest";

        /// <summary>
        /// Message name for in confirmation message.
        /// </summary>
        public const string ConfirmTransferInDeletionRequest = "Prescription.WorkflowMessage.ConfirmTransferInDeletionRequest";

        /// <summary>
        /// Parameter with information about deleted transfer prescription;
        /// </summary>
        public const string PrescriptionServiceToDeleteTransfer = "PrescriptionServiceToDeleteTransfer";
        #endregion Parameter names

        #region Type
        /// <summary>
        /// Gets the type of workflow defined with current definition.
        /// </summary>
        public override WorkflowType Type
        {
            get { return WorkflowType.DeleteTransferPrescription; }
        }
        #endregion Type

        #region Constructors
        /// <summary>
        /// Default constructor.
        /// </summary>
        public DeleteTransferPrescriptionWorkflowDefinition()
        {
            // The three activities are registered in the order the workflow runs them: ask the
            // user for data, notify the patient, then update the prescription, so the update only
            // happens after confirmation and communication.
            MilestoneCollection.Add(new ActivityDefinition { Name = RequestDeleteTransferDataContractActivityName, SupportedMilestone = MilestoneState.Activity });
            MilestoneCollection.Add(new ActivityDefinition { Name = CommunicationActivityName, SupportedMilestone = MilestoneState.Activity });
            MilestoneCollection.Add(new ActivityDefinition { Name = UpdateActivityName, SupportedMilestone = MilestoneState.Activity });

            // The context parameter carries which transfer details to delete, as a
            // WorkflowDeleteTransferPrescriptionContextDataContract.
            ParameterCollection.Add(new ParameterDefinition { Name = DeleteTransferContextParameter, ValueType = typeof(WorkflowDeleteTransferPrescriptionContextDataContract) });
            // This name is a literal rather than a constant, so callers must match the string
            // "PrescriptionIdentifier" exactly.
            ParameterCollection.Add(new ParameterDefinition { Name = "PrescriptionIdentifier", ValueType = typeof(Guid) });

            // Each tag below is also declared as a string parameter under the tag's own name, so a
            // value supplied as a parameter can be shown through the matching tag; the two lists
            // must stay in step when a tag is added or removed.
            ParameterCollection.Add(new ParameterDefinition { Name = WorkflowTagDefinition.RxNumber.Name, ValueType = typeof(string) });
            ParameterCollection.Add(new ParameterDefinition { Name = WorkflowTagDefinition.DispensedQuantity.Name, ValueType = typeof(string) });
            ParameterCollection.Add(new ParameterDefinition { Name = WorkflowTagDefinition.ProductName.Name, ValueType = typeof(string) });
            ParameterCollection.Add(new ParameterDefinition { Name = WorkflowTagDefinition.MedicationStrength.Name, ValueType = typeof(string) });
            ParameterCollection.Add(new ParameterDefinition { Name = WorkflowTagDefinition.MedicationForm.Name, ValueType = typeof(string) });
            ParameterCollection.Add(new ParameterDefinition { Name = WorkflowTagDefinition.TxNumber.Name, ValueType = typeof(string) });

            // Separate confirmation requests for transfers out and transfers in; their dotted
            // names look like message keys, so renaming them would break any lookup that uses
            // these strings.
            RequestCollection.Add(new WorkflowDataRequest { Name = ConfirmTransferOutDeletionRequest, Type = typeof(WorkflowMessage) });
            RequestCollection.Add(new WorkflowDataRequest { Name = ConfirmTransferInDeletionRequest, Type = typeof(WorkflowMessage) });

            // Tags are added in the same order as the tag parameters above.
            TagCollection.Add(WorkflowTagDefinition.RxNumber);
            TagCollection.Add(WorkflowTagDefinition.DispensedQuantity);
            TagCollection.Add(WorkflowTagDefinition.ProductName);
            TagCollection.Add(WorkflowTagDefinition.MedicationStrength);
            TagCollection.Add(WorkflowTagDefinition.MedicationForm);
            TagCollection.Add(WorkflowTagDefinition.TxNumber);
        }
        #endregion Constructors

        #region Workflow name
        /// <summary>
        /// PrescriptionDeleteTransferPrescription.
        /// </summary>
        public override string WorkflowName
        {
            // The returned name is not derived from the type, so it must be kept consistent with
            // WorkflowType.DeleteTransferPrescription by hand.
            get { return "PrescriptionDeleteTransferPrescription"; }
        }

        /// <summary>
        /// Workflow priority (high).
        /// </summary>
        public override short WorkflowPriority
        {
            get { return 2; }
        }
        #endregion Workflow name
    }
}
