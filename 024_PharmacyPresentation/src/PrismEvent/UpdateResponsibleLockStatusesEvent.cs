/*
 * Prism event that is its own payload, carrying workflow data contexts typed as an IEnumerable.
 */
using Infrastructure.Workflow.Client.Interface;
using Microsoft.Practices.Prism.Events;
using System.Collections.Generic;

namespace Pharmacy.Presentation.PrismEvent
{
    public class UpdateResponsibleLockStatusesEvent : CompositePresentationEvent<UpdateResponsibleLockStatusesEvent>
    {
        public IEnumerable<IWorkflowDataContext> Workflows { get; set; }
    }
}
