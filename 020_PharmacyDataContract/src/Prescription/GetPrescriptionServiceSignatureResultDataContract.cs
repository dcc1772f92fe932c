/*
 * Inherits the signature query contract, so the PrescriptionServiceId stays serialized beside the
 * array of signature entries.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class GetPrescriptionServiceSignatureResultDataContract : GetPrescriptionServiceSignatureDataContract
    {
        [DataMember]
        public PrescriptionServiceSignatureDataContract[] PrescriptionServiceSignatures { get; set; }
    }
}
