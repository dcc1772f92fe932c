/*
 * Event data sent when a workflow request's data is initialized: the request name, its data
 * contract, the workflow data context that received it, and an optional notification. Only the
 * notification can be reassigned after construction, because its setter is public; the other three
 * are set once by the constructor.
 */
using Pharmacy.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using System;

using IWorkflowDataContext = Infrastructure.Workflow.Client.Interface.IWorkflowDataContext;
using Infrastructure.DataContract.Workflow.Notification;

namespace Infrastructure.Workflow.Client
{
    public class InitializeRequestDataEventArgs : EventArgs
    {
        /// <summary>
        /// Chains to the four-argument constructor with a null notification, so
        /// WorkflowNotification starts out null for events built this way.
        /// </summary>
        public InitializeRequestDataEventArgs(string requestName, WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext) : this(requestName, requestDataContract, workflowDataContext, null)
        {
        }

        public InitializeRequestDataEventArgs(string requestName, WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext, WorkflowNotification workflowNotification)
        {
            RequestName = requestName;
            RequestDataContract = requestDataContract;
            WorkflowDataContext = workflowDataContext;
            WorkflowNotification = workflowNotification;
        }

        public string RequestName
        {
            get; private set;
        }
        public WorkflowRequestDataContract RequestDataContract
        {
            get; private set;
        }

        public IWorkflowDataContext WorkflowDataContext
        {
            get; private set;
        }

        public WorkflowNotification WorkflowNotification
        {
            get;set;
        }
    }
}
