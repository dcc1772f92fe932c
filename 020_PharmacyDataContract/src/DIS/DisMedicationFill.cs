/*
 * Describes how a medication is to be dispensed: total, per-fill and first-fill quantities and
 * durations, each with its unit, plus refills, the dispense interval, fill sequences and the
 * medication. The extension method HasFirstFill inspects the first-fill fields to tell whether any
 * of them was given.
 */
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Prescription;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DetailDispenseInstruction
    {
        /// <summary>
        /// Objects built with new get an empty NumberOfRefills instance. DataContractSerializer
        /// skips constructors, so a deserialized instance holds null there unless the payload
        /// carries a value.
        /// </summary>
        public DetailDispenseInstruction()
        {
            NumberOfRefills = new RefillsDataContract();
        }

        /// <summary>
        /// Quantities and durations are nullable, so "not given" stays distinct from zero. Each one
        /// has its own ObservationUnit member beside it.
        /// </summary>
        [DataMember]
        public float? TotalQuantity { get; set; }

        [DataMember]
        public ObservationUnit TotalQuantityUnit { get; set; }

        [DataMember]
        public short? TotalDurationTime { get; set; }

        [DataMember]
        public ObservationUnit TotalDurationTimeUnit { get; set; }

        [DataMember]
        public RefillsDataContract NumberOfRefills { get; set; }

        [DataMember]
        public string DispenseInterval { get; set; }

        [DataMember]
        public ObservationUnit DispenseIntervalUnit { get; set; }

        [DataMember]
        public short? DurationTime { get; set; }

        [DataMember]
        public ObservationUnit DurationTimeUnit { get; set; }

        [DataMember]
        public float? FillQuantity { get; set; }

        [DataMember]
        public ObservationUnit FillQuantityUnit { get; set; }

        [DataMember]
        public int? NextFillSequence { get; set; }

        [DataMember]
        public short? FillDurationTime { get; set; }

        [DataMember]
        public ObservationUnit FillDurationTimeUnit { get; set; }


        [DataMember]
        public float? FirstFillQty { get; set; }

        [DataMember]
        public ObservationUnit FirstFillQtyUnit { get; set; }

        [DataMember]
        // Duration 
        public short? FirstFillDurationTime { get; set; }

        [DataMember]
        public ObservationUnit FirstFillDurationTimeUnit { get; set; }

        [DataMember]
        public DateTime? FirstFillExpiryDate { get; set; }

        [DataMember]
        public int? FirstFillSequence { get; set; }

        [DataMember]
        public DisMedication Medication { get; set; }
    }

    public static class DetailDispenseInstructionExtensions
    {
        /// <summary>
        /// Returns true when any of FirstFillDurationTime, FirstFillQty or FirstFillExpiryDate has
        /// a value. Units and FirstFillSequence are not checked, so an instruction with only
        /// FirstFillSequence = 1 returns false. Calling it on a null instruction throws
        /// NullReferenceException.
        /// </summary>
        public static bool HasFirstFill(this DetailDispenseInstruction instruction)
        {
            return instruction.FirstFillDurationTime.HasValue
                   || instruction.FirstFillQty.HasValue
                   || instruction.FirstFillExpiryDate.HasValue;
        }

    }

}
