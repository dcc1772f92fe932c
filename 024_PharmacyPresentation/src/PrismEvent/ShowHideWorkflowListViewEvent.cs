using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Published when the workflow list view is shown or hidden.
    /// </summary>
    public class ShowHideWorkflowListViewEvent : CompositePresentationEvent<ShowHideWorkflowListViewEvent>
    {
        /// <summary>
        /// True when the workflow list view is visible
        /// </summary>
        public bool IsVisible { get; set; }
    }
}
