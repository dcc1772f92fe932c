/*
 * Declares no members of its own and carries only what DataContractBase provides.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class RefillWithModificationNotificationDataContract : DataContractBase
    {
    }
}
