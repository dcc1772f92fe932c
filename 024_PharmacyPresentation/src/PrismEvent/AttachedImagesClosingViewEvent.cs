/*
 * A Prism event that is its own payload and carries one CalledByViewModel flag, set by the
 * publisher.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class AttachedImagesClosingViewEvent : CompositePresentationEvent<AttachedImagesClosingViewEvent>
    {
        public bool CalledByViewModel { get; set; }
    }
}
