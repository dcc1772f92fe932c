/*
 * Throttles publishing on top of the base check. A publish is allowed only when the base agrees
 * and either enough notifications have built up or the delay since the last publish has passed.
 * Each publish pushes the next allowed time forward.
 */
using System;
using System.Threading;
using Infrastructure.Common.Thread;

namespace Infrastructure.Workflow.Notifications
{
    public abstract class DelayedWorkflowNotificationPool: WorkflowNotificationPoolBase
    {
        protected TimeSpan DelayNotificationsSincePublish;
        protected DateTime NextDateTimeToPublish;
        protected int NumberOfNotificationSincePublish;

        protected DelayedWorkflowNotificationPool(ThreadAffinityGroup threadAffinityGroup = ThreadAffinityGroup.InteractiveAffinity)
            : base(threadAffinityGroup)
        {
            // Set one second in the past so the time condition already holds on the first check.
            NextDateTimeToPublish = DateTime.UtcNow.AddSeconds(-1);
        }

        protected override bool CanPublish(out long currentId)
        {
            return base.CanPublish(out currentId) &&
                   (Interlocked.Read(ref NotificationCount) >= NumberOfNotificationSincePublish ||
                    DateTime.UtcNow >= NextDateTimeToPublish);
        }

        protected override void RefreshLastPublishCounters(long currentId)
        {
            base.RefreshLastPublishCounters(currentId);
            // With a 5 second delay and a publish at 12:00:00, the next time-based publish is
            // 12:00:05, unless the count threshold is reached first.
            NextDateTimeToPublish = DateTime.UtcNow + DelayNotificationsSincePublish;
        }
    }
}
