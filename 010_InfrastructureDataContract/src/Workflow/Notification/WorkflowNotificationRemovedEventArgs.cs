using System;

namespace Infrastructure.DataContract.Workflow.Notification
{
    /// <summary>
    /// Event arguments of a notification removed from a notification pool, within its batch.
    /// </summary>
    public class WorkflowNotificationRemovedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance for the removed notification.
        /// </summary>
        /// <param name="notificationId">The id of the removed notification</param>
        /// <param name="batchUniqueId">The batch of the removal</param>
        /// <param name="batchInProgress">True while more removals of the batch are to come</param>
        public WorkflowNotificationRemovedEventArgs(Guid notificationId, Guid? batchUniqueId, bool batchInProgress)
        {
            NotificationId = notificationId;
            BatchUniqueId = batchUniqueId;
            BatchInProgress = batchInProgress;
        }

        /// <summary>
        /// Gets the id of the removed notification.
        /// </summary>
        public Guid NotificationId { get; private set; }

        /// <summary>
        /// Gets the batch of the removal.
        /// </summary>
        public Guid? BatchUniqueId { get; private set; }

        /// <summary>
        /// Gets a value indicating whether more removals of the batch are to come.
        /// </summary>
        public bool BatchInProgress { get; private set; }
    }
}
