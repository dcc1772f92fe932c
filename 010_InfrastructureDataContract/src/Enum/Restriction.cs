/*
 * Restriction kinds numbered 0 to 11 without gaps and labelled through RestrictionRes.
 * SuspendedRestriction is zero, so an unset Restriction field holds it.
 */
using Infrastructure.DataContract.Attributes;
using RestrictionRes = Infrastructure.DataContract.Resources.Enum.Restriction;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(RestrictionRes))]
    public enum Restriction
    {
        SuspendedRestriction = 0,
        DeceasedPhysician = 1,
        StolenRxPads = 2,
        AllNarcotics = 3,
        WrittenNarcoticRx = 4,
        VerbalNarcoticRx = 5,
        AllControlledDrugs = 6,
        ControlledDrugsNotIncludedInPreparation = 7,
        ControlledDrugsIncludedInPreparation = 8,
        BenzodiazepinesAndTargetedSubstances = 9,
        NarcoticsAndControlledDrugs = 10,
        /// <summary>
        /// Highest value is 11; a new kind would take 12.
        /// </summary>
        OtherRestriction = 11,
    }
}
