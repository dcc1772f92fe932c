/*
 * Request contract that pairs a patient reference with an address reference, both sent as bare
 * base identity contracts.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Message.Patient
{
    [DataContract]
    public class AttachAddressRequest
    {
        [DataMember]
        public DataContractBase PatientLight { get; set; }

        [DataMember]
        public DataContractBase AddressLight { get; set; }
    }
}
