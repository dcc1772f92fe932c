/*
 * Keeps one WorkflowSchedulerTaskList per tenant id and picks tasks across tenants in round-robin
 * order. Insert, DirectInsert and Remove send a task to its tenant's list, creating that list on
 * first use. GetNextTask starts at the current tenant position and tries each tenant at most once
 * until one yields a task. The position moves only when ProcessNextTenant is called, so a caller
 * advances it after consuming a task to let the next tenant go first. Count and HasTask add up or
 * check every tenant list.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
namespace Infrastructure.Workflow.Scheduler
{
    public class WorkflowSchedulerMultiTenantTaskList
    {
        /// <summary>
        /// Tenant lists are created on demand and never removed here, so tenants whose lists are
        /// empty still take part in the rotation.
        /// </summary>
        private readonly ConcurrentDictionary<long, WorkflowSchedulerTaskList> _tenants = new ConcurrentDictionary<long, WorkflowSchedulerTaskList>();
        /// <summary>
        /// Index into _tenants.Values where the next GetNextTask search begins.
        /// </summary>
        private int _nextTenantIndex = 0;
        /// <summary>
        /// Cleared when the first tenant list is created and never set back to true, so it
        /// short-circuits GetNextTask only before any tenant exists.
        /// </summary>
        private bool _isEmpty = true;

        private WorkflowSchedulerTaskList GetTasks(long tenantId)
        {
            return _tenants.GetOrAdd(tenantId, GetNewTenant);
        }
        private WorkflowSchedulerTaskList GetNewTenant(long tenantId)
        {
            _isEmpty = false;
            return new WorkflowSchedulerTaskList();
        }

        public void ProcessNextTenant()
        {
            // Wraps to 0 after the last tenant; with no tenants GetNextIndex yields 0.
            _nextTenantIndex = GetNextIndex(_nextTenantIndex);
        }
        public void Insert(WorkflowSchedulerTask task)
        {
            GetTasks(task.TenantId).Insert(task);
        }

        public void DirectInsert(WorkflowSchedulerTask task)
        {
            GetTasks(task.TenantId).DirectInsert(task);
        }
        public void Remove(WorkflowSchedulerTask task)
        {
            GetTasks(task.TenantId).Remove(task);
        }

        public List<WorkflowSchedulerTask> GetWorkflowRelatedTasks(Guid workflowInstanceId)
        {
            List<WorkflowSchedulerTask> tasks = new List<WorkflowSchedulerTask>();
            foreach (var tenantTasks in _tenants.Values)
            {
                // Each pass replaces the list, so the result holds the matches of the first tenant
                // that has any, or an empty list when no tenant matches.
                tasks = tenantTasks.GetWorkflowRelatedTasks(workflowInstanceId);
                if (tasks.Count > 0)
                {
                    break;
                }
            }

            return tasks;
        }

        private int GetNextIndex(int index)
        {
            ++index;
            // Example with three tenants: index 2 becomes 3, which is not below Count, so it wraps
            // to 0.
            if (index >= _tenants.Count)
            {
                index = 0;
            }

            return index;
        }

        public WorkflowSchedulerTask GetNextTask()
        {
            if (_isEmpty)
            {
                return null;
            }

            var index = _nextTenantIndex;
            // Reads the tenant at the start position, yielding null if the index is not below the
            // current count.
            var tenant = _tenants.Values.Count > index ? _tenants.Values.ElementAt(index) : null;
            WorkflowSchedulerTask task = tenant != null ? tenant.GetNextTask() : null;
            index = GetNextIndex(index);

            // Visits each other tenant once, in order, stopping at the first task or when the
            // index wraps back to the start; e.g. with three tenants and start 1 it tries 1, 2,
            // then 0. The returned task stays in its tenant's list.
            while (task == null && index != _nextTenantIndex)
            {
                tenant = _tenants.Values.Count > index ? _tenants.Values.ElementAt(index) : null;
                WorkflowSchedulerTask nextTask = tenant != null ? tenant.GetNextTask() : null;
                task = nextTask;
                index = GetNextIndex(index);
            }

            return task;
        }

        public bool HasTask()
        {
            return _tenants.Values.Any(t => t.HasTask());
        }

        public int Count => _tenants.Values.Sum(t => t.Count);
    }
}
