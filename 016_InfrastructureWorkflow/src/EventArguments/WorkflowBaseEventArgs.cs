/*
 * Adds the workflow the event concerns to the server event data (event plus broadcast flag). All
 * values are fixed at construction.
 */
namespace Infrastructure.Workflow.EventArguments
{
    public class WorkflowBaseEventArgs : WorkflowServerEventArgs
    {
        /// <summary>
        /// Copies the event and the broadcast flag out of existing server args, so
        /// workflowEventArgs must not be null.
        /// </summary>
        public WorkflowBaseEventArgs(Interfaces.IWorkflow workflow, WorkflowServerEventArgs workflowEventArgs)
            : base(workflowEventArgs.WorkflowEvent, workflowEventArgs.Broadcast)
        {
            Workflow = workflow;
        }

        public WorkflowBaseEventArgs(Interfaces.IWorkflow workflow, DataContract.Workflow.WorkflowEvent workflowEvent, bool broadcast = false)
            : base(workflowEvent, broadcast)
        {
            Workflow = workflow;
        }

        public Interfaces.IWorkflow Workflow { get; private set; }
    }
}
