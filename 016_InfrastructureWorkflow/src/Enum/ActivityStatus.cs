namespace Infrastructure.Workflow.Enum
{
    /// <summary>
    /// Progress Status of an activity
    /// </summary>
    public enum ActivityStatus
    {
        /// <summary>
        /// Activity Status Executing
        /// </summary>
        Executing,

        /// <summary>
        /// Activity Status Closed
        /// </summary>       
        Closed,

        /// <summary>
        /// Activity Status Reset
        /// </summary>      
        Reset
    }
}
