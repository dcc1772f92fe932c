/*
 * Wraps publishing, subscribing and unsubscribing of Prism composite presentation events, where
 * each event type must derive from CompositePresentationEvent of itself and have a parameterless
 * constructor. Subscribe returns a SubscriptionToken that Unsubscribe can take later, or a
 * subscriber can be removed by its action. A second family of methods, for
 * CompositePresentationKeyIdentifierEvent types, publishes, subscribes and unsubscribes by a Guid
 * key identifier.
 */
using System;
using Microsoft.Practices.Prism.Events;
using Unity;
using System.Linq.Expressions;

namespace Infrastructure.WPF.PrismEvent
{
    public interface IEventManager
    {
        void Publish<TEventType>(TEventType param) where TEventType : CompositePresentationEvent<TEventType>, new();
        void PublishToKeyIdentifier<TEventType>(TEventType param, Guid keyIdentifier) where TEventType : CompositePresentationKeyIdentifierEvent<TEventType>, new();
        SubscriptionToken Subscribe<TEventType>(Action<TEventType> action) where TEventType : CompositePresentationEvent<TEventType>, new();
        SubscriptionToken Subscribe<TEventType>(Action<TEventType> action, bool keepSubscriberReferenceAlive) where TEventType : CompositePresentationEvent<TEventType>, new();
        SubscriptionToken Subscribe<TEventType>(Action<TEventType> action, ThreadOption threadOption) where TEventType : CompositePresentationEvent<TEventType>, new();
        /// <summary>
        /// Calls giving only an action, an action and a bool, or an action and a ThreadOption bind
        /// to the shorter overloads above, because C# prefers a candidate that needs no default
        /// values.
        /// </summary>
        SubscriptionToken Subscribe<TEventType>(Action<TEventType> action, ThreadOption threadOption = ThreadOption.PublisherThread, bool keepSubscriberReferenceAlive = false, Predicate<TEventType> filter = null) where TEventType : CompositePresentationEvent<TEventType>, new();
        SubscriptionToken SubscribeWithKeyIdentifier<TEventType>(Action<TEventType> action, Guid keyIdentifier) where TEventType : CompositePresentationKeyIdentifierEvent<TEventType>, new();
        void Unsubscribe<TEventType>(SubscriptionToken token) where TEventType : CompositePresentationEvent<TEventType>, new();
        void Unsubscribe<TEventType>(Action<TEventType> action) where TEventType : CompositePresentationEvent<TEventType>, new();
        void UnsubscribeByKeyIdentifier<TEventType>(Guid keyIdentifier) where TEventType : CompositePresentationKeyIdentifierEvent<TEventType>, new();
    }
}
