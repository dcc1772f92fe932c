using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Message.Workflow;

namespace Pharmacy.Presentation.Module.Note.Interface
{
    /// <summary>
    /// IDeleteNoteWorkflowProxy interface being implemented by the DeleteNoteWorkflowProxy.
    /// </summary>
    public interface IDeleteNoteWorkflowProxy : INoteWorkflowProxy
    {
        /// <summary>
        /// Delete note.
        /// </summary>
        /// <param name="workflowMasterIdentifier">Workflow master identifier.</param>
        /// <param name="workflowNoteCompositeParameter">Workflow note composite parameter.</param>
        void DeleteNote(WorkflowMasterIdentifier workflowMasterIdentifier, WorkflowNoteCompositeParameter workflowNoteCompositeParameter);
    }
}
