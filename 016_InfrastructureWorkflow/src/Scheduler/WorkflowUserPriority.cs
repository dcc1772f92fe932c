using Infrastructure.DataContract.Workflow;

namespace Infrastructure.Workflow.Scheduler
{
    /// <summary>
    /// The priorities that the scheduler treats apart, on the WorkflowConstant scale (a smaller
    /// number runs earlier).
    /// </summary>
    public static class WorkflowUserPriority
    {
        /// <summary>
        /// Runs at once on its own task, never queued.
        /// </summary>
        public const short Immediate = WorkflowConstant.RunDirectlyPriority;

        /// <summary>
        /// The most urgent queued priority; held back by the interactive CPU limit only.
        /// </summary>
        public const short ImmediateNoThreading = WorkflowConstant.HighestPriority;

        /// <summary>
        /// From this priority on, tasks go to the batch queue and run in the batch thread pool.
        /// </summary>
        public const short Low = WorkflowConstant.BatchPriority;
    }
}
