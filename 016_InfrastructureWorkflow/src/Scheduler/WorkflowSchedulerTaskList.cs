/*
 * Holds one tenant's pending scheduler tasks keyed by InstanceId and picks the next one by sorting
 * a snapshot with WorkflowSchedulerTaskComparer. Insert stamps each newly stored task with an
 * increasing sequence number, while DirectInsert stores a task unchanged. GetNextTask only reads,
 * so a chosen task stays in the list until Remove is called.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
namespace Infrastructure.Workflow.Scheduler
{
    public class WorkflowSchedulerTaskList
    {
        /// <summary>
        /// Holds at most one task per InstanceId; neither insert method stores a second task with
        /// an id already present.
        /// </summary>
        protected readonly ConcurrentDictionary<Guid, WorkflowSchedulerTask> Tasks = new ConcurrentDictionary<Guid, WorkflowSchedulerTask>();
        private long _insertedSequence = 0;
        private readonly WorkflowSchedulerTaskComparer _taskComparer = new WorkflowSchedulerTaskComparer();

        public void Insert(WorkflowSchedulerTask task)
        {
            Tasks.GetOrAdd(
                task.InstanceId,
                instanceId =>
                {
                    // Runs only when the id is absent, so a task already present keeps its
                    // original sequence.
                    task.InsertedSequence = Interlocked.Increment(ref _insertedSequence);
                    return task;
                });
        }

        public void DirectInsert(WorkflowSchedulerTask task)
        {
            // Keeps whatever InsertedSequence the task already carries.
            Tasks.TryAdd(task.InstanceId, task);
        }

        public void Remove(WorkflowSchedulerTask task)
        {
            Tasks.TryRemove(task.InstanceId, out task);
        }

        public List<WorkflowSchedulerTask> GetWorkflowRelatedTasks(Guid workflowInstanceId)
        {
            return Tasks.Values.Where(t => t.IsRelatedToWorkflow(workflowInstanceId)).ToList();
        }

        public WorkflowSchedulerTask GetNextTask()
        {
            if (Tasks.Count == 0)
                return null;

            // Sorting a copy leaves the dictionary untouched, but every call sorts all of the
            // tenant's tasks.
            var tasksList = new List<WorkflowSchedulerTask>(Tasks.Values);
            tasksList.Sort(_taskComparer);
            return tasksList.FirstOrDefault();
        }

        public bool HasTask()
        {
            return Tasks.Count > 0;
        }

        public int Count => Tasks.Count;
    }
}
