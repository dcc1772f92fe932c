/*
 * Adds a start call that takes a start context and the prescription creation context, returning a
 * workflow response.
 */
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Interface.Workflow
{
    public interface IPrescriptionPrescribeService : IDynamicWorkflowService
    {
        WorkflowDataContractResponse StartWorkflow(WorkflowStartContextDataContract startContext, WorkflowStartPrescriptionCreationContextDataContract mainRequest);
    }
}
