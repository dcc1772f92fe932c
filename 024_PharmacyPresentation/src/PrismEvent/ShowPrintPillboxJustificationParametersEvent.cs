/*
 * Carries no members, so publishing it is the whole signal.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class ShowPrintPillboxJustificationParametersEvent : CompositePresentationEvent<ShowPrintPillboxJustificationParametersEvent> { }
}
