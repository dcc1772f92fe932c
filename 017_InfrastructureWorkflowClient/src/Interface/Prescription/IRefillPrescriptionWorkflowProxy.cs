/*
 * Extends the prescription proxy with a batch refill that takes a list of prescription contexts
 * under a single workflow master identifier.
 */
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Workflow;
using System.Collections.Generic;

namespace Infrastructure.Workflow.Client.Interface.Prescription
{
    public interface IRefillPrescriptionWorkflowProxy : IPrescriptionWorkflowProxy
    {
        void BatchRefill(WorkflowMasterIdentifier workflowMasterIdentifier, List<WorkflowPrescriptionContextDataContract> workflowPrescriptionContexts);
    }
}
