namespace Infrastructure.Common.Notification
{
    /// <summary>
    /// An enumeration that indicates the available commands to be sent to the receive workflow notification method of connected modules.
    /// </summary>
    public enum ReceiveWorkflowCommandType
    {
        /// <summary>
        /// Indicates a signalling update, the simple mechanism for passing peer notification.
        /// </summary>
        Update,
        /// <summary>
        /// Indicates that the MilestoneUpdate
        /// </summary>
        MilestoneUpdate,
        /// <summary>
        /// Indicates a command to request a data snapshot.
        /// </summary>
        RequestData,
        /// <summary>
        /// Indicates that a workflow master has ended.
        /// </summary>
        MasterEnd,
        /// <summary>
        /// Indicates that a workflow slave has created.
        /// </summary>
        SlaveCreate,
        /// <summary>
        /// Indicates that a workflow slave has ended.
        /// </summary>
        SlaveEnd,
        /// <summary>
        /// Indicates that an update notification is available.
        /// </summary>
        NotificationAvailable,
        /// <summary>
        /// Indicates that an update notification has been removed.
        /// </summary>
        NotificationRemoved,
        /// <summary>
        /// Indicates that a workflow event has been raised.
        /// </summary>
        Event,
        /// <summary>
        /// Indicates that a workflow instance has been created.
        /// </summary>
        Create,
        /// <summary>
        /// Indicates that a workflow location update has been received.
        /// </summary>
        UpdateTag,
        /// <summary>
        /// Indicates that a workflow instance has been deleted.
        /// </summary>
        Delete,
        /// <summary>
        /// Indicates an update to the workflow instance key.
        /// </summary>
        UpdateKey,
        /// <summary>
        /// Indicates an update to the workflow instance owner and observers.
        /// </summary>
        UpdateOwnerObservers,
        /// <summary>
        /// Indicates an update to the workflow instance flags.
        /// </summary>
        UpdateFlags,
        /// <summary>
        /// Indicates that a failure occurred.
        /// </summary>
        Failure,
        /// <summary>
        /// Indicates an update to the workflow instance state.
        /// </summary>
        UpdateState,
        /// <summary>
        /// IoC Indicates that a prescription and the services it depends on have been persisted to the DB.
        /// </summary>
        PrescriptionServicePersisted,
        /// <summary>
        /// Indicates a command from server to disconnect a certain user (i.e. the user has no more access to the system).
        /// Example: After a data access change, some business rules or specific configuration for a user.
        /// </summary>
        KickUser
    }
}
