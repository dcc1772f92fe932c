/*
 * Describes the BatchSendNotification group batch workflow. The base constructor runs first and
 * registers the pre-selection and validation activities, the selection and state requests, and the
 * group Guid parameter. This constructor then appends the notification activity as Selected, plus
 * its settings request and parameter. The batch overrides return the item workflow type, an item
 * priority of 10 and a BatchMasterContainer detach master type.
 */
using Pharmacy.DataContract.Group;

namespace Pharmacy.DataContract.Workflow.Definition.Group
{
    public class BatchSendNotificationWorkflowDefinition
        : GroupBatchWorkflowDefinitionBase
    {

        #region Constants
        public const string BatchSendNotificationActivityName = "BatchSendNotification";
        public const string BatchSendNotificationParamDataContractRequest = "Group.BatchSendNotificationParamDataContractRequest";
        public const string BatchSendNotificationParamDataContractParameter = "BatchSendNotificationParamParameter";


        #endregion


        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public BatchSendNotificationWorkflowDefinition():base()
        {
            // Because base() has already added two Running activities, this one is third, after
            // selection validation.
            MilestoneCollection.Add(new Infrastructure.DataContract.Workflow.ActivityDefinition
            {
                Name = BatchSendNotificationActivityName,
                SupportedMilestone = Infrastructure.DataContract.Workflow.MilestoneState.Selected
            });

            RequestCollection.Add(new Infrastructure.DataContract.Workflow.WorkflowDataRequest
            {
                Name = BatchSendNotificationParamDataContractRequest,
                Type = typeof(BatchSendNotificationParamDataContract)
            });

            ParameterCollection.Add(new Infrastructure.DataContract.Workflow.ParameterDefinition
            {
                Name = BatchSendNotificationParamDataContractParameter,
                ValueType = typeof(BatchSendNotificationParamDataContract)
            });

        }

        #endregion

        #region Properties

        public override Infrastructure.DataContract.Workflow.WorkflowType Type
        {
            get { return Infrastructure.DataContract.Workflow.WorkflowType.BatchSendNotification; }
        }

        public override string WorkflowName
        {
            // WorkflowName reuses the activity name constant, so both read
            // "BatchSendNotification", and renaming the constant also renames the workflow.
            get { return BatchSendNotificationActivityName; }
        }

        public override short WorkflowPriority
        {
            get { return 2; }
        }

        /// <summary>
        /// Each patient of the group gets its own notification workflow.
        /// </summary>
        public override Infrastructure.DataContract.Workflow.WorkflowType BatchWorkflowType
        {
            // Returns the same WorkflowType as Type, so the batch and its item workflows share one
            // type value.
            get { return Infrastructure.DataContract.Workflow.WorkflowType.BatchSendNotification; }
        }

        public override short BatchWorkflowPriority
        {
            // Item workflows get priority 10, while the batch itself uses 2.
            get { return 10; }
        }

        public override Infrastructure.DataContract.Workflow.WorkflowType DetachMasterWorkflowType
        {
            get { return Infrastructure.DataContract.Workflow.WorkflowType.BatchMasterContainer; }
        }

        #endregion
    }
}
