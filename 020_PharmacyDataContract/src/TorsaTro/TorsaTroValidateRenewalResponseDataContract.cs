/*
 * Renewal check result holding a short Result code, the proxy Prescriptions object and the patient
 * OID. They are serialized in that order and none is required.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPrescription;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroValidateRenewalResponseDataContract
    {
        [DataMember(Order = 0)]
        public short Result { get; set; }

        [DataMember(Order = 1)]
        public Prescriptions Prescriptions { get; set; }

        [DataMember(Order = 2)]
        public string PatientOID { get; set; }
    }
}
