namespace Infrastructure.Workflow.SynchronizationContexts
{
    /// <summary>
    /// State of thread
    /// </summary>
    enum WorkerThreadState
    {
        /// <summary>
        /// Thread in Idle state 
        /// </summary>
        Idle,

        /// <summary>
        /// Thread executing 
        /// </summary>
        Execution,

        /// <summary>
        /// Thread to be kill
        /// </summary>
        Kill
    }
}
