using System;
using System.Threading;
using System.Threading.Tasks;
using Infrastructure.Common;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Notifications;
using Pharmacy.DataContract.Workflow;
using Unity;
using Xunit;

namespace Infrastructure.Workflow.Tests
{
    [Collection("GlobalContainer")]
    public class WorkflowEventManagerTests
    {
        public WorkflowEventManagerTests()
        {
            GlobalContainer.Unity = new UnityContainer();
        }

        [Fact]
        public void NotificationsGoToTheWorkflowOrItsMasterAndAreManagedByWorkflow()
        {
            var instance = Guid.NewGuid();
            var master = Guid.NewGuid();
            var pool = new InteractiveWorkflowNotificationPool(1, master);
            try
            {
                var manager = new WorkflowEventManager((name, value) => { }, () => instance, () => new[] { "tag" }, () => master,
                    (response, callback, name) => { }, () => null, WorkflowType.CreatePrescription)
                {
                    NotificationPool = pool
                };
                var own = new WorkflowDisNotificationDataContract();
                var toMaster = new WorkflowErrorNotificationDataContract();

                manager.SendNotification(own, false);
                manager.SendNotification(toMaster, true);

                Assert.Equal(instance, own.WorkflowInstanceId);
                Assert.Equal(new[] { "tag" }, own.WorkflowTags);
                Assert.Equal(WorkflowType.CreatePrescription, own.WorkflowType);
                Assert.Equal(master, toMaster.WorkflowInstanceId);

                manager.ManageAllNotifications();

                var left = pool.GetNotifications(new WorkflowGetNotifications { FirstNotificationSequenceId = 0, MaxCount = 10 });
                Assert.Equal(toMaster.NotificationId, Assert.Single(left).NotificationId);
            }
            finally
            {
                pool.Exit = true;
            }
        }

        [Fact]
        public void CallerJoiningAPendingBookmarkRequestGetsTheAnswer()
        {
            object resumed = null;
            var manager = new WorkflowEventManager((name, value) => resumed = value, () => Guid.NewGuid(), () => null, () => Guid.Empty,
                (response, callback, name) => { }, () => null);
            manager.RequestDataEvent.Event += (sender, args) => { };
            var answer = new object();

            Assert.Null(manager.RequestData("Request", null, useBookmark: true));
            var waiter = Task.Run(() => manager.RequestData("Request", null));
            Thread.Sleep(200);
            manager.SetData("Request", answer);

            Assert.True(waiter.Wait(5000));
            Assert.Same(answer, waiter.Result);
            Assert.Same(answer, resumed);
        }
    }
}
