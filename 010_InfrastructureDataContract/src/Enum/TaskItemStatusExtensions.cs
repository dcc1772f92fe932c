/*
 * Defines one fixed, shared array of task item statuses counted as active, and exposes it as short
 * values, as a list, or as a membership test.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Infrastructure.DataContract.Enum
{
    public static class TaskItemStatusExtensions
    {
        private static readonly TaskItemStatus[] ActiveTaskItemStatuses =
        {
            TaskItemStatus.NotStarted,
            TaskItemStatus.Started,
            TaskItemStatus.Waiting
        };

        public static IEnumerable<short> GetActiveTaskItemStatusesAsShorts()
        {
            return ActiveTaskItemStatuses.Select(s => (short) s);
        }

        /// <summary>
        /// Returns a new list on each call, so callers can change it without touching the shared
        /// array.
        /// </summary>
        public static List<TaskItemStatus> GetActiveTaskItemStatuses()
        {
            return ActiveTaskItemStatuses.ToList();
        }

        public static bool IsActiveTaskItemStatus(TaskItemStatus taskItemStatus)
        {
            return ActiveTaskItemStatuses.Contains(taskItemStatus);
        }
    }
}
