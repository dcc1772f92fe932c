/*
 * Serializable record of one deleted prescription service: its unique id, its current and original
 * Rx numbers, a flag saying whether deletion took place, and the service contract itself.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class DeletedPrescriptionServiceDataContract
    {
        [DataMember]
        public Guid UniqueId { get; set; }

        [DataMember]
        public RxNumber RxNumber { get; set; }

        [DataMember]
        public RxNumber OriginalRxNumber { get; set; }

        [DataMember]
        public bool WasDeleted { get; set; }

        [DataMember]
        public PrescriptionServiceDataContract PrescriptionService { get; set; }
    }
}
