/*
 * Prism event typed on itself with no members, an open-window signal.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class ShowCompliancePackTemplateManagerEvent : CompositePresentationEvent<ShowCompliancePackTemplateManagerEvent>
    { }
}
