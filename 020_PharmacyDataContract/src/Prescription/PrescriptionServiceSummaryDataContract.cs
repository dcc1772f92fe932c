/*
 * Serializable summary of one prescription service that adds medication, quantity, refill, status,
 * compliance-pack, billing and transfer details to the basic summary. Clone creates a new instance
 * and hands it to CopyFrom, which copies the base-class members first and then this class's
 * members from the source. Only RemainingRefills is given its own copy; every other
 * reference-typed member is shared with the source. Members without DataMember, such as the
 * numeric ids, are skipped by the serializer, and the write-only NextLastPrescriptionService
 * decodes a bit field into two serialized flags.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.File.Enum;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Lets the serializer accept a TransferPrescriptionServiceSummaryDataContract wherever this
    /// type is declared, so the derived summary can travel in lists of this type.
    /// </summary>
    [DataContract]
    [UssIncluded(Name = "PrescriptionServiceSummary")]
    [KnownType(typeof(TransferPrescriptionServiceSummaryDataContract))]
    public class PrescriptionServiceSummaryDataContract : PrescriptionServiceBasicSummaryDataContract
    {
        /// <summary>
        /// Both constructors create RemainingRefills, so instances built through them can serve as
        /// a CopyFrom source, which clones that member.
        /// </summary>
        public PrescriptionServiceSummaryDataContract()
        {
            RemainingRefills = new RefillsDataContract();
        }

        /// <summary>
        /// Passes uniqueId to the basic summary's constructor, then sets up RemainingRefills as the
        /// default constructor does.
        /// </summary>
        public PrescriptionServiceSummaryDataContract(Guid uniqueId): base(uniqueId)
        {
            RemainingRefills = new RefillsDataContract();
        }

        [DataMember]
        public string RxDisNumber { get; set; }

        [DataMember]
        public DisPrescriptionActionStatus DisStatusCode { get; set; }

        [DataMember]
        public bool IsDevice { get; set; }

        /// <summary>
        /// True on the service whose Rx number was the one searched for.
        /// </summary>
        [DataMember]
        public bool IsSelectedRxNumber { get; set; }

        [DataMember]
        [UssIncluded(Name = "MedicationStrength")]
        public string MedicationStrength { get; set; }

        [DataMember]
        [UssIncluded(Name = "MedicationForm")]
        public string MedicationForm { get; set; }

        /// <summary>
        /// CopyFrom assigns this member as it is and does not clone it, unlike RemainingRefills.
        /// </summary>
        [DataMember]
        public StringDataContract MedicationFormDescription { get; set; }

        [DataMember]
        public string ProductIdentifier { get; set; }

        [DataMember]
        [UssIncluded(Name = "RxStatus")]
        public RxStatus RxStatus { get; set; }

        [DataMember]
        public DateTime? RxStatusDateTime { get; set; }

        /// <summary>
        /// Nullable, so an unset value stays null rather than reading as 0 days.
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "RemainingDays")]
        public int? RemainingDays { get; set; }

        /// <summary>
        /// Kept apart from RemainingDays; CopyFrom copies the two separately, and neither is
        /// computed from the other in this class.
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "RemainingDaysBasedOnNextRefillDate")]
        public int? RemainingDaysBasedOnNextRefillDate { get; set; }

        /// <summary>
        /// CopyFrom gives the target its own Clone of the source's object instead of sharing the
        /// reference, so changes to a clone's refills leave the source alone.
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "RemainingRefills")]
        public RefillsDataContract RemainingRefills { get; set; }

        [DataMember]
        [UssIncluded(Name = "StopDate")]
        public DateTime? StopDate { get; set; }

        [DataMember]
        [UssIncluded(Name = "RxExpiryDate")]
        public DateTime? RxExpiryDate { get; set; }

        [DataMember]
        public DateTime? PickupDate { get; set; }

        [DataMember]
        public Guid PrescriberUniqueId { get; set; }

        [DataMember]
        public int ServiceIndex { get; set; }

        [DataMember]
        public string TxDisNumber { get; set; }

        /// <summary>
        /// Each quantity in this group has a matching ObservationUnit member, and CopyFrom copies
        /// every quantity together with its unit.
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "QtyIssued")]
        public decimal? QtyIssued { get; set; }

        [DataMember]
        [UssIncluded(Name = "QtyIssuedUnit")]
        public ObservationUnit QtyIssuedUnit { get; set; }

        [DataMember]
        [UssIncluded(Name = "RemainingQty")]
        public decimal? RemainingQty { get; set; }

        [DataMember]
        public ObservationUnit RemainingQtyUnit { get; set; }

        [DataMember]
        public decimal? QtyTotalPrescribed { get; set; }

        [DataMember]
        public ObservationUnit QtyTotalPrescribedUnit { get; set; }

        /// <summary>
        /// Text form kept next to QtyTotalPrescribedUnit; the two are set and copied independently,
        /// so nothing here keeps them in step.
        /// </summary>
        [DataMember]
        public string QtyTotalPrescribedUnitString { get; set; }

        [DataMember]
        public string Sig { get; set; }

        [DataMember]
        [UssIncluded(Name = "SigDecoded")]
        public string SigDecoded { get; set; }

        [DataMember]
        [UssIncluded(Name = "DaysSupply")]
        public short? DaysSupply { get; set; }

        [DataMember]
        public decimal? QtyTotalIssued { get; set; }

        [DataMember]
        public ObservationUnit QtyTotalIssuedUnit { get; set; }
        
        /// <summary>
        /// Not nullable, unlike the other quantities, so an unset value reads as 0 instead of null.
        /// </summary>
        [DataMember]
        public decimal QtyPrescribed { get; set; }

        [DataMember]
        [UssIncluded(Name = "NumberOfRefills")]
        public int? NumberOfRefills { get; set; }

        [DataMember]
        public bool HasPrescriptionNote { get; set; }

        [DataMember]
        public bool HasDispenseNote { get; set; }

        [DataMember]
        public bool HasAlertNote { get; set; }

        [DataMember]
        public bool HasHoaCalendar { get; set; }

        [DataMember]
        [UssIncluded(Name = "BatchManagementStatus")]
        public BatchManagementStatus BatchManagementStatus { get; set; }

        [DataMember]
        public bool IncludeInMar { get; set; }
        
        [DataMember]
        public DUROptions DUROptions { get; set; }

        /// <summary>
        /// CopyFrom does not assign this member, so a Clone leaves it null.
        /// </summary>
        [DataMember]
        public IEnumerable<VigilanceCompound> Compound { get; set; }

        [DataMember]
        public bool IsIncludedInDurAnalysis { get; set; }

        /// <summary>
        /// The row is shown whatever the filter of the Rx list.
        /// </summary>
        [DataMember]
        public bool IsExcludedFromFilter { get; set; }

        [DataMember]
        public string PreviousRxDisNumber { get; set; }

        [DataMember]
        public RxAuthoritativeSource RxAuthoritativeSource { get; set; }

        [DataMember]
        public string AssignedFacility { get; set; }

        [DataMember]
        public bool DisPrescriptionRequireSync { get; set; }

        /// <summary>
        /// Non-nullable flag, so an unset value reads as false; CopyFrom copies it as it is.
        /// </summary>
        [DataMember]
        public bool HasAnyTransferOutAndItsFirstService { get; set; }

        /// <summary>
        /// Set directly, or through bit 1 of NextLastPrescriptionService.
        /// </summary>
        [DataMember]
        public bool HaveHistory { get; set; }

        /// <summary>
        /// Write-only bit field with no backing value. Bit 1 sets HaveHistory and bit 2 sets
        /// HaveMoreRecentDeletedService, and other bits are ignored. For example, 3 sets both
        /// flags, 2 sets only HaveMoreRecentDeletedService, and 0 clears both. It has no
        /// DataMember, so it is not serialized.
        /// </summary>
        public int NextLastPrescriptionService
        {
            set
            {
                // Each assignment overwrites both flags, so a later write replaces what an earlier
                // one set.
                HaveHistory = (value & 1) == 1;
                HaveMoreRecentDeletedService = (value & 2) == 2;
            }
        }

        [DataMember]
        public bool HaveMoreRecentDeletedService { get; set; }

        [DataMember]
        public Guid? RxEntryPharmacistUniqueId { get; set; }

        [DataMember]
        public Guid? ProductUniqueId { get; set; }

        [DataMember]
        public Guid? ProductPackUniqueId { get; set; }

        [DataMember]
        public ProductSelection ProductSelection { get; set; }

        /// <summary>
        /// A non-nullable DateTime, so an unset value reads as DateTime.MinValue, not null.
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "PrescriptionCreationDate")]
        public DateTime PrescriptionCreationDate { get; set; }

        [DataMember]
        public Guid? CreationUserUniqueId { get; set; }

        [DataMember]
        public DateTime? CompleteTransferOutDate { get; set; }

        [DataMember]
        public PrescriptionSource PrescriptionSource { get; set; }

        /// <summary>
        /// PrescriptionId, PrescriptionServiceId and PatientId have no DataMember, so they are not
        /// serialized and read 0 on a deserialized instance.
        /// </summary>
        public long PrescriptionId { get; set; }

        /// <summary>
        /// CopyFrom does not assign this id, so a Clone has 0 here even though PrescriptionId and
        /// PatientId are carried over.
        /// </summary>
        public long PrescriptionServiceId { get; set; }

        public long PatientId { get; set; }

        [DataMember]
        public Guid? RxStatusDetail { get; set; }

        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public Guid PrescriptionServiceUniqueId { get; set; }

        [DataMember]
        public Guid? TreatmentTypeUniqueId { get; set; }

        [DataMember]
        public ConversionSources ConversionSource { get; set; }

        [DataMember]
        public RenewableState RenewableState { get; set; }

        [DataMember]
        public DispensingOptionSubType DispensingOptionSubType { get; set; }

        [DataMember]
        [UssIncluded(Name = "CompliancePackPrintingType")]
        public CompliancePackPrintingType CompliancePackPrintingType { get; set; }

        [DataMember]
        [UssIncluded(Name = "CompliancePackPrintingFormat")]
        public CompliancePackPrintingFormat? CompliancePackPrintingFormat { get; set; }

        [DataMember]
        public Guid? CompliancePackPrintingTemplate { get; set; }

        [DataMember]
        [UssIncluded(Name = "CompliancePackPackagingType")]
        public long? CompliancePackPackagingType { get; set; }

        [DataMember]
        public bool IsDispensingOptionsFromPrescription { get; set; }

        [DataMember]
        [UssIncluded(Name = "IncludeInCompliancePack")]
        public bool IncludeInCompliancePack { get; set; }

        /// <summary>
        /// Independent of IncludeInCompliancePack; nothing in this class keeps the two flags from
        /// both being true or both false.
        /// </summary>
        [DataMember]
        public bool ExcludeInCompliancePack { get; set; }

        [DataMember]
        public bool IsCurrentActiveService { get; set; }

        [DataMember]
        public RecordStatus Status { get; set; }

        [DataMember]
        public BalanceOwingStatus BalanceOwingStatus { get; set; }

        [DataMember]
        public string PriceCode { get; set; }

        [DataMember]
        public string SpecialConsideration1 { get; set; }

        [DataMember]
        public string SpecialConsideration2 { get; set; }

        [DataMember]
        public string SpecialConsideration3 { get; set; }

        /// <summary>
        /// CopyFrom copies the three SpecialConsideration strings but does not assign this
        /// collection, so a Clone leaves it null.
        /// </summary>
        [DataMember]
        public IEnumerable<ThirdPartySpecialConsiderationDataContract> SpecialConsiderations { get; set; }

        /// <summary>
        /// Virtual, so a derived summary can override it. CopyFrom reads the source and writes the
        /// target through the property, so an override applies on both sides.
        /// </summary>
        [DataMember]
        [UssIncluded(Name = "PrescriberLastName")]
        public virtual string PrescriberLastName { get; set; }

        [DataMember]
        [UssIncluded(Name = "PrescriberFirstName")]
        public virtual string PrescriberFirstName { get; set; }

        [DataMember]
        public bool AllClaimRefused { get; set; }

        [DataMember]
        public bool IsNotCoveredAmount { get; set; }

        /// <summary>
        /// A non-nullable decimal, so an unset value reads as 0.
        /// </summary>
        [DataMember]
        public decimal TotalCost { get; set; }

        [DataMember]
        public DateTime? RamqNextDispenseDate { get; set; }

        [DataMember]
        public bool IsRamqRx { get; set; }

        [DataMember]
        public RxNumber OriginalRxNumber { get; set; }

        [DataMember]
        public Guid? TransferInUniqueId { get; set; }

        [DataMember]
        public DateTime? TransferInDate { get; set; }

        [DataMember]
        public decimal? TransferInTransferredQty { get; set; }

        [DataMember]
        [UssIncluded(Name = "IsRxEntryValidated")]
        public bool IsRxEntryValidated { get; set; }

        [DataMember]
        [UssIncluded(Name = "IsContentContainerValidated")]
        public bool IsContentContainerValidated { get; set; }

        [DataMember]
        public RemovedSignaturesDueToModification RemovedSignaturesDueToModification { get; set; }

        [DataMember]
        public EnumPrescriptionEntityLink PrescriptionEntityLinks { get; set; }

        [DataMember]
        public TxNumber OriginalTxNumber { get; set; }

        /// <summary>
        /// ProductIngredients and IsCompound are not serialized. CopyFrom shares the
        /// ProductIngredients array with the source and leaves IsCompound unassigned.
        /// </summary>
        public IngredientDataContract[] ProductIngredients { get; set; }

        public bool? IsCompound { get; set; }

        [DataMember]
        [UssIncluded(Name = "HasPrescriptionFilesAssociation")]
        public bool HasPrescriptionFilesAssociation { get; set; }

        [DataMember]
        public StringDataContract ClinicalServiceDescription { get; set; }

        [DataMember]
        public bool IncludePharmacistFeeInDrugCost { get; set; }

        /// <summary>
        /// Overwrites each member it assigns with the source's value and leaves every other member
        /// as it was. Any new property must be assigned here as well, or Clone will not carry it.
        /// IsSelectedRxNumber, Compound, SpecialConsiderations, PrescriptionServiceId and
        /// IsCompound are not assigned here.
        /// </summary>
        public void CopyFrom(PrescriptionServiceSummaryDataContract prescriptionServiceSummary)
        {
            // Copies the basic-summary members first; the derived source can be passed because it
            // is also a basic summary.
            base.CopyFrom(prescriptionServiceSummary);
            PrescriptionId = prescriptionServiceSummary.PrescriptionId;
            MedicationForm = prescriptionServiceSummary.MedicationForm;
            MedicationFormDescription = prescriptionServiceSummary.MedicationFormDescription;
            MedicationStrength = prescriptionServiceSummary.MedicationStrength;
            ProductIdentifier = prescriptionServiceSummary.ProductIdentifier;
            PrescriberUniqueId = prescriptionServiceSummary.PrescriberUniqueId;
            RxDisNumber = prescriptionServiceSummary.RxDisNumber;
            DisStatusCode = prescriptionServiceSummary.DisStatusCode;
            TxDisNumber = prescriptionServiceSummary.TxDisNumber;
            RxStatus = prescriptionServiceSummary.RxStatus;
            RxStatusDateTime = prescriptionServiceSummary.RxStatusDateTime;
            StopDate = prescriptionServiceSummary.StopDate;
            PickupDate = prescriptionServiceSummary.PickupDate;
            ServiceIndex = prescriptionServiceSummary.ServiceIndex;
            RemainingDays = prescriptionServiceSummary.RemainingDays;
            RemainingDaysBasedOnNextRefillDate = prescriptionServiceSummary.RemainingDaysBasedOnNextRefillDate;
            // Clone returns object, so the cast is needed. The source's RemainingRefills must be
            // non-null here, and the target receives a new object rather than the source's
            // reference.
            RemainingRefills = (RefillsDataContract) prescriptionServiceSummary.RemainingRefills.Clone();
            DaysSupply = prescriptionServiceSummary.DaysSupply;
            QtyIssued = prescriptionServiceSummary.QtyIssued;
            QtyIssuedUnit = prescriptionServiceSummary.QtyIssuedUnit;
            QtyTotalIssued = prescriptionServiceSummary.QtyTotalIssued;
            QtyTotalIssuedUnit = prescriptionServiceSummary.QtyTotalIssuedUnit;
            QtyPrescribed = prescriptionServiceSummary.QtyPrescribed;
            NumberOfRefills = prescriptionServiceSummary.NumberOfRefills;
            IsDevice = prescriptionServiceSummary.IsDevice;
            QtyTotalPrescribed = prescriptionServiceSummary.QtyTotalPrescribed;
            QtyTotalPrescribedUnit = prescriptionServiceSummary.QtyTotalPrescribedUnit;
            QtyTotalPrescribedUnitString = prescriptionServiceSummary.QtyTotalPrescribedUnitString;
            Sig = prescriptionServiceSummary.Sig;
            SigDecoded = prescriptionServiceSummary.SigDecoded;
            RemainingQty = prescriptionServiceSummary.RemainingQty;
            RemainingQtyUnit = prescriptionServiceSummary.RemainingQtyUnit;
            IsIncludedInDurAnalysis = prescriptionServiceSummary.IsIncludedInDurAnalysis;
            IsExcludedFromFilter = prescriptionServiceSummary.IsExcludedFromFilter;
            PreviousRxDisNumber = prescriptionServiceSummary.PreviousRxDisNumber;
            RxAuthoritativeSource = prescriptionServiceSummary.RxAuthoritativeSource;
            AssignedFacility = prescriptionServiceSummary.AssignedFacility;
            DisPrescriptionRequireSync = prescriptionServiceSummary.DisPrescriptionRequireSync;
            HasAnyTransferOutAndItsFirstService = prescriptionServiceSummary.HasAnyTransferOutAndItsFirstService;
            RxExpiryDate = prescriptionServiceSummary.RxExpiryDate;
            // Copies the decoded flags directly, because NextLastPrescriptionService has no getter
            // to copy from.
            HaveHistory = prescriptionServiceSummary.HaveHistory;
            HaveMoreRecentDeletedService = prescriptionServiceSummary.HaveMoreRecentDeletedService;
            ProductUniqueId = prescriptionServiceSummary.ProductUniqueId;
            ProductPackUniqueId = prescriptionServiceSummary.ProductPackUniqueId;
            HasPrescriptionNote  = prescriptionServiceSummary.HasPrescriptionNote;
            HasDispenseNote = prescriptionServiceSummary.HasDispenseNote;
            HasAlertNote = prescriptionServiceSummary.HasAlertNote;
            HasHoaCalendar = prescriptionServiceSummary.HasHoaCalendar;
            ProductSelection = prescriptionServiceSummary.ProductSelection;
            CreationUserUniqueId = prescriptionServiceSummary.CreationUserUniqueId;
            PrescriptionCreationDate = prescriptionServiceSummary.PrescriptionCreationDate;
            BatchManagementStatus = prescriptionServiceSummary.BatchManagementStatus;
            IncludeInMar = prescriptionServiceSummary.IncludeInMar;
            DUROptions = prescriptionServiceSummary.DUROptions;
            CompleteTransferOutDate = prescriptionServiceSummary.CompleteTransferOutDate;
            PrescriptionSource = prescriptionServiceSummary.PrescriptionSource;
            RxStatusDetail = prescriptionServiceSummary.RxStatusDetail;
            PatientUniqueId = prescriptionServiceSummary.PatientUniqueId;
            PrescriptionServiceUniqueId = prescriptionServiceSummary.PrescriptionServiceUniqueId;
            RenewableState = prescriptionServiceSummary.RenewableState;
            PatientId = prescriptionServiceSummary.PatientId;
            RxEntryPharmacistUniqueId = prescriptionServiceSummary.RxEntryPharmacistUniqueId;
            TreatmentTypeUniqueId = prescriptionServiceSummary.TreatmentTypeUniqueId;
            ConversionSource = prescriptionServiceSummary.ConversionSource;
            DispensingOptionSubType = prescriptionServiceSummary.DispensingOptionSubType;
            CompliancePackPrintingType = prescriptionServiceSummary.CompliancePackPrintingType;
            CompliancePackPrintingFormat = prescriptionServiceSummary.CompliancePackPrintingFormat;
            CompliancePackPrintingTemplate = prescriptionServiceSummary.CompliancePackPrintingTemplate;
            CompliancePackPackagingType = prescriptionServiceSummary.CompliancePackPackagingType;
            IsDispensingOptionsFromPrescription = prescriptionServiceSummary.IsDispensingOptionsFromPrescription;
            IncludeInCompliancePack = prescriptionServiceSummary.IncludeInCompliancePack;
            ExcludeInCompliancePack = prescriptionServiceSummary.ExcludeInCompliancePack;
            Status = prescriptionServiceSummary.Status;
            IsCurrentActiveService = prescriptionServiceSummary.IsCurrentActiveService;
            BalanceOwingStatus = prescriptionServiceSummary.BalanceOwingStatus;
            PrescriberFirstName = prescriptionServiceSummary.PrescriberFirstName;
            PrescriberLastName = prescriptionServiceSummary.PrescriberLastName;
            PriceCode  = prescriptionServiceSummary.PriceCode;
            SpecialConsideration1 = prescriptionServiceSummary.SpecialConsideration1;
            SpecialConsideration2 = prescriptionServiceSummary.SpecialConsideration2;
            SpecialConsideration3 = prescriptionServiceSummary.SpecialConsideration3;
            // Assigns the array reference, so the source and the target share the same ingredient
            // elements.
            ProductIngredients = prescriptionServiceSummary.ProductIngredients;
            AllClaimRefused = prescriptionServiceSummary.AllClaimRefused;
            IsNotCoveredAmount = prescriptionServiceSummary.IsNotCoveredAmount;
            TotalCost = prescriptionServiceSummary.TotalCost;
            RamqNextDispenseDate = prescriptionServiceSummary.RamqNextDispenseDate;
            IsRamqRx = prescriptionServiceSummary.IsRamqRx;
            OriginalRxNumber = prescriptionServiceSummary.OriginalRxNumber;
            TransferInUniqueId = prescriptionServiceSummary.TransferInUniqueId;
            TransferInDate = prescriptionServiceSummary.TransferInDate;
            TransferInTransferredQty = prescriptionServiceSummary.TransferInTransferredQty;
            IsRxEntryValidated = prescriptionServiceSummary.IsRxEntryValidated;
            IsContentContainerValidated = prescriptionServiceSummary.IsContentContainerValidated;
            RemovedSignaturesDueToModification = prescriptionServiceSummary.RemovedSignaturesDueToModification;
            PrescriptionEntityLinks = prescriptionServiceSummary.PrescriptionEntityLinks;
            OriginalTxNumber = prescriptionServiceSummary.OriginalTxNumber;
            HasPrescriptionFilesAssociation = prescriptionServiceSummary.HasPrescriptionFilesAssociation;
            ClinicalServiceDescription = prescriptionServiceSummary.ClinicalServiceDescription;
            IncludePharmacistFeeInDrugCost = prescriptionServiceSummary.IncludePharmacistFeeInDrugCost;
        }

        /// <summary>
        /// Returns this full type rather than the base summary. The constructor creates a
        /// RemainingRefills, and CopyFrom then replaces it with a clone of the source's.
        /// </summary>
        public override object Clone()
        {
            var clone = new PrescriptionServiceSummaryDataContract();
            clone.CopyFrom(this);
            return clone;
        }
    }
}
