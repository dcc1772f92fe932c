/*
 * A Prism event that is its own payload and wraps one
 * PharmacyLinkPatientRegistrationUpdatedDataContract for subscribers to read.
 */
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.PrismEvent
{
    public class PharmacyLinkPatientRegistrationUpdatedEvent : CompositePresentationEvent<PharmacyLinkPatientRegistrationUpdatedEvent>
    {
        public PharmacyLinkPatientRegistrationUpdatedDataContract PharmacylinkRegistrationUpdateData { get; set; }
    }
}
