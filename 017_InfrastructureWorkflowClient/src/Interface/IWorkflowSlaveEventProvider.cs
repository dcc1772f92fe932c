using Infrastructure.Common.Event;
using Infrastructure.Workflow.Client.Event;

namespace Infrastructure.Workflow.Client.Interface
{
    /// <summary>
    /// IWorkflowSlaveEventProvider
    /// </summary>
    public interface IWorkflowSlaveEventProvider
    {
        /// <summary>
        /// Occurs when [on workflow slave completed].
        /// </summary>
        IMultiThreadEvent<WorkflowSlaveArgument> OnWorkflowSlaveCompleted { get; }
        
        /// <summary>
        /// Occurs when [on workflow slave created].
        /// </summary>
        IMultiThreadEvent<WorkflowSlaveArgument> OnWorkflowSlaveCreated { get; }

        /// <summary>
        /// Gets the on workflow slave cancelled.
        /// </summary>
        IMultiThreadEvent<WorkflowSlaveArgument> OnWorkflowSlaveCancelled { get; }      
    }
}
