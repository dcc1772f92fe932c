/*
 * Adds a prescription-update start call that takes a start context and a full prescription data
 * contract.
 */
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Interface.Workflow
{
    public interface IPrescriptionUpdatePrescriptionService : IDynamicWorkflowService
    {
        WorkflowDataContractResponse StartWorkflow(WorkflowStartContextDataContract startContext, PrescriptionDataContract mainRequest);
    }
}
