using System;
using Infrastructure.DataContract;

namespace Infrastructure.Server.Data.Interface
{
    /// <summary>
    /// Interface used for saving Read time, 
    /// Returns list of uniqueIds withing Creation and Modification date range.
    /// </summary>
    public interface ICreationModificationQueryable
    {
        DataContractBase[] ReadCreationModificationUniqueIds(DateTime? dateFrom, DateTime? dateTo);
    }
}
