using System.Collections.Generic;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Message.Workflow;
using Infrastructure.Workflow.Client.Interface;

namespace Pharmacy.Presentation.Module.Note.Interface
{
    /// <summary>
    /// Interface being implemented by the ICreateNoteWorfkFlowProxy.
    /// </summary>
    public interface ICreateNoteWorkflowProxy : INoteWorkflowProxy
    {
        /// <summary>
        /// Create note.
        /// </summary>
        /// <param name="workflowMasterIdentifier">Workflow master identifier.</param>
        /// <param name="workflowNoteCompositeParameter">Workflow note composite parameter.</param>
        /// <returns></returns>
        IWorkflowDataContext CreateNote(WorkflowMasterIdentifier workflowMasterIdentifier, WorkflowNoteCompositeParameter workflowNoteCompositeParameter);

        /// <summary>
        /// Update note.
        /// </summary>
        /// <param name="workflowMasterIdentifier">Workflow master identifier.</param>
        /// <param name="workflowNoteCompositeParameter">Workflow note composite parameter.</param>
        void UpdateNote(WorkflowMasterIdentifier workflowMasterIdentifier, WorkflowNoteCompositeParameter workflowNoteCompositeParameter);

        /// <summary>
        /// Batch creation of notes.
        /// </summary>
        /// <param name="workflowMasterIdentifier">Workflow master identifier.</param>
        /// <param name="workflowNoteCompositeParameters">List of workflow note composite parameter.</param>
        void BatchCreateNote(WorkflowMasterIdentifier workflowMasterIdentifier, List<WorkflowNoteCompositeParameter> workflowNoteCompositeParameters);

        /// <summary>
        /// Send message request.
        /// </summary>
        /// <param name="workflowDataContext">Workflow data context.</param>
        /// <param name="param">Workflow note composite parameter.</param>
        void SendMessageRequest(IWorkflowDataContext workflowDataContext, WorkflowNoteCompositeParameter param);

        /// <summary>
        /// Cancel workflow.
        /// </summary>
        /// <param name="workflowDataContext">Workflow data context.</param>
        void Cancel(IWorkflowDataContext workflowDataContext);
    }
}
