using System;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Carries only the prescription's unique id and the target status; the prescription is found
    /// by Guid, not by numeric id.
    /// </summary>
    [DataContract]
    public class UpdateBatchManagementStatusDataContract
    {
        /// <summary>
        /// The Unique Id of the prescription for which the batch management status update is required
        /// </summary>
        [DataMember]
        public Guid PrescriptionIdentifier { get; set; }

        /// <summary>
        /// The Batch Management Status
        /// </summary>
        [DataMember]
        public BatchManagementStatus BatchManagementStatus { get; set; }
    }
}
