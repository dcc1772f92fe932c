/*
 * A Prism event that is its own payload and carries two independent flags, IsCompleteAnalysis and
 * IsPartialAnalysis; both may be set at once.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class DoDurAnalysisWithIncompleteEhrEvent : CompositePresentationEvent<DoDurAnalysisWithIncompleteEhrEvent>
    {
        public bool IsCompleteAnalysis { get; set; }
        public bool IsPartialAnalysis { get; set; }
    }
}
