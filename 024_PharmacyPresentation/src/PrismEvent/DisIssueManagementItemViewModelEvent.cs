/*
 * Prism event that is its own payload, carrying a mitigated-issue model and a RefreshUpdate flag
 * that defaults to false.
 */
using Pharmacy.Presentation.ViewModel;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class DisIssueManagementItemViewModelEvent : CompositePresentationEvent<DisIssueManagementItemViewModelEvent>
    {
        public DisMitigatedIssuesDataModel ClipBoardMitigatedIssue { get; set; }
        public bool RefreshUpdate { get; set; }
    }
}
