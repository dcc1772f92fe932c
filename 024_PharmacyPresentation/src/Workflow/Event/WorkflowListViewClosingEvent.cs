using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.Workflow.Event
{
    /// <summary>
    /// Publish when the workflow list view is closing
    /// </summary>
    public class WorkflowListViewClosingEvent : CompositePresentationEvent<WorkflowListViewClosingEvent> { }
}
