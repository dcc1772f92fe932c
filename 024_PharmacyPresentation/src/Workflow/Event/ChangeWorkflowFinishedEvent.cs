/*
 * Prism event whose payload is an instance of itself, carrying the workflow whose change has
 * finished.
 */
using Infrastructure.Workflow.Client.Interface;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.Workflow.Event
{
    public class ChangeWorkflowFinishedEvent : CompositePresentationEvent<ChangeWorkflowFinishedEvent>
    {
        public IWorkflowDataContext Workflow { get; set; }
    }

}
