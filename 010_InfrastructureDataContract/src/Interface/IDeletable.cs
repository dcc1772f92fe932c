using System;

namespace Infrastructure.DataContract.Interface
{
    /// <summary>
    /// Data contract that can be logically deleted. This enables clients to restore a previously deleted data
    /// contract.
    /// </summary>
    public interface IDeletable
    {
        /// <summary>
        /// A nullable datetime that indicates when a data is logically deleted.
        /// </summary>
        DateTime? Deleted { set; get; }
    }
}
