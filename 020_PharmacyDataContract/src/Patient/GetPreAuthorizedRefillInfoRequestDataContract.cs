/*
 * Request for a patient's pre-authorized refill information, optionally narrowed to one refill by
 * unique id, with a sync-only mode flag.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class GetPreAuthorizedRefillInfoRequestDataContract
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public Guid? PreAuthorizedRefillUniqueId { get; set; }

        [DataMember]
        public bool SyncOnlyMode { get; set; }
    }
}
