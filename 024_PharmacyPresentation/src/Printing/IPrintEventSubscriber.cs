using Pharmacy.Presentation.Workflow.Event;

namespace Pharmacy.Presentation.Printing
{
    /// <summary>
    /// Listens to the workflow notifications that ask for printing.
    /// </summary>
    public interface IPrintEventSubscriber
    {
        /// <summary>
        /// Handler when on receive workflow notification event
        /// </summary>
        void OnReceiveWorkflowNotificationEvent(WorkflowNotificationEvent workflowEvent);
    }
}
