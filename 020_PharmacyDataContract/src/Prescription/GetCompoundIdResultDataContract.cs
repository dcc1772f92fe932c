using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Get the result of CompoundId call.
    /// </summary>
    [DataContract]
    public class GetCompoundIdResultDataContract
    {
        /// <summary>
        /// CompoundId 
        /// </summary>
        [DataMember]
        public long CompoundId { get; set; }

        /// <summary>
        /// Prescription Id
        /// </summary>
        [DataMember]
        public long PrescriptionId { get; set; }
    }
}
