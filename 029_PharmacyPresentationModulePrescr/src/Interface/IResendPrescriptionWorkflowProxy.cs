/*
 * Workflow proxy contract for resending a prescription to Dis, identified by the workflow master
 * identifier plus the prescription and service unique ids.
 */
using System;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    public interface IResendPrescriptionWorkflowProxy : IWorkflowEntityProxyBase
    {
        void ResendPrescriptionToDis(WorkflowMasterIdentifier workflowMasterIdentifier, Guid prescriptionUniqueId, Guid prescriptionServiceUniqueId);
    }
}
