/*
 * A Prism event that is its own payload and carries one integer TotalCount.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class PreAuthorizedRefillsTotalCountEvent : CompositePresentationEvent<PreAuthorizedRefillsTotalCountEvent>
    {
        public int TotalCount { get; set; }
    }
}
