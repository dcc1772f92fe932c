/*
 * Declares a workflow service contract, extending IDynamicWorkflowService, that adds one
 * operation: starting a workflow from a start context and a UserDisconnectContextDataContract
 * request.
 */
using Infrastructure.DataContract.Security;
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Interface.Workflow
{
    public interface IUserDisconnectService:IDynamicWorkflowService
    {
        WorkflowDataContractResponse StartWorkflow(WorkflowStartContextDataContract startContext, UserDisconnectContextDataContract mainRequest);
    }
}
