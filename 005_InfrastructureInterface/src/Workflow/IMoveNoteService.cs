/*
 * Extends the dynamic workflow service with a start call that takes a start context and note-move
 * data.
 */
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Interface.Workflow
{
    public interface IMoveNoteService : IDynamicWorkflowService
    {
        WorkflowDataContractResponse StartWorkflow(WorkflowStartContextDataContract startContext, WorkflowStartMoveNoteContextDataContract mainRequest);
    }
}
