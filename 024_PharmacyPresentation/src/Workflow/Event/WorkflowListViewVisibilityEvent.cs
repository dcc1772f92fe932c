using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.Workflow.Event
{
    /// <summary>
    /// Publish for changing the visibility state of the workflow list view
    /// </summary>
    public class WorkflowListViewVisibilityEvent : CompositePresentationEvent<WorkflowListViewVisibilityEvent>
    {
        /// <summary>
        /// True to show the workflow list view, false to hide it.
        /// </summary>
        public bool Visible { get; set; }
    }

}
