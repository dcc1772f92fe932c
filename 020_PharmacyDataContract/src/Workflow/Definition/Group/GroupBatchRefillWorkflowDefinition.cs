/*
 * Describes the GroupBatchRefillService workflow. The base constructor adds the selection
 * activities, the selection and state requests, and the group Guid parameter. This constructor
 * appends the Refilling activity as Selected, a GroupBatchRefillParametersDataContract request and
 * parameter, and an error message request, then sets the slip print and reporting notifications to
 * Done. Its item workflows are of type BatchRefill at priority 10, and BatchIsVisible returns
 * false.
 */
using Pharmacy.DataContract.Group;

namespace Pharmacy.DataContract.Workflow.Definition.Group
{
    public class GroupBatchRefillWorkflowDefinition : GroupBatchWorkflowDefinitionBase
    {
        #region Constants

        public const string RefillingActivityName = "Refilling";

        public const string GroupBatchRefillParamDataContractParameter = "GroupBatchRefillParam";
        /// <summary>
        /// The request name has a "Group.Printing." prefix and carries
        /// GroupBatchRefillParametersDataContract, the same type as the GroupBatchRefillParam
        /// parameter.
        /// </summary>
        public const string GroupBatchRefillParamDataContractRequest = "Group.Printing.GroupBatchRefillParamDataContractRequest";
        public const string GroupBatchRefillRefilledPrescriptionOutput = "RefilledPrescription";

        #endregion

        #region Properties

        public override Infrastructure.DataContract.Workflow.WorkflowType Type
        {
            get { return Infrastructure.DataContract.Workflow.WorkflowType.GroupBatchRefill; }
        }

        public override string WorkflowName
        {
            get { return "GroupBatchRefillService"; }
        }

        public override short WorkflowPriority
        {
            get { return 2; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public GroupBatchRefillWorkflowDefinition() :
            base()
        {
            MilestoneCollection.Add(new Infrastructure.DataContract.Workflow.ActivityDefinition
            {
                Name = RefillingActivityName,
                SupportedMilestone = Infrastructure.DataContract.Workflow.MilestoneState.Selected
            });

            RequestCollection.Add(new Infrastructure.DataContract.Workflow.WorkflowDataRequest
            {
                Name = GroupBatchRefillParamDataContractRequest,
                Type = typeof(GroupBatchRefillParametersDataContract)
            });

            // This request name is a literal, not a constant, and has a "Patient." prefix; its
            // payload is a plain WorkflowMessage.
            RequestCollection.Add(new Infrastructure.DataContract.Workflow.WorkflowDataRequest
            {
                Name = "Patient.WorkflowMessage.TorsaTroErrorRequest",
                Type = typeof(Infrastructure.DataContract.Workflow.WorkflowMessage)
            });

            ParameterCollection.Add(new Infrastructure.DataContract.Workflow.ParameterDefinition
            {
                Name = GroupBatchRefillParamDataContractParameter,
                ValueType = typeof(GroupBatchRefillParametersDataContract)
            });

            // Each entry pairs a notification identifier with the Done step;
            // GroupBatchTransactionWorkflowDefinition adds the same two pairs.
            NotificationStepCollection.Add(Infrastructure.DataContract.Workflow.Notification.NotificationIdentifier.SlipPrintService, Infrastructure.DataContract.Workflow.Notification.NotificationStep.Done);
            NotificationStepCollection.Add(Infrastructure.DataContract.Workflow.Notification.NotificationIdentifier.ReportingService, Infrastructure.DataContract.Workflow.Notification.NotificationStep.Done);
        }

        #endregion

        public override Infrastructure.DataContract.Workflow.WorkflowType BatchWorkflowType
        {
            // Item workflows use BatchRefill, a different type from the GroupBatchRefill type of
            // the batch itself.
            get { return Infrastructure.DataContract.Workflow.WorkflowType.BatchRefill ; }
        }

        public override short BatchWorkflowPriority
        {
            get { return 10; }
        }

        /// <summary>
        /// Overridden to false, as in GroupBatchTransactionWorkflowDefinition; the notification and
        /// dispenser batch definitions do not override it.
        /// </summary>
        public override bool BatchIsVisible
        {
            get { return false; }
        }

        public override Infrastructure.DataContract.Workflow.WorkflowType DetachMasterWorkflowType
        {
            get { return Infrastructure.DataContract.Workflow.WorkflowType.BatchMasterContainer; }
        }
    }
}
