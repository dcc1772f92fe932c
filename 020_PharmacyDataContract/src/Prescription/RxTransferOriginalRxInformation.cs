/*
 * Holds the details of a transferred prescription's original record as a serializable data
 * contract with no logic: dates, remaining refills and quantities, and the transfer type.
 * PrintingMetaData links three members to printed items, and validation attributes bound the
 * dates, a string length and the quantities.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Validator;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class RxTransferOriginalRxInformation
    {
        [DataMember]
        public bool? NeverFilled { get; set; }

        /// <summary>
        /// Only OriginalWrittenDate is non-nullable and marked CanBeMandatory; the service dates
        /// may stay null.
        /// </summary>
        [DataMember]
        [UtcDateValidator(MessageTemplate = "UtcDateValidator")]
        [ViewModelProperty(CanBeMandatory = true)]
        public DateTime OriginalWrittenDate { get; set; }

        [DataMember]
        [UtcDateValidator(MessageTemplate="UtcDateValidator")]
        public DateTime? FirstServiceDate { get; set; }

        [DataMember]
        [UtcDateValidator(MessageTemplate="UtcDateValidator")]
        public DateTime? LastServiceDate { get; set; }

        [DataMember]
        [PrintingMetaData(PrintingMetaDataItem.RefillNum)]
        public string OriginalRxNumber { get; set; }
		
        /// <summary>
        /// Remaining refills are carried as a string limited to 2 characters, so "12" fits and
        /// "100" does not.
        /// </summary>
        [DataMember]
        [NullStringLengthValidator(2, true, true)]
        [PrintingMetaData(PrintingMetaDataItem.QtyRefills)]
        public string RemainingRefills { get; set; }

        /// <summary>
        /// The exclusive lower bound puts 0 out of range. The format "0.##" is a .NET custom
        /// numeric format, which renders 12.50 as 12.5 and 3.00 as 3.
        /// </summary>
        [DataMember]
        [NullDecimalRangeValidator("0.0", RangeBoundaryType.Exclusive, "79228162514264337593543950335.0", RangeBoundaryType.Inclusive, true, MessageTemplate = "RangeValidator")]
        [PrintingMetaData(PrintingMetaDataItem.QtyRemaining, "0.##")]
        public decimal? RemainingQty { get; set; }

        [DataMember]
        [NullDecimalRangeValidator("0.0", RangeBoundaryType.Exclusive, "79228162514264337593543950335.0", RangeBoundaryType.Inclusive, true, MessageTemplate = "RangeValidator")]
        public decimal? QtyTotalIssued { get; set; }

        [DataMember]
        public TransferType Type { get; set; }
    }
}
