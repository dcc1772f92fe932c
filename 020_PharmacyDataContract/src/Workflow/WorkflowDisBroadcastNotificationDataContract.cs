using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Pharmacy.DataContract.Enum;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// The workflow notification for raise DIS broadcast alert dashboard onto XWPh Tenant side.
    /// </summary>
    [DataContract]
    public class WorkflowDisBroadcastNotificationDataContract : WorkflowRaiseNotificationDataContractBase
    {
        /// <summary>
        /// Broadcast waiting messages.
        /// </summary>
        [DataMember]
        public int WaitingMessages { get; set; }


        /// <summary>
        /// Broadcast Message Priority.
        /// </summary>
        [DataMember]
        public DisPriorityCode PriorityCode { get; set; }

        /// <summary>
        /// Notification type
        /// </summary>
        [DataMember]
        public override WorkflowNotificationType NotificationType
        {
            // The type is fixed for this class and has no setter, so receivers can pick the
            // notification kind from NotificationType without checking the runtime class.
            get
            {
                // Always DisBroadcast, whatever values WaitingMessages and PriorityCode hold.
                return WorkflowNotificationType.WorkflowDisBroadcastNotification;
            }
        }
    }
}
