/*
 * Declares a prescription workflow proxy that deletes many prescription services in one call under
 * a single workflow master identifier.
 */
using System.Collections.Generic;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Prescription;
using Pharmacy.DataContract.Workflow;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    public interface IDeletePrescriptionServiceWorkflowProxy : IPrescriptionWorkflowProxy, IWorkflowEntityProxyBase
    {
        void BatchDeleteService(WorkflowMasterIdentifier workflowMasterIdentifier,
            List<DeletePrescriptionServiceDataContract> services);
    }
}
