using System.Activities;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Helper;
using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Activities
{
    /// <summary>
    /// A custom code activity that updates the associated info for a workflow instance.
    /// </summary>
    public sealed class UpdateAssociatedInfo : CodeActivity
    {
        #region Input/Output Parameters

        /// <summary>
        /// The associated info of this activity.
        /// </summary>
        [RequiredArgument]
        public InArgument<WorkflowUpdateAssociatedInfoArgs> AssociatedInfo { get; set; }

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
                WorkflowUpdateAssociatedInfoArgs associatedInfoArgs = context.GetValue(AssociatedInfo);
                // The argument object is passed to the event as is.
                Execute(context, associatedInfoArgs);
            }
        }
        #endregion Overrides

        #region Methods

        /// <summary>
        /// Call internal method to update the repository's associated info for a workflow
        ///  </summary>
        /// <param name="context"></param>
        /// <param name="associatedInfoArgs"></param>
        public static void Execute(CodeActivityContext context, WorkflowUpdateAssociatedInfoArgs associatedInfoArgs)
        {
            IWorkflowEventManager masterEventManager = context.GetExtension<IWorkflowEventManager>();
            // The associated info change reaches the repository only through this event.
            masterEventManager.WorkflowAssociatedInfoEvent.Raise(context, associatedInfoArgs);
        }
        #endregion // Methods

    }
}
