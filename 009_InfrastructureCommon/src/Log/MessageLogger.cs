/*
 * Passes messages from senders to registered handlers, matched by the message's static type.
 * MessageLogger is a static front end over one lazily created broker. Handlers are run through the
 * synchronization context captured when the broker is built, so they may run on another thread
 * than the sender. Errors in sending or registering are swallowed.
 */
using System;
using System.Collections.Generic;

namespace Infrastructure.Common.Log
{
    public static class MessageLogger
    {
        private static MessageLogBroker _messageBroker;

        private static MessageLogBroker Broker
        {
            get
            {
                if (_messageBroker == null)
                {
                    _messageBroker = new MessageLogBroker();
                }

                return _messageBroker;
            }
        }

        public static void SendLine<T>(T message)
        {
            // Sends a string, so only handlers registered as Action<string> receive it. The text
            // has the form "<timestamp> : <message>\n".
            Broker.Send(string.Format("{0} : {1}\n", DateTime.Now, message));
        }

        public static void Send<T>(T message)
        {
            Broker.Send(message);
        }

        public static void Register<T>(Action<T> action)
        {
            Broker.Register(action);
        }
    }

    public class MessageLogBroker
    {
        private readonly Dictionary<Type, object> _consumers;
        private readonly System.Threading.SynchronizationContext _synchronizationContext;

        public MessageLogBroker()
        {
            _consumers = new Dictionary<Type, object>();
            _synchronizationContext = System.ComponentModel.AsyncOperationManager.SynchronizationContext;
        }

        /// <summary>
        /// Matches on typeof(T), not the runtime type. Send&lt;object&gt;("x") reaches only
        /// Action&lt;object&gt; handlers, not Action&lt;string&gt; ones. Each handler gets its own
        /// Post, and Post does not wait for the handler.
        /// </summary>
        public void Send<T>(T message)
        {
            try
            {
                Type t = typeof(T);
                if (!_consumers.ContainsKey(t))
                    return;

                (_consumers[t] as List<Action<T>>)
                    .ForEach(action =>
                        _synchronizationContext.Post(m => action((T)m), message));
            }
            catch { }
        }

        /// <summary>
        /// Registering the same delegate twice adds it twice, so it runs twice per message.
        /// </summary>
        public void Register<T>(Action<T> action)
        {
            try
            {
                Type interfaceType = typeof(T);
                List<Action<T>> actions;

                if (!_consumers.ContainsKey(interfaceType))
                {
                    actions = new List<Action<T>>();
                    _consumers.Add(interfaceType, actions);
                }
                else
                    actions = _consumers[interfaceType] as List<Action<T>>;

                actions.Add(action);
            }
            catch { }
        }
    }
}
