/*
 * A Prism event that is its own payload and carries one RefundSessionNotificationDataContract for
 * subscribers.
 */
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.AR;

namespace Pharmacy.Presentation.PrismEvent
{
    public class RefundSessionEvent : CompositePresentationEvent<RefundSessionEvent>
    {
        public RefundSessionNotificationDataContract RefundSessionNotification { get; set; }
    }
}
