using System.Collections.Generic;
using Infrastructure.DataContract.Workflow;

namespace Infrastructure.Workflow.Client.Interface
{
    /// <summary>
    /// IObservableWorkflowDataContext
    /// </summary>
    public interface IObservableWorkflowDataContext
    {
        /// <summary>
        /// Gets the observers as a list of WorkflowOwner.
        /// </summary>
        /// <value>the observers.</value>
        List<WorkflowOwner> Observers { get; }

        /// <summary>
        /// Activates this instance.
        /// </summary>
        /// <param name="callback">The callback.</param>
        void Activate(System.Action<IWorkflowDataContext> callback = null);

        /// <summary>
        /// Deactivate this instance.
        /// </summary>
        /// <param name="callback">The callback.</param>
        void Deactivate(System.Action<IWorkflowDataContext> callback = null);
    }
}
