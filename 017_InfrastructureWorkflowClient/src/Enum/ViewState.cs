namespace Infrastructure.Workflow.Client.Enum
{
    /// <summary>
    /// ViewState
    /// </summary>
    public enum ViewState
    {
        /// <summary>
        /// Idle
        /// </summary>
        Idle,

        /// <summary>
        /// Read
        /// </summary>
        Read,

        /// <summary>
        /// Add
        /// </summary>
        Add,

        /// <summary>
        /// Update
        /// </summary>
        Update,
    }
}
