/*
 * Gathers what is needed to build an outgoing claim: pharmacist and prescriber licenses, the
 * establishment, the account name, password and PIN, and the patient, insurance card, beneficiary
 * and third-party data. It also carries the requested cost components and the claim transaction.
 * Subclasses add the prescription, professional service or report specifics on top of these
 * properties. The class holds no logic; callers fill the properties and read them back.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Validator;
using Pharmacy.DataContract.Patient;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Pharmacy.DataContract.Claim
{
    /// <summary>
    /// KnownType serves the data contract serializer and XmlInclude serves the XML serializer; both
    /// register the three listed subclasses, so an instance of one of them can be written and read
    /// back where this base type is declared.
    /// </summary>
    [KnownType(typeof(PrescriptionServiceClaimBuilderDataContract))]
    [KnownType(typeof(ProfessionalServiceClaimBuilderDataContract))]
    [KnownType(typeof(SummaryClaimsReportBuilderDataContract))]
    [XmlInclude(typeof(PrescriptionServiceClaimBuilderDataContract))]
    [XmlInclude(typeof(ProfessionalServiceClaimBuilderDataContract))]
    [XmlInclude(typeof(SummaryClaimsReportBuilderDataContract))]
    public class BaseClaimBuilderDataContract : DataContractBase
    {
        public int UniqueTransactionId { get; set; }

        public int TraceNumber { get; set; }

        [DataMember]
        public HealthProfessionalLicenseDataContract PharmacistLicense { get; set; }

        [DataMember]
        public EstablishmentDataContract Establishment { get; set; }

        [DataMember]
        public string PharmacyLicense { get; set; }

        [DataMember]
        public string AccountName { get; set; }

        [DataMember]
        public string Password { get; set; }

        /// <summary>
        /// If the prescriberId is null or could not be found in database, you must at least send the validationCode and/or licenseNumber and code for attachment
        /// </summary>
        [DataMember]
        public HealthProfessionalLicenseDataContract PrescriberLicense { get; set; }

        [DataMember]
        public string PrescriberIdReference { get; set; }

        [DataMember]
        public string HealthCareIdCode { get; set; }

        [DataMember]
        public string InterventionCode { get; set; }

        /// <summary>
        /// The requested amounts are plain decimals that read 0 until set, so an amount left unset
        /// cannot be told apart from a zero amount, unlike the nullable amounts in the claim
        /// response.
        /// </summary>
        [DataMember]
        public decimal AmountAlreadyClaimed { get; set; }

        [DataMember]
        public decimal RequestedDrugCost { get; set; }

        [DataMember]
        public decimal RealDrugCostWithoutPpb { get; set; }

        [DataMember]
        public decimal RequestedFee { get; set; }

        [DataMember]
        public decimal RequestedMarkup { get; set; }

        [DataMember]
        public decimal RequestedSpecialServicesFee { get; set; }

        [DataMember]
        public decimal RequestedWholesalerMargin { get; set; }

        [DataMember]
        public PatientCardDataContract PatientInsuranceData { get; set; }

        [DataMember]
        [NullStringLengthValidator(50, true, true)]
        public string CardholderIdentityOverride { get; set; }

        /// <summary>
        /// Transmit the details of the first third party coverage
        /// </summary>
        [DataMember]
        public ThirdPartyDataContract FirstThirdPartyData { get; set; }

        [DataMember]
        public Beneficiary BeneficiaryData { get; set; }

        [DataMember]
        public BaseClaimTransactionDataContract ClaimTransaction { get; set; }

        [DataMember]
        public int ClaimSequence { get; set; }

        [DataMember]
        public PatientDataContract Patient{ get; set; }

        /// <summary>
        /// AdjudicationDate is a non-nullable DateTime, so it reads DateTime.MinValue until set;
        /// the claim request contract uses a nullable DateTime for the same value.
        /// </summary>
        [DataMember]
        public DateTime AdjudicationDate { get; set; }

        [DataMember]
        public ThirdPartyDataContract ThirdParty { get; set; }

        [DataMember]
        public CodesetDataContract SubstitutionCodeset { get; set; }

        [DataMember]
        public string SupplierCode { get; set; }

        [DataMember]
        public string Pin { get; set; }

        [DataMember]
        public decimal RequestedCompoundingCharge { get; set; }

        [DataMember]
        public string ManualCarrierId { get; set; }

        /// <summary>
        /// An unset Province reads as the enum's zero value.
        /// </summary>
        [DataMember]
        public EnumCanadaProvince Province { get; set; }

        /// <summary>
        /// These nullable members stay null when not given, which keeps "not supplied" separate
        /// from 0 or false.
        /// </summary>
        [DataMember]
        public long? DispenseIdentifier { get; set; }

        [DataMember]
        public string InsuranceMessagesToSkip { get; set; }

        [DataMember]
        public EnumTimeZone? TimeZone { get; set; }

        [DataMember]
        public bool? ClaimCompliancePackFee { get; set; }

        [DataMember]
        public bool? IncludePharmacistFeeInDrugCost {get;set;}
    }
}
