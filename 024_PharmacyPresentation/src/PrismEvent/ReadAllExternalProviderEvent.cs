/*
 * Prism event typed on itself with no members, a plain request signal.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class ReadAllExternalProviderEvent : CompositePresentationEvent<ReadAllExternalProviderEvent>
    { }
}
