/*
 * Adapts the view-model level event API onto IMessenger by passing the Identifier strings of
 * transmitters and recipients instead of the objects. Subscriptions are keyed by transmitter
 * identifier and then by recipient identifier. Raise delivers to the subscribers of one
 * transmitter, and the Unsubscribe overloads remove by transmitter and recipient, by recipient and
 * event type, or by recipient alone. SaveStatus asks the messenger to write out its registry.
 */
using System.Linq;
using Pharmacy.Presentation.Container.Interface;
using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.Event;
using System;

namespace Pharmacy.Presentation.ViewModelService.Event
{
    public class EventService : IEventService
    {
        private readonly IMessenger _messenger;

        public EventService(IMessenger messenger)
        {
            _messenger = messenger;
        }

        public void Subscribe<TTransmitter, TClass>(TTransmitter transmitter, IViewModel recipient, Action<TClass> methodToCall)
          where TTransmitter : IEventSourceIdentifier
          where TClass : class, IEventSource
        {
            // The transmitter's runtime type is stored with the first subscription to its
            // identifier and is what SaveRegistery lists.
            _messenger.Subscribe(transmitter.GetType(), transmitter.Identifier, recipient.Identifier, methodToCall);
        }

        public void Unsubscribe<TTransmitter, TClass>(TTransmitter transmitter, IViewModel recipient, Action<TClass> methodToCall)
               where TTransmitter : IEventSourceIdentifier
               where TClass : class, IEventSource
        {
            // With Messenger, removal matches on TClass rather than on the delegate, so every
            // TClass callback of this recipient on this transmitter is removed.
            _messenger.Unsubscribe(transmitter.Identifier, recipient.Identifier, methodToCall);
        }

        public void Unsubscribe<TRecipient, TClass>(TRecipient recipient, Action<TClass> methodToCall)
            where TRecipient : IViewModel
        {
            // Applies across every transmitter the recipient is subscribed to.
            _messenger.Unsubscribe(recipient.Identifier, methodToCall);
        }

        public void Unsubscribe<TRecipient>(TRecipient recipient)
            where TRecipient : IViewModel
        {
            // Removing a lone recipient goes through the same path as the array overload.
            _messenger.Unsubscribe(new[] { recipient.Identifier });
        }

        public void Unsubscribe<TRecipient>(TRecipient[] recipients)
            where TRecipient : IViewModel
        {
            _messenger.Unsubscribe(recipients.Select(r => r.Identifier).ToArray());
        }

        public void Raise<TTransmitter, TClass>(TTransmitter transmitter, TClass eventToSend)
            where TTransmitter : IContainerViewModel
            where TClass : class, IEventSource
        {
            // The event's runtime type is sent, so subscribers registered for a base type or an
            // interface it implements also receive it.
            _messenger.Raise(transmitter.Identifier, eventToSend.GetType(), eventToSend);
        }

        public void SaveStatus()
        {
            _messenger.SaveRegistery();
        }
    }
}
