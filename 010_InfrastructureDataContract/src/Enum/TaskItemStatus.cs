using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Values are implicit, NotStarted = 0 through Completed = 4. Inserting a member before
    /// Completed renumbers it.
    /// </summary>
    [EnumResource(typeof (Infrastructure.DataContract.Resources.Enum.TaskItemStatus))]
    public enum TaskItemStatus
    {
        /// <summary>
        /// Not Started
        /// </summary>
        NotStarted,

        /// <summary>
        /// Started
        /// </summary>
        Started,

        /// <summary>
        /// Waiting
        /// </summary>
        Waiting,

        /// <summary>
        /// Not Executed
        /// </summary>
        NotExecuted,

        /// <summary>
        /// Completed
        /// </summary>
        Completed,
    }
}
