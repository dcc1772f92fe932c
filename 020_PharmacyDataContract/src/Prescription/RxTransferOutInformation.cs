/*
 * A transfer-out prescription record that adds a validated total issued quantity to the inherited
 * transfer fields.
 */
using Infrastructure.DataContract.Validator;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using Pharmacy.DataContract.Prescription.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class RxTransferOutInformation : RxTransferInformation
    {
        public RxTransferOutInformation()
        {
            // New instances start with no transfer type until a caller assigns one.
            Type = TransferType.None;
        }

        /// <summary>
        /// The range check requires a value above zero, with the upper bound equal to decimal's
        /// maximum value.
        /// </summary>
        [DataMember]
        [NullDecimalRangeValidator("0.0", RangeBoundaryType.Exclusive, "79228162514264337593543950335.0", RangeBoundaryType.Inclusive, true, MessageTemplate = "RangeValidator")] 
        public decimal? QtyTotalIssued
        {
            get;
            set;
        }
    }
}
