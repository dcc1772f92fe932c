/*
 * Extends the dynamic workflow service with a start call that takes a start context and
 * professional service creation data.
 */
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Interface.Workflow
{
    public interface IProfessionalServiceCreateService : IDynamicWorkflowService
    {
        WorkflowDataContractResponse StartWorkflow(WorkflowStartContextDataContract startContext, WorkflowStartProfessionalServiceCreationContextDataContract mainRequest);
    }
}
