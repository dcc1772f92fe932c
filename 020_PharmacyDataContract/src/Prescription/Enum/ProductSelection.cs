/*
 * Product selection codes with explicit short values. Numbering jumps from DoNotSubstitute 1 to 6,
 * so 2 through 5 match no member, and the Substitute codes run from 11 to 15.
 */
namespace Pharmacy.DataContract.Prescription.Enum
{
    public enum ProductSelection : short
    {
        None = 0,
        DoNotSubstitute = 1,
        DoNotSubstitutePatientRequest = 6,
        DoNotSubstituteClinicalTrial = 7,
        DoNotSubstituteComplianceConcern = 8,
        DoNotSubstituteTherapeuticCharacteristics = 9,
        DoNotSubstituteAllergyIntolerance = 10,
        SubstituteProhibitedByLaw = 11,
        SubstituteProhibitedByPrescriberReason10A = 12,
        SubstituteProhibitedByPrescriberReason10B = 13,
        SubstituteProhibitedByPrescriberReason11 = 14,
        SubstituteProhibitedByPrescriberReason12 = 15
    }
}
