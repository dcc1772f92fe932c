/*
 * Shorthand for a workflow request whose payload is a WorkflowRequestDataContract; it adds no
 * behaviour and passes the receive command and a callback taking the data, the context and a
 * notification straight to the base constructor.
 */
using Pharmacy.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Command;
using Infrastructure.Workflow.Client.Interface;
using System;

namespace Infrastructure.Workflow.Client
{
    public class SimpleWorkflowRequest : WorkflowRequest<WorkflowRequestDataContract>
    {
        public SimpleWorkflowRequest(ReceiveWorkflowCommand command, Action<WorkflowRequestDataContract, IWorkflowDataContext, WorkflowNotification> callback) : base(command, callback)
        {
        }
    }
}
