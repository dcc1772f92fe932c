/*
 * Prescription workflow proxy contract for updating an existing transfer. The whole request
 * travels in one update-transfer context object, and no result comes back.
 */
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Prescription;
using Pharmacy.DataContract.Workflow;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    public interface IUpdateTransferPrescriptionWorkflowProxy : IPrescriptionWorkflowProxy
    {
        void UpdateTransfer(WorkflowMasterIdentifier workflowMasterIdentifier, WorkflowUpdateTransferPrescriptionContextDataContract workflowUpdateTransferPrescriptionContext);
    }
}
