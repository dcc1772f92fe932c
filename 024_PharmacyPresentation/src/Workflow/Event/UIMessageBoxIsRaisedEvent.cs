using System;
using Microsoft.Practices.Prism.Events;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Workflow.Event
{
    /// <summary>
    /// Event carrying a raised UI message box and the instance id of its workflow
    /// </summary>
    public class UIMessageBoxIsRaisedEvent : CompositePresentationEvent<UIMessageBoxIsRaisedEvent>
    {
        /// <summary>
        /// The message box that was raised.
        /// </summary>
        public UIMessageBoxViewModel MessageBox { get; set; }
        /// <summary>
        /// The instance id of the workflow that owns the message box.
        /// </summary>
        public Guid WorkflowInstanceID { get; set; }
    }
}
