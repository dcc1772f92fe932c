namespace Infrastructure.Common.Notification
{
    /// <summary>
    /// An enumeration that indicates the available commands to be sent to the receive session update method of connected modules.
    /// </summary>
    public enum SessionReceiveCommand
    {
        /// <summary>
        /// Indicates a session user object update.
        /// </summary>
        SessionUpdate,
        /// <summary>
        /// Indicates a request to refresh the session list.
        /// </summary>
        SessionRefreshList
    }
}
