using System;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    ///     Represents information about Prescription No Substitution List
    /// </summary>
    public class PrescriptionNoSubstitutionListDataContract
    {
        /// <summary>
        ///     Gets or sets patientName
        /// </summary>
        [DataMember]
        public string PatientName { get; set; }

        /// <summary>
        ///     Gets or sets rxNumber
        /// </summary>
        [DataMember]
        public long RxNumber { get; set; }

        /// <summary>
        ///     Gets or sets txNumber
        /// </summary>
        [DataMember]
        public long TxNumber { get; set; }

        /// <summary>
        ///     Gets or sets writtenDate
        /// </summary>
        [DataMember]
        public DateTime WrittenDate { get; set; }

        /// <summary>
        ///     Gets or sets totalQuantityPrescribed
        /// </summary>
        [DataMember]
        public decimal? TotalQuantityPrescribed { get; set; }

        /// <summary>
        ///     Gets or sets remainingQuantity
        /// </summary>
        [DataMember]
        public decimal? RemainingQuantity { get; set; }

        /// <summary>
        ///     Get or sets prescriberName
        /// </summary>
        [DataMember]
        public string PrescriberName { get; set; }

        /// <summary>
        ///     Gets or sets prescirberLicenseNumber
        /// </summary>
        [DataMember]
        public string PrescriberLicense { get; set; }

        /// <summary>
        ///     Gets or sets dispenseDate
        /// </summary>
        [DataMember]
        public DateTime? DispenseDate { get; set; }

        /// <summary>
        ///     Gets or sets productName
        /// </summary>
        [DataMember]
        public string ProductName { get; set; }

        /// <summary>
        ///     Gets or sets productIdentifier
        /// </summary>
        [DataMember]
        public string ProductIdentifier { get; set; }

        /// <summary>
        ///     Gets or sets productStrength
        /// </summary>
        [DataMember]
        public string ProductStrength { get; set; }

        /// <summary>
        ///     Gets or sets ProductSubstitutionValue
        /// </summary>
        [DataMember]
        public ProductSubstitution ProductSubstitutionValue { get; set; }
    }
}
