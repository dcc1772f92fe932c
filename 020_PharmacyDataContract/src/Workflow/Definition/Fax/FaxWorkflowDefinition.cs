
/*
 * Describes the FaxService workflow at priority 2. It has a single running Fax activity and two
 * data requests: one carries a SendMessageRequest and one, named FaxingRetrieveStash, carries a
 * MailMessageDataContract.
 */
namespace Pharmacy.DataContract.Workflow.Definition.Fax
{
    public class FaxWorkflowDefinition
        : EmptyWorkflowDefinition
    {
        #region Constants

        /// <summary>
        /// RequestMessage uses a dotted "Faxing." name, while FaxingRetrieveStash is a plain
        /// identifier. Code that looks up a request must use the constant rather than assume a
        /// common format.
        /// </summary>
        public const string RequestMessage = "Faxing.RequestMessage";

        public const string DisplayError = "Faxing.DisplayError";

        /// <summary>
        /// The activity name "Fax" is not the same as the workflow name "FaxService" returned by
        /// WorkflowName.
        /// </summary>
        public const string FaxingActivityName = "Fax";

        public const string FaxingRetrieveStash = "FaxingRetrieveStash";

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public FaxWorkflowDefinition()
        {
            MilestoneCollection.Add(new Infrastructure.DataContract.Workflow.ActivityDefinition
            {
                Name = FaxingActivityName,
                SupportedMilestone = Infrastructure.DataContract.Workflow.MilestoneState.Running
            });

            RequestCollection.Add(new Infrastructure.DataContract.Workflow.WorkflowDataRequest
            {
                Name = RequestMessage,
                Type = typeof(Infrastructure.DataContract.Messaging.SendMessageRequest)
            });

            RequestCollection.Add(new Infrastructure.DataContract.Workflow.WorkflowDataRequest
            {
                Name = FaxingRetrieveStash,
                Type = typeof(Infrastructure.DataContract.Messaging.MailDataContract.MailMessageDataContract)
            });
        }

        public override string WorkflowName
        {
            get { return "FaxService"; }
        }

        public override short WorkflowPriority
        {
            get { return 2; }
        }

        public override Infrastructure.DataContract.Workflow.WorkflowType Type
        {
            get { return Infrastructure.DataContract.Workflow.WorkflowType.Faxing; }
        }
    }
}
