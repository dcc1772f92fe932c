/*
 * Configures a delayed notification pool for controller use. The private constructor loads the
 * controller timings from settings, and the public constructor names channels for a tenant only,
 * with no master workflow instance scope.
 */
using System;
using Infrastructure.Common.Thread;
using Infrastructure.Workflow.Properties;

namespace Infrastructure.Workflow.Notifications
{
    public class ControllerWorkflowNotificationPool: DelayedWorkflowNotificationPool
    {
         private ControllerWorkflowNotificationPool()
             : base(ThreadAffinityGroup.InteractiveAffinity)
        {
            // Unlike the batch pool, the delay since the last publish is read in milliseconds.
            DelayNotificationsSincePublish = TimeSpan.FromMilliseconds(Settings.Default.ControllerNotificationDelaySinceLastPublishMs);
            BackgroundThread.Parameters.MillisecondToWait = Settings.Default.ControllerNotificationLoopDelayMs;
            NumberOfNotificationSincePublish = Settings.Default.ControllerNotificationItemsSincePublish;
        }

        public ControllerWorkflowNotificationPool(int tenantId)
            : this()
        {
            NotificationAvailableChannel = string.Format("/{0}/WorkflowNotificationAvailable", tenantId);
            NotificationRemovedChannel = string.Format("/{0}/WorkflowNotificationRemoved", tenantId);
        }
    }
}
