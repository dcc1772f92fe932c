namespace Pharmacy.DataContract.Prescription.Enum
{
    public enum ProductSelection : short
    {
        /// <summary>
        /// The values 2 to 5 are not assigned. Keep the explicit numbers when adding members.
        /// </summary>
        None = 0,
        DoNotSubstitute = 1,
        DoNotSubstitutePatientRequest = 6,
        DoNotSubstituteClinicalTrial = 7,
        DoNotSubstituteComplianceConcern = 8,
        DoNotSubstituteTherapeuticCharacteristics = 9,
        DoNotSubstituteAllergyIntolerance = 10
    }
}
