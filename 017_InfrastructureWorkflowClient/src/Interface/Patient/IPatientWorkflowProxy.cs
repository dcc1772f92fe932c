using Pharmacy.DataContract.Patient;

namespace Infrastructure.Workflow.Client.Interface.Patient
{
    /// <summary>
    /// IPatientWorkflowProxy
    /// </summary>
    public interface IPatientWorkflowProxy : IWorkflowEntityProxyBase
    {                                  
        /// <summary>
        /// Determines whether this instance can save patient.
        /// </summary>
        /// <param name="workflowDataContext"> The workflow data context.</param>
        /// <returns>
        ///     <c>true</c> if this instance can save patient; otherwise, <c>false</c>.
        /// </returns>
        bool CanSavePatient(IWorkflowDataContext workflowDataContext);

        /// <summary>
        /// Determines whether this instance can cancel save patient.
        /// </summary>
        /// <param name="workflowDataContext"> The workflow data context.</param>
        /// <returns>
        ///     <c>true</c> if this instance can save patient; otherwise, <c>false</c>.
        /// </returns>
        bool CanCancelPatient(IWorkflowDataContext workflowDataContext);

        /// <summary>
        /// Saves the patient.
        /// </summary>
        /// <param name="workflowDataContext"> The workflow data context.</param>
        void SavePatient(IWorkflowDataContext workflowDataContext);

        /// <summary>
        /// Cancels the save patient.
        /// </summary>
        /// <param name="workflowDataContext"> The workflow data context.</param>
        void CancelSavePatient(IWorkflowDataContext workflowDataContext);   

        /// <summary>
        /// Gets the patient data contract request.
        /// </summary>
        /// <returns></returns>
        string GetPatientDataContractRequest();
    }
}
