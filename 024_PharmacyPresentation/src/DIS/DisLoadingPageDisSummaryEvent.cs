/*
 * Prism event carrying a flag for whether the DIS summary page is loading.
 */
using Microsoft.Practices.Prism.Events;
namespace Pharmacy.Presentation.DIS
{
    public class DisLoadingPageDisSummaryEvent : CompositePresentationEvent<DisLoadingPageDisSummaryEvent>
    {
        public bool IsLoadingPageDisSummary { get; set; }
    }
}
