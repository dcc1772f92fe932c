/*
 * Prism event that is its own payload, carrying an open flag and a Phn string.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class NmsAskOtherTypeAddPhnEvent : CompositePresentationEvent<NmsAskOtherTypeAddPhnEvent>
    {
        public bool IsOpen { get; set; }
        public string Phn { get; set; }
    }
}
