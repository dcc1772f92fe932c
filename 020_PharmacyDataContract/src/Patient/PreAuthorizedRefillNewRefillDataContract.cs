/*
 * Describes a pre-authorized refill of the prescription given by RxNumber: when it happens, the
 * days supply and quantity for this refill and for the next one, and an optional prescription
 * identifier. The quantities are not nullable and read as zero when unset, while a days supply can
 * be left empty.
 */
using System;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class PreAuthorizedRefillNewRefillDataContract
    {
        [DataMember]
        public RxNumber RxNumber { get; set; }

        [DataMember]
        public DateTime? RefillDate { get; set; }

        [DataMember]
        public short? RefillDaysSupply { get; set; }

        [DataMember]
        public decimal RefillQuantity { get; set; }

        [DataMember]
        public short? NextDaysSupply { get; set; }

        [DataMember]
        public decimal NextQuantity { get; set; }

        [DataMember]
        public Guid? PrescriptionIdentifer { get; set; }
    }
}
