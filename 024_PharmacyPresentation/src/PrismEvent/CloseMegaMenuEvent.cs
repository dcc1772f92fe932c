/*
 * Prism event typed on itself with no members, a plain signal.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class CloseMegaMenuEvent : CompositePresentationEvent<CloseMegaMenuEvent>
	{
	}
}
