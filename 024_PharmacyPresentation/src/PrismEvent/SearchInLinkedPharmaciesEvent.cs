/*
 * A Prism event that is its own payload and carries one PatientDataContract for subscribers.
 */
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.PrismEvent
{
    public class SearchInLinkedPharmaciesEvent : CompositePresentationEvent<SearchInLinkedPharmaciesEvent>
    {
        public PatientDataContract Patient { get; set; }
    }
}
