/*
 * Keeps two fixed sets of task item types, one for Rx data entry and one for patient portal
 * history. Each set can be read as a list copy or checked for membership, and the Rx set is also
 * offered as byte values.
 */
using System.Collections.Generic;
using System.Linq;

namespace Infrastructure.DataContract.Enum
{
    public static class TaskItemTypeExtensions
    {
        private static readonly TaskItemType[] RxDataEntryTaskItemTypes =
        {
            TaskItemType.RefillRx,
            TaskItemType.NewRx,
            TaskItemType.TransferRx,
            TaskItemType.RenewRx
        };

        public static List<TaskItemType> GetRxDataEntryTaskItemTypes()
        {
            return RxDataEntryTaskItemTypes.ToList();
        }

        public static IEnumerable<byte> GetRxDataEntryTaskItemTypesAsBytes()
        {
            // Casts each member to byte lazily, so the sequence is recomputed each time it is
            // enumerated.
            return RxDataEntryTaskItemTypes.Select(t => (byte) t);
        }

        public static bool IsRxDataEntryTaskItemType(TaskItemType taskItemType)
        {
            return RxDataEntryTaskItemTypes.Contains(taskItemType);
        }

        /// <summary>
        /// Holds every Rx data entry type plus three patient types, so any type that passes
        /// IsRxDataEntryTaskItemType also passes IsPatientPortalHistoryTaskItemType.
        /// </summary>
        private static readonly TaskItemType[] PatientPortalHistoryTaskItemTypes =
        {
            TaskItemType.NewPatient,
            TaskItemType.NewGuestAppointmentPatient,
            TaskItemType.UpdatePatient,
            TaskItemType.RefillRx,
            TaskItemType.NewRx,
            TaskItemType.RenewRx,
            TaskItemType.TransferRx
        };

        public static List<TaskItemType> GetPatientPortalHistoryTaskItemTypes()
        {
            return PatientPortalHistoryTaskItemTypes.ToList();
        }

        public static bool IsPatientPortalHistoryTaskItemType(TaskItemType taskItemType)
        {
            return PatientPortalHistoryTaskItemTypes.Contains(taskItemType);
        }
    }
}
