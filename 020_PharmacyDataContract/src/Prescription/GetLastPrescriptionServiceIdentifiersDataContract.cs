/*
 * Serializable pair of identifiers for a last prescription service: the prescription's unique id
 * and the service's unique id.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class GetLastPrescriptionServiceIdentifiersDataContract
    {
        [DataMember]
        public Guid PrescriptionRxUniqueId { get; set; }

        [DataMember]
        public Guid PrescriptionServiceUniqueId { get; set; }
    }
}
