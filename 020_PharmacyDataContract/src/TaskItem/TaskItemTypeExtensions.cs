/*
 * Shared groupings of task item types; every type in the Rx data entry list also appears in the
 * patient portal list.
 */
using System.Collections.Generic;

namespace Pharmacy.DataContract.TaskItem
{
    public static class TaskItemTypeExtensions
    {
        /// <summary>
        /// Refill, new, transfer and renew Rx; the two outside-refill data-entry types are not in
        /// this list.
        /// </summary>
        public static List<TaskItemType> RxDataEntryTaskItemTypes = new List<TaskItemType>()
        {
            TaskItemType.RefillRx,
            TaskItemType.NewRx,
            TaskItemType.TransferRx,
            TaskItemType.RenewRx
        };

        /// <summary>
        /// Adds the three patient-record types to the four Rx types, seven entries in all.
        /// </summary>
        public static List<TaskItemType> PatientPortalTaskItemTypes = new List<TaskItemType>()
        {
            TaskItemType.NewPatient,
            TaskItemType.NewGuestAppointmentPatient,
            TaskItemType.UpdatePatient,
            TaskItemType.RefillRx,
            TaskItemType.NewRx,
            TaskItemType.RenewRx,
            TaskItemType.TransferRx
        };
    }
}
