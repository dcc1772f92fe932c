namespace Infrastructure.Workflow.Scheduler
{
    /// <summary>
    /// Status of a workflow scheduler task.
    /// </summary>
    public enum WorkflowSchedulerTaskStatus
    {
        /// <summary>
        /// Waiting queue .
        /// </summary>
        Pending,

        /// <summary>
        /// Executing WorkflowScheduler
        /// </summary>
        Executing,

        /// <summary>
        /// Faulted WorkflowScheduler.
        /// </summary>
        Faulted
    }
}
