using Infrastructure.DataContract.Workflow;

namespace Infrastructure.Workflow.Client.Enum
{
    /// <summary>
    /// Kinds of refresh that can be applied to a workflow data context.
    /// </summary>
    public enum WorkflowRefreshType
    {
        UpdateTag,
        UpdateOwnerObservers,
        UpdateKey,
        UpdateFlag,
        ReportFailure,
        MasterWorkflowCreated,
        RemoveNotification,
        AddNotification,
        UpdateState
    }

    /// <summary>
    /// Status of a workflow data context as returned by ContextStatus and set through
    /// SetContextStatus.
    /// </summary>
    public enum WorkflowDataContextStatus
    {
        Active,
        Inactive,
        Silent,
        NoSelection,
        /// <summary>
        /// The loading of the context was cancelled (another master was picked).
        /// </summary>
        Cancel,
        /// <summary>
        /// The consultation cannot be completed for the patient asked.
        /// </summary>
        CannotCompleteConsult,
        /// <summary>
        /// The context is kept by its provider after it ends (the sign-out context).
        /// </summary>
        Cache
    }
}
