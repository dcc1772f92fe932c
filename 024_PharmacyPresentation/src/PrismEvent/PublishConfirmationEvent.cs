/*
 * Prism event that is its own payload, carrying one ConfirmationType value.
 */
using Pharmacy.DataContract.Enum;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class PublishConfirmationEvent : CompositePresentationEvent<PublishConfirmationEvent>
    {
        public ConfirmationType Type { get; set; }
    }
}
