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
        public long CompoundId { get; set; }

        /// <summary>
        /// Prescription Id
        /// </summary>
        public long PrescriptionId { get; set; }
    }
}
