using Pharmacy.DataContract.Patient;

namespace Infrastructure.Workflow.Client.Interface.Patient
{
    /// <summary>
    /// ICarePlanNoteWorkflowProxy
    /// </summary>
    public interface ICarePlanNoteWorkflowProxy : IWorkflowEntityProxyBase
    {      
        /// <summary>
        /// Determines whether this instance can save patient.
        /// </summary>
        /// <param name="workflowDataContext">The workflow data context.</param>
        /// <returns>
        ///     <c>true</c> if this instance can save patient; otherwise, <c>false</c>.
        /// </returns>
        bool CanSaveCarePlanNote(IWorkflowDataContext workflowDataContext);

        /// <summary>
        /// Determines whether this instance can cancel care plan note.
        /// </summary>
        /// <param name="workflowDataContext">The workflow data context.</param>
        /// <returns>
        ///     <c>true</c> if this instance can cancel care plan note; otherwise, <c>false</c>.
        /// </returns>
        bool CanCancelCarePlanNote(IWorkflowDataContext workflowDataContext);

        /// <summary>
        /// Saves the care plan note.
        /// </summary>
        /// <param name="workflowDataContext">The workflow data context.</param>
        void SaveCarePlanNote(IWorkflowDataContext workflowDataContext);

        /// <summary>
        /// Cancels the care plan note.
        /// </summary>
        /// <param name="workflowDataContext">The workflow data context.</param>
        void CancelCarePlanNote(IWorkflowDataContext workflowDataContext);    

        /// <summary>
        /// Gets the care plan note data contract request.
        /// </summary>
        /// <returns></returns>
        string GetCarePlanNoteDataContractRequest();
    }
}
