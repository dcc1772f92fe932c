/*
 * Prism event, used as its own payload, carrying a three-state IncludeCost flag (true, false or
 * null).
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.Module.Prescription.PrismEvents
{
    public class CompoundBreakdownParametersEvent : CompositePresentationEvent<CompoundBreakdownParametersEvent>
    {
        public bool? IncludeCost { get; set; }
    }
}
