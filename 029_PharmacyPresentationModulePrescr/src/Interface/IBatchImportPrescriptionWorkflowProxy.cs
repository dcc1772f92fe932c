/*
 * Declares a workflow proxy, also a prescription workflow proxy, that creates prescriptions in one
 * batch from a list of copy prescription contracts.
 */
using System.Collections.Generic;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Prescription;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    public interface IBatchImportPrescriptionWorkflowProxy : IPrescriptionWorkflowProxy, IWorkflowEntityProxyBase
    {
        void Create(WorkflowMasterIdentifier workflowMasterIdentifier,
            List<CopyPrescriptionDataContract> copyPrescriptionDataList);
    }
}
