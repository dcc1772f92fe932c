using System;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Scheduler;
using Xunit;

namespace Infrastructure.Workflow.Tests
{
    public class WorkflowSchedulerTaskListTests
    {
        private static WorkflowSchedulerRunWorkflowTask RunTask(short priority, int tenantId = 1)
        {
            return new WorkflowSchedulerRunWorkflowTask(Guid.NewGuid(), priority, tenantId, (instanceId, tenant) => { }, null, WorkflowType.ConsultPatient);
        }

        [Fact]
        public void TheNextTaskIsTheMostUrgentThenTheNotificationThenTheOldest()
        {
            var tasks = new WorkflowSchedulerTaskList();
            var low = RunTask(WorkflowConstant.BatchPriority);
            var first = RunTask(WorkflowConstant.NormalPriority);
            var second = RunTask(WorkflowConstant.NormalPriority);
            var notification = new WorkflowSchedulerManageNotificationTask(Guid.NewGuid(), WorkflowConstant.NormalPriority, 1, null, r => { }, null);
            tasks.Insert(low);
            tasks.Insert(first);
            tasks.Insert(second);
            tasks.Insert(notification);

            Assert.Same(notification, tasks.GetNextTask());
            tasks.Remove(notification);
            Assert.Same(first, tasks.GetNextTask());

            // A task inserted again keeps its place in the queue.
            tasks.Insert(first);
            tasks.Remove(first);
            Assert.Same(second, tasks.GetNextTask());
            tasks.Remove(second);
            Assert.Same(low, tasks.GetNextTask());
            tasks.Remove(low);
            Assert.Null(tasks.GetNextTask());
            Assert.False(tasks.HasTask());
        }

        [Fact]
        public void TenantsAreServedInTurnWhateverTheirPriorities()
        {
            var tasks = new WorkflowSchedulerMultiTenantTaskList();
            var urgent1 = RunTask(WorkflowConstant.HighestPriority, 1);
            var urgent2 = RunTask(WorkflowConstant.HighestPriority, 1);
            var low = RunTask(WorkflowConstant.BatchPriority, 2);
            tasks.Insert(urgent1);
            tasks.Insert(urgent2);
            tasks.Insert(low);

            var first = tasks.GetNextTask();
            tasks.Remove(first);
            tasks.ProcessNextTenant();
            var second = tasks.GetNextTask();

            Assert.NotEqual(first.TenantId, second.TenantId);
            Assert.Equal(2, tasks.Count);
        }
    }
}
