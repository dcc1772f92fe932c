/*
 * Adds a note-deletion start call that takes a start context and note data, returning a workflow
 * response.
 */
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Interface.Workflow
{
    public interface IDeleteNoteService : IDynamicWorkflowService
    {
        WorkflowDataContractResponse StartWorkflow(WorkflowStartContextDataContract startContext, WorkflowStartNoteContextDataContract mainRequest);
    }
}
