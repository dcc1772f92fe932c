/*
 * Wraps a notification response and its callback as a scheduler task: running it invokes the
 * callback with the response inside a ThreadHelper scope for the workflow. TypePriority 1 places
 * it ahead of run-workflow tasks of equal Priority.
 */
using System;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Helper;
using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Scheduler
{
	public class WorkflowSchedulerManageNotificationTask : WorkflowSchedulerTask
	{
		private Guid WorkflowInstanceId { get; set; }
		private WorkflowNotificationResponse Response { get; set; }
		private Action<WorkflowNotificationResponse> Callback { get; set; }

		/// <summary>
		/// InstanceId is the notification id, or a new Guid when response is null. The workflow id
		/// is kept separately for IsRelatedToWorkflow and ThreadHelper.
		/// </summary>
		public WorkflowSchedulerManageNotificationTask(Guid workflowInstanceId, short priority, int tenantId, WorkflowNotificationResponse response,
			Action<WorkflowNotificationResponse> callback, RunWorkflowExceptionDelegate onRunWorkflowException, WorkflowSchedulerTaskStatus status = WorkflowSchedulerTaskStatus.Pending)
			: base(response == null ? Guid.NewGuid() : response.NotificationId, priority, tenantId, onRunWorkflowException, status)
		{
			WorkflowInstanceId = workflowInstanceId;
			Callback = callback;
			Response = response;
		}

		protected override void InternalRun()
		{
			using (new ThreadHelper(WorkflowInstanceId))
			{
				Callback.Invoke(Response);
			}
		}
		
		public override bool IsRelatedToWorkflow(Guid instanceId)
		{
			return WorkflowInstanceId == instanceId;
		}

		public override short TypePriority
		{
			get { return 1; }
		}
	}
}
