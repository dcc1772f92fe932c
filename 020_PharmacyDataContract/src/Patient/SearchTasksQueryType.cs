/*
 * Scope choices for a task search, numbered 0, 1 and 2 in order.
 */
namespace Pharmacy.DataContract.Patient
{
    public enum SearchTasksQueryType
    {
        TaskItem,
        TaskItemPatient,
        TaskItemPatientPrescription,
    }
}
