/*
 * Orders tasks by ascending Priority, then ascending TypePriority, then earlier InsertedSequence.
 * For example, at equal Priority a notification task (1) sorts before a run-workflow task (2).
 */
using System.Collections.Generic;

namespace Infrastructure.Workflow.Scheduler
{
	public class WorkflowSchedulerTaskComparer : IComparer<WorkflowSchedulerTask>
	{
		public int Compare(WorkflowSchedulerTask task1, WorkflowSchedulerTask task2)
		{
			if(task1 == task2) return 0;
			if (task1.Priority == task2.Priority)
			{
				if(task1.TypePriority == task2.TypePriority)
				{
					if(task1.InsertedSequence < task2.InsertedSequence)
					{
						return -1;
					}
					return 1;
				}
				if (task1.TypePriority < task2.TypePriority)
				{
					return -1;
				}
				return 1;
			}
			if (task1.Priority < task2.Priority)
			{
				return -1;
			}
			return 1;
		}
	}
}
