/*
 * Response holding a short result code, the Prescriptions proxy type and the patient OID,
 * serialized in that order as Order sets.
 */
using Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroGetPmsPrescriptionsResponseDataContract
    {
        [DataMember(Order = 0)]
        public short Result { get; set; }

        [DataMember(Order = 1)]
        public Prescriptions Prescriptions { get; set; }

        [DataMember(Order = 2)]
        public string PatientOID { get; set; }
    }
}
