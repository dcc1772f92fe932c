using System.Linq;

namespace Infrastructure.DataContract.Workflow {
    /// <summary>
    /// A batch has its own type, priority and visibility on top of the base definition.
    /// BatchIsVisible false hides the master/slave pair regardless of their own IsVisible flags.
    /// </summary>
    public interface IBatchWorkflowDefinition : IWorkflowDefinition {
        /// <summary>
        /// Workflow type of the master
        /// </summary>
        WorkflowType BatchWorkflowType { get; }

        /// <summary>
        /// Workflow type of the workflow that detach himself from the master. It does not have to be in the
        /// workflow definition of the batch workflow it self. It should always detach from the master.
        /// </summary>
        WorkflowType DetachMasterWorkflowType { get; }

        /// <summary>
        /// Priority of Batch Workflow, same pratice as the workflow's Definition
        /// </summary>
        short BatchWorkflowPriority { get; }
        
        /// <summary>
        /// The visibility mode of the batch workflow. If the value is true the batch workflow will be shown (master / slave), 
        /// if the value is false the batch workflow will be hidden even if the master and the slave have the flag IsVisible set to true
        /// </summary>
        bool BatchIsVisible { get; }
    }
}
