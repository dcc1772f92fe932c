/*
 * Implements a multicast event whose add and remove accessors run under one lock and ignore
 * duplicates; Clear resets the handler list, and RaiseEvent invokes every subscriber in the order
 * they subscribed.
 */
using System;
using System.Linq;

namespace Infrastructure.Common.Event
{
    /// <summary>
    /// Represent a thread safe multicast event.
    /// </summary>
    /// <typeparam name="TPayload">The type of the payload of this event.</typeparam>
    public class MultiThreadEvent<TPayload> : IMultiThreadEvent<TPayload>
    {
        private readonly object _lock = new object();

        /// <summary>
        /// Starts as an empty delegate rather than null, so RaiseEvent can invoke it without a null
        /// check and GetInvocationList always has at least one entry.
        /// </summary>
        private EventHandler<TPayload> _event = delegate { };

        /// <summary>
        /// Thread safe method to add an event handler to this event.
        /// </summary>
        public event EventHandler<TPayload> Event
        {
            // Use properties to allow for thread safe event management.
            add
            {
                lock (_lock)
                {
                    // Delegate equality compares target and method, so subscribing the same
                    // instance method twice leaves it registered once, and it then runs once per
                    // RaiseEvent.
                    if (_event.GetInvocationList().Any(handler => handler.Equals(value)))
                    {
                        return;
                    }

                    _event += value;
                }
            }

            remove
            {
                lock (_lock)
                {
                    // Don't remove if no events are currently registered.
                    if (_event == null)
                    {
                        return;
                    }

                    // A handler is removed only when it is registered; unsubscribing an unknown
                    // handler does nothing.
                    if (_event.GetInvocationList().Any(handler => handler.Equals(value)))
                        // We're safe to remove the value from our event list.
                    {
                        _event -= value;
                    }
                }
            }
        }

        /// <summary>
        /// Clear the event of all its subscribers.
        /// </summary>
        public void Clear()
        {
            // Remove all subscribers (directly referenced)
            _event = delegate { };
        }

        /// <summary>
        /// Thread safe method to invoke event handlers.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        /// <param name="payload">The payload for this event.</param>
        public void RaiseEvent(Object sender, TPayload payload)
        {
            // Handlers run synchronously on the caller's thread, and an exception from one stops
            // the remaining handlers and propagates to the caller.
            _event.Invoke(sender, payload);
        }
    }
}
