/*
 * Workflow proxy contract that runs a prescription synchronization with the given arguments inside
 * the identified workflow and returns its data context.
 */
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.DIS;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    public interface ISynchronizePrescriptionWorkflowProxy : IWorkflowEntityProxyBase
    {
        IWorkflowDataContext Synchronize(WorkflowMasterIdentifier workflowMasterIdentifier, DisSynchronizePrescriptionDataContract disSynchronizePrescriptionArguments);
    }
}
