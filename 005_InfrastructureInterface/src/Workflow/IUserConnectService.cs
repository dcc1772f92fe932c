/*
 * Adds to the dynamic workflow service a start call that takes only the start context.
 */
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Interface.Workflow
{
    public interface IUserConnectService : IDynamicWorkflowService
    {
        WorkflowDataContractResponse StartWorkflow(WorkflowStartContextDataContract startContext);
    }
}
