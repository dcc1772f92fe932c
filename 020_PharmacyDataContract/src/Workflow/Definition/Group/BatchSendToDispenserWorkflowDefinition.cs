/*
 * Describes the BatchSendToDispenser group batch workflow. After the base constructor adds the
 * selection activities, requests and group Guid parameter, this constructor appends three things:
 * the BatchSendToDispenser activity as Selected, a SendToDispenserDataContract parameter and
 * request, and a ValidatePatientsRxsStateNotification request carrying a
 * WorkflowManageNotificationRequest. Unlike BatchSendNotification, its item workflows use a type,
 * SendToDispenser, that differs from the batch type.
 */
namespace Pharmacy.DataContract.Workflow.Definition.Group
{
    public class BatchSendToDispenserWorkflowDefinition
        : GroupBatchWorkflowDefinitionBase
    {
        #region Constants

        public const string BatchSendToDispenserActivityName = "BatchSendToDispenser";

        /// <summary>
        /// The parameter and request names are plain identifiers with no dotted prefix, and both
        /// carry SendToDispenserDataContract.
        /// </summary>
        public const string BatchSendToDispenserParamDataContractParameter = "SendToDispenserParam";
        public const string BatchSendToDispenserParamDataContractRequest = "BatchSendToDispenserParamDataContractRequest";
        public const string ValidatePatientsRxsStateNotification = "ValidatePatientsRxsStateNotification"; 

        #endregion


        #region Properties

        public override string WorkflowName
        {
            // Returns the same string as the activity name, so the workflow is named
            // "BatchSendToDispenser".
            get { return BatchSendToDispenserActivityName; }
        }

        public override short WorkflowPriority
        {
            get { return 2; }
        }

        public override Infrastructure.DataContract.Workflow.WorkflowType Type
        {
            get { return Infrastructure.DataContract.Workflow.WorkflowType.BatchSendToDispenser ; }
        }

        /// <summary>
        /// Each selected output goes to the dispenser through its own workflow.
        /// </summary>
        public override Infrastructure.DataContract.Workflow.WorkflowType BatchWorkflowType
        {
            get { return Infrastructure.DataContract.Workflow.WorkflowType.SendToDispenser; }
        }

        public override short BatchWorkflowPriority
        {
            // Item workflows run at priority 10, while the batch itself uses 2.
            get { return 10; }
        }

        public override Infrastructure.DataContract.Workflow.WorkflowType DetachMasterWorkflowType
        {
            get { return Infrastructure.DataContract.Workflow.WorkflowType.BatchMasterContainer; }
        }

       /// <summary>
       /// Constructor
       /// </summary>
        public BatchSendToDispenserWorkflowDefinition()
            :base()
        {
            // This activity is appended after the two Running activities from the base
            // constructor, so it comes third and, unlike them, uses the Selected milestone.
            MilestoneCollection.Add(new Infrastructure.DataContract.Workflow.ActivityDefinition
            {
                Name = BatchSendToDispenserActivityName,
                SupportedMilestone = Infrastructure.DataContract.Workflow.MilestoneState.Selected
            });

            ParameterCollection.Add(new Infrastructure.DataContract.Workflow.ParameterDefinition
            {
                Name = BatchSendToDispenserParamDataContractParameter,
                ValueType = typeof(Pharmacy.DataContract.Dispenser.SendToDispenserDataContract)
            });

            RequestCollection.Add(new Infrastructure.DataContract.Workflow.WorkflowDataRequest
            {
                Name = BatchSendToDispenserParamDataContractRequest,
                Type = typeof(Pharmacy.DataContract.Dispenser.SendToDispenserDataContract)
            });

            // This request's type is WorkflowManageNotificationRequest rather than a plain
            // WorkflowMessage.
            RequestCollection.Add(new Infrastructure.DataContract.Workflow.WorkflowDataRequest
            {
                Name = ValidatePatientsRxsStateNotification,
                Type = typeof(Infrastructure.DataContract.Workflow.WorkflowManageNotificationRequest)
            });

        }

        #endregion
    }
}
