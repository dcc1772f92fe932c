/*
 * Response with a short Result code and a proxy ReplicatorPatient Patient; neither member is
 * marked required, so either can be missing from the payload.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPatient;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroValidatePatientEnrollmentResponseDataContract
    {
        [DataMember(Order = 0)]
        public short Result { get; set; }

        /// <summary>
        /// Fully qualified because, inside Pharmacy.DataContract, a bare Patient resolves to the
        /// Pharmacy.DataContract.Patient namespace before using directives are consulted.
        /// </summary>
        [DataMember(Order = 1)]
        public Infrastructure.DataContract.TorsaTro.Proxy.ReplicatorPatient.Patient Patient { get; set; }
    }
}
