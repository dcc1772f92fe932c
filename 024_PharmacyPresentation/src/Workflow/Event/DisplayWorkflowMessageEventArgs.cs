/*
 * Payload for a request to show a workflow message, built in one of two shapes: a request name
 * with its workflow context and notification, or a workflow id with a ready message box view
 * model.
 */
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.Presentation.ViewModel;
using System;

namespace Pharmacy.Presentation.Workflow.Event
{
    public class DisplayWorkflowMessageEventArgs
    {
        public DisplayWorkflowMessageEventArgs(string requestName, IWorkflowDataContext workflowDataContext, WorkflowNotification workflowNotification)
        {
            RequestName = requestName;
            WorkflowDataContext = workflowDataContext;
            WorkflowNotification = workflowNotification;
        }

        /// <summary>
        /// Leaves RequestName, WorkflowDataContext and WorkflowNotification unset, so handlers tell
        /// the two shapes apart by which members are filled.
        /// </summary>
        public DisplayWorkflowMessageEventArgs(Guid workflowId, UIMessageBoxViewModel clientUiMessageBoxViewModel)
        {
            WorkflowId = workflowId;
            ClientUiMessageBoxViewModel = clientUiMessageBoxViewModel;
        }
        public string RequestName { get; private set; }
        public IWorkflowDataContext WorkflowDataContext { get; private set; }
        public Guid WorkflowId { get; private set; }
        public UIMessageBoxViewModel ClientUiMessageBoxViewModel { get; private set; }
        /// <summary>
        /// Unlike the other members, this one has a public setter and can be replaced after
        /// construction.
        /// </summary>
        public WorkflowNotification WorkflowNotification { get; set; }
    }
}
