/*
 * Validation request with a patient OID and a proxy EnrollmentChallenge. Both are required, and
 * Order fixes the serialized sequence as PatientOID, then Challenge.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Infrastructure.DataContract.TorsaTro.Proxy.OnlineEnrollment;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroValidatePatientEnrollmentRequestDataContract
    {
        [DataMember(IsRequired = true, Order = 0)]
        public string PatientOID { get; set; }

        [DataMember(IsRequired = true, Order = 1)]
        public EnrollmentChallenge Challenge { get; set; }
    }
}
