using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Workflow.Notification
{
    /// <summary>
    /// The user's answer to a workflow notification: the action chosen and its reason.
    /// </summary>
    [DataContract]
    public class WorkflowNotificationResponse
    {
        public WorkflowNotificationResponse()
        {
        }

        public WorkflowNotificationResponse(WorkflowNotificationAction action)
        {
            Action = action;
        }

        [DataMember]
        public Guid NotificationId { get; set; }

        [DataMember]
        public WorkflowNotificationAction Action { get; set; }

        [DataMember]
        public string Reason { get; set; }

        /// <summary>
        /// The user who answered; set on the server, not sent.
        /// </summary>
        [IgnoreDataMember]
        public IUserContext UserContext { get; set; }
    }

    /// <summary>
    /// An answer that carries a value (a message, a chosen data contract...).
    /// </summary>
    [DataContract]
    public class WorkflowNotificationResponse<TValue> : WorkflowNotificationResponse
    {
        public WorkflowNotificationResponse()
        {
        }

        public WorkflowNotificationResponse(TValue value)
        {
            Value = value;
        }

        public WorkflowNotificationResponse(TValue value, WorkflowNotificationAction action)
            : base(action)
        {
            Value = value;
        }

        [DataMember]
        public TValue Value { get; set; }
    }
}
