/*
 * Declares a workflow proxy that aborts a prescription under a given workflow master identifier,
 * using the supplied abort details.
 */
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Workflow;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    public interface IAbortPrescriptionWorkflowProxy : IWorkflowEntityProxyBase
    {
        void AbortPrescription(WorkflowMasterIdentifier workflowMasterIdentifier, 
            WorkflowAbortPrescriptionDataContract abortPrescriptionDataContract);
    }
}
