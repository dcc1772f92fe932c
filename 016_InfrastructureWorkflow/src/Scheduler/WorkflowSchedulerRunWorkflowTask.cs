/*
 * Scheduler task that runs a workflow: InternalRun calls the run delegate with the workflow
 * instance id and tenant inside a ThreadHelper scope for that id. TypePriority 2 places it after
 * notification tasks of the same Priority.
 */
using System;
using System.Text;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Helper;
using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Scheduler
{
	public class WorkflowSchedulerRunWorkflowTask : WorkflowSchedulerTask
	{
		/// <summary>
		/// Supplied by the scheduler and invoked once per run with InstanceId and TenantId.
		/// </summary>
		private readonly RunWorkflowDelegate _runWorkflow;

		public WorkflowType Type { get; set; }

		public WorkflowSchedulerRunWorkflowTask(Guid instanceId, short priority, int tenantId, RunWorkflowDelegate runWorkflow, RunWorkflowExceptionDelegate onRunWorkflowException, WorkflowType type, WorkflowSchedulerTaskStatus status = WorkflowSchedulerTaskStatus.Pending)
			: base(instanceId, priority, tenantId, onRunWorkflowException, status)
		{
			_runWorkflow = runWorkflow;
			Type = type;
		}
		
		protected override void InternalRun()
		{
				using (new ThreadHelper(InstanceId))
				{
					_runWorkflow.Invoke(InstanceId, TenantId);
				}
		}

		public override bool IsRelatedToWorkflow(Guid instanceId)
		{
			return InstanceId == instanceId;
		}

		public override short TypePriority
		{
			get { return 2; }
		}

		/// <summary>
		/// Appends a Priority line after the base log text.
		/// </summary>
		internal override string GetDiagnosticErrorLog()
		{
			var log = new StringBuilder(base.GetDiagnosticErrorLog());
			log.AppendFormat("Priority: {0}", Priority).AppendLine();

			return log.ToString();
		}

	}
}
