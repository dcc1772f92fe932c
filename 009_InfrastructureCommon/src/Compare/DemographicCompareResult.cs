/*
 * Outcome of a demographic comparison: NoDifferences, or the category of data found to differ.
 */
namespace Infrastructure.Common.Compare
{
    public enum DemographicCompareResult
    {
        NoDifferences,
        PatientDifferent,
        AddressDifferent,
        MedicalConditionDifferent,
        ClinicalProblemDifferent,
        PatientObservationDifferent,
        ProfessionalServiceDifferent,
        PrescriptionStatusDifferent,
        VaccinationDifferent
    }
}
