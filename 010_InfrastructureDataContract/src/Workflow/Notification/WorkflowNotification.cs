using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Workflow.Notification
{
    /// <summary>
    /// Base of every notification that a workflow raises for the user: which workflow raised it,
    /// its place in the notification pool and whether the user must act on it.
    /// </summary>
    [DataContract]
    public class WorkflowNotification : ICloneable
    {
        public WorkflowNotification()
        {
            NotificationDate = DateTime.Now;
        }

        [DataMember]
        public Guid NotificationId { get; set; }

        /// <summary>
        /// Order of arrival in the notification pool.
        /// </summary>
        [DataMember]
        public long NotificationSequenceId { get; set; }

        [DataMember]
        public Guid WorkflowInstanceId { get; set; }

        [DataMember]
        public Guid MasterWorkflowInstanceId { get; set; }

        [DataMember]
        public WorkflowType WorkflowType { get; set; }

        /// <summary>
        /// The way the notification is shown; each kind of notification gives its own.
        /// </summary>
        public virtual WorkflowNotificationType NotificationType
        {
            get { return WorkflowNotificationType.Unknown; }
        }

        /// <summary>
        /// True when the workflow waits for the user to act on the notification.
        /// </summary>
        [DataMember]
        public bool MustManageNotification { get; set; }

        [DataMember]
        public string NotificationName { get; set; }

        [DataMember]
        public NotificationIdentifier? NotificationIdentifier { get; set; }

        [DataMember]
        public NotificationStep? NotificationStep { get; set; }

        [DataMember]
        public object NotificationObject { get; set; }

        [DataMember]
        public string[] WorkflowTags { get; set; }

        /// <summary>
        /// When the notification was raised.
        /// </summary>
        [DataMember]
        public DateTime NotificationDate { get; set; }

        /// <summary>
        /// True for a notification made by the client alone: it is removed on the client, the workflow is not told.
        /// </summary>
        [DataMember]
        public bool IsClientOnlyNotification { get; set; }

        /// <summary>
        /// Copy of the same kind of notification; the tag array is copied, the notification object
        /// is shared.
        /// </summary>
        public virtual object Clone()
        {
            var copy = (WorkflowNotification)MemberwiseClone();
            copy.WorkflowTags = WorkflowTags == null ? null : (string[])WorkflowTags.Clone();
            return copy;
        }
    }
}
