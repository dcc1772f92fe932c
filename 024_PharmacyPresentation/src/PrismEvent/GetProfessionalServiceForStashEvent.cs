/*
 * Prism event that is its own payload, carrying a workflow data context through the
 * IWorkflowDataContext interface.
 */
using Infrastructure.Workflow.Client.Interface;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class GetProfessionalServiceForStashEvent : CompositePresentationEvent<GetProfessionalServiceForStashEvent>
    {
        public IWorkflowDataContext StashworkflowDataContext { get; set; }
    }
}
