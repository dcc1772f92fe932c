/*
 * Flat row describing one professional service for report output. It holds service and transaction
 * dates, the Rx number and patient name, the prescriber and pharmacist, the product, money
 * amounts, price code, special considerations and service type. It has no logic, and every value
 * is set by the code that builds the row.
 */
namespace Pharmacy.DataContract.Patient
{
    using System;
    using System.Runtime.Serialization;
    using Infrastructure.DataContract.CDM;
    using Pharmacy.DataContract.Prescription;
    using ThirdPartySpecialConsiderationDataContract = Pharmacy.DataContract.Prescription.ThirdPartySpecialConsiderationDataContract;

    [DataContract]
    [Serializable]
    public class PatientProfessionalServicesAggregateDataContract
    {
        [DataMember]
        public DateTime? ServiceDate { get; set; }

        [DataMember]
        public DateTime? TransactionDate { get; set; }

        [DataMember]
        public long RxNumber { get; set; }

        [DataMember]
        public string LastName { get; set; }

        [DataMember]
        public string FirstName { get; set; }

        /// <summary>
        /// The prescriber appears both as a nullable id and as a full
        /// HealthProfessionalDataContract, and the pharmacist is held the same way; the two members
        /// are separate, so either can be set without the other.
        /// </summary>
        [DataMember]
        public Guid? HealthProfessionalUniqueId { get; set; }

        [DataMember]
        public HealthProfessionalDataContract HealthProfessional { get; set; }

        [DataMember]
        public Guid? PharmacistUniqueId { get; set; }

        [DataMember]
        public HealthProfessionalDataContract Pharmacist { get; set; }

        [DataMember]
        public string Pin { get; set; }

        [DataMember]
        public string ProductName { get; set; }

        /// <summary>
        /// Money fields are nullable decimals, so a missing amount stays null instead of reading as
        /// zero.
        /// </summary>
        [DataMember]
        public decimal? RxCost { get; set; }

        [DataMember]
        public decimal? PharmacistFee { get; set; }

        [DataMember]
        public decimal? TotalCost { get; set; }

        [DataMember]
        public decimal? PatientPays { get; set; }

        [DataMember]
        public string PriceCode { get; set; }

        [DataMember]
        public Guid? RxEntryPharmacistUniqueId { get; set; }

        /// <summary>
        /// Array of special considerations for the service; it may be null or empty.
        /// </summary>
        [DataMember]
        public ThirdPartySpecialConsiderationDataContract[] SpecialConsiderations { get; set; }

        [DataMember]
        public string ClinicalServiceId { get; set; }

        [DataMember]
        public string ServiceType { get; set; }

        [DataMember]
        public string ServiceTypeDetailed { get; set; }
    }
}
