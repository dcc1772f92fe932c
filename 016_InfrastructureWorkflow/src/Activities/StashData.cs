using System.Activities;
using Infrastructure.Workflow.Helper;
using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Activities
{
    /// <summary>
    /// Add data to the stash
    /// </summary>    
    public sealed class StashData : CodeActivity
    {
        #region Parameters

        /// <summary>
        /// The key of the stashed data
        /// </summary>
        [RequiredArgument]
        public InArgument<string> RequestName { get; set; }

        /// <summary>
        /// The data to stash
        /// </summary>
        [RequiredArgument]
        public InArgument<object> Data { get; set; }

        #endregion // Parameters

        #region Overrides

        /// <param name="context"></param>
        protected override void Execute(CodeActivityContext context)
        {
            // The ThreadHelper scope is keyed to this workflow instance while the stash event is
            // raised.
            using (new ThreadHelper(context.GetWorkflowInstanceId()))
            {
                // The static overload lets other activities stash data directly.
                Execute(context, context.GetValue(RequestName), context.GetValue(Data));
            }
        }

        #endregion // Overrides

        #region Methods

        /// <summary>
        /// Call internal method to add data the stash collection
        /// </summary>
        /// <param name="context"></param>
        /// <param name="requestName"></param>
        /// <param name="data">the data to stash</param>
        public static void Execute(CodeActivityContext context, string requestName, object data)
        {
            IWorkflowEventManager masterEventManager = context.GetExtension<IWorkflowEventManager>();
            // Data is added by raising an event for the event manager to handle, not by writing
            // the stash directly.
            masterEventManager.AddStashDataEvent.Raise(context, new StashDataEventArgs(requestName, data));
        }

        #endregion // Methods

    }
}
