using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Get the list of ingestion's drug identifier by prescription id.
    /// </summary>
    [DataContract]
    public class GetPrescriptionServiceIngestionDataContract
    {
        /// <summary>
        /// PrescriptionServiceId
        /// </summary>
        [DataMember]
        public long PrescriptionServiceId { get; set; }
    }
}
