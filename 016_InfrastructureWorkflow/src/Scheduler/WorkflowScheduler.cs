/*
 * Schedules workflow runs and notification callbacks. A task with Immediate priority starts at
 * once; any other task goes into one of two multi-tenant lists: interactive for priorities below
 * Low, batch for Low and above. Each list is drained by its own background thread, and the batch
 * thread runs at BelowNormal priority. A drain pass takes the next task and waits while average
 * CPU usage on a configured slice of processors is at or above a configured percent. It then
 * removes the task, moves to the next tenant and runs it, pausing afterwards on the batch thread.
 * The protected constructor registers the configuration entries before either thread starts.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Infrastructure.Common;
using Infrastructure.Common.Diagnostic;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Thread;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Parameter;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Server.BackGroundThread;
using Infrastructure.Server.Helper.AnalyticData;
using Infrastructure.Workflow.Helper;
using Infrastructure.Workflow.Interfaces;
using Infrastructure.Workflow.Properties;
using Unity;
using Infrastructure.DataContract.Interface;

namespace Infrastructure.Workflow.Scheduler
{
	public class WorkflowScheduler : IWorkflowScheduler
	{

		/// <summary>
		/// Cached processor counts for the two CPU checks; -1 means not yet computed, so
		/// GetNbProcessor derives the value on first use.
		/// </summary>
		private int _batchNbProcessor = -1;
		private int _interactiveNbProcessor = -1;

		private readonly IPerformanceUtility _performanceUtility;
		private readonly IConfigurationLoader _configurationLoader;

		protected RunWorkflowDelegate RunWorkflow;
		protected RunWorkflowExceptionDelegate OnRunWorkflowException;
		protected readonly WorkflowSchedulerMultiTenantTaskList Tasks;
		protected readonly WorkflowSchedulerMultiTenantTaskList BatchTasks;

		private readonly ServerBackgroundThread _mainThread;
		private readonly ServerBackgroundThread _batchThread;

		/// <summary>
		/// Pauses in ms after a batch run-workflow or notification task, read once in the
		/// constructor, whereas Process fetches the CPU wait and loop delay on every use.
		/// </summary>
		private readonly int _runDelay;
		private readonly int _notificationDelay;

		private int ProcessorCount;

		public WorkflowScheduler(RunWorkflowDelegate runWorkflow)
			: this(runWorkflow, null)
		{
		}

		/// <summary>
		/// The chained protected constructor runs first, so both lists and the configuration exist
		/// before the threads start draining them.
		/// </summary>
		public WorkflowScheduler(RunWorkflowDelegate runWorkflow, RunWorkflowExceptionDelegate onRunWorkflowException)
			:this(runWorkflow, onRunWorkflowException, new PerformanceUtility(), GlobalContainer.Unity.Resolve<IConfigurationLoader>())
		{
			// Start main thread
			var param = new ServerBackgroundThreadParameters(Process, 0, ThreadPriority.Normal, ThreadAffinityGroup.Undefined);
			_mainThread = new ServerBackgroundThread(param);
			_mainThread.OnException.Event += OnException;
			_mainThread.Start(new ProcessParameters(false, Tasks));

			// Start batch thread
			param = new ServerBackgroundThreadParameters(Process, 0, ThreadPriority.BelowNormal, ThreadAffinityGroup.Undefined);
			_batchThread = new ServerBackgroundThread(param);
			_batchThread.OnException.Event += OnException;
			_batchThread.Start(new ProcessParameters(true, BatchTasks));
		}

		/// <summary>
		/// Logs any exception a background thread reports, under the scheduler error code.
		/// </summary>
		private void OnException(object sender, Exception exception)
		{
			GlobalContainer.Unity.Resolve<IApplicationLogger>().LogError(exception, ErrorCode.WorkflowSchedulerLogException);
		}

		public void Stop()
		{
			if (_mainThread != null && _mainThread.IsStarted)
			{
				_mainThread.Cancel();
			}

			if (_batchThread != null && _batchThread.IsStarted)
			{
				_batchThread.Cancel();
			}
		}

		/// <summary>
		/// State handed to Process, telling it which list to drain and whether batch pauses apply.
		/// </summary>
		internal class ProcessParameters
		{
			public ProcessParameters(bool isBatch, WorkflowSchedulerMultiTenantTaskList taskList)
			{
				TaskList = taskList;
				IsBatch = isBatch;
			}

			public bool IsBatch { get; private set; }
			public WorkflowSchedulerMultiTenantTaskList TaskList { get; private set;}
		}

		/// <summary>
		/// Throws on a null runWorkflow. Registered defaults: CPU caps of 75 (batch) and 90
		/// (interactive) percent, 350 ms batch pauses, and 0 processors, which GetNbProcessor turns
		/// into a fraction of ProcessorCount.
		/// </summary>
		protected WorkflowScheduler(RunWorkflowDelegate runWorkflow, RunWorkflowExceptionDelegate onRunWorkflowException, IPerformanceUtility performanceUtility, IConfigurationLoader configurationLoader)
		{
			if (runWorkflow == null) throw new ArgumentNullException("runWorkflow");

			_configurationLoader = configurationLoader;
			_configurationLoader.AddTenantConfigToReadCycle(
				new GetConfigurationParam(ConfigurationProperty.WorkflowSchedulerWaitForCpuMs, Settings.Default.WorkflowSchedulerWaitForCpuMs),
				new GetConfigurationParam(ConfigurationProperty.WorkflowSchedulerLoopDelayMs, Settings.Default.WorkflowSchedulerLoopDelayMs),
				new GetConfigurationParam(ConfigurationProperty.WorkflowSchedulerMaximumPercentCpuUsageBatch, 75),
				new GetConfigurationParam(ConfigurationProperty.WorkflowSchedulerMaximumPercentCpuUsageInteractive, 90),
				new GetConfigurationParam(ConfigurationProperty.WorkflowSchedulerBatchGroupDelay, 350),
				new GetConfigurationParam(ConfigurationProperty.WorkflowSchedulerBatchGroupNotificationDelay,350),
				new GetConfigurationParam(ConfigurationProperty.SyncContextNumberOfProcessorResponsive, 0),
				new GetConfigurationParam(ConfigurationProperty.SyncContextNumberOfProcessorBatch, 0));

			_runDelay = _configurationLoader.Get<int>(ConfigurationProperty.WorkflowSchedulerBatchGroupDelay);
			_notificationDelay = _configurationLoader.Get<int>(ConfigurationProperty.WorkflowSchedulerBatchGroupNotificationDelay);

			RunWorkflow = runWorkflow;
			OnRunWorkflowException = onRunWorkflowException;
			Tasks = new WorkflowSchedulerMultiTenantTaskList();
			BatchTasks = new WorkflowSchedulerMultiTenantTaskList();

			ProcessorCount = Environment.ProcessorCount;
			_performanceUtility = performanceUtility;
		}

		public void ScheduleRunWorkflow(Guid workflowInstanceId, short workflowPriority, int tenantId, WorkflowType type)
		{
			var task = new WorkflowSchedulerRunWorkflowTask(workflowInstanceId, workflowPriority, tenantId, RunWorkflow, OnRunWorkflowException, type);

			Execute(task);
		}

		public void ScheduleManageNotification(Guid workflowInstanceId, short workflowPriority, int tenantId, WorkflowNotificationResponse response, Action<WorkflowNotificationResponse> callback, string name)
		{
			var task = new WorkflowSchedulerManageNotificationTask(workflowInstanceId, workflowPriority, tenantId, response, callback, OnRunWorkflowException)
			{
				Name = name,
			};

			Execute(task);
		}

		/// <summary>
		/// Immediate tasks skip both lists and the CPU check: they are marked Executing and started
		/// right away.
		/// </summary>
		private void Execute(WorkflowSchedulerTask newTask)
		{
			if (newTask.Priority == WorkflowUserPriority.Immediate)
			{
				newTask.Status = WorkflowSchedulerTaskStatus.Executing;
				WorkflowBase.SetSynchronizationContext(newTask.Priority);
				TaskManager.StartNewWithNoContext(newTask.Run);
			}
			else
			{
				var tasks = GetTasks(newTask);

				tasks.Insert(newTask);
			}
		}

		private WorkflowSchedulerMultiTenantTaskList GetTasks(WorkflowSchedulerTask task)
		{
			WorkflowSchedulerMultiTenantTaskList tasks;
			if (task.Priority >= WorkflowUserPriority.Low)
			{
				tasks = BatchTasks;
			}
			else
			{
				tasks = Tasks;
			}
			return tasks;
		}

		/// <summary>
		/// Only tasks still queued in the interactive list get the new priority; tasks in
		/// BatchTasks keep theirs.
		/// </summary>
		public void SetPriority(Guid workflowInstanceId, short workflowPriority)
		{
			foreach (var task in Tasks.GetWorkflowRelatedTasks(workflowInstanceId))
			{
				task.Priority = workflowPriority;
			}
		}

		public void Complete(Guid workflowInstanceId)
		{
			// Needed in a case a task is updated after the workflow is complete. Yes it has happen...
			var tasksToRemove = Tasks.GetWorkflowRelatedTasks(workflowInstanceId);
			foreach (var task in tasksToRemove)
			{
				Tasks.Remove(task);
			}

			// BatchTasks is searched only when the interactive list held nothing for this
			// workflow.
			if (tasksToRemove.Count == 0)
			{
				tasksToRemove = BatchTasks.GetWorkflowRelatedTasks(workflowInstanceId);
				foreach (var task in tasksToRemove)
				{
					BatchTasks.Remove(task);
				}
			}
		}

		/// <summary>
		/// Spaces out batch work: _runDelay after a workflow run, _notificationDelay after a
		/// notification; a zero delay skips the sleep.
		/// </summary>
		private void BatchPostProcess(WorkflowSchedulerTask task)
		{
			if (task is WorkflowSchedulerRunWorkflowTask)
			{
				if (_runDelay != 0)
				{
					Thread.Sleep(_runDelay);
				}
			}
			else
			{
				if (task is WorkflowSchedulerManageNotificationTask && _notificationDelay != 0)
				{
					Thread.Sleep(_notificationDelay);
				}
			}
		}

		/// <summary>
		/// Runs tasks until GetNextTask returns null, then sleeps the configured loop delay if the
		/// list is empty.
		/// </summary>
		private void Process(object state)
		{
			var parameters = (ProcessParameters)state;
			WorkflowSchedulerTask next;

			while ((next = parameters.TaskList.GetNextTask()) != null)
			{
				// While over the threshold, the task is fetched again after each wait, so the task
				// that runs may differ from the first one. A null fetch ends the wait because
				// IsOverThreshold(null) is false.
				while (IsOverThreshold(next))
				{
					Thread.Sleep(_configurationLoader.Get<int>(ConfigurationProperty.WorkflowSchedulerWaitForCpuMs));
					next = parameters.TaskList.GetNextTask();
				}

				if (next != null)
				{
					// Posted before Remove, so the count includes the task about to run.
					DataAnalyticLogger.PostMetricData(AnalyticMetricType.SchedulerNbItems, parameters?.TaskList?.Count.ToString(), AnalyticCategory.Workflow,
						new AnalyticTag(AnalyticTagType.SchedulerThreadType, parameters.IsBatch ? "Batch" : "Interactive"));
					parameters.TaskList.Remove(next);
					parameters.TaskList.ProcessNextTenant();

					next.Run();

					if (parameters.IsBatch)
					{
						BatchPostProcess(next);
					}
				}

				Thread.Sleep(1);
			}

			if (!parameters.TaskList.HasTask())
			{
				Thread.Sleep(_configurationLoader.Get<int>(ConfigurationProperty.WorkflowSchedulerLoopDelayMs));
			}
		}

		/// <summary>
		/// ImmediateNoThreading tasks use the interactive percent on the interactive slice. Other
		/// tasks use the batch percent, on the interactive slice when their priority is below Low
		/// and on the batch slice otherwise.
		/// </summary>
		protected bool IsOverThreshold(WorkflowSchedulerTask task)
		{
			if (task == null) return false;
			var cpus = _performanceUtility.GetCpuUsage();

			if (task.Priority == WorkflowUserPriority.ImmediateNoThreading)
			{
				return IsOverCpuUsage(ConfigurationProperty.WorkflowSchedulerMaximumPercentCpuUsageInteractive, true, cpus);
			}
			if (IsOverCpuUsage(ConfigurationProperty.WorkflowSchedulerMaximumPercentCpuUsageBatch, task.Priority < WorkflowUserPriority.Low, cpus))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// A configured percent of 0 disables the check. The interactive slice sums the first
		/// nbProcessor entries of cpus and the batch slice the last ones, and the integer average
		/// is compared. Example: with 8 CPUs and a batch slice of 2, cpus[7]=80 and cpus[6]=70 give
		/// 150/2 = 75, which meets a 75 cap and returns true.
		/// </summary>
		private bool IsOverCpuUsage(Guid parameterUniqueId, bool isInteractive, int[] cpus)
		{
			var maxPercent = _configurationLoader.Get<int>(parameterUniqueId);
			if (maxPercent != 0)
			{
				var nbProcessor = GetNbProcessor(isInteractive);
				var cpuUsage = 0;
				if (isInteractive)
				{
					for (var i = 0; i < nbProcessor; i++)
					{
						cpuUsage += cpus[i];
					}
				}
				else
				{
					for (var i = ProcessorCount - 1; i >= ProcessorCount - nbProcessor; i--)
					{
						cpuUsage += cpus[i];
					}
				}
				if ((cpuUsage / nbProcessor) >= maxPercent)
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Recomputed when the loader reports RefreshRequired or the cache holds -1. A configured 0
		/// becomes 75% (interactive) or 25% (batch) of ProcessorCount, truncated, then clamped to
		/// 1..ProcessorCount. Example: 8 CPUs give 6 and 2; with 2 CPUs, batch gives 0.5, then 0,
		/// then 1.
		/// </summary>
		private int GetNbProcessor(bool interactive)
		{
			if (_configurationLoader.RefreshRequired || (interactive && _interactiveNbProcessor == -1) || (!interactive && _batchNbProcessor == -1))
			{
				Guid guid;
				double maxAlternate;
				if (interactive)
				{
					guid = ConfigurationProperty.SyncContextNumberOfProcessorResponsive;
					maxAlternate = 0.75; // 75% default
				}
				else
				{
					guid = ConfigurationProperty.SyncContextNumberOfProcessorBatch;
					maxAlternate = 0.25; // 25% default
				}
				int nbProcessor = _configurationLoader.Get<int>(guid);
				if (nbProcessor == 0)
				{
					nbProcessor = (int)(ProcessorCount*maxAlternate);
				}
				if (nbProcessor >= ProcessorCount)
				{
					nbProcessor = ProcessorCount;
				}
				if (nbProcessor < 1)
				{
					nbProcessor = 1;
				}
				if (interactive)
				{
					_interactiveNbProcessor = nbProcessor;
				}
				else
				{
					_batchNbProcessor = nbProcessor;
				}
			}

			if (interactive)
			{
				return _interactiveNbProcessor;
			}
			return _batchNbProcessor;
		}
	}
}
