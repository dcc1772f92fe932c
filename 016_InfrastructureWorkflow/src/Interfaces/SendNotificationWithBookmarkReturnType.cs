namespace Infrastructure.Workflow.Interfaces
{
    /// <summary>
    /// Send notification and bookmark with return type specification
    /// </summary>
    public enum SendNotificationWithBookmarkReturnType
    {
        /// <summary>
        /// without return
        /// </summary>
        None,

        /// <summary>
        /// Action return
        /// </summary>
        Action,

        /// <summary>
        /// Response return
        /// </summary>
        Response
    }
}
