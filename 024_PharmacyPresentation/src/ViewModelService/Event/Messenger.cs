/*
 * Keeps an in-process publish/subscribe registry, grouped by transmitter identifier and then by
 * recipient identifier, with each recipient holding a list of callbacks typed by message. Raise
 * gathers, under the lock, each callback of the transmitter whose message type matches or is
 * assignable from the event type, and then invokes them outside the lock, so a handler can
 * subscribe or unsubscribe without blocking on it. An instance-method callback holds its target
 * only through a WeakReference and is called by reflection, while a static one keeps its delegate.
 * SaveRegistery writes the registered transmitter type names to a text file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Infrastructure.Common.Extension;
using Pharmacy.Presentation.Container.Interface;
using System.IO;

namespace Pharmacy.Presentation.ViewModelService.Event
{
    public class Messenger : IMessenger
    {
        /// <summary>
        /// Maps a recipient identifier to its callbacks for one transmitter, and keeps the
        /// transmitter's type for SaveRegistery.
        /// </summary>
        internal class TransmitterSubscriptions : Dictionary<string, List<Callback>>
        {
            public Type TransmitterType { get; private set; }
            public TransmitterSubscriptions(Type transmitterType)
            {
                TransmitterType = transmitterType;
            }
        }

        /// <summary>
        /// Untyped, parameterless callback; MessageType stays null, and Subscribe only ever creates
        /// the typed subclass.
        /// </summary>
        internal class Callback
        {
            private readonly Action _action;

            protected WeakReference Target;
            protected WeakReference ActionToCall;
            protected MethodInfo MethodInfo;
            public Type MessageType { get; protected set; }

            public Callback()
            {
                MessageType = null;
            }

            /// <summary>
            /// A static method's delegate is held strongly, and its target is held weakly only if
            /// it has one. For an instance method, the MethodInfo is kept and both the delegate and
            /// its target are held weakly, so the subscriber can be collected.
            /// </summary>
            public Callback(Action action)
                : this()
            {
                if (action.Method.IsStatic)
                {
                    _action = action;

                    if (_action.Target == null)
                        return;

                    Target = new WeakReference(_action.Target);
                    return;
                }

                MethodInfo = action.Method;
                ActionToCall = new WeakReference(action);
                Target = new WeakReference(action.Target);
            }

            /// <summary>
            /// A static callback with no target is always alive; otherwise liveness follows the
            /// weakly held target.
            /// </summary>
            public virtual bool IsAlive
            {
                get
                {
                    if (_action == null && Target == null)
                        return false;

                    if (_action != null)
                    {
                        if (Target == null)
                            return true;

                        return Target.IsAlive;
                    }

                    return Target.IsAlive;
                }
            }

            /// <summary>
            /// The static path calls the delegate directly. The instance path invokes the
            /// MethodInfo on the weak target, and only while IsAlive holds, so a collected
            /// subscriber is skipped.
            /// </summary>
            public void Execute()
            {
                if (_action != null)
                {
                    _action.Invoke();
                    return;
                }

                if (IsAlive)
                {
                    if (MethodInfo != null)
                    {
                        if (ActionToCall != null)
                        {
                            if (Target != null)
                            {
                                MethodInfo.Invoke(Target.Target, null);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lets Raise run typed callbacks with an untyped payload.
        /// </summary>
        internal interface ICallExecute
        {
            void Execute(object obj);
        }

        internal class Callback<TMessage> : Callback, ICallExecute
        {
            private readonly Action<TMessage> _action;

            /// <summary>
            /// Same scheme as the base constructor, except that ActionToCall holds the target
            /// rather than the delegate, and it is the object the method is invoked on.
            /// </summary>
            public Callback(Action<TMessage> action)
            {
                MessageType = typeof(TMessage);

                if (action.Method.IsStatic)
                {
                    _action = action;

                    if (_action.Target == null)
                        return;

                    Target = new WeakReference(_action.Target);
                    return;
                }

                MethodInfo = action.Method;
                ActionToCall = new WeakReference(action.Target);
                Target = new WeakReference(action.Target);
            }

            /// <summary>
            /// Same liveness rule as the base class: a static callback without a target is alive,
            /// and otherwise the weak target decides.
            /// </summary>
            public override bool IsAlive
            {
                get
                {
                    if (_action == null && Target == null)
                        return false;

                    if (_action == null)
                        return Target.IsAlive;

                    return Target == null || Target.IsAlive;
                }
            }

            /// <summary>
            /// Raise only picks callbacks whose MessageType accepts the event type, and
            /// EventService passes the payload's own type, so this cast holds for events raised
            /// that way.
            /// </summary>
            public void Execute(object obj)
            {
                Execute((TMessage)obj);
            }

            private void Execute(TMessage param)
            {
                if (_action != null)
                {
                    _action.Invoke(param);
                    return;
                }

                if (IsAlive)
                {
                    if (MethodInfo != null)
                    {
                        if (ActionToCall != null)
                        {
                            // Exceptions thrown by the handler arrive wrapped in
                            // TargetInvocationException on this path but unwrapped on the static
                            // path.
                            MethodInfo.Invoke(ActionToCall.Target, new object[] { param });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// One lock guards _registrations for subscribing, unsubscribing and collecting callbacks
        /// in Raise.
        /// </summary>
        private readonly object _registrationLock;
        /// <summary>
        /// Keyed by transmitter identifier.
        /// </summary>
        private readonly Dictionary<string, TransmitterSubscriptions> _registrations;

        public Messenger()
        {
            _registrationLock = new object();
            _registrations = new Dictionary<string, TransmitterSubscriptions>();
        }

        /// <summary>
        /// Creates the transmitter entry, the recipient entry or just appends, whichever is
        /// missing. Duplicates are not detected, so subscribing the same handler twice makes it run
        /// twice per Raise. transmitterType is recorded only when the transmitter entry is first
        /// created.
        /// </summary>
        public virtual void Subscribe<TClass>(Type transmitterType, string transmitterIdentifier, string recipientIdentifier, Action<TClass> methodToCall) where TClass : class
        {
            lock (_registrationLock)
            {
                TransmitterSubscriptions transmitterSubscriptions;

                if (!_registrations.TryGetValue(transmitterIdentifier, out transmitterSubscriptions))
                {
                    transmitterSubscriptions = new TransmitterSubscriptions(transmitterType) { { recipientIdentifier, new List<Callback>() { new Callback<TClass>(methodToCall) } } };
                    _registrations.Add(transmitterIdentifier, transmitterSubscriptions);
                    return;
                }

                List<Callback> callbackList;

                if (!transmitterSubscriptions.TryGetValue(recipientIdentifier, out callbackList))
                {
                    transmitterSubscriptions.Add(recipientIdentifier, new List<Callback> { new Callback<TClass>(methodToCall) });
                    return;
                }

                callbackList.Add(new Callback<TClass>(methodToCall));
            }
        }

        public virtual void Unsubscribe<TClass>(string transmitterIdentifier, string recipientIdentifier, Action<TClass> methodToCall) where TClass : class
        {
            lock (_registrationLock)
            {
                TransmitterSubscriptions transmitterSubscriptions;

                if (!_registrations.TryGetValue(transmitterIdentifier, out transmitterSubscriptions))
                {
                    return;
                }

                List<Callback> callbackList;

                if (!transmitterSubscriptions.TryGetValue(recipientIdentifier, out callbackList))
                {
                    return;
                }

                // Removal matches on message type alone, so every TClass callback of this
                // recipient goes, not only the one for methodToCall.
                callbackList.RemoveAll(c => c.MessageType != null && c.MessageType == typeof(TClass));
                // Prunes transmitters that have no recipient entries left; a recipient whose list
                // is now empty still keeps its key, so its transmitter stays.
                _registrations.RemoveAll(t => !t.Values.Any());
            }
        }

        public void Unsubscribe<TClass>(string recipientIdentifier, Action<TClass> methodToCall)
        {
            lock (_registrationLock)
            {
                foreach (KeyValuePair<string, TransmitterSubscriptions> subscription in _registrations)
                {
                    List<Callback> recipientSubscription;

                    if (subscription.Value.TryGetValue(recipientIdentifier, out recipientSubscription))
                    {
                        // Runs across all transmitters; emptied lists and transmitters are left in
                        // place.
                        recipientSubscription.RemoveAll(c => c.MessageType == typeof(TClass));
                    }
                }
            }
        }

        public void Unsubscribe(string[] recipientIdentifiers)
        {
            lock (_registrationLock)
            {                
                foreach (var identifier in recipientIdentifiers)
                {
                    // The identifier is removed both as a transmitter key and as a recipient key
                    // under every remaining transmitter. Only the inner dictionaries change inside
                    // the loop, so enumerating _registrations stays valid.
                    _registrations.Remove(identifier);

                    foreach (var transmitterSubscription in _registrations)
                    {
                        transmitterSubscription.Value.Remove(identifier);
                    }
                }
            }
        }

        public virtual void Raise(string transmitterIdentifier, Type eventType, object eventToSend)
        {
            List<ICallExecute> callbackList;

            lock (_registrationLock)
            {
                TransmitterSubscriptions transmitterSubscriptions;

                if (!_registrations.TryGetValue(transmitterIdentifier, out transmitterSubscriptions))
                {
                    //there are no subscribers to respond
                    return;
                }

                // The matches are copied to a list so handlers run against a fixed snapshot after
                // the lock is released. Example: a callback subscribed with MessageType
                // IEventSource matches any event type that implements it, because IsAssignableFrom
                // returns true.
                callbackList =
                    (from callbackListRecipients in transmitterSubscriptions.Values
                        from callback in callbackListRecipients
                        where callback.MessageType == eventType || callback.MessageType.IsAssignableFrom(eventType)
                        select callback).Cast<ICallExecute>().ToList();
            }

            // Handlers run on the raising thread, and an exception from one stops the rest from
            // running.
            foreach (var call in callbackList)
            {
                call.Execute(eventToSend);
            }
        }

        /// <summary>
        /// Writes one transmitter type full name per line, one line per registered transmitter
        /// identifier, so a type repeats for each identifier; the file is overwritten on each call,
        /// and the directory is created if it is missing.
        /// </summary>
        public void SaveRegistery()
        {
            var types = _registrations.Select(r => r.Value.TransmitterType).ToArray();

            Directory.CreateDirectory("c:\\Temp");

            using (var writer = new System.IO.StreamWriter("c:\\Temp\\Subscriptions.txt"))
            {
                foreach (var subscriptionType in types)
                {
                    writer.WriteLine(subscriptionType.FullName);
                }
            }
        }
    }
}
