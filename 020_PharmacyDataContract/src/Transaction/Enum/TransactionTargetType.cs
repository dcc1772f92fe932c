/*
 * Kinds of objects a transaction targets, numbered 0 to 8; Patient is 0, the default.
 */
namespace Pharmacy.DataContract.Transaction.Enum
{
    public enum TransactionTargetType
    {
        Patient,
        PrescriptionService,
        ProfessionalService,
        ClinicalProblem,
        MedicalCondition,
        NoteDetail,
        PatientProfService,
        Observation,
        Vaccination
    }
}
