/*
 * Holds a maximum dosage as a numerator and a denominator, each a string with its own
 * ObservationUnit. It can copy itself through ICloneable or report whether any part is set.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.DIS
{
    public class MaximumDosageInformation : System.ICloneable
    {
        [DataMember]
        public string MaximumDosageNumerator { get; set; }

        [DataMember]
        public ObservationUnit MaximumDosageNumeratorUnit { get; set; }

        [DataMember]
        public string MaximumDosageDenominator { get; set; }

        [DataMember]
        public ObservationUnit MaximumDosageDenominatorUnit { get; set; }

        #region Clonable
        /// <summary>
        /// Copies the four members into a new instance. Strings and enum values are not shared
        /// mutably, so the copy is independent. It is returned as object, as ICloneable requires,
        /// so callers cast it back.
        /// </summary>
        public object Clone()
        {
            return new MaximumDosageInformation
            {
                MaximumDosageNumerator = MaximumDosageNumerator,
                MaximumDosageNumeratorUnit = MaximumDosageNumeratorUnit,
                MaximumDosageDenominator = MaximumDosageDenominator,
                MaximumDosageDenominatorUnit = MaximumDosageDenominatorUnit
            };
        }
        #endregion

        #region Helpers

        /// <summary>
        /// True if any of the four parts is set. An empty string counts as set; only null or
        /// ObservationUnit.Undefined count as absent.
        /// </summary>
        public bool HasData()
        {
            return MaximumDosageNumerator != null
                || MaximumDosageNumeratorUnit != ObservationUnit.Undefined
                || MaximumDosageDenominator != null
                || MaximumDosageDenominatorUnit != ObservationUnit.Undefined;
        }
        #endregion
    }
}
