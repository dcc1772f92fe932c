using System;
using Microsoft.Practices.Prism.Events;

namespace Infrastructure.WPF.PrismEvent
{
    /// <summary>
    /// Event that carries the key of its receivers: IEventManager.PublishToKeyIdentifier stamps it
    /// and SubscribeWithKeyIdentifier filters on it.
    /// </summary>
    public class CompositePresentationKeyIdentifierEvent<TPayload> : CompositePresentationEvent<TPayload>
    {
        public Guid KeyIdentifier { get; set; }
    }
}
