/*
 * Module-level workflow contract, built on the base proxy rather than the entity proxies. It
 * fetches a workflow instance's active requests through a callback, raises an exit event, and
 * handles two kinds of DIS notification.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using System;

namespace Infrastructure.Workflow.Client.Interface.Workflow
{
    public interface IModuleWorkflowProxy : IWorkflowProxyBase
    {
        /// <summary>
        /// Download list of active request.
        /// </summary>
        /// <param name="workflowInstanceId">The workflow instance identifier.</param>
        void GetActiveRequests(Guid workflowInstanceId, Action<WorkflowActiveRequestParams> workflowActiveRequestCallback);

        /// <summary>
        /// Parameterless event, so subscribers get no payload.
        /// </summary>
        event Action OnExit;

        /// <summary>
        /// The issue-management handler takes a full request plus an id object, while the
        /// license-missing handler takes only the instance and notification GUIDs.
        /// </summary>
        void ManageDisIssueManagementNotification(WorkflowManageNotificationRequest manageNotificationRequest, DataContractBase issueManagementId);
        void ManageDisLicenseMissingNotification(Guid workflowInstanceId, Guid notificationId);
    }
}
