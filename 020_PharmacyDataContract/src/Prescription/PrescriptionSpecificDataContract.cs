/*
 * Holds one prescription's data as a serializable data contract. Because of the class-level
 * [DataContract], the data contract serializer reads and writes only members marked [DataMember].
 * The validator attributes declare range, enum, date and nested-object rules for the validation
 * framework. Clone builds a copy in which some nested contracts are duplicated through their own
 * Clone methods and others, including some arrays, are shared with the source. Equals compares a
 * fixed subset of members and passes the status note and the indications to the private helpers
 * NoteEquals, NoteDetailsEquals and IndicationsEquals, each of which treats two nulls as equal and
 * exactly one null as unequal.
 */
using System;
using System.Linq;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Validator;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.DataContract.Ressource.Prescription;
using Infrastructure.Common.Resources;
using Pharmacy.DataContract.DIS;
using RecordStatus = Pharmacy.DataContract.Common.RecordStatus;
using Pharmacy.DataContract.Note;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// KnownType registers DisPrescriptionSpecificQc with the data contract serializer, so an
    /// instance of that type can appear in this object's graph where a declared type is expected;
    /// without it, the serializer rejects such an instance.
    /// </summary>
    [DataContract]
    [KnownType(typeof(DisPrescriptionSpecificQc))]
    [UssIncluded(Name = "PrescriptionSpecific")]
    public class PrescriptionSpecificDataContract : DataContractBase, ICloneable, IEquatable<PrescriptionSpecificDataContract>
    {
        /// <summary>
        /// This non-empty-Guid check gets "ReadUpdateDelete" as its first argument, while the one
        /// on PatientUniqueId gets null, so the two identifiers are not validated under the same
        /// configuration.
        /// </summary>
        [DataMember]
        [NotGuidEmptyValidator("ReadUpdateDelete")]
        [UssIncluded(Name = "PrescriptionIdentifier")]
        public Guid PrescriptionIdentifier { get; set; }

        [DataMember]
        [NotGuidEmptyValidator(null, MessageTemplate = "NotGuidEmptyValidator")]
        public Guid PatientUniqueId { get; set; }

        /// <summary>
        /// ObjectValidator validates the nested RxNumber with its own rules as part of validating
        /// this contract; Equals later compares RxNumber only through its Value.
        /// </summary>
        [DataMember]
        [ObjectValidator]
        [UssIncluded(Name = "RxNumber")]
        public RxNumber RxNumber { get; set; }

        /// <summary>
        /// Equals compares this with ==, which for DateTime compares ticks and ignores Kind, so a
        /// UTC value and a local value with the same ticks count as equal there.
        /// </summary>
        [DataMember]
        [UtcDateValidator(MessageTemplate = "UtcDateValidator")]
        [UssIncluded(Name = "WrittenDate")]
        public DateTime WrittenDate { get; set; }

        /// <summary>
        /// The range runs from 0 to the upper bound with both ends inclusive, so a zero quantity
        /// passes; the final argument is false here, while the nullable quantities below pass true.
        /// </summary>
        [DataMember]
        [NullDecimalRangeValidator("0.0", RangeBoundaryType.Inclusive, "922337203685477.5807", RangeBoundaryType.Inclusive, false,
            ErrorMessageResourceType = typeof(PrescriptionSpecificDataContractRes), ErrorMessageResourceName = "QtyPrescribedInvalid")]
        [PrintingMetaData(PrintingMetaDataItem.PharmacyPricingTemplateRxQuantity, "0.##")]
        [UssIncluded(Name = "QtyPrescribed")]
        public decimal QtyPrescribed { get; set; }

        [DataMember]
        public int? TotalDaysSupply { get; set; }

        /// <summary>
        /// Uses the same inclusive 0-to-upper-bound range as QtyPrescribed, but on a nullable
        /// decimal and with the final argument set to true; Equals does not compare this member.
        /// </summary>
        [DataMember]
        [NullDecimalRangeValidator("0.0", RangeBoundaryType.Inclusive, "922337203685477.5807", RangeBoundaryType.Inclusive, true,
            ErrorMessageResourceType = typeof(PrescriptionSpecificDataContractRes), ErrorMessageResourceName = "TotalQtyPrescribedInvalid")]
        public decimal? TotalQtyPrescribed { get; set; }

        /// <summary>
        /// Both bounds are inclusive, so 0 and 98 pass, while 99 or -1 fail with the
        /// NumberOfRefillsInvalid message.
        /// </summary>
        [DataMember]
        [NullIntegerRangeValidator(0, RangeBoundaryType.Inclusive, 98, RangeBoundaryType.Inclusive, true,
            ErrorMessageResourceType = typeof(PrescriptionSpecificDataContractRes), ErrorMessageResourceName = "NumberOfRefillsInvalid")]
        [UssIncluded(Name = "NumberOfRefills")]
        public int? NumberOfRefills { get; set; }

        /// <summary>
        /// Unlike the other quantities, the lower bound here is exclusive: 0 is rejected and any
        /// amount above zero, such as 0.01, is accepted.
        /// </summary>
        [DataMember]
        [NullDecimalRangeValidator("0.0", RangeBoundaryType.Exclusive, "922337203685477.5807", RangeBoundaryType.Inclusive, true,
            ErrorMessageResourceType = typeof(PrescriptionSpecificDataContractRes), ErrorMessageResourceName = "QtyMaxIssuedByServiceInvalid")]
        [UssIncluded(Name = "QtyMaxIssuedByService")]
        [PrintingMetaData(PrintingMetaDataItem.PharmacyPricingTemplateRxQtyMaxIssuedByService, "0.##")]
        public decimal? QtyMaxIssuedByService { get; set; }

        [DataMember]
        [UtcDateValidator(MessageTemplate = "UtcDateValidator")]
        [UssIncluded(Name = "StopDate")]
        public DateTime? StopDate { get; set; }

        [DataMember]
        [UtcDateValidator(MessageTemplate = "UtcDateValidator")]
        [UssIncluded(Name = "RxExpiryDate")]
        public DateTime? RxExpiryDate { get; set; }

        [DataMember]
        [ValidEnumValidator(MessageTemplate = "ValidEnumValidator")]
        [UssIncluded(Name = "Attribute")]
        public PrescriptionAttribute Attribute { get; set; }

        [DataMember]
        [ValidEnumValidator(MessageTemplate = "ValidEnumValidator")]
        public RxPrescriberType RxPrescriberType { get; set; }

        [DataMember]
        [ValidEnumValidator(MessageTemplate = "ValidEnumValidator")]
        public RxAuthoritativeSource RxAuthoritativeSource { get; set; }

        /// <summary>
        /// Checked with EnumValueExists and a ValidationMessages resource instead of
        /// ValidEnumValidator, so its failure message comes from a different source than the enums
        /// above.
        /// </summary>
        [DataMember]
        [EnumValueExists(ErrorMessageResourceType = typeof(ValidationMessages), ErrorMessageResourceName = "ValidEnumValidator")]
        public PrescriptionSource PrescriptionSource { get; set; }

        [DataMember]
        [UssIncluded(Name = "IncludeInCompliancePack")]
        public bool IncludeInCompliancePack { get; set; }

        [DataMember]
        public bool ExcludeInCompliancePack { get; set; }

        /// <summary>
        /// Clone duplicates this through its own Clone, but Equals does not compare it.
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "HoaCalendar")]
        public HoaCalendarDataContract HoaCalendar { get; set; }

        [DataMember]
        [UssIncluded(Name = "RxLegalStatus")]
        [PrintingMetaData(PrintingMetaDataItem.PharmacyPricingTemplateRxLegalStatus)]
        public RxLegalStatus RxLegalStatus { get; set; }

        [DataMember]
        [PrintingMetaData(PrintingMetaDataItem.PharmacyPricingTemplateRxLegalStatusOriginalNumber)]
        public RxNumber OriginalRxNumber { get; set; }

        /// <summary>
        /// Clone copies this array with Array.Clone, which creates a new array holding the same
        /// element references, so the image contracts are shared between a prescription and its
        /// clone.
        /// </summary>
        [DataMember]
        public AttachedImageDataContract[] AttachedImages { get; set; }

        [DataMember]
        public bool CanDeleteOriginal { get; set; }

        /// <summary>
        /// RxStatus, RxStatusDetail, RxStatusDateTime and RxStatusPrescriber take part in Equals;
        /// RxStatusPrescriberHealthProfessional, RxReleaseDetail and RxStatusReleaseDateTime do
        /// not.
        /// </summary>
        [DataMember]
        public RxStatus RxStatus { get; set; }

        [DataMember]
        public Guid? RxStatusDetail { get; set; }

        [DataMember]
        public DateTime? RxStatusDateTime { get; set; }

        [DataMember]
        public Guid? RxStatusPrescriber { get; set; }

        [DataMember]
        public HealthProfessionalDataContract RxStatusPrescriberHealthProfessional { get; set; }

        [DataMember]
        public Guid RxReleaseDetail { get; set; }

        [DataMember]
        [UssIncluded(Name = "TransferredInQty")]
        public decimal? TransferredInQty { get; set; }

        /// <summary>
        /// Validated as a nested object, cloned through its own Clone, and compared in Equals
        /// through NoteEquals rather than by reference.
        /// </summary>
        [DataMember]
        [ObjectValidator(MessageTemplate = "ObjectValidator")]
        public NoteDataContract RxStatusNote { get; set; }

        [DataMember]
        [ValidEnumValidator(MessageTemplate = "ValidEnumValidator")]
        [PrintingMetaData(PrintingMetaDataItem.RxProductSelection)]
        [UssIncluded(Name = "ProductSelection")]
        public ProductSelection ProductSelection { get; set; }
                        
        [DataMember]
        [ValidEnumValidator(MessageTemplate = "ValidEnumValidator")]
        public DUROptions DUROptions { get; set; }

        [DataMember]
        public Guid? TreatmentTypeUniqueId { get; set; }

        /// <summary>
        /// Equals compares this with the == operator of StringDataContract, and Clone assigns it to
        /// the copy without calling Clone.
        /// </summary>
        [DataMember]
        public StringDataContract TreatmentTypeText { get; set; }

        [DataMember]
        public string RxDisNumber { get; set; }

        [DataMember]
        public bool IsDis { get; set; }

        [DataMember]
        public string DisOriginalImportData { get; set; }

        [DataMember]
        public bool DisExcluded { get; set; }

        [DataMember]
        public NoteDataContract DisNote { get; set; }

        [DataMember]
        public bool DisDerivedFrom { get; set; }

        [DataMember]
        public string DisRegistrySource { get; set; }

        [DataMember]
        public Guid? DisPrescriberEstablishmentUniqueId { get; set; }

        [DataMember]
        public EstablishmentDataContract DisPrescriberEstablishment { get; set; }

        [DataMember]
        public DisPrescriptionSpecificDataContract DisPrescriptionSpecific { get; set; }

        /// <summary>
        /// OriginalPrescriptionRxId and LastPrescriptionServiceId lack [DataMember], so under the
        /// class's [DataContract] the serializer skips them and they arrive unset after a round
        /// trip; Clone still copies them in memory.
        /// </summary>
        public long? OriginalPrescriptionRxId { get; set; }
        public long? LastPrescriptionServiceId { get; set; }

        [DataMember]
        public long PrescriptionId { get; set; }

        [DataMember]
        [UssIncluded(Name = "PatientId")]
        public long PatientId { get; set; }

        [DataMember]
        public Guid? TransferredToEstablishmentUniqueId { get; set; }

        [DataMember]
        public bool IsIncludedInDurAnalysis { get; set; }

        [DataMember]
        public string PreviousRxDisNumber { get; set; }

        [DataMember]
        public Guid PreviousRxUniqueId { get; set; }

        /// <summary>
        /// Clone assigns DispensingOptions and PharmacyCompliancePacks by reference, so a change to
        /// an element or to the array contents made through the clone also shows up in the source.
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "DispensingOptions")]
        public PharmacyDispensingOptionDataContract[] DispensingOptions { get; set; }

        [DataMember]
        [UssIncluded(Name = "PharmacyCompliancePacks")]
        public PharmacyCompliancePackDataContract[] PharmacyCompliancePacks { get; set; }

        [DataMember]
        [UssIncluded(Name = "IsDispensingOptionsFromPrescription")]
        public bool IsDispensingOptionsFromPrescription { get; set; }

        [DataMember]
        public TransferDataContract Transfer { get; set; }

        [DataMember]
        public TransferDataContract TransferIN { get; set; }

        [DataMember]
        public int? ServiceCount { get; set; }

        [DataMember]
        public int? TransferOutCount { get; set; }

        /// <summary>
        /// ObjectValidator validates the nested indications with their own rules; Equals compares
        /// them position by position through IndicationsEquals.
        /// </summary>
        [DataMember]
        [ObjectValidator(MessageTemplate = "ObjectValidator")]
        public PrescriptionIndicationsDataContract PrescriptionIndications { get; set; }

        [DataMember]
        public string ImportDisNumber { get; set; }

        [DataMember]
        public int TorsaTroERarPrescriptionCount { get; set; }

        [DataMember]
        public int TotalScannedImages { get; set; }

        [DataMember]
        [UssIncluded(Name = "BatchManagementStatus")]
        public BatchManagementStatus BatchManagementStatus { get; set; }

        [DataMember]
        [ObjectValidator()]
        public TxNumber OriginalTxNumber { get; set; }

        [DataMember]
        public string DisOriginalTxNumber { get; set; }

        [DataMember]
        public DateTime? CompleteTransferOutDate { get; set; }

        /// <summary>
        /// The Enterprise Library RangeValidator allows 0 to 99 inclusive on this non-nullable int,
        /// so the default 0 passes and 100 fails with NbPrintLabelInvalid.
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "NbPrintLabel")]
        [RangeValidator(0, RangeBoundaryType.Inclusive, 99, RangeBoundaryType.Inclusive,
            MessageTemplateResourceType = typeof(PrescriptionSpecificDataContractRes), MessageTemplateResourceName = "NbPrintLabelInvalid")]
        public int NbPrintLabel { get; set; }
        
        [DataMember]
        public ConversionSources ConversionSource { get; set; }

        [DataMember]
        public bool IncludeInMar { get; set; }

        [DataMember]
        public RecordStatus Status { get; set; }

        [DataMember]
        public Guid? StatusUserUniqueId { get; set; }

        [DataMember]
        public DateTime? StatusDateTime { get; set; }

        [DataMember]
        public Guid? StatusReason { get; set; }

        [DataMember]
        public string StatusUserName { get; set; }

        [DataMember]
        public decimal? OriginalQtyPrescribed { get; set; }

        [DataMember]
        public decimal? OriginalTotalQtyPrescribed { get; set; }

        [DataMember]
        public int? OriginalNumberOfRefills { get; set; }

        [DataMember]
        public Guid? OriginalAdministrationRouteUniqueId { get; set; }

        [DataMember]
        public string OriginalAdministrationRouteName { get; set; }

        [DataMember]
        public short? OriginalMinimumRefillInterval { get; set; }

        [DataMember]
        public DateTime? ExpectedServiceDate { get; set; }

        /// <summary>
        /// The three PrescriptionLinked* contracts that follow are each validated as nested objects
        /// and cloned through their own Clone, but none of them take part in Equals.
        /// </summary>
        [DataMember]
        [ObjectValidator(MessageTemplate = "ObjectValidator")]
        public PrescriptionLinkedProfessionalServicesDataContract PrescriptionLinkedProfessionalServices { get; set; }

        [DataMember]
        [ObjectValidator(MessageTemplate = "ObjectValidator")]
        public PrescriptionLinkedCarePlanNotesDataContract PrescriptionLinkedCarePlanNotes { get; set; }

        [DataMember]
        [ObjectValidator(MessageTemplate = "ObjectValidator")]
        public PrescriptionLinkedTaskItemFollowUpsDataContract PrescriptionLinkedTaskItemFollowUps { get; set; }

        [DataMember]
        public DateTime? RxStatusReleaseDateTime { get; set; }

        [DataMember]
        public PrescriptionLinkedRxDataContract PrescriptionLinkedSourceRx { get; set; }

        [DataMember]
        public PrescriptionExtensionDataContract PrescriptionExtension { get; set; }

        /// <summary>
        /// Clone copies each dosage through its own Clone into a new array, so the copy shares no
        /// elements with the source; a null element would throw during that copy.
        /// </summary>
        [DataMember]
        public DosageInstruction[] DisDosages { get; set; }

        /// <summary>
        /// Clone rebuilds this with Select and ToArray, giving a separate array; since Guid is a
        /// value type, the copy shares nothing with the source.
        /// </summary>
        [DataMember]
        public Guid[] ExternalProviders { get; set; }

        [DataMember]
        public Guid? VaccinationUniqueId { get; set; }

        [DataMember]
        public Guid? EmergencyDrugProductPackUniqueId { get; set; }

        [DataMember]
        public Guid? ClinicalServiceSubTypeUniqueId { get; set; }

		[DataMember]
        public ClinicalServiceSubTypeDataContract ClinicalServiceSubType { get; set; }

        [DataMember]
        public Guid? ClinicalServiceReferenceProductPackUniqueId { get; set; }

        [DataMember]
        public string CareServiceAfterHospitalizationReasons { get; set; }

        [DataMember]
        [UssIncluded(Name = "FirstServiceDate")]
        public DateTime? FirstServiceDate { get; set; }

        [DataMember]
        public DateTime PrescriptionCreationDate { get; set; }

        [DataMember]
        public PreAuthorizedRefillDataContract AutoRefill { get; set; }

        /// <summary>
        /// Builds the copy in one object initializer that lists every property declared in this
        /// class plus the inherited Id and UniqueId, so any property added later is missing from
        /// copies unless it is also added there. How deep the copy goes varies by member.
        /// Value-type and string members are copied. Nested contracts that have a Clone call get
        /// their own Clone result. AttachedImages gets a new array over the same elements.
        /// DispensingOptions, PharmacyCompliancePacks, DisPrescriberEstablishment,
        /// TreatmentTypeText, RxNumber, OriginalRxNumber and OriginalTxNumber are assigned as they
        /// are.
        /// </summary>
        public object Clone()
        {
            // Transfer and TransferIN are cloned only when IsTransfer() returns true; otherwise
            // the copy gets null for both, even if the source has them. PrescriptionLinkedSourceRx
            // is cast with as, so a Clone result of another type becomes null, whereas the other
            // nested casts throw InvalidCastException in that case.
            return new PrescriptionSpecificDataContract
            {
                Id = Id,
                UniqueId = UniqueId,
                PrescriptionIdentifier = PrescriptionIdentifier,
                PatientUniqueId = PatientUniqueId,
                PatientId = PatientId,
                PrescriptionId = PrescriptionId,
                RxNumber = RxNumber,
                WrittenDate = WrittenDate,
                QtyPrescribed = QtyPrescribed,
                TransferredInQty = TransferredInQty,
                NumberOfRefills = NumberOfRefills,
                QtyMaxIssuedByService = QtyMaxIssuedByService,
                StopDate = StopDate,
                RxExpiryDate = RxExpiryDate,
                OriginalPrescriptionRxId = OriginalPrescriptionRxId,
                LastPrescriptionServiceId = LastPrescriptionServiceId,
                Attribute = Attribute,
                RxPrescriberType = RxPrescriberType,
                RxAuthoritativeSource = RxAuthoritativeSource,
                PrescriptionSource = PrescriptionSource,
                RxLegalStatus = RxLegalStatus,
                OriginalRxNumber = OriginalRxNumber,
                AttachedImages = AttachedImages != null ? (AttachedImageDataContract[])AttachedImages.Clone() : null,
                HoaCalendar = HoaCalendar == null ? null : (HoaCalendarDataContract)HoaCalendar.Clone(),
                CanDeleteOriginal = CanDeleteOriginal,
                RxStatus = RxStatus,
                RxStatusDetail = RxStatusDetail,
                RxStatusPrescriber = RxStatusPrescriber,
                RxReleaseDetail = RxReleaseDetail,
                RxStatusPrescriberHealthProfessional = RxStatusPrescriberHealthProfessional != null ? (HealthProfessionalDataContract)(RxStatusPrescriberHealthProfessional.Clone()) : null,
                RxStatusNote = (RxStatusNote == null ? null : (NoteDataContract)RxStatusNote.Clone()),
                RxStatusDateTime = RxStatusDateTime,
                ProductSelection = ProductSelection,
                DUROptions = DUROptions,
                RxDisNumber = RxDisNumber,
                IsDis = IsDis,
                DisOriginalImportData = DisOriginalImportData,
                DisExcluded = DisExcluded,
                DisPrescriberEstablishmentUniqueId = DisPrescriberEstablishmentUniqueId,
                DisPrescriberEstablishment = DisPrescriberEstablishment,
                TransferredToEstablishmentUniqueId = TransferredToEstablishmentUniqueId,
                IsIncludedInDurAnalysis = IsIncludedInDurAnalysis,
                DisPrescriptionSpecific = DisPrescriptionSpecific != null ? (DisPrescriptionSpecificDataContract)DisPrescriptionSpecific.Clone() : null,
                DisNote = (DisNote == null ? null : (NoteDataContract)DisNote.Clone()),
                PreviousRxDisNumber = PreviousRxDisNumber,
                PreviousRxUniqueId = PreviousRxUniqueId,
                DisDerivedFrom = DisDerivedFrom,
                DispensingOptions = DispensingOptions,
                PharmacyCompliancePacks = PharmacyCompliancePacks,
                DisRegistrySource = DisRegistrySource,
                IsDispensingOptionsFromPrescription = IsDispensingOptionsFromPrescription,
                Transfer = this.IsTransfer() && Transfer != null ? (TransferDataContract)Transfer.Clone() : null,
                TransferIN = this.IsTransfer() && TransferIN != null ? (TransferDataContract)TransferIN.Clone() : null,
                TreatmentTypeUniqueId = TreatmentTypeUniqueId,
                TreatmentTypeText = TreatmentTypeText,
                PrescriptionIndications = PrescriptionIndications != null ? (PrescriptionIndicationsDataContract) PrescriptionIndications.Clone() : null,
                ImportDisNumber = ImportDisNumber,
                TorsaTroERarPrescriptionCount = TorsaTroERarPrescriptionCount,
                ServiceCount = ServiceCount,
                TransferOutCount = TransferOutCount,
                BatchManagementStatus = BatchManagementStatus,
                OriginalTxNumber = OriginalTxNumber,
                DisOriginalTxNumber = DisOriginalTxNumber,
                TotalScannedImages = TotalScannedImages,
                CompleteTransferOutDate = CompleteTransferOutDate,
                TotalDaysSupply = TotalDaysSupply,
                TotalQtyPrescribed = TotalQtyPrescribed,
                NbPrintLabel = NbPrintLabel,
                ConversionSource = ConversionSource,
                IncludeInCompliancePack = IncludeInCompliancePack,
                ExcludeInCompliancePack = ExcludeInCompliancePack,
                IncludeInMar = IncludeInMar,
                StatusDateTime = StatusDateTime,
                Status = Status,
                StatusUserUniqueId = StatusUserUniqueId,
                StatusReason = StatusReason,
                StatusUserName = StatusUserName,
                OriginalQtyPrescribed = OriginalQtyPrescribed,
                OriginalTotalQtyPrescribed = OriginalTotalQtyPrescribed,
                OriginalNumberOfRefills = OriginalNumberOfRefills,
                OriginalAdministrationRouteUniqueId = OriginalAdministrationRouteUniqueId,
                OriginalAdministrationRouteName = OriginalAdministrationRouteName,
                OriginalMinimumRefillInterval = OriginalMinimumRefillInterval,
                RxStatusReleaseDateTime = RxStatusReleaseDateTime,
                PrescriptionLinkedProfessionalServices = PrescriptionLinkedProfessionalServices != null ? (PrescriptionLinkedProfessionalServicesDataContract)PrescriptionLinkedProfessionalServices.Clone() : null,
                PrescriptionLinkedSourceRx = (PrescriptionLinkedSourceRx != null ? PrescriptionLinkedSourceRx.Clone() as PrescriptionLinkedRxDataContract : null),
                PrescriptionLinkedCarePlanNotes = PrescriptionLinkedCarePlanNotes != null ? (PrescriptionLinkedCarePlanNotesDataContract)PrescriptionLinkedCarePlanNotes.Clone() : null,
                PrescriptionLinkedTaskItemFollowUps = PrescriptionLinkedTaskItemFollowUps != null ? (PrescriptionLinkedTaskItemFollowUpsDataContract)PrescriptionLinkedTaskItemFollowUps.Clone() : null,
                PrescriptionExtension = PrescriptionExtension != null ? (PrescriptionExtensionDataContract)PrescriptionExtension.Clone() : null,
                ExpectedServiceDate = ExpectedServiceDate,
                DisDosages = DisDosages != null ? (DisDosages.Select(d => (DosageInstruction)d.Clone()).ToArray()) : null,
                ExternalProviders = ExternalProviders != null ? (ExternalProviders.Select(ep => ep).ToArray()) : null,
                VaccinationUniqueId = VaccinationUniqueId,
                EmergencyDrugProductPackUniqueId = EmergencyDrugProductPackUniqueId,
                ClinicalServiceSubTypeUniqueId = ClinicalServiceSubTypeUniqueId,
                ClinicalServiceSubType = ClinicalServiceSubType != null ? (ClinicalServiceSubTypeDataContract) ClinicalServiceSubType.Clone() : null,
                ClinicalServiceReferenceProductPackUniqueId = ClinicalServiceReferenceProductPackUniqueId,
                CareServiceAfterHospitalizationReasons = CareServiceAfterHospitalizationReasons,
                FirstServiceDate = FirstServiceDate,
                PrescriptionCreationDate = PrescriptionCreationDate,
                AutoRefill = AutoRefill != null ? (PreAuthorizedRefillDataContract) AutoRefill.Clone() : null
            };
        }

        /// <summary>
        /// Compares only the members named in the expression below, so two instances that differ
        /// in, for example, PatientId, HoaCalendar, TotalQtyPrescribed or the Dis* fields are still
        /// equal. The argument is dereferenced immediately, so passing null throws
        /// NullReferenceException instead of returning false.
        /// </summary>
        public bool Equals(PrescriptionSpecificDataContract prescriptionSpecific)
        {
            // && stops at the first mismatch, so the helper calls at the end run only when every
            // earlier member matches. RxNumber and OriginalRxNumber are compared by their Value,
            // read from both sides without a null check. QtyPrescribed uses decimal.CompareTo,
            // which compares numeric value and not scale, so 2.5m and 2.50m match. Nullable
            // members use lifted ==: two nulls match, but null against 0 does not.
            return UniqueId == prescriptionSpecific.UniqueId &&
                   PrescriptionIdentifier == prescriptionSpecific.PrescriptionIdentifier &&
                   PatientUniqueId == prescriptionSpecific.PatientUniqueId &&
                   WrittenDate == prescriptionSpecific.WrittenDate && Attribute == prescriptionSpecific.Attribute &&
                   RxNumber.Value == prescriptionSpecific.RxNumber.Value &&
                   (OriginalRxNumber.Value == prescriptionSpecific.OriginalRxNumber.Value) &&
                   QtyPrescribed.CompareTo(prescriptionSpecific.QtyPrescribed) == 0 &&
                   TransferredInQty == prescriptionSpecific.TransferredInQty &&
                   QtyMaxIssuedByService == prescriptionSpecific.QtyMaxIssuedByService && 
                   NumberOfRefills == prescriptionSpecific.NumberOfRefills && 
                   StopDate == prescriptionSpecific.StopDate && 
                   RxExpiryDate == prescriptionSpecific.RxExpiryDate && RxStatus == prescriptionSpecific.RxStatus &&
                   RxStatusDetail == prescriptionSpecific.RxStatusDetail && RxStatusDateTime == prescriptionSpecific.RxStatusDateTime &&
                   RxStatusPrescriber == prescriptionSpecific.RxStatusPrescriber &&
                   RxPrescriberType == prescriptionSpecific.RxPrescriberType &&
                   RxAuthoritativeSource == prescriptionSpecific.RxAuthoritativeSource &&
                   PrescriptionSource == prescriptionSpecific.PrescriptionSource && RxLegalStatus == prescriptionSpecific.RxLegalStatus &&
                   ProductSelection == prescriptionSpecific.ProductSelection && DUROptions == prescriptionSpecific.DUROptions &&
                   NoteEquals(prescriptionSpecific.RxStatusNote) &&
                   TreatmentTypeUniqueId == prescriptionSpecific.TreatmentTypeUniqueId &&
                   TreatmentTypeText == prescriptionSpecific.TreatmentTypeText &&
                   IndicationsEquals(prescriptionSpecific.PrescriptionIndications);
        }

        /// <summary>
        /// Two absent notes are equal and a single absent note is unequal; when both exist, they
        /// must match on subject identifier, source identifier, source type, status and note
        /// details.
        /// </summary>
        private bool NoteEquals(NoteDataContract rxStatusNote)
        {
            if(RxStatusNote == null && rxStatusNote == null)
                return true;
            
            // The null checks on the notes come first so that the member reads after them run only
            // when both notes exist; Subject and Source are then read without null checks on
            // either note.
            return RxStatusNote != null && rxStatusNote != null &&
                   (RxStatusNote.Subject.UniqueId == rxStatusNote.Subject.UniqueId &&
                   RxStatusNote.Source.UniqueId == rxStatusNote.Source.UniqueId &&
                   RxStatusNote.SourceType == rxStatusNote.SourceType &&
                   RxStatusNote.Status == rxStatusNote.Status &&
                   NoteDetailsEquals(rxStatusNote.NoteDetails));

        }

        /// <summary>
        /// Reads RxStatusNote.NoteDetails directly, so it depends on NoteEquals having already
        /// confirmed that RxStatusNote is not null; NoteEquals is its only caller.
        /// </summary>
        private bool NoteDetailsEquals(NoteDetailDataContract[] noteDetails)
        {
            if(RxStatusNote.NoteDetails == null && noteDetails == null)
                return true;
            
            // Apart from two nulls, only single-element arrays can match, and only by their first
            // element's UniqueId. Two one-element arrays with the same UniqueId are equal, but two
            // identical two-element arrays, or two empty arrays, return false.
            return RxStatusNote.NoteDetails != null && noteDetails != null && RxStatusNote.NoteDetails.Length == 1 &&
                    noteDetails.Length == 1 &&
                   (RxStatusNote.NoteDetails[0].UniqueId == noteDetails[0].UniqueId);
        }

        /// <summary>
        /// Compares the two indications collections element by element, using their Count and
        /// indexer, with elements paired by position.
        /// </summary>
        private bool IndicationsEquals(PrescriptionIndicationsDataContract indications)
        {
            if (PrescriptionIndications == null && indications == null)
                return true;

            // A count mismatch ends the comparison early, so a list of 2 against a list of 3 is
            // unequal before any element is read; it also keeps every index in the loop valid for
            // both sides.
            if (PrescriptionIndications == null || indications == null ||
                PrescriptionIndications.Count != indications.Count)
                return false;

            for (var i = 0; i < PrescriptionIndications.Count; i++)
            {
                // Eight indication fields are compared pairwise with !=, and any difference
                // returns false. Because elements are paired by position, the same two indications
                // in swapped order, [A, B] against [B, A], count as unequal.
                if (PrescriptionIndications[i].IndicationCode != indications[i].IndicationCode ||
                    PrescriptionIndications[i].IndicationDescription != indications[i].IndicationDescription ||
                    PrescriptionIndications[i].IndicationValueCode != indications[i].IndicationValueCode ||
                    PrescriptionIndications[i].IndicationFreeDescription != indications[i].IndicationFreeDescription ||
                    PrescriptionIndications[i].IndicationPriority != indications[i].IndicationPriority ||
                    PrescriptionIndications[i].IndicationType != indications[i].IndicationType ||
                    PrescriptionIndications[i].IndicationTypeCode != indications[i].IndicationTypeCode ||
                    PrescriptionIndications[i].IndicationValueCodeSystem != indications[i].IndicationValueCodeSystem
                    )
                    return false;
            }

            // Reached when the counts match and every position agrees on all eight fields, which
            // includes the case of two empty collections.
            return true;
        }
    }
}
