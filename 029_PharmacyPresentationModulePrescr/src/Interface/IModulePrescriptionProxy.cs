/*
 * Declares a workflow proxy that raises workflow events carrying a sender and event arguments.
 */
using System;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    public interface IModulePrescriptionProxy : IWorkflowProxyBase
    {
        event Action<object, WorkflowEventArgs> OnWorkflowEvent;
    }
}
