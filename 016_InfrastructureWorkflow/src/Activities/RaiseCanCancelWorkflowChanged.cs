/*
 * Workflow activity that takes its required boolean input and raises the CanCancelWorkflowChanged
 * event of the IWorkflowEventManager extension, wrapped in a ThreadHelper scope for the workflow
 * instance.
 */
using System.Activities;
using Infrastructure.Interface;
using Infrastructure.Workflow.Helper;
using Infrastructure.Workflow.Interfaces;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract;

namespace Infrastructure.Workflow.Activities
{
    public sealed class RaiseCanCancelWorkflowChanged : CodeActivity
    {

        [RequiredArgument]
        public InArgument<bool> CanCancelWorkflow { get; set; }

        protected override void Execute(CodeActivityContext context)
        {
            using (new ThreadHelper(context.GetWorkflowInstanceId()))
            {
                bool canCancelWorkflow = context.GetValue(CanCancelWorkflow);
                // The flag is read before the call because InArgument values can only be taken
                // from the context during Execute.
                Execute(context, canCancelWorkflow);
            }
        }

        /// <summary>
        /// Public static form that raises the event for any given context and flag; it opens no
        /// ThreadHelper scope itself.
        /// </summary>
        public static void Execute(CodeActivityContext context, bool canCancelWorkflow)
        {
            var workflowEventManager = context.GetExtension<IWorkflowEventManager>();
            workflowEventManager.CanCancelWorkflowChangedEvent.Raise(context, new CanCancelWorkflowEventArgs(canCancelWorkflow));
        }
    }
}
