/*
 * Adds a start call to the dynamic workflow service that takes a start context and note data.
 */
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Interface.Workflow
{
    public interface ICreateNoteService : IDynamicWorkflowService
    {
        WorkflowDataContractResponse StartWorkflow(WorkflowStartContextDataContract startContext, WorkflowStartNoteContextDataContract mainRequest);
    }
}
