using System;
using System.Collections.Generic;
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
    public class WorkflowNotificationPoolTests
    {
        public WorkflowNotificationPoolTests()
        {
            // A plain container: the pool's background thread asks it for the pharmacy service only.
            GlobalContainer.Unity = new UnityContainer();
        }

        private static WorkflowNotification Dis(Guid instanceId, bool mustManage = false)
        {
            return new WorkflowDisNotificationDataContract { WorkflowInstanceId = instanceId, MustManageNotification = mustManage };
        }

        private static WorkflowNotification Error(Guid instanceId)
        {
            return new WorkflowErrorNotificationDataContract { WorkflowInstanceId = instanceId };
        }

        [Fact]
        public void AnAddedNotificationIsNumberedAnnouncedAndRemovedWhenManaged()
        {
            var master = Guid.NewGuid();
            var instance = Guid.NewGuid();
            var pool = new InteractiveWorkflowNotificationPool(1, master);
            try
            {
                var added = new List<WorkflowNotification>();
                var removed = new List<Guid>();
                pool.NotificationAddedEvent.Event += (sender, e) => added.Add(e.Notification);
                pool.NotificationRemovedEvent.Event += (sender, e) => removed.Add(e.NotificationId);

                var notification = Dis(instance, true);
                pool.AddNotification(notification);

                Assert.NotEqual(Guid.Empty, notification.NotificationId);
                Assert.Equal(master, notification.MasterWorkflowInstanceId);
                Assert.True(notification.NotificationSequenceId > 0);
                Assert.Single(added);
                Assert.NotSame(notification, added[0]);
                Assert.True(pool.MustManageNotifications(instance));
                Assert.Single(pool.GetNotifications(new WorkflowGetNotifications { FirstNotificationSequenceId = 0, MaxCount = 10 }));

                pool.ManageNotification(notification.NotificationId);

                Assert.Equal(new[] { notification.NotificationId }, removed);
                Assert.False(pool.MustManageNotifications(instance));
                Assert.Empty(pool.GetNotifications(new WorkflowGetNotifications { FirstNotificationSequenceId = 0, MaxCount = 10 }));
            }
            finally
            {
                pool.Exit = true;
            }
        }

        [Fact]
        public void ManagingByTypeRemovesOnlyThoseTypesOfThatWorkflow()
        {
            var instance = Guid.NewGuid();
            var other = Guid.NewGuid();
            var pool = new InteractiveWorkflowNotificationPool(1, Guid.NewGuid());
            try
            {
                var error = Error(instance);
                var dis = Dis(instance);
                var otherError = Error(other);
                pool.AddNotification(error);
                pool.AddNotification(dis);
                pool.AddNotification(otherError);

                pool.ManageNotifications(instance, WorkflowNotificationType.WorkflowErrorNotification, WorkflowNotificationType.WorkflowInformationNotification);

                var left = pool.GetNotifications(new WorkflowGetNotifications { FirstNotificationSequenceId = 0, MaxCount = 10 });
                Assert.Equal(2, left.Count);
                Assert.DoesNotContain(left, n => n.NotificationId == error.NotificationId);
            }
            finally
            {
                pool.Exit = true;
            }
        }

        [Fact]
        public void ANotificationWithoutItsWorkflowIsRefused()
        {
            var pool = new InteractiveWorkflowNotificationPool(1, Guid.NewGuid());
            try
            {
                Assert.Throws<InvalidOperationException>(() => pool.AddNotification(Dis(Guid.Empty)));
            }
            finally
            {
                pool.Exit = true;
            }
        }
    }
}
