/*
 * Answers whether a task in a given progression status may be cancelled, deleted or viewed, each
 * by a fixed comparison against named statuses.
 */
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.Enum
{
    public static class TaskProgressionStatusExtensions
    {
        /// <summary>
        /// Uses an exclusion list, so any status not named here, including Unknown and InProgress,
        /// allows cancelling.
        /// </summary>
        public static bool CanCancel(this TaskProgressionStatus status)
        {
            return status != TaskProgressionStatus.Aborted &&
                   status != TaskProgressionStatus.Completed &&
                   status != TaskProgressionStatus.CompletedWithErrors &&
                   status != TaskProgressionStatus.TimeoutReportLimitationReached &&
                   status != TaskProgressionStatus.MaxRecordReportLimitationReached &&
                   status != TaskProgressionStatus.MaxReportSizeLimitationReached &&
                   status != TaskProgressionStatus.Failed;
        }

        /// <summary>
        /// Only Unknown, InProgress and InProgressWithErrors block deletion. An Unknown task can
        /// therefore be cancelled but not deleted.
        /// </summary>
        public static bool CanDelete(this TaskProgressionStatus status)
        {
            return status != TaskProgressionStatus.Unknown &&
                   status != TaskProgressionStatus.InProgress &&
                   status != TaskProgressionStatus.InProgressWithErrors;
        }

        /// <summary>
        /// Only Completed passes, so CompletedWithErrors and the limitation-reached statuses are
        /// not viewable.
        /// </summary>
        public static bool CanView(this TaskProgressionStatus status)
        {
            return status == TaskProgressionStatus.Completed;
        }
    }
}
