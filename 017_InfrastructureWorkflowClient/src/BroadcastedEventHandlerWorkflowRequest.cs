/*
 * Subclass of the event-handler workflow request that adds no members. It passes the receive
 * command and the WorkflowEvent callback straight to its base, so it behaves the same but is a
 * separate type.
 */
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Command;
using Infrastructure.Workflow.Client.Interface;
using System;

namespace Infrastructure.Workflow.Client
{
    public class BroadcastedEventHandlerWorkflowRequest : EventHandlerWorkflowRequest
    {
        public BroadcastedEventHandlerWorkflowRequest(ReceiveWorkflowCommand command, Action<WorkflowEvent,
            IWorkflowDataContext, WorkflowNotification> callback)
            : base(command, callback) { }
    }
}
