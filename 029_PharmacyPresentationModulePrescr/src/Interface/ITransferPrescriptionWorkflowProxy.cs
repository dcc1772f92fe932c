/*
 * Prescription workflow proxy contract for transfers. A single transfer-out returns the workflow
 * data context, while a batch call accepts many transfer contexts at once.
 */
using System.Collections.Generic;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Prescription;
using Pharmacy.DataContract.Workflow;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    public interface ITransferPrescriptionWorkflowProxy : IPrescriptionWorkflowProxy
    {
        IWorkflowDataContext TransferOut(WorkflowMasterIdentifier workflowMasterIdentifier, WorkflowTransferPrescriptionContextDataContract workflowTransferPrescriptionContext);

        /// <summary>
        /// Returns nothing, so a batch caller gets no data context back for any of the transfers in
        /// the list.
        /// </summary>
        void BatchTransfer(WorkflowMasterIdentifier workflowMasterIdentifier, List<WorkflowTransferPrescriptionContextDataContract> workflowTransferPrescriptionContexts);
    }
}
