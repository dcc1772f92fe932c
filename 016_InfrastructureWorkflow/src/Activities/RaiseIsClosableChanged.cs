using System.Activities;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Interfaces;
using Infrastructure.Workflow.Helper;
using Infrastructure.Workflow.Enum;

namespace Infrastructure.Workflow.Activities
{
    /// <summary>
    /// A custom code activity that raises the IsClosableChanged event.
    /// </summary>
    public sealed class RaiseIsClosableChanged : CodeActivity
    {
        #region Input/Output Parameters

        /// <summary>
        /// Parameter IsClosable
        /// </summary>
        [RequiredArgument]
        public InArgument<bool> IsClosable { get; set; }

        #endregion // Input/Output Parameters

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
                bool isClosable = context.GetValue(IsClosable);
                // The static overload lets other activities change closability directly.
                Execute(context, isClosable);
            }
        }
        #endregion // Overrides

        #region Methods

        /// <summary>
        /// Call internal method to raise the IsClosableChanged event
        /// </summary>
        /// <param name="context"></param>
        /// <param name="isClosable"></param>
        public static void Execute(CodeActivityContext context, bool isClosable)
        {
            IWorkflowEventManager masterEventManager = context.GetExtension<IWorkflowEventManager>();
            // The closable flag reaches the host only through this event.
            masterEventManager.ClosableChangedEvent.Raise(context, new ClosableChangedEventArgs(isClosable));
        }
        #endregion // Methods

    }
}
