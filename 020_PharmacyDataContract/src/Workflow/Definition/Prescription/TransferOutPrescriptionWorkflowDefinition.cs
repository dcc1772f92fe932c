/*
 * Defines the transfer-out prescription workflow with two milestones, RequestData and
 * Communication, each reported after processing. Its constructor registers a request for a working
 * copy of the prescription service, a validation error message request, four input parameters and
 * six tags. Constants also name the out parameters an activity may return; in this class they are
 * only declared as strings, while the milestone, request and input names are the ones registered.
 */
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Prescription;
using System;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Workflow.Definition.Prescription
{
    /// <summary>
    /// Represent the transfer the out prescription workflow definition. 
    /// </summary>
    public class TransferOutPrescriptionWorkflowDefinition : EmptyWorkflowDefinition
    {
        /// <summary>
        /// The registered activity name is "RequestData" even though the constant is named after
        /// the transfer-out data contract.
        /// </summary>
        public const string RequestTransferOutDataContractActivityName = "RequestData";

        public const string CommunicationActivityName = "Communication";

        // RequestData context
        public const string PrescriptionServiceWithTransferDataContractRequest = "Prescription.TransferOutPrescription.PrescriptionServiceWithTransferDataContract";

        // WorkflowMessage requests
        public const string TransferOutValidationErrorMessage = "Prescription.TransferOutPrescription.WorkflowMessage.TransferOutValidationErrorMessage";

        // Activity out parameters
        public const string UpdatedPrescriptionServiceOutParameter = "UpdatedPrescriptionService";

        /// <summary>
        /// Validation failure output is named two ways, a message list and a code, alongside the
        /// updated service and the generated file infos.
        /// </summary>
        public const string ValidationErrorMessagesOutParameter = "ValidationErrorMessages";

        public const string ValidationErrorCodeOutParameter = "ValidationErrorCode";

        public const string GeneratedFileInfosOutParameter = "GeneratedFileInfos";

        public const string TransferContextParameter = "TransferPrescriptionContext";


        #region

        /// <summary>
        /// A plain getter split across three lines, returning TransferOutPrescription.
        /// </summary>
        public
            override WorkflowType
            Type { get { return WorkflowType.TransferOutPrescription; } }

        public TransferOutPrescriptionWorkflowDefinition()
        {

            // Milestones
            MilestoneCollection.Add(new ActivityDefinition
            {
                Name = RequestTransferOutDataContractActivityName,
                SupportedMilestone = MilestoneState.AfterProcess
            });

            // Registered after RequestData; both milestones use AfterProcess.
            MilestoneCollection.Add(new ActivityDefinition
            {
                Name = CommunicationActivityName,
                SupportedMilestone = MilestoneState.AfterProcess
            });

            // Requests
            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = PrescriptionServiceWithTransferDataContractRequest,
                Type = typeof(WorkingWorkflowDataContract<PrescriptionServiceDataContract>)
            });

            // WorkflowMessages requests
            RequestCollection.Add(new WorkflowDataRequest
            {
                Name = TransferOutValidationErrorMessage,
                Type = typeof(WorkflowMessage)
            });

            // Rx and Tx numbers are string-typed while the identifier is a Guid; the last three
            // names are literals, so callers must match them exactly.
            ParameterCollection.Add(new ParameterDefinition { Name = TransferContextParameter, ValueType = typeof(WorkflowTransferPrescriptionContextDataContract) });
            ParameterCollection.Add(new ParameterDefinition { Name = "PrescriptionIdentifier", ValueType = typeof(Guid) });
            ParameterCollection.Add(new ParameterDefinition { Name = "PrescriptionRxNumber", ValueType = typeof(string) });
            ParameterCollection.Add(new ParameterDefinition { Name = "PrescriptionTxNumber", ValueType = typeof(string) });


            // Tags
            TagCollection.Add(WorkflowTagDefinition.RxNumber);
            // These six tags, in this order, are also the first six tags of
            // UpdatePrescriptionServiceWorkflowDefinition.
            TagCollection.Add(WorkflowTagDefinition.DispensedQuantity);
            TagCollection.Add(WorkflowTagDefinition.ProductName);
            TagCollection.Add(WorkflowTagDefinition.MedicationStrength);
            TagCollection.Add(WorkflowTagDefinition.MedicationForm);
            TagCollection.Add(WorkflowTagDefinition.TxNumber);
        }

        /// <summary>
        /// This string, not the class name, is the registered workflow name.
        /// </summary>
        public override string WorkflowName { get { return "PrescriptionTransferOutPrescription"; } }

        public override short WorkflowPriority { get { return (short)WorkflowPriorityType.Low; } }
        #endregion
    }
}
