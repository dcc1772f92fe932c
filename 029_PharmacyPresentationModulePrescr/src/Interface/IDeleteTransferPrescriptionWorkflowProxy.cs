/*
 * Declares a prescription workflow proxy for deleting transfers, either for one prescription
 * service or for a list of them.
 */
using System.Collections.Generic;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Prescription;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    public interface IDeleteTransferPrescriptionWorkflowProxy : IPrescriptionWorkflowProxy, IWorkflowEntityProxyBase
    {
        /// <summary>
        /// The single form returns the workflow data context; transferType is optional and defaults
        /// to null.
        /// </summary>
        IWorkflowDataContext DeleteTransfer(WorkflowMasterIdentifier workflowMasterIdentifier,
            PrescriptionServiceDataContract prescriptionService, TransferType? transferType = null);

        /// <summary>
        /// The batch form returns nothing and takes the same optional transferType.
        /// </summary>
        void BatchDeleteTransfer(WorkflowMasterIdentifier workflowMasterIdentifier,
            List<PrescriptionServiceDataContract> services, TransferType? transferType = null);
    }
}
