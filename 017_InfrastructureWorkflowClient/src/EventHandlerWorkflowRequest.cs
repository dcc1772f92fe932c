/*
 * Specializes the generic workflow request for WorkflowEvent payloads, binding a receive command
 * to a callback that receives the event, the data context and a notification.
 */
using System;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Command;
using Infrastructure.Workflow.Client.Interface;

namespace Infrastructure.Workflow.Client
{
    public class EventHandlerWorkflowRequest : WorkflowRequest<WorkflowEvent>
    {
        public EventHandlerWorkflowRequest(ReceiveWorkflowCommand command,
            Action<WorkflowEvent, IWorkflowDataContext, WorkflowNotification> callback) : base(command, callback) { }
    }
}
