using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Workflow;

namespace Pharmacy.Presentation.Workflow.Event
{
    /// <summary>
    /// Publish when the workflow notification has been received. 
    /// </summary>
    public class WorkflowNotificationEvent : CompositePresentationEvent<WorkflowNotificationEvent>
    {
        /// <summary>
        /// The notification data received for the workflow.
        /// </summary>
        public WorkflowNotificationDataContract DataContract { get; set; }
    }

}
