namespace Infrastructure.Workflow.Client.Interface
{
    /// <summary>
    /// Interface definition for IActiveWorkflowParams
    /// </summary>
    public interface IActiveWorkflowParams
    {
        /// <summary>
        /// Gets a value indicating whether [must activate new].
        /// </summary>
        /// <value><c>true</c> if [must activate new]; otherwise, <c>false</c>.</value>
        bool MustActivateNew { get; }

        /// <summary>     
        /// Gets the new workflow to activate
        /// </summary>
        /// <value>The new.</value>
        IWorkflowDataContext NewWorkflow { get; }

        /// <summary>
        /// Gets a value indicating whether [must deactivate old].
        /// </summary>
        /// <value><c>true</c> if [must deactivate old]; otherwise, <c>false</c>.</value>
        bool MustDeactivateOld { get; set; }

        /// <summary>
        /// Gets the old workflow to deactivate
        /// </summary>
        /// <value>The old.</value>
        IWorkflowDataContext OldWorkflow { get; set; }

        /// <summary>
        /// Gets a value indicating whether [must ignore switching view].
        /// </summary>
        /// <value><c>true</c> if [must ignore switching view]; otherwise, <c>false</c>.</value>
        bool MustIgnoreSwitchingView { get; }

        /// <summary>
        /// Gets the timeout activation proxy exception count.
        /// </summary>       
        int TimeoutActivationProxyExceptionCount { get; }
    }
}
