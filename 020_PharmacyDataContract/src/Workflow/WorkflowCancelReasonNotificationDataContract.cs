/*
 * Defines a workflow notification whose only member overrides the base class's NotificationType,
 * so it is identified as a cancel-reason notification and carries no data beyond the base class's.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// The WorkflowCancelReasonNotificationDataContract
    /// </summary>
    [DataContract]
    public class WorkflowCancelReasonNotificationDataContract : WorkflowRaiseNotificationDataContractBase
    {
        /// <summary>
        /// Notification type
        /// </summary>
        [DataMember]
        public override WorkflowNotificationType NotificationType
        {
            get
            {
                // This constant getter has no setter, so no instance can report another
                // notification type.
                return WorkflowNotificationType.WorkflowCancelReasonNotification;
            }
        }
    }
}
