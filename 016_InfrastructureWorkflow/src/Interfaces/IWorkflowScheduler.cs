using Infrastructure.DataContract.Workflow.Notification;
using System;

namespace Infrastructure.Workflow.Interfaces
{
    /// <summary>
    /// Schedule a run of workflowActivity.
    /// </summary>
    public interface IWorkflowScheduler
    {
        /// <summary>
        /// Schedules a run of an plugin.
        /// </summary>
        /// <param name="workflowInstanceId">The ID of the plugin to run.</param>
        /// <param name="workflowPriority">Priority for the workflow.</param>
        /// <param name="tenantId">Tenant Id</param>
        /// <param name="type">Workflow Type</param>
        void ScheduleRunWorkflow(Guid workflowInstanceId, short workflowPriority, int tenantId, DataContract.Workflow.WorkflowType type);

        /// <summary>
        /// Schedules a run of an plugin.
        /// </summary>
        /// <param name="workflowInstanceId">The ID of the plugin to run.</param>
        /// <param name="workflowPriority">Priority for the workflow.</param>
        /// <param name="tenantId">Tenant Id</param>
        /// <param name="response">The notification response</param>
        /// <param name="callback">The outline callback.</param>
        /// <param name="name">The workflow name</param>
        void ScheduleManageNotification(Guid workflowInstanceId, short workflowPriority, int tenantId, WorkflowNotificationResponse response, Action<WorkflowNotificationResponse> callback, string name);

        /// <summary>
        /// Set the workflow priority if need
        /// </summary>
        /// <param name="workflowInstanceId">The ID of the plugin to run.</param>
        /// <param name="workflowPriority">Priority for the workflow.</param>
        void SetPriority(Guid workflowInstanceId, short workflowPriority);

        /// <summary>
        /// Mark the targeted workflow as completed through this scheduler
        /// </summary>
        /// <param name="workflowInstanceId">The instance id</param>
        void Complete(Guid workflowInstanceId);

        /// <summary>
        /// Stop
        /// </summary>
        void Stop();
    }
}
