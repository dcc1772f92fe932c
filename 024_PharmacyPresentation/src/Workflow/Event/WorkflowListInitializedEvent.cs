using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.Workflow.Event
{
    /// <summary>
    /// Publish when the workflow list has been intialized
    /// </summary>
    public class WorkflowListInitializedEvent : CompositePresentationEvent<WorkflowListInitializedEvent> { }
}
