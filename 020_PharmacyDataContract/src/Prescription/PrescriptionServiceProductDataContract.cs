/*
 * Links a prescription, by its Guid and Rx number, to a pack and a product with its name,
 * strength, form and identifiers, in a serializable shape.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class PrescriptionServiceProductDataContract
    {
        [DataMember]
        public Guid PrescriptionIdentifier { get; set; }

        /// <summary>
        /// RxNumber here is its own type, not the long used in PrescriptionAggregateDataContract.
        /// </summary>
        [DataMember]
        public RxNumber RxNumber { get; set; }

        [DataMember]
        public string ProductName { get; set; }

        [DataMember]
        public string MedicationStrength { get; set; }

        [DataMember]
        public string MedicationForm { get; set; }

        [DataMember]
        public Guid PackUniqueId { get; set; }

        [DataMember]
        public string ProductIdentifier { get; set; }

        [DataMember]
        public Guid? ProductUniqueId { get; set; }
    }
}
