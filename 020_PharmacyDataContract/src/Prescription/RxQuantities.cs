/*
 * Serializable set of a prescription's quantities, refill counts, day supplies, transfer and
 * balance-owing details, with the rules kept in attributes rather than code. Range validators
 * bound the quantities and counts, PrintingMetaData ties members to print items and formats, and
 * ViewModelProperty marks members as possibly mandatory or as local time. Members with no
 * validator accept any value of their type.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Validator;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Pharmacy.DataContract.Common;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class RxQuantities
    {
        #region Members

        /// <summary>
        /// QtyPrescribed has an inclusive lower bound, so 0 is valid here, and it shares the fixed
        /// decimal upper bound used across this class.
        /// </summary>
        [DataMember]
        [NullDecimalRangeValidator("0.0", RangeBoundaryType.Inclusive, "922337203685477.5807", RangeBoundaryType.Inclusive, false, MessageTemplate = "RangeValidator")]
        [PrintingMetaData(PrintingMetaDataItem.QuantityPrescribedInUnit, "0.##")]
        [ViewModelProperty(CanBeMandatory = true)]
        public decimal QtyPrescribed { get; set; }

        /// <summary>
        /// Both bounds are inclusive, so 0 through 98 refills pass and 99 fails.
        /// </summary>
        [DataMember]
        [NullIntegerRangeValidator(0, RangeBoundaryType.Inclusive, 98, RangeBoundaryType.Inclusive, true, MessageTemplate = "RangeValidator")]
        public int? NumberOfRefills { get; set; }

        [DataMember]
        [UtcDateValidator(MessageTemplate = "UtcDateValidator")]
        public DateTime? StopDate { get; set; }

        /// <summary>
        /// QtyIssued uses an exclusive lower bound, so 0 fails and 0.01 passes, unlike
        /// QtyPrescribed. Read as a .NET custom numeric format, "0.##" prints at most two decimals
        /// and no trailing zeros: 2.5 prints 2.5, 3.456 prints 3.46 and 4 prints 4.
        /// </summary>
        [DataMember]
        [NullDecimalRangeValidator("0.0", RangeBoundaryType.Exclusive, "922337203685477.5807", RangeBoundaryType.Inclusive, true, MessageTemplate = "RangeValidator")]
        [PrintingMetaData(PrintingMetaDataItem.QuantityIssuedInUnit, "0.##")]
        [ViewModelProperty(CanBeMandatory = true)]
        public decimal? QtyIssued { get; set; }

        [DataMember]
        public decimal? PackSizeQuantity { get; set; }

        [DataMember]
        public PackSizeLevel? PackSizeLevel { get; set; }

        [DataMember]
        public string PackUnit { get; set; }
        
        [DataMember]
        public InventorySource? InventorySource { get; set; }

        /// <summary>
        /// The upper bound equals short.MaxValue, so only a negative day count can fail the range;
        /// 0 passes.
        /// </summary>
        [DataMember]
        [NullShortRangeValidator(0, RangeBoundaryType.Inclusive, short.MaxValue, RangeBoundaryType.Inclusive, true, MessageTemplate = "RangeValidator")]
        [PrintingMetaData(PrintingMetaDataItem.DaysSupply)]
        [ViewModelProperty(CanBeMandatory = true)]
        public short? DaysSupply { get; set; }

        /// <summary>
        /// TotalDaysSupply is an int with no validator, so it can exceed the short range that the
        /// per-fill DaysSupply is limited to.
        /// </summary>
        [DataMember]
        public int? TotalDaysSupply { get; set; }

        [DataMember]
        [NullDecimalRangeValidator("0.0", RangeBoundaryType.Inclusive, "922337203685477.5807", RangeBoundaryType.Inclusive, true, MessageTemplate = "RangeValidator")]
        public decimal? TotalQtyPrescribed{ get; set; }

        /// <summary>
        /// QtyTotalIssued is non-nullable, so a new instance holds 0, which the inclusive lower
        /// bound accepts.
        /// </summary>
        [DataMember]
        [NullDecimalRangeValidator("0.0", RangeBoundaryType.Inclusive, "922337203685477.5807", RangeBoundaryType.Inclusive, false, MessageTemplate = "RangeValidator")]
        [PrintingMetaData(PrintingMetaDataItem.QuantityTotalIssued, "0.##")]
        public decimal QtyTotalIssued { get; set; }

        [DataMember]
        public int? RemainingDays { get; set; }

        [DataMember]
        public int? RemainingDaysBasedOnNextRefillDate { get; set; }

        /// <summary>
        /// Same exclusive lower bound as QtyIssued, so a maximum issued quantity of 0 fails while
        /// 0.01 passes; NextQtyIssued below follows the same rule.
        /// </summary>
        [DataMember]
        [NullDecimalRangeValidator("0.0", RangeBoundaryType.Exclusive, "922337203685477.5807", RangeBoundaryType.Inclusive, true, MessageTemplate = "RangeValidator")]
        [PrintingMetaData(PrintingMetaDataItem.QuantityMaxIssuedByService, "0.##")]
        public decimal? QtyMaxIssuedByService { get; set; }

        [DataMember]
        [NullDecimalRangeValidator("0.0", RangeBoundaryType.Exclusive, "922337203685477.5807", RangeBoundaryType.Inclusive, true, MessageTemplate = "RangeValidator")]
        [PrintingMetaData(PrintingMetaDataItem.NextRefillQuantityIssuedInUnit, "0.##")]
        public decimal? NextQtyIssued { get; set; }

        [DataMember]
        [NullShortRangeValidator(0, RangeBoundaryType.Inclusive, short.MaxValue, RangeBoundaryType.Inclusive, true, MessageTemplate = "RangeValidator")]
        [PrintingMetaData(PrintingMetaDataItem.NextRefillDaysSupply)]
        public short? NextDaysSupply { get; set; }

        [DataMember]
        [NullShortRangeValidator(0, RangeBoundaryType.Inclusive, short.MaxValue, RangeBoundaryType.Inclusive, true, MessageTemplate = "RangeValidator")]
        [PrintingMetaData(PrintingMetaDataItem.MinimumRefillInterval)]
        public short? MinimumRefillInterval { get; set; }

        [DataMember]
        public decimal? TransferredInQty { get; set; }

        /// <summary>
        /// Enum here resolves to the Pharmacy.DataContract.Prescription.Enum namespace, which
        /// lookup in the enclosing namespace finds before System.Enum.
        /// </summary>
        [DataMember]
        public Enum.SpecialFlag SpecialFlag { get; set; }

        /// <summary>
        /// Unlike StopDate, which carries a UTC validator, this date is flagged as local time for
        /// view models and has no validator.
        /// </summary>
        [DataMember]
        [ViewModelProperty(IsLocalTime = true)]
        public DateTime? CompleteTransferOutDate { get; set; }

        [DataMember]
        public ConversionSources ConversionSource { get; set; }

        [DataMember]
        public BalanceOwingStatus BalanceOwingStatus { get; set; }
        
        [DataMember]
        [NullDecimalRangeValidator("0.0", RangeBoundaryType.Inclusive, "922337203685477.5807", RangeBoundaryType.Inclusive, true, MessageTemplate = "RangeValidator")]
        public decimal BalanceOwingTotalQtyIssued { get; set; }

        /// <summary>
        /// ObjectValidator runs the validation rules declared on
        /// PrescriptionServiceBalanceOwingDataContract against this nested object.
        /// </summary>
        [DataMember]
        [ObjectValidator(MessageTemplate = "ObjectValidator")]
        public PrescriptionServiceBalanceOwingDataContract BalanceOwing { get; set; }

        #endregion
    }
}
