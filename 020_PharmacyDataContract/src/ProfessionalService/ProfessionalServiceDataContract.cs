/*
 * Defines the serializable record of a professional service, a list wrapper for sending several at
 * once, a one-string input contract, and the Vigilance portal types.
 * ProfessionalServiceDataContract points to patient, pharmacist, prescriber, product and
 * prescription by unique ids, and carries claim, pricing, status, note and attachment data. Its
 * Clone builds a separate copy and reaches nested contracts through their own Clone methods.
 * VigilancePortalPrescriptionService pairs a first and last prescription service and is cloned the
 * same way. VigilancePortalDataContext gathers patient, establishment, card, coverage and service
 * data into one object that has no serialization attributes.
 */
using Pharmacy.DataContract.Claim;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ProfessionalService.Enum;
using Infrastructure.DataContract.Validator;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ThirdPartySpecialConsiderationDataContract = Pharmacy.DataContract.Prescription.ThirdPartySpecialConsiderationDataContract;

namespace Pharmacy.DataContract.ProfessionalService
{
    /// <summary>
    /// Serialized by the data contract serializer as a collection, so it travels as a plain list of
    /// ProfessionalServiceDataContract items rather than as an object with named members.
    /// </summary>
    [CollectionDataContract]
    public class ProfessionalServicesDataContract : List<ProfessionalServiceDataContract>
    {
        public ProfessionalServicesDataContract() { }

        /// <summary>
        /// Copies the items of the given sequence into the new list, so later adds or removes on
        /// that sequence do not show here, though the item instances themselves are shared.
        /// </summary>
        public ProfessionalServicesDataContract(IEnumerable<ProfessionalServiceDataContract> collection) : base(collection) { }
    }

    [DataContract]
    public class ProfessionalServiceDataContract : DataContractBase, ICloneable
    {
        /// <summary>
        /// Has no DataMember attribute, so the data contract serializer leaves it out and a
        /// received instance holds 0; Clone still copies it, so the value survives only in-process
        /// copies.
        /// </summary>
        public long PatientId { get; set; }
        /// <summary>
        /// Checked by NotGuidEmptyValidator, which reports under the message template key
        /// NotGuidEmptyValidator; ServiceDate below is checked the same way by UtcDateValidator.
        /// </summary>
        [DataMember]
        [NotGuidEmptyValidator(null, MessageTemplate = "NotGuidEmptyValidator")]
        public Guid PatientUniqueId { get; set; }
        [DataMember]
        public Guid? PatientGroupUniqueId { get; set; }
        [DataMember]
        [UtcDateValidator(MessageTemplate = "UtcDateValidator")]
        public DateTime ServiceDate { get; set; }
        /// <summary>
        /// Nullable here, unlike Type on ProfessionalServiceInputParamDataContract, so a stored
        /// service can carry no type at all.
        /// </summary>
        [DataMember]
        public ProfessionalServiceType? Type { get; set; }
        [DataMember]
        public string? Payload { get; set; }
        [DataMember]
        public string? ProfessionalServiceSavedServiceData { get; set; }
        [DataMember]
        public Guid PharmacistUniqueId { get; set; }
        [DataMember]
        public string PharmacistLastName { get; set; }
        [DataMember]
        public string PharmacistFirstName { get; set; }
        [DataMember]
        public ClaimStatus? ClaimStatus { get; set; }
        [DataMember]
        public long Number { get; set; }
        [DataMember]
        public Guid? ProductUniqueId { get; set; }
        [DataMember]
        public Guid? HealthProfessionalUniqueId { get; set; }
        [DataMember]
        public string PrescriberLicense { get; set; }
        [DataMember]
        public Guid? ProfessionalTypeUniqueId { get; set; }
        [DataMember]
        public Guid? PrescriptionUniqueId { get; set; }
        [DataMember]
        public long? RxNumber { get; set; }
        /// <summary>
        /// Clone copies these Guids into a fresh array, so the copy's array can be changed without
        /// touching this one.
        /// </summary>
        [DataMember]
        public Guid[]? SelectedPrescriptionServices { get; set; }
        /// <summary>
        /// XmlIgnore keeps this array out of XmlSerializer output while DataMember keeps it in data
        /// contract output, so the two serializers write different content for the same instance.
        /// </summary>
        [DataMember]
        [XmlIgnore]
        public VigilancePortalPrescriptionService[]? SelectedElectronicPrescriptionServices { get; set; }
        [DataMember]
        public string? DisUndoMessageId { get; set; }
        [DataMember]
        public string? EventId { get; set; }
        [DataMember]
        public string? DisRxNumber { get; set; }
        [DataMember]
        public bool IsRxDis { get; set; }
        [DataMember]
        public bool IsElectronicRx { get; set; }
        [DataMember]
        public ProductDataContract? DisProduct { get; set; }
        /// <summary>
        /// Unlike DisProduct above, this has no DataMember, so the data contract serializer leaves
        /// it out, yet Clone still deep-copies it.
        /// </summary>
        public HealthProfessionalDataContract? DisHealthProfessional { get; set; }
        [DataMember]
        public string? PriceCode { get; set; }
        [DataMember]
        public string? PriceCodeDescription { get; set; }
        [DataMember]
        public decimal? TotalCost { get; set; }
        /// <summary>
        /// Clone hands this same array to the copy instead of cloning it, so a change to an element
        /// made through either instance shows in both.
        /// </summary>
        [DataMember]
        public BaseClaimTransactionDataContract[] ClaimTransactions { get; set; }
        [DataMember]
        public ProfessionalServiceSubtype? Subtype { get; set; }
        [DataMember]
        public ProfessionalServiceSource ProfessionalServiceSource { get; set; }
        [DataMember]
        public ConversionSources ConversionSource { get; set; }
        [DataMember]
        public RecordStatus Status { get; set; }
        [DataMember]
        public Guid? StatusUserUniqueId { get; set; }
        [DataMember]
        public DateTime? StatusDateTime { get; set; }
        [DataMember]
        public ThirdPartySpecialConsiderationDataContract[]? SpecialConsiderations { get; set; }
        [DataMember]
        public string? PinSelection { get; set; }
        [DataMember]
        public AttachedImageDataContract[]? AttachedImages { get; set; }
        [DataMember]
        public ProfessionalServicePrescriptionSummaryDataContract[]? ProfessionalServicePrescriptionSummaries { get; set; }

        [DataMember]
        public Guid? PatientPrimaryCardThirdPartyUniqueId { get; set; }
        [DataMember]
        public decimal AdditionalFee { get; set; }
        [DataMember]
        public decimal SpecialServiceFee { get; set; }
        /// <summary>
        /// Held only as a DataContractBase reference; Clone rebuilds it through ToDataContractBase
        /// rather than Clone, and a null Account stays null.
        /// </summary>
        [DataMember]
        public DataContractBase? Account { get; set; }
        [DataMember]
        public StringDataContract? Title { get; set; }

        [DataMember]
        public string? ClinicalServiceId { get; set; }

        [DataMember]
        public ClinicalServiceSubTypeDataContract? ClinicalServiceSubType { get; set; }

        [DataMember]
        public Guid? ProfessionalServiceGroupGuid { get; set; }
        [DataMember]
        public ProfessionalServiceGroupDataContract? ProfessionalServiceGroup { get; set; }
        [DataMember]
        public bool HasNote { get; set; }
        [DataMember]
        public bool HasAlertNote { get; set; }

        /// <summary>
        /// Builds a new instance member by member. Values, strings and Guids are assigned directly.
        /// Nested contracts are copied through their own Clone and cast back, so a Clone that
        /// returned another type would throw InvalidCastException. Arrays of cloneable items pass a
        /// null check and then an Any check: null stays null, and an empty array also becomes null.
        /// For example, a source with SpecialConsiderations set to an empty array gives a copy
        /// whose SpecialConsiderations is null. SelectedPrescriptionServices is copied with a
        /// null-conditional Select, so an empty array there stays empty.
        /// </summary>
        public object Clone()
        {
            return new ProfessionalServiceDataContract
            {
                Id = Id,
                UniqueId = UniqueId,
                PatientId = PatientId,
                PatientUniqueId = PatientUniqueId,
                PatientGroupUniqueId = PatientGroupUniqueId,
                ServiceDate = ServiceDate,
                Type = Type,
                Payload = Payload,
                ProfessionalServiceSavedServiceData = ProfessionalServiceSavedServiceData,
                PharmacistUniqueId = PharmacistUniqueId,
                PharmacistLastName = PharmacistLastName,
                PharmacistFirstName = PharmacistFirstName,
                ClaimStatus = ClaimStatus,
                Number = Number,
                ProductUniqueId = ProductUniqueId,
                HealthProfessionalUniqueId = HealthProfessionalUniqueId,
                PrescriberLicense = PrescriberLicense,
                ProfessionalTypeUniqueId = ProfessionalTypeUniqueId,
                PrescriptionUniqueId = PrescriptionUniqueId,
                RxNumber = RxNumber,
                SelectedPrescriptionServices = SelectedPrescriptionServices?.Select(ep => ep).ToArray(),
                SelectedElectronicPrescriptionServices = SelectedElectronicPrescriptionServices != null ? SelectedElectronicPrescriptionServices.Any() ? SelectedElectronicPrescriptionServices.Select(sc => (VigilancePortalPrescriptionService)sc.Clone()).ToArray() : null : null,
                DisUndoMessageId = DisUndoMessageId,
                EventId = EventId,
                DisRxNumber = DisRxNumber,
                IsRxDis = IsRxDis,
                IsElectronicRx = IsElectronicRx,
                DisProduct = DisProduct == null ? null : (ProductDataContract)DisProduct.Clone(),
                DisHealthProfessional = DisHealthProfessional == null ? null : (HealthProfessionalDataContract)DisHealthProfessional.Clone(),
                PriceCode = PriceCode,
                PriceCodeDescription = PriceCodeDescription,
                TotalCost = TotalCost,
                ClaimTransactions = ClaimTransactions,
                Subtype = Subtype,
                ProfessionalServiceSource = ProfessionalServiceSource,
                ConversionSource = ConversionSource,
                Status = Status,
                StatusUserUniqueId = StatusUserUniqueId,
                StatusDateTime = StatusDateTime,
                SpecialConsiderations = SpecialConsiderations != null ? SpecialConsiderations.Any() ? SpecialConsiderations.Select(sc => (ThirdPartySpecialConsiderationDataContract)sc.Clone()).ToArray() : null : null,
                PinSelection = PinSelection,
                AttachedImages = AttachedImages != null ? AttachedImages.Any() ? AttachedImages.Select(i => (AttachedImageDataContract)i.Clone()).ToArray() : null : null,
                ProfessionalServicePrescriptionSummaries = ProfessionalServicePrescriptionSummaries != null ? ProfessionalServicePrescriptionSummaries.Any() ? ProfessionalServicePrescriptionSummaries.Select(i => (ProfessionalServicePrescriptionSummaryDataContract)i.Clone()).ToArray() : null : null,
                PatientPrimaryCardThirdPartyUniqueId = PatientPrimaryCardThirdPartyUniqueId,
                AdditionalFee = AdditionalFee,
                SpecialServiceFee = SpecialServiceFee,
                Account = Account?.ToDataContractBase(),
                Title = Title != null ? (StringDataContract)Title.Clone() : null,
                ClinicalServiceId = ClinicalServiceId,
                ClinicalServiceSubType = ClinicalServiceSubType != null ?  (ClinicalServiceSubTypeDataContract)ClinicalServiceSubType.Clone() : null,
                ProfessionalServiceGroupGuid = ProfessionalServiceGroupGuid,
                ProfessionalServiceGroup = ProfessionalServiceGroup != null ? (ProfessionalServiceGroupDataContract)ProfessionalServiceGroup.Clone() : null,
                HasNote = HasNote,
                HasAlertNote = HasAlertNote
            };
        }
    }

    /// <summary>
    /// Adds a single optional text value to the members inherited from DataContractBase.
    /// </summary>
    [DataContract]
    public class ProfessionalServiceInputDataContract : DataContractBase
    {
        [DataMember]
        public string? Input { get; set; }
    }

    /// <summary>
    /// Has no serialization attributes and no constructor, so every list, array and dictionary
    /// starts as null and must be assigned before it is read. Each dictionary maps a Guid to its
    /// data; for example, ClinicalInformationsCodeSets returns an array of code sets for one Guid
    /// key.
    /// </summary>
    public class VigilancePortalDataContext
    {
        public PatientDataContract Patient { get; set; }
        public List<VigilancePortalPrescriptionService> PrescriptionServices { get; set; }
        public Guid[]? SelectedPrescriptionServices { get; set; }
        public VigilancePortalPrescriptionService[]? SelectedElectronicPrescriptionServices { get; set; }
        public SigFormConfiguration SigFormConfiguration { get; set; }
        public EstablishmentDataContract Establishment { get; set; }
        public CardDataContract[] PatientCards { get; set; }
        public string PatientProvinceName { get; set; }
        public bool PatientHasCompliancePack { get; set; }
        public Dictionary<Guid, CodesetDataContract[]> ClinicalInformationsCodeSets { get; set; }
        public Dictionary<Guid, ProductCoverageDataContract[]> ProductPacksCoverages { get; set; }
        public List<HealthProfessionalDataContract> HealthProfessionals { get; set; }
        public List<ProfessionalServiceDataContract> ProfessionalServices { get; set; }
        public Dictionary<Guid, Pharmacy.DataContract.Prescription.Enum.TreatmentType> TreatmentTypes { get; set; }
    }

    /// <summary>
    /// Pairs the first and last prescription service of one entry; both sides are data members and
    /// either one may be null.
    /// </summary>
    [DataContract]
    public class VigilancePortalPrescriptionService : ICloneable
    {
        [DataMember]
        public VigilancePrescriptionServiceDataContract LastService { get; set; }
        [DataMember]
        public VigilancePrescriptionServiceDataContract FirstService { get; set; }

        /// <summary>
        /// Deep-copies each side through its own Clone and leaves a null side null;
        /// ProfessionalServiceDataContract.Clone calls this once for each element of
        /// SelectedElectronicPrescriptionServices.
        /// </summary>
        public object Clone()
        {
            return new VigilancePortalPrescriptionService
            {
                LastService = LastService != null ? (VigilancePrescriptionServiceDataContract)LastService.Clone() : null,
                FirstService = FirstService != null ? (VigilancePrescriptionServiceDataContract)FirstService.Clone() : null
            };
        }
    }
}
