/*
 * Sets up a notification pool without the delay rules. It derives straight from the base and
 * overrides no publish check. Its private constructor sets only the loop wait from settings, then
 * a public constructor names the tenant's channels, optionally scoped to one master workflow
 * instance.
 */
using System;
using Infrastructure.Common.Thread;
using Infrastructure.Workflow.Properties;

namespace Infrastructure.Workflow.Notifications
{
    public class InteractiveWorkflowNotificationPool : WorkflowNotificationPoolBase
    {
        private InteractiveWorkflowNotificationPool()
            : base(ThreadAffinityGroup.InteractiveAffinity)
        {
            BackgroundThread.Parameters.MillisecondToWait = Settings.Default.NotificationLoopDelayMs;
        }

        public InteractiveWorkflowNotificationPool(int tenantId)
            : this()
        {
            NotificationAvailableChannel = string.Format("/{0}/WorkflowNotificationAvailable", tenantId);
            NotificationRemovedChannel = string.Format("/{0}/WorkflowNotificationRemoved", tenantId);
        }

        public InteractiveWorkflowNotificationPool(int tenantId, Guid masterWorkflowInstanceId)
            : this()
        {
            // For tenant 3 the available channel becomes "/3/WorkflowNotificationAvailable/" plus
            // the id, unlike the tenant-wide name.
            MasterWorkflowInstanceId = masterWorkflowInstanceId;
            NotificationAvailableChannel = string.Format("/{0}/WorkflowNotificationAvailable/{1}", tenantId, masterWorkflowInstanceId);
            NotificationRemovedChannel = string.Format("/{0}/WorkflowNotificationRemoved/{1}", tenantId, masterWorkflowInstanceId);
        }
    }
}
