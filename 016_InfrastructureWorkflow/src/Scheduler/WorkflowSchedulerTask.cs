/*
 * Base for scheduler tasks, holding tenant, id, priority, status and insertion order. Run starts
 * the subclass's InternalRun through TaskManager under a synchronization context chosen by
 * Priority. Failures go to ManageException, which marks the task Faulted and reports it through
 * the optional exception delegate.
 */
using System;
using System.Text;
using Infrastructure.Common;
using Infrastructure.Workflow.Helper;
using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Scheduler
{
	public abstract class WorkflowSchedulerTask
	{
		protected readonly RunWorkflowExceptionDelegate OnRunWorkflowException;
		public abstract short TypePriority { get; }

		protected WorkflowSchedulerTask(Guid instanceId, short priority, int tenantId, RunWorkflowExceptionDelegate onRunWorkflowException, WorkflowSchedulerTaskStatus status = WorkflowSchedulerTaskStatus.Pending)
		{
			TenantId = tenantId;
			InstanceId = instanceId;
			Priority = priority;
			Status = status;
			OnRunWorkflowException = onRunWorkflowException;
		}

		public int TenantId { get; private set; }
		public Guid InstanceId { get; private set; }
		public WorkflowSchedulerTaskStatus Status { get; set; }
		public short Priority { get; set; }
		/// <summary>
		/// Tie-breaker the comparer uses when Priority and TypePriority match; the lower value
		/// sorts first.
		/// </summary>
		public long InsertedSequence { get; set; }
		public string Name { get; set; }

		/// <summary>
		/// Status becomes Executing before the start. An exception thrown while starting is handled
		/// the same way as one InternalRun reports through the callback.
		/// </summary>
		public void Run()
		{
			try
			{
				WorkflowBase.SetSynchronizationContext(Priority);
				Status = WorkflowSchedulerTaskStatus.Executing;
				TaskManager.StartNewWithNoContext(InternalRun, onExceptionCallback: ManageException);
			}
			catch (Exception exception)
			{
				ManageException(exception);
			}
		}
		protected abstract void InternalRun();

		private void ManageException(Exception ex)
		{
			Status = WorkflowSchedulerTaskStatus.Faulted;

			if (OnRunWorkflowException != null)
			{
				OnRunWorkflowException.Invoke(InstanceId, TenantId, ex);
			}
		}

		public abstract bool IsRelatedToWorkflow(Guid instanceId);

		internal virtual string GetDiagnosticErrorLog()
		{
			var errorLog = new StringBuilder();

			errorLog.AppendFormat("WorkflowSchedulerTask type {0}",  GetType().Name).AppendLine();
			errorLog.AppendFormat("InstanceId: {0}", InstanceId).AppendLine();
			errorLog.AppendFormat("Status: {0}", Status).AppendLine();
			// Name prints as "null" when unset.
			errorLog.AppendFormat("Notification: {0}", Name??"null").AppendLine();
			errorLog.AppendFormat("InsertedSequence: {0}", InsertedSequence).AppendLine();
			errorLog.AppendFormat("Priority: {0}", Priority).AppendLine();

			return errorLog.ToString();
		}
	}
}
