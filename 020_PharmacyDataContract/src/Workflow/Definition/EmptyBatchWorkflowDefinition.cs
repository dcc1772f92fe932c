using Infrastructure.DataContract.Workflow;

namespace Pharmacy.DataContract.Workflow.Definition
{
    /// <summary>
    /// Root class for Workflow with empty workflow definition, as a batch
    /// </summary>
    public abstract class EmptyBatchWorkflowDefinition : EmptyWorkflowDefinition, IBatchWorkflowDefinition
    {
        #region Properties

        /// <summary>
        /// Gets the workflow batch type.
        /// </summary>
        public abstract WorkflowType BatchWorkflowType { get; }

        /// <summary>
        /// Gets the workflow detach master workflow type.
        /// </summary>
        public abstract WorkflowType DetachMasterWorkflowType { get; }

        /// <summary>
        /// Gets the batch workflow priority.
        /// </summary>
        public abstract short BatchWorkflowPriority { get; }

        /// <summary>
        /// Gets a value indicating whether the batch is visible to the user.
        /// </summary>
        /// <value><c>true</c> if [batch visible]; otherwise, <c>false</c>.</value>
        public virtual bool BatchIsVisible { get { return false; } }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="EmptyBatchWorkflowDefinition" /> class.
        /// </summary>
        protected EmptyBatchWorkflowDefinition()
        {
            // Registers the batch counters as tags on every batch definition. Subclasses that
            // clear or rebuild TagCollection lose these counters.
            this.TagCollection.Add(WorkflowTagDefinition.EmptyBatchCompletedCount);
            this.TagCollection.Add(WorkflowTagDefinition.EmptyBatchStillInBatchCount);
            this.TagCollection.Add(WorkflowTagDefinition.EmptyBatchInitialCount);
            this.TagCollection.Add(WorkflowTagDefinition.EmptyBatchStartedCount);
            this.TagCollection.Add(WorkflowTagDefinition.EmptyBatchNeedsUserInputCount);
            this.TagCollection.Add(WorkflowTagDefinition.EmptyBatchFailedCount);
        }

        #endregion
    }
}
