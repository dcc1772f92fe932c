/*
 * Specializes the generic workflow request for WorkflowEnd payloads, forwarding the receive
 * command and a callback that receives the end data, the data context and a notification.
 */
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Command;
using Infrastructure.Workflow.Client.Interface;

namespace Infrastructure.Workflow.Client
{
    public class CompletedWorkflowRequest : WorkflowRequest<WorkflowEnd>
    {
        public CompletedWorkflowRequest(ReceiveWorkflowCommand command,
            System.Action<WorkflowEnd, IWorkflowDataContext, WorkflowNotification> callback) : base(command, callback) { }
    }
}
