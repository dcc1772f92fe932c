/*
 * Names where a patient creation comes from; the first three members take 0, 1 and 2 implicitly,
 * so CopyPatient = 3 continues that sequence.
 */
namespace Infrastructure.DataContract.Workflow.Enums
{
    public enum CreatePatientSourceType
    {
        Patient,
        Appointment,
        PatientPortalRegistration,
        CopyPatient = 3
    }
}
