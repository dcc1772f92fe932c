using System.Activities;
using Infrastructure.Workflow.Helper;
using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Activities
{
    /// <summary>
    /// Retrieve stashed data from the context
    /// </summary>    
    public sealed class RetrieveStashData<TClass> : CodeActivity
    {
        #region Parameters

        /// <summary>
        /// The key of the stashed data
        /// </summary>
        [RequiredArgument]
        public InArgument<string> RequestName { get; set; }

        /// <summary>
        /// The stashed data
        /// </summary>
        [RequiredArgument]
        public OutArgument<TClass> Data { get; set; }

        #endregion // Parameters

        #region Overrides

        /// <param name="context"></param>
        protected override void Execute(CodeActivityContext context)
        {
            // The ThreadHelper scope is keyed to this workflow instance and wraps the stash
            // lookup.
            using (new ThreadHelper(context.GetWorkflowInstanceId()))
            {
                TClass value;
                // The static overload lets other activities read the stash without scheduling this
                // activity.
                Execute(context, context.GetValue(RequestName), out value);
                context.SetValue(Data, value);
            }
        }

        #endregion // Overrides

        #region Methods

        /// <summary>
        /// Call internal method to retrieve stashdata
        /// </summary>
        /// <param name="context"></param>
        /// <param name="requestName"></param>
        /// <param name="data">the stashed data</param>
        public static void Execute(CodeActivityContext context, string requestName, out TClass data)
        {
            IWorkflowEventManager masterEventManager = context.GetExtension<IWorkflowEventManager>();
            // The cast throws when the stashed object is of another type; a null stash value of a
            // reference type passes through as null.
            data = (TClass)masterEventManager.RetrieveStashData(requestName);
        }

        #endregion // Methods

    }
}
