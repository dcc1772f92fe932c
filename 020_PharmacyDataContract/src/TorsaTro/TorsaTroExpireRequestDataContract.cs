/*
 * Request to expire one request, identified by its 64-bit RequestId and the prescription service
 * Guid, with free-text comments; the task queue registers it as a known type.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroExpireRequestDataContract : TorsaTroBaseRequestDataContract
    {
        [DataMember]
        public Int64 RequestId { get; set; }

        [DataMember]
        public Guid PrescriptionServiceUniqueId { get; set; }

        [DataMember]
        public string Comments { get; set; }
    }
}
