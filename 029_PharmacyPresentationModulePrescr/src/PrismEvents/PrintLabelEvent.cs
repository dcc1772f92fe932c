/*
 * Prism event with no payload fields, so publishing it is the whole signal.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.Module.Prescription.PrismEvents
{
    public class PrintLabelEvent : CompositePresentationEvent<PrintLabelEvent>
    {
    }
}
