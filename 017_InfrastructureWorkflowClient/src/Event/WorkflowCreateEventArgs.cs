#region using directives

using Infrastructure.Workflow.Client.Interface;

#endregion

namespace Infrastructure.Workflow.Client.Event
{
    /// <summary>
    /// WorkflowCreateEventArgs Definition
    /// </summary>
    public class WorkflowCreateEventArgs
    {
        /// <summary>
        /// Total as given by the raiser, separate from the single created context.
        /// </summary>
        public int WorkflowTotalCount { get; private set; }

        /// <summary>
        /// The created workflow's data context.
        /// </summary>
        public IWorkflowDataContext DataContext { get; private set; }

        /// <summary>
        /// WorkflowCreateEventArgs event argument constructor
        /// </summary>
        /// <param name="dataContext"> The created workflow data context </param>
        /// <param name="workflowTotalCount">The total count of created workflow</param>
        public WorkflowCreateEventArgs(IWorkflowDataContext dataContext, int workflowTotalCount)
        {
            DataContext = dataContext;
            WorkflowTotalCount = workflowTotalCount;
        }
    }
}
