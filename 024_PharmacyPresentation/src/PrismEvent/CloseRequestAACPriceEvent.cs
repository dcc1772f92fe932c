/*
 * A Prism event that is its own payload and carries one Accepted flag.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class CloseRequestAACPriceEvent : CompositePresentationEvent<CloseRequestAACPriceEvent>
    {
        public bool Accepted { get; set; }
    }
}
