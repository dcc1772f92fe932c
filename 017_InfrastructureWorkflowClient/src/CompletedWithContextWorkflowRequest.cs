/*
 * Variant of the completed-workflow request that takes the same WorkflowEnd callback and overrides
 * ManageRequest.
 */
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Command;
using Infrastructure.Workflow.Client.Interface;

namespace Infrastructure.Workflow.Client
{
    public class CompletedWithContextWorkflowRequest : CompletedWorkflowRequest
    {
        public CompletedWithContextWorkflowRequest(ReceiveWorkflowCommand command,
            System.Action<WorkflowEnd, IWorkflowDataContext, WorkflowNotification> callback)
            :base(command, callback)
        {
        }

        /// <summary>
        /// The override body is empty, so a JSON string handed to this request gets no processing
        /// at this level.
        /// </summary>
        internal override void ManageRequest(string jsonString, IWorkflowDataContext workflowDataContext)
        {
        }
    }
}
