/*
 * Abstract base for group batch workflow definitions. Its protected constructor registers the
 * shared selection setup: AutomaticPreSelection and SelectionValidation as Running activities, a
 * wrapped PatientsRxsSelectionDataContract request, a GroupStateDataContract state request, and
 * the group Guid parameter. Derived constructors call it first and then add their own Selected
 * activity after these two. GroupBatchTransactionWorkflowDefinition is the exception: it removes
 * both activities and both requests by these constant names.
 */
using Pharmacy.DataContract.Group;

namespace Pharmacy.DataContract.Workflow.Definition.Group
{
    public abstract class GroupBatchWorkflowDefinitionBase: EmptyBatchWorkflowDefinition
    {

        #region Constants

        public const string AutomaticPreSelectionActivityName = "AutomaticPreSelection";

        public const string SelectionValidationActivityName = "SelectionValidation";

        /// <summary>
        /// None of the BatchSendNotification, BatchSendToDispenser, GroupBatchRefill or
        /// GroupBatchTransaction definitions removes this parameter, so each of those workflows
        /// receives the group Guid under "GroupUniqueIdParam".
        /// </summary>
        public const string GroupUniqueIdParameter = "GroupUniqueIdParam";

        public const string PatientsRxsSelectionDataContractRequest = "Group.PatientsRxsSelectionDataContractRequest";
        
        public const string GroupBatchWorkflowStateChangedRequest = "Group.GroupBatchWorkflowStateChangedRequest";

        public const string GroupBatchWorkflowItemsOutput = "Items";

        #endregion


        /// <summary>
        /// Protected, so only derived definitions can run this constructor.
        /// </summary>
        protected GroupBatchWorkflowDefinitionBase():base()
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

            ParameterCollection.Add(new Infrastructure.DataContract.Workflow.ParameterDefinition
            {
                Name = GroupUniqueIdParameter,
                ValueType = typeof(System.Guid)
            });
        }
    }
}
