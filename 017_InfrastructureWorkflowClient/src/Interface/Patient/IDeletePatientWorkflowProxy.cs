using Infrastructure.DataContract.Workflow;

namespace Infrastructure.Workflow.Client.Interface.Patient
{
    /// <summary>
    /// IDeletePatientWorkflowProxy
    /// </summary>
    public interface IDeletePatientWorkflowProxy : IPatientWorkflowProxy
    {
        /// <summary>
        /// Deletes the patient.
        /// </summary>
        /// <param name="workflowMasterIdentifier">The workflow master identifier.</param>
        void DeletePatient(WorkflowMasterIdentifier workflowMasterIdentifier);
    }
}
