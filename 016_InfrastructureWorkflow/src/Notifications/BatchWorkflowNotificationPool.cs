/*
 * Configures a delayed notification pool for batch work. Constructor chaining runs the private
 * constructor first, which loads the batch timings from settings. Each public constructor then
 * names the two channels for a tenant, optionally scoped to one master workflow instance.
 */
using System;
using Infrastructure.Common.Thread;
using Infrastructure.Workflow.Properties;

namespace Infrastructure.Workflow.Notifications
{
    public class BatchWorkflowNotificationPool: DelayedWorkflowNotificationPool
    {
        private BatchWorkflowNotificationPool()
            : base(ThreadAffinityGroup.BatchAffinity)
        {
            // The delay setting is read in seconds here, while the controller pool reads
            // milliseconds.
            DelayNotificationsSincePublish = TimeSpan.FromSeconds(Settings.Default.BatchNotificationDelaySinceLastPublishSeconds);
            BackgroundThread.Parameters.MillisecondToWait = Settings.Default.BatchNotificationLoopDelayMs;
            NumberOfNotificationSincePublish = Settings.Default.BatchNotificationItemsSincePublish;
        }

        public BatchWorkflowNotificationPool(int tenantId)
            : this()
        {
            NotificationAvailableChannel = string.Format("/{0}/WorkflowNotificationAvailable", tenantId);
            NotificationRemovedChannel = string.Format("/{0}/WorkflowNotificationRemoved", tenantId);
        }

        public BatchWorkflowNotificationPool(int tenantId, Guid masterWorkflowInstanceId)
            : this()
        {
            MasterWorkflowInstanceId = masterWorkflowInstanceId;
            // For tenant 7 this gives "/7/WorkflowNotificationAvailable/" followed by the instance
            // id, distinct from the tenant-wide name the other constructor sets.
            NotificationAvailableChannel = string.Format("/{0}/WorkflowNotificationAvailable/{1}", tenantId, masterWorkflowInstanceId);
            NotificationRemovedChannel = string.Format("/{0}/WorkflowNotificationRemoved/{1}", tenantId, masterWorkflowInstanceId);
        }
    }
}
