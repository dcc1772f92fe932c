using System;

namespace Infrastructure.DataContract.Interface
{
    /// <summary>
    /// Base Interface for all data contracts involving a machine side unique identifier and a set of guid.
    /// </summary>
    public interface IDataContractBase : IDataContract
    {
        #region Properties

        /// <summary>
        /// The identifier serves to uniquely identify a data contract instance
        /// </summary>
        long Id { set; get; }
        /// <summary>
        /// The unique id serves to uniquely identifies a data contract instance accross machines
        /// </summary>
        Guid UniqueId { set; get; }

        /// <summary>
        /// [Read-Only] Returns if this data contract contains an Id.
        /// </summary>
        bool HasValue { get; }
        #endregion
    }
}
