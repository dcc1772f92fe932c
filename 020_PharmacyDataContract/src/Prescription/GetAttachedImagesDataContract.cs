using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Get the images attached to a prescription service.
    /// </summary>
    [DataContract]
    public class GetAttachedImagesDataContract
    {
        /// <summary>
        /// PrescriptionUniqueId
        /// </summary>
        [DataMember]
        public Guid PrescriptionUniqueId { get; set; }

        /// <summary>
        /// PrescriptionServiceUniqueId
        /// </summary>
        [DataMember]
        public Guid PrescriptionServiceUniqueId { get; set; }
    }
}
