using System.Activities;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.EventArguments;
using Infrastructure.Workflow.Interfaces;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Helper;
using Infrastructure.Workflow.Enum;

namespace Infrastructure.Workflow.Activities
{
    /// <summary>
    /// A custom code activity that raises a <c>WorkflowServerEvent</c>.
    /// </summary>
    public sealed class PublishEvent<TEventData> : PublishEventBase<TEventData> where TEventData : class
    {
        /// <summary>
        /// The server will broadcast to its environment
        /// </summary>
        protected override bool Broadcast
        {
            get
            {
                // PublishEvent asks the server to broadcast the event to its environment.
                return true;
            }
        }
    }

    /// <summary>
    /// A custom code activity that raises a <c>WorkflowServerEvent</c>.
    /// </summary>
    public sealed class RaiseWorkflowEvent<TEventData> : PublishEventBase<TEventData> where TEventData : class
    {
        /// <summary>
        /// The server will not broadcast to its environment
        /// </summary>
        protected override bool Broadcast
        {
            get
            {
                // RaiseWorkflowEvent keeps the event local and never broadcasts it.
                return false;
            }
        }
    }

    /// <summary>
    /// A custom code activity that raises a <c>WorkflowServerEvent</c>.
    /// </summary>
    public abstract class PublishEventBase<TEventData> : CodeActivity where TEventData : class
    {
        #region Input/Output Parameters

        /// <summary>
        /// Property Broadcast
        /// </summary>
        protected abstract bool Broadcast { get; }

        /// <summary>
        /// The event type.
        /// </summary>
        [RequiredArgument]
        public InArgument<WorkflowEventType> EventType { get; set; }

        /// <summary>
        /// The data associated with this activity.
        /// </summary>
        public InArgument<TEventData> EventData { get; set; }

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
                WorkflowEventType type = context.GetValue(EventType);
                // EventData is optional, so the published event may carry null data.
                TEventData data = context.GetValue(EventData);

                // Unlike the other activities, this one raises with the activity as sender rather
                // than the context.
                IWorkflowEventManager masterEventManager = context.GetExtension<IWorkflowEventManager>();

                // Raise workflow event to signal workflow host/master of interesting event.
                masterEventManager.WorkflowEvent.Raise(this, new WorkflowServerEventArgs(
                    new WorkflowEvent()
                    {
                        Type = type,
                        Data = data
                    },
                    Broadcast));
            }
        }
        #endregion //Overrides
    }
}
