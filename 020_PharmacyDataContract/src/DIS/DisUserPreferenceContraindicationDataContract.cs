/*
 * Holds one contraindication preference. Each setting sits beside a Default-prefixed counterpart:
 * the continuous and short-term no-display counts with their units, whether a management entry is
 * required, and whether to display when detected. Clone copies each of the fourteen properties one
 * by one into a new instance, so the copy travels with both the current and the default values.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisUserPreferenceContraindicationDataContract
    {
        [DataMember]
        public ContraindictionPreferenceCode ContraindicationCode { get; set; }

        [DataMember]
        public ContraindictionPreferenceLevelCode ContraindicationLevelCode { get; set; }

        /// <summary>
        /// This count has no unit of its own; it is read together with NoDisplayContinuousUnit. The
        /// same pairing holds for each count and Unit member below.
        /// </summary>
        [DataMember]
        public int NoDisplayContinuous { get; set; }

        [DataMember]
        public string NoDisplayContinuousUnit { get; set; }

        /// <summary>
        /// Each Default-prefixed member pairs with the unprefixed member of the same name. Both are
        /// serialized and cloned independently, so changing one never updates the other.
        /// </summary>
        [DataMember]
        public int DefaultNoDisplayContinuous { get; set; }

        [DataMember]
        public string DefaultNoDisplayContinuousUnit { get; set; }

        [DataMember]
        public int NoDisplayShortTerm { get; set; }

        [DataMember]
        public string NoDisplayShortTermUnit { get; set; }

        [DataMember]
        public int DefaultNoDisplayShortTerm { get; set; }

        [DataMember]
        public string DefaultNoDisplayShortTermUnit { get; set; }

        [DataMember]
        public bool RequireManagementEntry { get; set; }

        [DataMember]
        public bool DefaultRequireManagementEntry { get; set; }

        [DataMember]
        public bool DisplayWhenDetected { get; set; }

        [DataMember]
        public bool DefaultDisplayWhenDetected { get; set; }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>DisUserPreferenceContraindicationDataContract.</returns>
        public DisUserPreferenceContraindicationDataContract Clone()
        {
            // The copy is member by member: ints and bools are copied by value, and strings are
            // shared but immutable. A property added to the class must also be added here, or
            // clones will silently carry that type's default value.
            return new DisUserPreferenceContraindicationDataContract
            {
                ContraindicationCode = this.ContraindicationCode,
                ContraindicationLevelCode = this.ContraindicationLevelCode,
                NoDisplayContinuous = this.NoDisplayContinuous,
                NoDisplayContinuousUnit = this.NoDisplayContinuousUnit,
                DefaultNoDisplayContinuous = this.DefaultNoDisplayContinuous,
                DefaultNoDisplayContinuousUnit = this.DefaultNoDisplayContinuousUnit,
                NoDisplayShortTerm = this.NoDisplayShortTerm,
                NoDisplayShortTermUnit = this.NoDisplayShortTermUnit,
                DefaultNoDisplayShortTerm = this.DefaultNoDisplayShortTerm,
                DefaultNoDisplayShortTermUnit = this.DefaultNoDisplayShortTermUnit,
                RequireManagementEntry = this.RequireManagementEntry,
                DefaultRequireManagementEntry = this.DefaultRequireManagementEntry,
                DisplayWhenDetected = this.DisplayWhenDetected,
                DefaultDisplayWhenDetected = this.DefaultDisplayWhenDetected
            };
        }
    }
}
