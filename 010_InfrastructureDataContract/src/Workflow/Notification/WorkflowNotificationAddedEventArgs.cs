using System;

namespace Infrastructure.DataContract.Workflow.Notification
{
    /// <summary>
    /// Event arguments of a notification added to a notification pool.
    /// </summary>
    public class WorkflowNotificationAddedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance with the added notification.
        /// </summary>
        /// <param name="notification">The added notification</param>
        public WorkflowNotificationAddedEventArgs(WorkflowNotification notification)
        {
            Notification = notification;
        }

        /// <summary>
        /// Gets the added notification.
        /// </summary>
        public WorkflowNotification Notification { get; private set; }
    }
}
