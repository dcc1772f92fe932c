using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Get the list of service prescription's signature  by prescription service id
    /// </summary>
    [DataContract]
    public class GetPrescriptionServiceSignatureDataContract
    {
        /// <summary>
        /// PrescriptionServiceId
        /// </summary>
        [DataMember]
        public long PrescriptionServiceId { get; set; }
    }
}
