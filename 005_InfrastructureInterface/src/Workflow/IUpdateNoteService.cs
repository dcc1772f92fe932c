/*
 * Adds a note-update start call taking a start context and note data, returning a workflow
 * response.
 */
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Interface.Workflow
{
    public interface IUpdateNoteService : IDynamicWorkflowService
    {
        WorkflowDataContractResponse StartWorkflow(WorkflowStartContextDataContract startContext, WorkflowStartNoteContextDataContract mainRequest);
    }
}
