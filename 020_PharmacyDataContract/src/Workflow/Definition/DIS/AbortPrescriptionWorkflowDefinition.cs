/*
 * Describes the DisAbortPrescription workflow as data. The constructor adds one running
 * Communication activity, one input parameter and one data request to collections inherited from
 * EmptyWorkflowDefinition. The overridden properties supply its name, its priority of 2 and its
 * workflow type.
 */
namespace Pharmacy.DataContract.Workflow.Definition.DIS
{
    public class AbortPrescriptionWorkflowDefinition
        : EmptyWorkflowDefinition
    {
        #region Constants

        public const string CommunicationActivityName = "Communication";

        /// <summary>
        /// A WorkflowAbortPrescriptionDataContract is expected under this parameter name. It is a
        /// public constant, so code that supplies the value can use it instead of repeating the
        /// string.
        /// </summary>
        public const string AbortPrescriptionDataContractParameter = "AbortPrescriptionDataContract";

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public AbortPrescriptionWorkflowDefinition()
        {
            MilestoneCollection.Add(new Infrastructure.DataContract.Workflow.ActivityDefinition
            {
                Name = CommunicationActivityName,
                SupportedMilestone = Infrastructure.DataContract.Workflow.MilestoneState.Running
            });

            ParameterCollection.Add(new Infrastructure.DataContract.Workflow.ParameterDefinition
            {
                Name = AbortPrescriptionDataContractParameter,
                ValueType = typeof(WorkflowAbortPrescriptionDataContract)
            });

            // This request name is a literal, not a constant.
            // GroupBatchTransactionWorkflowDefinition registers the same string with the same
            // DisIssueManagementRequest type, so renaming it here alone would make the two
            // definitions use different names.
            RequestCollection.Add(new Infrastructure.DataContract.Workflow.WorkflowDataRequest
            {
                Name = "DIS.Prescription.DisAddIssueManagementRequest",
                Type = typeof(Pharmacy.DataContract.DIS.DisIssueManagementRequest)
            });
        }

        #endregion


        #region Properties

        public override string WorkflowName
        {
            get { return "DisAbortPrescription"; }
        }

        public override short WorkflowPriority
        {
            get { return 2; }
        }

        public override Infrastructure.DataContract.Workflow.WorkflowType Type
        {
            get { return Infrastructure.DataContract.Workflow.WorkflowType.AbortPrescription; }
        }

        #endregion
    }
}
