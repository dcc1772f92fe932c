using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.Workflow.Event
{
    /// <summary>
    /// Publish by the view manager to notify the user interface to lock all non modal control
    /// </summary>
    public class LockAllNoModalControlEvent : CompositePresentationEvent<bool> { }
}
