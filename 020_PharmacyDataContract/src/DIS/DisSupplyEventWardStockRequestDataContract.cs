/*
 * Ward-stock supply event request; it reuses the destination-carrying prescription request
 * unchanged.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisSupplyEventWardStockRequestDataContract : DisPrescriptionWithDestinationRequestDataContract
    {
    }
}
