/*
 * Extends the dynamic workflow service with a start call that takes a start context and
 * prescription refusal data.
 */
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Interface.Workflow
{
    public interface IPrescriptionRefusalService : IDynamicWorkflowService
    {
        WorkflowDataContractResponse StartWorkflow(WorkflowStartContextDataContract startContext, WorkflowStartPrescriptionRefusalContextDataContract mainRequest);
    }
}
