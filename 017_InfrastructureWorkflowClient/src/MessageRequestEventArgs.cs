/*
 * Event data for a workflow message, pairing it with the data context it arrived on and an
 * optional notification; the message and context are fixed at construction, while
 * WorkflowNotification has a public setter and can be replaced later.
 */
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Interface;
using System;

namespace Infrastructure.Workflow.Client
{
    public class MessageRequestEventArgs : EventArgs
    {
        public MessageRequestEventArgs(WorkflowMessage workflowMessage, IWorkflowDataContext workflowDataContext, WorkflowNotification workflowNotification)
        {
            WorkflowMessage = workflowMessage;
            WorkflowDataContext = workflowDataContext;
            WorkflowNotification = workflowNotification;
        }

        public WorkflowMessage WorkflowMessage
        {
            get; private set;
        }
        public IWorkflowDataContext WorkflowDataContext
        {
            get; private set;
        }
        public WorkflowNotification WorkflowNotification
        {
            get; set;
        }
    }
}
