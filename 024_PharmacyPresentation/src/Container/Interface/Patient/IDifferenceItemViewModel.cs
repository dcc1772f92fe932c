/*
 * Describes a compared pair of data contracts, source and destination, each with its own checked
 * flag; the out modifier makes the interface covariant in TDataContract.
 */
using Infrastructure.DataContract;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    public interface IDifferenceItemViewModel<out TDataContract> where TDataContract : DataContractBase
    {
        bool LocalChecked { get; set; }
        TDataContract Source { get; }
        TDataContract Destination { get; }
        bool RemoteChecked { get; set; }

    }
}
