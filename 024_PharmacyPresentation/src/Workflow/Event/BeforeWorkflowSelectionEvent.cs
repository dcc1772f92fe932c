using System;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.Workflow.Event
{
    /// <summary>
    /// Event carrying the instance id of the workflow about to be selected
    /// </summary>
    public class BeforeWorkflowSelectionEvent : CompositePresentationEvent<BeforeWorkflowSelectionEvent>
    {
        /// <summary>
        /// The instance id of the workflow about to be selected.
        /// </summary>
        public Guid WorkflowInstanceId { get; set; }
    }
}
