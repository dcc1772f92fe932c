/*
 * Dis sync notification raised from a workflow; it carries IsSynchronized and always reports
 * WorkflowDisSyncNotification as its type.
 */
using Infrastructure.DataContract.Workflow.Notification;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    [DataContract]
    public class WorkflowDisSyncNotificationDataContract : WorkflowRaiseNotificationDataContractBase
    {
        [DataMember]
        public bool IsSynchronized { get; set; }

        [DataMember]
        public override WorkflowNotificationType NotificationType
        {
            get { return Infrastructure.DataContract.Workflow.Notification.WorkflowNotificationType.WorkflowDisSyncNotification; }
        }
    }
}
