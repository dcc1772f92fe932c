/*
 * Serializable request carrying only the Guid of one prescription service.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class SetDispenserTransmissionNumberDataContract
    {
        [DataMember]
        public Guid PrescriptionServiceUniqueId { get; set; }
    }
}
