using System;

namespace Infrastructure.DataContract.Workflow.Notification
{
    /// <summary>
    /// Event arguments of the update of the associated info of a workflow instance.
    /// </summary>
    public class WorkflowUpdateAssociatedInfoArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the new key of the workflow instance; null keeps the current key.
        /// </summary>
        public Guid? Key { get; set; }
    }
}
