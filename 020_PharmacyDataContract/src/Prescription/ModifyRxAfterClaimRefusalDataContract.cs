/*
 * Declares a serializable contract type with no members, so instances carry no data.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class ModifyRxAfterClaimRefusalDataContract
    {
    }
}
