/*
 * Serializable pair that links a Guid identifier with a numeric prescription service identifier.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class GetPrescriptionRxUniqueIdDataContract
    {
        [DataMember]
        public Guid PrescriptionRxUniqueId { get; set; }

        [DataMember]
        public long PrescriptionServiceId { get; set; }
    }
}
