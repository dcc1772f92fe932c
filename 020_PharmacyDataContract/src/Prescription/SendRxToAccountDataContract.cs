/*
 * Carries one nullable account unique identifier as the only member of a serializable data
 * contract.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class SendRxToAccountDataContract
    {
        [DataMember]
        public System.Guid? AccountUniqueId { get; set; }
    }
}
