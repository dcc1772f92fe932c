/*
 * Carries an action to apply to one notification, identified by its id, with an optional reason
 * and a response payload of any type.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Infrastructure.DataContract.Workflow.Notification
{
    public class ManageNotificationDataContract
    {
        public ManageNotificationDataContract()
        { }

        [DataMember]
        public Guid NotificationId { get; set; }

        [DataMember]
        public WorkflowNotificationAction Action { get; set; }

        [DataMember]
        public string Reason { get; set; }

        [DataMember]
        public object Response { get; set; }
    }
}
