using System.Activities;
using Infrastructure.Workflow.Interfaces;
using Infrastructure.Workflow.Helper;
using Infrastructure.Workflow.EventArguments;

namespace Infrastructure.Workflow.Activities
{
    /// <summary>
    /// A custom code activity that updates the tags for a workspace instance.
    /// </summary>
    public sealed class UpdateTags : CodeActivity
    {
        #region Input/Output Parameters

        /// <summary>
        /// The tags associated with this activity.
        /// </summary>
        [RequiredArgument]
        public InArgument<WorkflowUpdateTagsEventArgs> WorkflowTagsEventArgs { get; set; }

        #endregion

        #region Overrides

        /// <summary>
        /// Override the Execute method and place your custom logic here.
        /// </summary>
        /// <param name="context"></param>
        protected override void Execute(CodeActivityContext context)
        {
            // The ThreadHelper scope is keyed to this workflow instance while the event is raised.
            using (new ThreadHelper(context.GetWorkflowInstanceId()))
            {
                //Retrieve workflow input parameters.
                WorkflowUpdateTagsEventArgs workflowUpdateTagsEventArgs = context.GetValue(WorkflowTagsEventArgs);

                // The static overload lets other activities update tags directly.
                Execute(context, workflowUpdateTagsEventArgs);
            }
        }
        #endregion //Overrides

        #region Methods

        /// <summary>
        /// Call internal method to update the tags in the repository for a workflow
        ///  </summary>
        /// <param name="context"></param>
        /// <param name="workflowUpdateTagsEventArgs"></param>
        public static void Execute(CodeActivityContext context, WorkflowUpdateTagsEventArgs workflowUpdateTagsEventArgs)
        {
            IWorkflowEventManager masterEventManager = context.GetExtension<IWorkflowEventManager>();
            // Tag changes reach the repository only through this event.
            masterEventManager.WorkflowUpdateTagsEvent.Raise(context, workflowUpdateTagsEventArgs);
        }
        #endregion //Methods
    }
}
