/*
 * Holds one row about prescriptions without substitution: patient names, Rx and Tx numbers, dates,
 * prescribed and remaining quantities, and the prescriber and the product, each given both by Guid
 * and by flat text fields.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    public class PrescriptionsWithNoSubstitutionDataContract
    {
        [DataMember]
        public string PatientFirstName { get; set; }

        [DataMember]
        public string PatientLastName { get; set; }

        /// <summary>
        /// RxNumber and TxNumber are non-nullable longs, so a row always carries both numbers, and
        /// a number that is never set is 0.
        /// </summary>
        [DataMember]
        public long RxNumber { get; set; }

        /// <summary>
        /// RxAttribute and ServiceDate are nullable, so a row may leave them unset, while
        /// WrittenDate always holds a value.
        /// </summary>
        [DataMember]
        public PrescriptionAttribute? RxAttribute { get; set; }

        [DataMember]
        public DateTime WrittenDate { get; set; }

        [DataMember]
        public decimal? TotalQuantityPrescribed { get; set; }

        [DataMember]
        public decimal? RemainingQuantity { get; set; }

        [DataMember]
        public Guid PrescriberUniqueId { get; set; }

        [DataMember]
        public HealthProfessionalDataContract Prescriber { get; set; }

        [DataMember]
        public string PrescriberName { get; set; }

        [DataMember]
        public string PrescriberLicense { get; set; }

        [DataMember]
        public long TxNumber { get; set; }

        [DataMember]
        public DateTime? ServiceDate { get; set; }

        [DataMember]
        public Guid ProductUniqueId { get; set; }

        [DataMember]
        public string ProductName { get; set; }

        [DataMember]
        public string ProductIdentifier { get; set; }

        [DataMember]
        public string ProductStrength { get; set; }

        [DataMember]
        public string ProductForm { get; set; }

        [DataMember]
        public string ManufacturerName { get; set; }

        [DataMember]
        public int? NoSubstituteAttribute { get; set; }

        /// <summary>
        /// NoSubstituteAttributeText is the only property without a DataMember attribute.
        /// </summary>
        public string NoSubstituteAttributeText { get; set; }
    }
}
