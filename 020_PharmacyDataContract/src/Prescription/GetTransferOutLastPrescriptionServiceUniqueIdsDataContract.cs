using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Get transfer out last prescription serviceUniqueIds
    /// </summary>
    [DataContract]
    public class GetTransferOutLastPrescriptionServiceUniqueIdsDataContract
    {
        /// <summary>
        /// Transfer date
        /// </summary>
        [DataMember]
        public DateTime TransferDate { get; set; }

        /// <summary>
        /// PatientUniqueId
        /// </summary>
        [DataMember]
        public Guid PatientUniqueId { get; set; }   
    }
}
