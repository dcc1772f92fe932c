/*
 * Describes the BatchPrintingService workflow for a patient group. The constructor adds three
 * activities in order: automatic pre-selection and selection validation as Running, then printing
 * as Selected. It then registers four data requests and two parameters, the group Guid and the
 * printing settings. The class derives directly from EmptyWorkflowDefinition but repeats the
 * selection setup that GroupBatchWorkflowDefinitionBase performs for other group batch workflows.
 * Its priority is 5, where the sibling definitions use 2.
 */
using Pharmacy.DataContract.Group;

namespace Pharmacy.DataContract.Workflow.Definition.Group
{
    public class BatchPrintingWorkflowDefinition
        : EmptyWorkflowDefinition
    {
        #region Constants

        public const string BatchPrintingActivityName = "Printing";

        public const string BatchPrintingParamDataContractParameter = "PrintingParam";
        public const string BatchPrintingParamDataContractRequest = "Group.Printing.BatchPrintingParamDataContractRequest";
        public const string DisplayCompliancePackDeactivatedMessage = "Group.Printing.WorkflowMessage.DisplayCompliancePackDeactivatedMessage";

        /// <summary>
        /// These three constants, together with PatientsRxsSelectionDataContractRequest and
        /// GroupBatchWorkflowStateChangedRequest, hold the same strings as the constants of the
        /// same names in GroupBatchWorkflowDefinitionBase. They are separate declarations, so
        /// editing one side leaves the other unchanged.
        /// </summary>
        public const string AutomaticPreSelectionActivityName = "AutomaticPreSelection";
        public const string SelectionValidationActivityName = "SelectionValidation";
        public const string GroupUniqueIdParameter = "GroupUniqueIdParam";

        public const string PatientsRxsSelectionDataContractRequest = "Group.PatientsRxsSelectionDataContractRequest";
        public const string GroupBatchWorkflowStateChangedRequest = "Group.GroupBatchWorkflowStateChangedRequest";

        #endregion

        #region Properties

        public override Infrastructure.DataContract.Workflow.WorkflowType Type
        {
            get { return Infrastructure.DataContract.Workflow.WorkflowType.BatchPrinting; }
        }

        public override string WorkflowName
        {
            get { return "BatchPrintingService"; }
        }

        public override short WorkflowPriority
        {
            get { return 5; }
        }

        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        public BatchPrintingWorkflowDefinition()
        {
            MilestoneCollection.Add(new Infrastructure.DataContract.Workflow.ActivityDefinition
            {
                Name = AutomaticPreSelectionActivityName,
                SupportedMilestone = Infrastructure.DataContract.Workflow.MilestoneState.Running
            });

            MilestoneCollection.Add(new Infrastructure.DataContract.Workflow.ActivityDefinition
            {
                Name = SelectionValidationActivityName,
                SupportedMilestone = Infrastructure.DataContract.Workflow.MilestoneState.Running
            });

            // Printing is added last and is the only activity here with the Selected milestone;
            // both selection activities before it are Running.
            MilestoneCollection.Add(new Infrastructure.DataContract.Workflow.ActivityDefinition
            {
                Name = BatchPrintingActivityName,
                SupportedMilestone = Infrastructure.DataContract.Workflow.MilestoneState.Selected
            });

            // The selection payload is wrapped in WorkingWorkflowDataContract rather than sent as
            // a bare PatientsRxsSelectionDataContract, which matches the type
            // GroupBatchWorkflowDefinitionBase registers under the same name.
            RequestCollection.Add(new Infrastructure.DataContract.Workflow.WorkflowDataRequest
            {
                Name = PatientsRxsSelectionDataContractRequest,
                Type = typeof(Infrastructure.DataContract.Workflow.WorkingWorkflowDataContract<PatientsRxsSelectionDataContract>),
            });
            RequestCollection.Add(new Infrastructure.DataContract.Workflow.WorkflowDataRequest
            {
                Name = GroupBatchWorkflowStateChangedRequest,
                Type = typeof(GroupStateDataContract),
            });

            RequestCollection.Add(new Infrastructure.DataContract.Workflow.WorkflowDataRequest
            {
                Name = BatchPrintingParamDataContractRequest,
                Type = typeof(BatchPrintingParamDataContract)
            });

            // The compliance pack message is registered with the general WorkflowMessage type
            // rather than a dedicated contract.
            RequestCollection.Add(new Infrastructure.DataContract.Workflow.WorkflowDataRequest
            {
                Name = DisplayCompliancePackDeactivatedMessage,
                Type = typeof(Infrastructure.DataContract.Workflow.WorkflowMessage)
            });

            ParameterCollection.Add(new Infrastructure.DataContract.Workflow.ParameterDefinition
            {
                Name = GroupUniqueIdParameter,
                ValueType = typeof(System.Guid)
            });

            // BatchPrintingParamDataContract is the type of both this parameter and
            // BatchPrintingParamDataContractRequest, though the two are registered under different
            // names ("PrintingParam" and the dotted request name).
            ParameterCollection.Add(new Infrastructure.DataContract.Workflow.ParameterDefinition
            {
                Name = BatchPrintingParamDataContractParameter,
                ValueType = typeof(BatchPrintingParamDataContract)
            });

        }
    }
}
