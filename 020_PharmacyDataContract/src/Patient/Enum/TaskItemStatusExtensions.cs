/*
 * Shared list of the statuses counted as active: every TaskItemStatus member except NotExecuted
 * and Completed.
 */
using System.Collections.Generic;

namespace Pharmacy.DataContract.Patient.Enum
{
    public static class TaskItemStatusExtensions
    {
        public static List<TaskItemStatus> ActiveTaskItemStatuses = new List<TaskItemStatus>()
        {
            TaskItemStatus.NotStarted,
            TaskItemStatus.Started,
            TaskItemStatus.Waiting
        };
    }
}
