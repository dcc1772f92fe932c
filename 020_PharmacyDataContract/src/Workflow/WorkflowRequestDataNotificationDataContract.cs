/*
 * Declares a request-data workflow notification that carries only its fixed NotificationType, set
 * by overriding the base property.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Workflow.Notification;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// The workflow notification to request data
    /// </summary>
    [DataContract]
    public class WorkflowRequestDataNotificationDataContract : WorkflowRaiseNotificationDataContractBase
    {
        /// <summary>
        /// Notification type
        /// </summary>
        [DataMember]
        public override WorkflowNotificationType NotificationType
        {
            get
            {
                // The getter is constant and has no setter, so no instance can report another
                // type.
                return WorkflowNotificationType.WorkflowRequestDataNotification;
            }
        }
    }
}
