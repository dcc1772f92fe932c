using Infrastructure.DataContract.Workflow;

namespace Pharmacy.DataContract.Workflow.Definition.Prescription
{
    /// <summary>
    /// Workflow that will handle the Update Transfer Prescription scenario
    /// </summary>
    public class UpdateTransferPrescriptionWorkflowDefinition : EmptyWorkflowDefinition
    {
        #region Constants

        /// <summary>
        /// Activity name that markes the begining of the request and the reception of the response to update the transfer prescription; Value is <b>RequestData</b>
        /// </summary>
        public const string RequestUpdateTransferDataContractActivityName = "RequestData";
        /// <summary>
        /// Activity name that markes the communication of the update to the Backend; Value is <b>Communication</b>
        /// </summary>
        public const string CommunicationActivityName = "Communication";

        /// <summary>
        /// Value associated to the name of the request, [ Prescription => TransferOutPrescription => PrescriptionServiceWithTransferDataContract ]
        /// </summary>
        public const string PrescriptionServiceWithTransferDataContractRequest = "Prescription.TransferOutPrescription.PrescriptionServiceWithTransferDataContract";


        /// <summary>
        /// Name of the updated prescription parameter; value is <b>UpdatedPrescriptionService</b>
        /// </summary>
        public const string UpdatedPrescriptionServiceOutParameter = "UpdatedPrescriptionService";

        /// <summary>
        /// Name of the parameter containing informaion about the transfer update; value is <b>UpdateTransferContext</b>
        /// </summary>
        public const string UpdateTransferContextParameter = "UpdateTransferContext";

        #endregion 

        /// <summary>
        /// Type of the workflow ; value is <b>UpdateTransferPrescription</b>
        /// </summary>
        public override WorkflowType Type
        {
            get
            {
                return WorkflowType.UpdateTransferPrescription;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public UpdateTransferPrescriptionWorkflowDefinition()
            : base()
        {

            // Both milestones support the Available and Reached states, so each can be reported as
            // open and then as done; the names are the keys the milestone state is tracked under.
            MilestoneCollection.Add(new ActivityDefinition() { Name = RequestUpdateTransferDataContractActivityName, SupportedMilestone = MilestoneState.MilestoneAvailable | MilestoneState.MilestoneReached});
            MilestoneCollection.Add(new ActivityDefinition() { Name = CommunicationActivityName, SupportedMilestone = MilestoneState.MilestoneAvailable | MilestoneState.MilestoneReached });

            // The request name follows the Area.Workflow.Contract pattern and its payload is the
            // working copy of the prescription service being updated; renaming it breaks any
            // sender that uses the constant's value.
            RequestCollection.Add(new WorkflowDataRequest() { Name = PrescriptionServiceWithTransferDataContractRequest, Type = typeof(WorkingWorkflowDataContract<Pharmacy.DataContract.Prescription.PrescriptionServiceDataContract>) });

            // Parameter names must match what callers pass by string, so the three literal names
            // below are part of the contract even though no constant exists for them.
            ParameterCollection.Add(new ParameterDefinition() { Name = UpdateTransferContextParameter, ValueType = typeof(WorkflowUpdateTransferPrescriptionContextDataContract) });
            ParameterCollection.Add(new ParameterDefinition() { Name = "PrescriptionIdentifier", ValueType = typeof(System.Guid) });
            ParameterCollection.Add(new ParameterDefinition() { Name = "PrescriptionRxNumber", ValueType = typeof(string) });
            ParameterCollection.Add(new ParameterDefinition() { Name = "PrescriptionTxNumber", ValueType = typeof(string) });

            // Tags the instance with the Rx number so it can be found or grouped by prescription.
            TagCollection.Add(WorkflowTagDefinition.RxNumber);
        }

        /// <summary>
        /// Name of the workflow; value is <b>PrescriptionUpdateTransferPrescription</b>
        /// </summary>
        public override string WorkflowName
        {
            get { return "PrescriptionUpdateTransferPrescription"; }
        }

        public override short WorkflowPriority
        {
            get
            {
                // Priority 2, the same value every workflow in these files returns.
                return 2;
            }
        }
    }
}
