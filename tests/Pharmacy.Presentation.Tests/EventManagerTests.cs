using System;
using Microsoft.Practices.Prism.Events;
using Pharmacy.Presentation.PrismEvent;
using Xunit;

namespace Pharmacy.Presentation.Tests
{
    public class EventManagerTests
    {
        [Fact]
        public void UnsubscribingAKeyStopsItsSubscriber()
        {
            var eventManager = new EventManager(new EventAggregator());
            var key = Guid.NewGuid();
            var received = 0;
            eventManager.SubscribeWithKeyIdentifier<PatientImageUpdatedEvent>(e => received++, key);

            eventManager.UnsubscribeByKeyIdentifier<PatientImageUpdatedEvent>(key);
            eventManager.PublishToKeyIdentifier(new PatientImageUpdatedEvent(), key);

            Assert.Equal(0, received);
        }
    }
}
