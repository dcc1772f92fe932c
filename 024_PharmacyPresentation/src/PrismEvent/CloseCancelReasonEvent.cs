/*
 * Prism event that is its own payload, carrying a cancel-reason response contract that stays null
 * unless set.
 */
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.PrismEvent
{
    public class CloseCancelReasonEvent : CompositePresentationEvent<CloseCancelReasonEvent>
    {
        public CancelReasonResponseDataContract CancelReasonResponse { get; set; }
    }
}
