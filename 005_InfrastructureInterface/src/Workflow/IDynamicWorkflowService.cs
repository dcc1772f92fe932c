/*
 * Defines the members that every start service below inherits. They are three contract and
 * endpoint names, proxy loading, and calls that run a next activity by operation name. The
 * remaining calls handle notifications and cancel or terminate a workflow instance by its id.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Diagnostic;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using System;
using System.ServiceModel;
using System.Xml.Serialization;


namespace Infrastructure.Interface.Workflow
{
    public interface IDynamicWorkflowService
    {
        string ContractName { get; }
        string MexContractName { get; }
        string WceEndPointName { get; }

        void LoadProxy();
        void InvokeNextActivity(string operationName, params object[] parameter);
        /// <summary>
        /// This overload returns the activity's result cast as TReturn instead of discarding it.
        /// </summary>
        TReturn InvokeNextActivity<TReturn>(string operationName, params object[] parameter);

        void ManageNotification(WorkflowManageNotificationRequest manageNotificationContract);
        void CancelWorkflow(Guid workflowInstanceId);
        void TerminateWorkflow(Guid workflowInstanceId);
    }
}
