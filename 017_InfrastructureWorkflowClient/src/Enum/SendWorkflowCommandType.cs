namespace Infrastructure.Workflow.Client.Enum
{
    /// <summary>
    /// SendWorkflowCommandType
    /// </summary>
    public enum SendWorkflowCommandType
    {
        /// <summary>
        /// Cancel
        /// </summary>
        Cancel,

        /// <summary>
        /// Stash
        /// </summary>
        Stash,

        /// <summary>
        /// StashAll
        /// </summary>
        StashAll,

        /// <summary>
        /// SetOwner
        /// </summary>
        SetOwner,

        /// <summary>
        /// RetrieveStash
        /// </summary>
        RetrieveStash,

        /// <summary>
        /// Kill
        /// </summary>
        Kill,

        /// <summary>
        /// SetData
        /// </summary>
        SetData,

        /// <summary>
        /// Create
        /// </summary>
        Create,

        /// <summary>
        /// CreateWithStash
        /// </summary>
        CreateWithStash,

        /// <summary>
        /// CreateBatch
        /// </summary>
        CreateBatch,

        /// <summary>
        /// List
        /// </summary>
        List,

        /// <summary>
        /// GetNotifications
        /// </summary>
        GetNotifications,

        /// <summary>
        /// RetrieveAllStash
        /// </summary>
        RetrieveAllStash,

        /// <summary>
        /// ManageNotification
        /// </summary>
        ManageNotification,

        /// <summary>
        /// ManageBatchNotifications
        /// </summary>
        ManageBatchNotifications,

        /// <summary>
        /// SetObserver
        /// </summary>
        SetObserver,

        /// <summary>
        /// GetActiveRequests
        /// </summary>
        GetActiveRequests,

        /// <summary>
        /// Exit
        /// </summary>
        Exit,

        /// <summary>
        /// Retrieve Stashes
        /// </summary>
        RetrieveStashes,

        /// <summary>
        /// RetrieveAllContext
        /// </summary>
        RetrieveAllContext,

        /// <summary>
        /// SetActiveWorkflow
        /// </summary>
        SetActiveWorkflow,

        /// <summary>
        /// Releases the observer and owner.
        /// </summary>
        ReleaseObserverAndOwner,

        /// <summary>
        /// Releases the observer.
        /// </summary>
        ReleaseObserver,

        /// <summary>
        /// Kicks the user from his workflow
        /// </summary>
        KickUser
    }
}
