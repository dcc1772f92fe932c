using System;

namespace Infrastructure.DataContract.Interface
{
    /// <summary>
    /// Marks a Data Contract with time stamp information.
    /// </summary>
    public interface ITimestampable
    {
        /// <summary>
        /// Holds the time stamp for the creation of the item or the last modified timestamp.
        /// </summary>
        DateTime Timestamp { set; get; }
    }
}
