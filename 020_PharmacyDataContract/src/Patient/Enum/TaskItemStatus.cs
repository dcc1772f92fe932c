/*
 * Statuses of a task item; NotStarted is value 0, the default, and reordering members changes
 * their numbers.
 */
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource.Patient.Enum;

namespace Pharmacy.DataContract.Patient.Enum
{
    [EnumResource(typeof(global::Pharmacy.DataContract.Ressource.Patient.Enum.TaskItemStatus))]
    public enum TaskItemStatus
    {
        NotStarted,
        Started,
        Waiting,
        NotExecuted,
        Completed
    }
}
