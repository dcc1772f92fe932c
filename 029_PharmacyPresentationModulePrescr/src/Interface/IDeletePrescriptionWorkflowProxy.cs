/*
 * Declares a workflow proxy that deletes a list of prescription services in one batch, with
 * setActiveService passed alongside.
 */
using System.Collections.Generic;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    public interface IDeletePrescriptionWorkflowProxy : IWorkflowEntityProxyBase
    {
        void BatchDelete(WorkflowMasterIdentifier workflowMasterIdentifier,
            bool setActiveService, List<PrescriptionServiceDataContract> services);
    }
}
