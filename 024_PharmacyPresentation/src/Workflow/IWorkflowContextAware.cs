using Pharmacy.DataContract.Workflow;

namespace Pharmacy.Presentation.Workflow
{
    /// <summary>
    /// Provides the ability for a <c>ResponsableObject</c> or a <c>Service</c> to be aware of the Working Context.
    /// </summary>
    public interface IWorkflowContextAware
    {
        #region Properties
        /// <summary>
        /// When false, Workflow is not expected to describe an active workflow.
        /// </summary>
        bool InsideWorkflow { get; }

        /// <summary>
        /// The workflow this object is currently working in.
        /// </summary>
        WorkflowDataContract Workflow { get; }
        #endregion

        #region Methods

        /// <summary>
        /// Occurs when a workflow is activated
        /// </summary>
        void OnWorkflowActivated(WorkflowContext workflowContext);

        /// <summary>
        /// Occurs when a workflow terminate his job
        /// </summary>
        void OnWorkflowCompleted(WorkflowDataContract workflow);
        
        /// <summary>
        /// Occurs when a workflow is canceled
        /// </summary>
        void OnWorkflowCanceled(WorkflowDataContract workflow);

        #endregion
    }
}
