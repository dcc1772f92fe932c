// Stand-in for Prism 4 (Microsoft.Practices.Prism.Events): the subscriptions of an event and the thread they run on, written from the callers.
using System;
using System.Threading;

namespace Microsoft.Practices.Prism.Events
{
    /// <summary>
    /// One subscription to an event: its token and the way to call it.
    /// </summary>
    public interface IEventSubscription
    {
        SubscriptionToken SubscriptionToken { get; set; }

        /// <summary>
        /// The action that calls the subscriber with the published arguments, or null when the subscriber is gone.
        /// </summary>
        Action<object[]> GetExecutionStrategy();
    }

    /// <summary>
    /// Calls the subscriber on the publisher's thread, when its filter accepts the payload.
    /// </summary>
    public class EventSubscription<TPayload> : IEventSubscription
    {
        private readonly IDelegateReference _actionReference;
        private readonly IDelegateReference _filterReference;

        public EventSubscription(IDelegateReference actionReference, IDelegateReference filterReference)
        {
            if (actionReference == null)
                throw new ArgumentNullException(nameof(actionReference));
            if (!(actionReference.Target is Action<TPayload>))
                throw new ArgumentException("The action reference must point to an Action of the payload type.", nameof(actionReference));
            if (filterReference == null)
                throw new ArgumentNullException(nameof(filterReference));
            if (!(filterReference.Target is Predicate<TPayload>))
                throw new ArgumentException("The filter reference must point to a Predicate of the payload type.", nameof(filterReference));

            _actionReference = actionReference;
            _filterReference = filterReference;
        }

        public Action<TPayload> Action
        {
            get { return (Action<TPayload>)_actionReference.Target; }
        }

        public Predicate<TPayload> Filter
        {
            get { return (Predicate<TPayload>)_filterReference.Target; }
        }

        public SubscriptionToken SubscriptionToken { get; set; }

        public virtual Action<object[]> GetExecutionStrategy()
        {
            var action = Action;
            var filter = Filter;
            if (action == null || filter == null)
                return null;

            return arguments =>
            {
                var argument = default(TPayload);
                if (arguments != null && arguments.Length > 0 && arguments[0] != null)
                    argument = (TPayload)arguments[0];

                if (filter(argument))
                    InvokeAction(action, argument);
            };
        }

        public virtual void InvokeAction(Action<TPayload> action, TPayload argument)
        {
            action(argument);
        }
    }

    /// <summary>
    /// Calls the subscriber through a synchronization context (the UI thread).
    /// </summary>
    public class DispatcherEventSubscription<TPayload> : EventSubscription<TPayload>
    {
        private readonly SynchronizationContext _context;

        public DispatcherEventSubscription(IDelegateReference actionReference, IDelegateReference filterReference, SynchronizationContext context)
            : base(actionReference, filterReference)
        {
            _context = context;
        }

        public override void InvokeAction(Action<TPayload> action, TPayload argument)
        {
            if (_context == null)
                action(argument);
            else
                _context.Post(o => action((TPayload)o), argument);
        }
    }

    /// <summary>
    /// Calls the subscriber on a thread-pool thread.
    /// </summary>
    public class BackgroundEventSubscription<TPayload> : EventSubscription<TPayload>
    {
        public BackgroundEventSubscription(IDelegateReference actionReference, IDelegateReference filterReference)
            : base(actionReference, filterReference)
        {
        }

        public override void InvokeAction(Action<TPayload> action, TPayload argument)
        {
            ThreadPool.QueueUserWorkItem(o => action((TPayload)o), argument);
        }
    }
}
