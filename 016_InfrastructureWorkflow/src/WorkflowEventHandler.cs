using System;

namespace Infrastructure.Workflow
{
    /// <summary>
    /// A workflow event: subscribers add themselves to Event, the owner raises it.
    /// </summary>
    /// <typeparam name="TEventArgs">The arguments passed to the subscribers.</typeparam>
    public class WorkflowEventHandler<TEventArgs>
    {
        /// <summary>
        /// The subscribers; null while nobody listens.
        /// </summary>
        public EventHandler<TEventArgs> Event { get; set; }

        /// <summary>
        /// Calls every subscriber with the sender and the arguments; does nothing without subscribers.
        /// </summary>
        public void Raise(object sender, TEventArgs args)
        {
            var handler = Event;
            if (handler != null)
            {
                handler(sender, args);
            }
        }
    }
}
