/*
 * Describes one service line of a prescription as a WCF data contract: quantities and refill data,
 * dates, costs and fees, pricing, claim data, linked services held as GUIDs, record status and
 * balance owing. Enterprise Library validation attributes put range, length and UTC-date rules on
 * single members, and ObjectValidator and ObjectCollectionValidator extend validation into nested
 * contracts. PrintingMetaData attributes tie members to printing items, some with a format string,
 * and UssIncluded tags members by name. Clone builds a new instance that sets every property
 * declared here plus Id and UniqueId, cloning some nested contracts and arrays item by item while
 * assigning the rest directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Validator;

using Pharmacy.DataContract.Claim;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription.Enum;

using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Ressource.Prescription;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// DataContractSerializer carries only members marked [DataMember], and every property here has
    /// it. A new property therefore needs both [DataMember] and its own line in Clone, or it is
    /// lost in transport and in copies.
    /// </summary>
    [DataContract()]
    [UssIncluded(Name = "PrescriptionServiceSpecific")]
    public class PrescriptionServiceSpecificDataContract :  DataContractBase, ICloneable
    {
        /// <summary>
        /// used for the ordering of the prescription service
        /// </summary>
        [DataMember]
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionServiceServiceIndex)]
        public int ServiceIndex { get; set; }

        /// <summary>
        /// ObjectValidator makes validation of this contract go into the TxNumber object and apply
        /// that type's own rules. Its failures are then reported as part of this contract's result.
        /// </summary>
        [DataMember]
        [ObjectValidator]
        public TxNumber TxNumber { get; set; }

        
        /// <summary>
        /// [IgnoreNulls] skips UtcDateValidator when ServiceDate is null, so a missing service date
        /// passes. A date that is set must still satisfy the UTC check.
        /// </summary>
        [DataMember()]
        [UtcDateValidator(MessageTemplate = "UtcDateValidator")]
        [IgnoreNulls()]
        [UssIncluded(Name = "ServiceDate")]
        public DateTime? ServiceDate { get; set; }

        /// <summary>
        /// Unlike ServiceDate, this UTC check has no [IgnoreNulls]. A null expiration date
        /// therefore reaches UtcDateValidator, and that validator's own null handling decides the
        /// result.
        /// </summary>
        [DataMember()]
        [UtcDateValidator(MessageTemplate = "UtcDateValidator")]
        public DateTime? ProductExpirationDate { get; set; }

        /// <summary>
        /// The lower bound is exclusive, so a QtyIssued that is set must be above zero: 0.5 passes,
        /// while 0 or -1 fails with the QtyIssuedInvalid resource message. Read as a .NET custom
        /// format, "0.##" prints at most two decimals and drops trailing zeros, so 2.50 prints as
        /// 2.5 and 3 as 3.
        /// </summary>
        [DataMember()]
        [NullDecimalRangeValidator(MinimumString = "0.0",
            LowerBoundType = RangeBoundaryType.Exclusive,
            UpperBoundString = "922337203685477.5807",
            UpperBoundType = RangeBoundaryType.Inclusive, ErrorMessageResourceType =
                typeof(PrescriptionServiceSpecificDataContractRes), ErrorMessageResourceName = "QtyIssuedInvalid")]
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionServiceQtyIssued, "0.##")]
        [UssIncluded(Name = "QtyIssued")]
        public decimal? QtyIssued { get; set; }

        [DataMember()]
        public ObservationUnit QtyIssuedUnit { get; set; }

        /// <summary>
        /// PackQuantity is a plain decimal while PackSizeQuantity below is nullable. An unset pack
        /// quantity therefore reads as 0 rather than null, and code cannot tell it apart from an
        /// explicit zero.
        /// </summary>
        [DataMember()]
        [UssIncluded(Name = "PackQuantity")]
        public decimal PackQuantity { get; set; }

        [DataMember()]
        [UssIncluded(Name = "PackSizeQuantity")]
        public decimal? PackSizeQuantity { get; set; }

        [DataMember()]
        public string FeeCode { get; set; }

        [DataMember()]
        public PackSizeLevel? PackSizeLevel { get; set; }


        [DataMember()]
        public InventorySource? InventorySource { get; set; }


        /// <summary>
        /// Unlike QtyIssued, the lower bound here is inclusive, so a total of 0 is valid and only
        /// negative totals fail with QtyTotalIssuedInvalid. As a non-nullable decimal it always has
        /// a value, 0 by default.
        /// </summary>
        [DataMember()]
        [NullDecimalRangeValidator(MinimumString = "0.0",
            LowerBoundType = RangeBoundaryType.Inclusive,
            UpperBoundString = "922337203685477.5807",
            UpperBoundType = RangeBoundaryType.Inclusive, ErrorMessageResourceType =
                typeof(PrescriptionServiceSpecificDataContractRes), ErrorMessageResourceName = "QtyTotalIssuedInvalid")]
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionServiceQtyTotalIssued, "0.##")]
        [UssIncluded(Name = "QtyTotalIssued")]
        public decimal QtyTotalIssued { get; set; }


        /// <summary>
        /// Same strictly positive range as QtyIssued: a next quantity that is given must be above
        /// zero, so 0 fails with NextQtyIssuedInvalid.
        /// </summary>
        [DataMember()]       
        [NullDecimalRangeValidator(MinimumString = "0.0",
            LowerBoundType = RangeBoundaryType.Exclusive,
            UpperBoundString = "922337203685477.5807",
            UpperBoundType = RangeBoundaryType.Inclusive, ErrorMessageResourceType =
                typeof(PrescriptionServiceSpecificDataContractRes), ErrorMessageResourceName = "NextQtyIssuedInvalid")]
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionServiceNextQtyIssued, "0.##")]
        [UssIncluded(Name = "NextQtyIssued")]
        public decimal? NextQtyIssued { get; set; }



        /// <summary>
        /// The exclusive lower bound of 0 rejects 0 and negative values. The inclusive upper bound
        /// equals short.MaxValue (32767), so any positive short passes: 1 and 30 pass, 0 fails.
        /// </summary>
        [DataMember()]
        [NullShortRangeValidator(MinimumString = "0",
            LowerBoundType = RangeBoundaryType.Exclusive,
            UpperBoundString = "32767",
            UpperBoundType = RangeBoundaryType.Inclusive, ErrorMessageResourceType =
                typeof(PrescriptionServiceSpecificDataContractRes), ErrorMessageResourceName = "NextDaysSupplyInvalid")]
        [PrintingMetaData((PrintingMetaDataItem.PrescriptionServiceNextDaysSupply))]
        [UssIncluded(Name = "NextDaysSupply")]
        public short? NextDaysSupply { get; set; }


        /// <summary>
        /// Same 1 to 32767 range as NextDaysSupply, reported with its own
        /// MinimumRefillIntervalInvalid message.
        /// </summary>
        [DataMember]
        [NullShortRangeValidator(MinimumString = "0",
            LowerBoundType = RangeBoundaryType.Exclusive,
            UpperBoundString = "32767",
            UpperBoundType = RangeBoundaryType.Inclusive, ErrorMessageResourceType =
                typeof(PrescriptionServiceSpecificDataContractRes),
            ErrorMessageResourceName = "MinimumRefillIntervalInvalid")]
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionServiceMinimumRefillInterval)]
        [UssIncluded(Name = "MinimumRefillInterval")]
        public short? MinimumRefillInterval { get; set; }


        [DataMember()]
        [PrintingMetaData((PrintingMetaDataItem.PrescriptionServiceAcquisitionCost))]
        [UssIncluded(Name = "AcquisitionCost")]
        public decimal AcquisitionCost { get; set; }


        [DataMember()]
        [UssIncluded(Name = "AdministrationRouteUniqueId")]
        public Guid AdministrationRouteUniqueId { get; set; }


        [DataMember()]
        public string AdministrationRouteName { get; set; }


        [DataMember()]
        [PrintingMetaData((PrintingMetaDataItem.PrescriptionServiceInitialUnitCost))]
        public decimal InitialUnitCost { get; set; }


        [DataMember()]
        [PrintingMetaData((PrintingMetaDataItem.PrescriptionServiceUnitCost))]
        public decimal UnitCost { get; set; }

        [DataMember()]
        [PrintingMetaData((PrintingMetaDataItem.PrescriptionServiceRxCost))]
        public decimal RxCost { get; set; }

        /// <summary>
        /// TotalDrugCost is nullable, unlike TotalCost below, which defaults to 0. Readers must
        /// handle a missing drug cost separately from a zero one.
        /// </summary>
        [DataMember()]
        public decimal? TotalDrugCost { get; set; }

        /// <summary>
        /// "F" is the .NET fixed-point format with the culture's default number of decimals. Under
        /// a two-digit culture, 12.5 shows as 12.50.
        /// </summary>
        [DataMember()]
        [PrintingMetaData((PrintingMetaDataItem.PrescriptionServiceTotalCost), "F")]
        public decimal TotalCost { get; set; }

        [DataMember]
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionServiceFeeMarkup)]
        public decimal FeeMarkup { get; set; }

        [DataMember]
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionServiceFeeUpCharge)]
        public decimal FeeUpCharge { get; set; }

        [DataMember()]
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionServicePharmacistFee)]
        public decimal PharmacistFee { get; set; }

        /// <summary>
        /// Profit is a double while the other cost and fee members are decimal. Arithmetic that
        /// mixes Profit with them needs an explicit conversion, and double values can carry binary
        /// rounding that decimals do not.
        /// </summary>
        [DataMember()]
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionServiceProfit)]
        public double Profit { get; set; }

        [DataMember()]
        public decimal? Discount { get; set; }


        [DataMember()]
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionServicePriceCode)]
        public string PriceCode { get; set; }


        [DataMember()]
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionServicePriceCodeDescription)]
        public string PriceCodeDescription { get; set; }


        /// <summary>
        /// Clone assigns this array reference directly, so the clone and the original share one
        /// Prices array. Replacing an element through either one shows in the other.
        /// </summary>
        [DataMember()]
        public PriceDataContract[] Prices { get; set; }


        [DataMember()]
        public string ProductFeeSession { get; set; }


        [DataMember()]
        public string ProductFeeCode { get; set; }


        /// <summary>
        /// Like Prices, Clone shares this array reference with the copy instead of cloning its
        /// elements.
        /// </summary>
        [DataMember()]
        public BaseClaimTransactionDataContract[] ClaimTransactions { get; set; }


        [DataMember()]
        [UssIncluded(Name = "PharmacistUniqueId")]
        public Guid PharmacistUniqueId { get; set; }

        /// <summary>
        /// ObjectCollectionValidator validates each element with its own type's rules. Clone copies
        /// the elements through their Clone, but turns an empty array into null, so a copy never
        /// holds an empty SpecialConsiderations array.
        /// </summary>
        [DataMember()]
        [ObjectCollectionValidator]
        public ThirdPartySpecialConsiderationDataContract[] SpecialConsiderations { get; set; }

        /// <summary>
        /// Validated element by element like SpecialConsiderations. In Clone an empty array
        /// likewise becomes null, not an empty array.
        /// </summary>
        [DataMember()]
        [ObjectCollectionValidator]
        public PatientCardDataContract[] ApplicablePatientCards { get; set; }

        [DataMember()]
        public string AcquisitionCode { get; set; }

        [DataMember]
        public Guid? SupplierUniqueId { get; set; }

        [DataMember()]
        public string PrescriptionSupplierName { get; set; }

        [DataMember()]
        public string ProductSupplierName { get; set; }

        [DataMember()]
        [UssIncluded(Name = "PackUpc")]
        public string PackUpc { get; set; }

        /// <summary>
        /// CanDeleteService is copied as is by Clone, so a clone keeps the same deletion flag as
        /// its source.
        /// </summary>
        [DataMember()]
        public Boolean CanDeleteService { get; set; }

        [DataMember()]
        public string TxDisNumber { get; set; }

        /// <summary>
        /// Clone assigns ServiceType directly without calling Clone on it.
        /// </summary>
        [DataMember()]
        public ListItemDataContract ServiceType { get; set; }

        [DataMember()]
        [UssIncluded(Name = "ProductSubstitution")]
        public ProductSubstitution? ProductSubstitution { get; set; }

        /// <summary>
        /// ProductSubstitutionReason is non-nullable while ProductSubstitution above is nullable.
        /// The reason therefore always holds a value, the enum's default when never set.
        /// </summary>
        [DataMember]
        public ProductSubstitutionReason ProductSubstitutionReason { get; set; }

        /// <summary>
        /// Indicates if the price code has been modified since modification is off
        /// </summary>
        [DataMember]
        public bool IsPriceCodeLocked { get; set; }

        /// <summary>
        /// PickupDate goes to UtcDateValidator without [IgnoreNulls], like ProductExpirationDate.
        /// </summary>
        [DataMember()]
        [UtcDateValidator(MessageTemplate = "UtcDateValidator")]       
        public DateTime? PickupDate { get; set; }

        /// <summary>
        /// Clone copies these claim status entries through their own Clone. Unlike
        /// SpecialConsiderations, an empty array stays an empty array and only null stays null.
        /// </summary>
        [DataMember]
        public PrescriptionServiceClaimStatusDataContract[] PrescriptionServiceClaimStatus { get; set; }

        /// <summary>
        /// Cloned element by element like PrescriptionServiceClaimStatus; empty stays empty.
        /// </summary>
        [DataMember]
        public PrescriptionServiceClaimResultDataContract[] PrescriptionServiceClaimResult { get; set; }

        /// <summary>
        /// AdjudicationDate follows the same UTC rule, again without [IgnoreNulls].
        /// </summary>
        [DataMember]
        [UtcDateValidator(MessageTemplate = "UtcDateValidator")]
        public DateTime? AdjudicationDate { get; set; }

        /// <summary>
        /// Clone copies each signature entry through its Clone; a null array stays null and an
        /// empty one stays empty.
        /// </summary>
        [DataMember]
        public PrescriptionServiceSignatureDataContract[] Stakeholders { get; set; }

        [DataMember]
        public bool IsRequestNmsTransmission { get; set; }

        [DataMember]
        public int? RemainingDays { get; set; }

        [DataMember]
        public int? RemainingDaysBasedOnNextRefillDate { get; set; }

        [DataMember]
        [UssIncluded(Name = "SpecialFlag")]
        public SpecialFlag SpecialFlag { get; set; }

        [DataMember]
        public decimal? CompoundingCharge { get; set; }

        [DataMember]
        public ReleaseStatus? ReleaseStatus { get; set; }

        /// <summary>
        /// Declared as the base DataContractBase. Clone rebuilds it with new
        /// DataContractBase(Account), so the copy's Account always has exact runtime type
        /// DataContractBase, even when the original held a derived contract. Members that exist
        /// only on a derived type are not carried into the copy.
        /// </summary>
        [DataMember]
        public DataContractBase Account { get; set; }

        [DataMember]
        public EnumTaxable TaxableAttribute { get; set; }

        [DataMember]
        public decimal WholesalerMargin { get; set; }

        [DataMember]
        public decimal? CompliancePackFee { get; set; }

        /// <summary>
        /// MedicationLot is checked by NullStringLengthValidator against a length limit of 30, and
        /// its failures use the NullStringLengthValidator message template.
        /// </summary>
        [DataMember]
        [NullStringLengthValidator(30, true, true, MessageTemplate = "NullStringLengthValidator")]
        [PrintingMetaData(PrintingMetaDataItem.PrescriptionServiceMedicationLot)]
        public string MedicationLot { get; set; }

        [DataMember]
        public bool IsSyncWithInsurer { get; set; }

        /// <summary>
        /// represents the dispenser transmission counter
        /// </summary>
        [DataMember]
        public long? DispenserTransmissionNumber { get; set; }

        [DataMember]
        public Guid? EmergencyTransportPrescriptionServiceUniqueId { get; set; }

        /// <summary>
        /// Clone copies this list into a new List&lt;Guid&gt;, so adding or removing ids on the
        /// copy leaves the original's list unchanged. Guid is a value type, so no deeper copying is
        /// needed.
        /// </summary>
        [DataMember]
        public List<Guid> PharmaceuticalAssessmentOTCListPrescriptionServiceUniqueId { get; set; }

        [DataMember]
        public long? ProfessionalServiceId { get; set; }

        [DataMember]
        public Guid? PackagingFeePrescriptionServiceUniqueId { get; set; }

        [DataMember]
        public Guid? DrugTeachingPrescriptionServiceUniqueId { get; set; }

        /// <summary>
        /// Clone copies this through its own Clone with an as cast, so a Clone result of any other
        /// type yields null here rather than an exception.
        /// </summary>
        [DataMember]
        public PrescriptionLinkedEmergencyDrugAdministrationDataContract LinkedEmergencyDrugAdministrationPrescriptionService { get; set; }

        [DataMember]
        [ObjectValidator(MessageTemplate = "ObjectValidator")] //need to validate to prevent the prescription to be in a transient state
        public PrescriptionLinkedWorkOrdersDataContract PrescriptionLinkedWorkOrders { get; set; }

        /// <summary>
        /// In Clone, each image is copied through its Clone, and an empty array becomes null.
        /// </summary>
        [DataMember]
        public AttachedImageDataContract[] AttachedImages { get; set; }

        /// <summary>
        /// Treated like AttachedImages in Clone: elements are cloned one by one, and both null and
        /// empty give null.
        /// </summary>
        [DataMember]
        public PrescriptionServiceIngestionDataContract[] PrescriptionServiceIngestions { get; set; }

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
        public BalanceOwingStatus BalanceOwingStatus { get; set; }

        /// <summary>
        /// The inclusive lower bound allows 0, so only a negative balance-owing total fails, with
        /// BalanceOwingTotalQtyIssuedInvalid.
        /// </summary>
        [DataMember]
        [NullDecimalRangeValidator(MinimumString = "0.0",
            LowerBoundType = RangeBoundaryType.Inclusive,
            UpperBoundString = "922337203685477.5807",
            UpperBoundType = RangeBoundaryType.Inclusive, ErrorMessageResourceType =
                typeof(PrescriptionServiceSpecificDataContractRes), ErrorMessageResourceName = "BalanceOwingTotalQtyIssuedInvalid")]
        public decimal BalanceOwingTotalQtyIssued { get; set; }

        /// <summary>
        /// ObjectValidator runs the nested balance-owing contract's own rules as part of this
        /// contract's validation. Clone copies it through its Clone, and a null stays null.
        /// </summary>
        [DataMember]
        [ObjectValidator(MessageTemplate = "ObjectValidator")]
        public PrescriptionServiceBalanceOwingDataContract BalanceOwing { get; set; }

        [DataMember]
        public decimal AdditionalFee { get; set; }

        [DataMember]
        public decimal SpecialServiceFee { get; set; }

        [DataMember]
        public decimal? RgamPrice { get; set; }

        /// <summary>
        /// Clone copies each result entry through its Clone; a null array stays null and an empty
        /// one stays empty.
        /// </summary>
        [DataMember]
        public PrescriptionServiceDurResultDataContract[] PrescriptionServiceDurResults { get; set; }

        /// <summary>
        /// Like the OTC id list, Clone copies this into a new List&lt;Guid&gt;, so the copy's list
        /// can change on its own.
        /// </summary>
        [DataMember]
        public List<Guid> WaiverFeeForLateRegistrationPrescriptionServiceUniqueId { get; set; }

        [DataMember]
        public Guid? PatientSupportProgramPrescriptionServiceUniqueId { get; set; }

        /// <summary>
        /// Clone assigns this value directly to the copy without calling any Clone on it.
        /// </summary>
        [DataMember]
        public RemovedSignaturesDueToModification RemovedSignaturesDueToModification { get; set; }

        [DataMember]
        public bool IncludePharmacistFeeInDrugCost { get; set; }
        
        #region ICloneable members
        /// <summary>
        /// Implements ICloneable, so callers receive object and must cast it back to
        /// PrescriptionServiceSpecificDataContract. The original is only read, never changed.
        /// </summary>
        public object Clone()
        {
            // Each property declared in this class, plus Id and UniqueId, is set in this
            // initializer, and a property missing from it keeps its default on the copy. Value and
            // string members are copied directly. The Prices and ClaimTransactions arrays are
            // shared, and TxNumber, ServiceType and QtyIssuedUnit are assigned without Clone.
            // Nested contracts and most contract arrays are rebuilt through their own Clone. For
            // SpecialConsiderations, ApplicablePatientCards, AttachedImages and
            // PrescriptionServiceIngestions an empty array becomes null, while the other cloned
            // arrays keep empty as empty.
            return new PrescriptionServiceSpecificDataContract
            {
                Id=Id,
                UniqueId = UniqueId,
                ServiceIndex = this.ServiceIndex,
                TxNumber = this.TxNumber,
                ServiceDate = this.ServiceDate,
                QtyIssued = this.QtyIssued,
                QtyIssuedUnit = this.QtyIssuedUnit,
                PackSizeQuantity = this.PackSizeQuantity,
                PackQuantity = this.PackQuantity,
                PackUpc = this.PackUpc,
                Prices = this.Prices,
                ServiceType = this.ServiceType,
                FeeCode = this.FeeCode,
                PackSizeLevel = this.PackSizeLevel,
                InventorySource = this.InventorySource,
                QtyTotalIssued = this.QtyTotalIssued,
                ProductExpirationDate = this.ProductExpirationDate,
                NextQtyIssued = this.NextQtyIssued,
                NextDaysSupply = this.NextDaysSupply,
                MinimumRefillInterval = this.MinimumRefillInterval,
                AcquisitionCost = this.AcquisitionCost,
                InitialUnitCost = this.InitialUnitCost,
                UnitCost = this.UnitCost,
                RxCost = this.RxCost,
                TotalCost = this.TotalCost,
                FeeMarkup = this.FeeMarkup,
                FeeUpCharge = this.FeeUpCharge,
                PharmacistFee = this.PharmacistFee,
                Profit = this.Profit,
                Discount = this.Discount,
                PriceCode = this.PriceCode,
                PriceCodeDescription = this.PriceCodeDescription,
                ClaimTransactions = this.ClaimTransactions,
                PharmacistUniqueId = this.PharmacistUniqueId,
                SpecialConsiderations = this.SpecialConsiderations == null || !SpecialConsiderations.Any() ? null : this.SpecialConsiderations.Select((sc) => (ThirdPartySpecialConsiderationDataContract)sc.Clone()).ToArray(),
                ApplicablePatientCards = this.ApplicablePatientCards == null || !ApplicablePatientCards.Any() ? null : this.ApplicablePatientCards.Select((sc) => (PatientCardDataContract)sc.Clone()).ToArray(),
                AcquisitionCode = this.AcquisitionCode,
                SupplierUniqueId = this.SupplierUniqueId,
                ProductSupplierName = this.ProductSupplierName,
                PrescriptionSupplierName = this.PrescriptionSupplierName,
                CanDeleteService = this.CanDeleteService,
                TxDisNumber = this.TxDisNumber,
                ProductSubstitution = this.ProductSubstitution,
                ProductSubstitutionReason = this.ProductSubstitutionReason,
                IsPriceCodeLocked = this.IsPriceCodeLocked,
                PrescriptionServiceClaimStatus = PrescriptionServiceClaimStatus==null? 
                               null: PrescriptionServiceClaimStatus.Select(p => (PrescriptionServiceClaimStatusDataContract)p.Clone()).ToArray(),
                PrescriptionServiceClaimResult = PrescriptionServiceClaimResult == null ?
                               null : PrescriptionServiceClaimResult.Select(p => (PrescriptionServiceClaimResultDataContract)p.Clone()).ToArray(),
                PickupDate = this.PickupDate,
                AdministrationRouteUniqueId = this.AdministrationRouteUniqueId,
                AdministrationRouteName = this.AdministrationRouteName,
                ProductFeeCode=this.ProductFeeCode,
                ProductFeeSession = this.ProductFeeSession,
                AdjudicationDate = this.AdjudicationDate,
                IsRequestNmsTransmission = this.IsRequestNmsTransmission,
                RemainingDays = this.RemainingDays,
                RemainingDaysBasedOnNextRefillDate = this.RemainingDaysBasedOnNextRefillDate,
                Stakeholders = this.Stakeholders == null ?
                               null : this.Stakeholders.Select(p => (PrescriptionServiceSignatureDataContract)p.Clone()).ToArray(),
                SpecialFlag = this.SpecialFlag,
                CompoundingCharge = this.CompoundingCharge,
                ReleaseStatus = this.ReleaseStatus,
                Account = this.Account is null ? null : new DataContractBase(this.Account),
                TaxableAttribute = this.TaxableAttribute,
                WholesalerMargin = this.WholesalerMargin,
                CompliancePackFee = this.CompliancePackFee,
                MedicationLot = this.MedicationLot,
                IsSyncWithInsurer = this.IsSyncWithInsurer,
                DispenserTransmissionNumber = this.DispenserTransmissionNumber,
                EmergencyTransportPrescriptionServiceUniqueId = this.EmergencyTransportPrescriptionServiceUniqueId,
                PharmaceuticalAssessmentOTCListPrescriptionServiceUniqueId = PharmaceuticalAssessmentOTCListPrescriptionServiceUniqueId == null ? null : new List<Guid>(this.PharmaceuticalAssessmentOTCListPrescriptionServiceUniqueId),
                ProfessionalServiceId = this.ProfessionalServiceId,
                PackagingFeePrescriptionServiceUniqueId = this.PackagingFeePrescriptionServiceUniqueId,
                DrugTeachingPrescriptionServiceUniqueId = this.DrugTeachingPrescriptionServiceUniqueId,
                LinkedEmergencyDrugAdministrationPrescriptionService = this.LinkedEmergencyDrugAdministrationPrescriptionService == null ? null : 
                                                                        this.LinkedEmergencyDrugAdministrationPrescriptionService.Clone() as PrescriptionLinkedEmergencyDrugAdministrationDataContract,
                PrescriptionLinkedWorkOrders = this.PrescriptionLinkedWorkOrders == null ? null : 
                                                (PrescriptionLinkedWorkOrdersDataContract)this.PrescriptionLinkedWorkOrders.Clone(),
                AttachedImages = this.AttachedImages == null || !AttachedImages.Any() ? null : this.AttachedImages.Select((i) => (AttachedImageDataContract)i.Clone()).ToArray(),
                PrescriptionServiceIngestions = this.PrescriptionServiceIngestions == null || !PrescriptionServiceIngestions.Any() ? null : 
                                                this.PrescriptionServiceIngestions.Select((i) => (PrescriptionServiceIngestionDataContract)i.Clone()).ToArray(),
                StatusDateTime =this.StatusDateTime,
                Status = this.Status,
                StatusUserUniqueId = this.StatusUserUniqueId,
                StatusReason = this.StatusReason,
                StatusUserName = this.StatusUserName,
                BalanceOwingStatus = this.BalanceOwingStatus,
                BalanceOwingTotalQtyIssued = this.BalanceOwingTotalQtyIssued,
                BalanceOwing = this.BalanceOwing == null ? null : (PrescriptionServiceBalanceOwingDataContract)this.BalanceOwing.Clone(),
                AdditionalFee = this.AdditionalFee,
                SpecialServiceFee = this.SpecialServiceFee,
                RgamPrice = this.RgamPrice,
                PrescriptionServiceDurResults = this.PrescriptionServiceDurResults == null ? null 
                                                : this.PrescriptionServiceDurResults.Select(p => (PrescriptionServiceDurResultDataContract)p.Clone()).ToArray(),
                WaiverFeeForLateRegistrationPrescriptionServiceUniqueId = this.WaiverFeeForLateRegistrationPrescriptionServiceUniqueId == null ? null : new List<Guid>(this.WaiverFeeForLateRegistrationPrescriptionServiceUniqueId),
                PatientSupportProgramPrescriptionServiceUniqueId = this.PatientSupportProgramPrescriptionServiceUniqueId,
                TotalDrugCost = this.TotalDrugCost,
                RemovedSignaturesDueToModification = RemovedSignaturesDueToModification,
                IncludePharmacistFeeInDrugCost=IncludePharmacistFeeInDrugCost
            };
        }
        #endregion

    }
}
