// Stand-in for Prism 4 (Microsoft.Practices.Prism.Events): IEventAggregator and EventAggregator, written from the callers.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Microsoft.Practices.Prism.Events
{
    /// <summary>
    /// Hands out one instance of each event type.
    /// </summary>
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    /// <summary>
    /// Keeps one instance per event type; UIThread subscribers are called through the synchronization context
    /// of the thread that created the aggregator (the UI thread in the shell).
    /// </summary>
    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> _events = new Dictionary<Type, EventBase>();
        private readonly SynchronizationContext _synchronizationContext = SynchronizationContext.Current;

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (_events)
            {
                if (!_events.TryGetValue(typeof(TEventType), out var existingEvent))
                {
                    var newEvent = new TEventType { SynchronizationContext = _synchronizationContext };
                    _events[typeof(TEventType)] = newEvent;
                    return newEvent;
                }
                return (TEventType)existingEvent;
            }
        }
    }
}
