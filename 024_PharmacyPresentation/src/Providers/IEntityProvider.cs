using Infrastructure.DataContract.Interface;
using System;

namespace Pharmacy.Presentation.Providers
{
    /// <summary>
    /// Cache of data records by their UniqueId.
    /// </summary>
    public interface IEntityProvider
    {
        /// <summary>
        /// The record stored under the key, or null.
        /// </summary>
        T GetEntity<T>(Guid key) where T : class, IDataContractBase;

        /// <summary>
        /// Stores the record under its UniqueId unless one is stored already.
        /// </summary>
        void SetEntity<T>(T entity) where T : class, IDataContractBase;
    }
}
