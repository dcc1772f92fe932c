/*
 * A Prism event that is its own payload and wraps one
 * PharmacyLinkGetUserAccountNotificationDataContract for subscribers to read.
 */
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.PrismEvent
{
    public class PharmacyLinkGetUserAccountEvent : CompositePresentationEvent<PharmacyLinkGetUserAccountEvent>
    {
        public PharmacyLinkGetUserAccountNotificationDataContract PharmacyLinkGetUserAccountNotification { get; set; }
    }
}
