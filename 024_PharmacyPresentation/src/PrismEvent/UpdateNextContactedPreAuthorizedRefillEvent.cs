/*
 * Prism event that is its own payload, carrying one contract describing the next contacted
 * pre-authorized refill update.
 */
using Pharmacy.DataContract.Patient;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class UpdateNextContactedPreAuthorizedRefillEvent : CompositePresentationEvent<UpdateNextContactedPreAuthorizedRefillEvent>
    {
        public UpdateNextContactedPreAuthorizedRefillDataContract UpdateNextContactedPreAuthorizedRefill { get; set; }
    }
}
