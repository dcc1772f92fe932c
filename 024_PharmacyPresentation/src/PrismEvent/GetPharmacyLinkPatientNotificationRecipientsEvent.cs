/*
 * A Prism event that is its own payload and wraps one notification data contract in a property
 * named after that contract's type, for subscribers to read.
 */
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.PrismEvent
{
    public class GetPharmacyLinkPatientNotificationRecipientsEvent : CompositePresentationEvent<GetPharmacyLinkPatientNotificationRecipientsEvent>
    {
        public GetPharmacyLinkPatientNotificationRecipientsNotificationDataContract GetPharmacyLinkPatientNotificationRecipientsNotification { get; set; }
    }
}
