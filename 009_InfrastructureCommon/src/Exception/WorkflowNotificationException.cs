using Infrastructure.DataContract.Workflow.Notification;

namespace Infrastructure.Common.Exception
{
    /// <summary>
    /// A workflow notification that could not be handled; the notification may be null when the failure is not tied to one.
    /// </summary>
    public class WorkflowNotificationException : System.Exception
    {
        public WorkflowNotificationException(WorkflowNotification notification, string message, System.Exception innerException = null)
            : base(message, innerException)
        {
            Notification = notification;
        }

        /// <summary>
        /// The notification being handled.
        /// </summary>
        public WorkflowNotification Notification { get; private set; }
    }
}
