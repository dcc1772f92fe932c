/*
 * Marks a data contract, which has Id, UniqueId and HasValue through IDataContractBase, as a task
 * exposing a read-only progression type.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;

namespace Infrastructure.DataContract.ExternalSystem.Interface
{
    public interface IPharmacyLinkTask : IDataContractBase
    {
        TaskProgressionType TaskProgressionType { get; }
    }
}
