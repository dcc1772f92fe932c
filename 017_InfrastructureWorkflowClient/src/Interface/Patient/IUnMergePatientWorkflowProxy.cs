using System;
using Infrastructure.DataContract.Workflow;

namespace Infrastructure.Workflow.Client.Interface.Patient
{
    /// <summary>
    /// IUnMergePatientWorkflowProxy
    /// </summary>
    public interface IUnMergePatientWorkflowProxy : IPatientWorkflowProxy
    {
        /// <summary>
        /// Un-merges the patient.
        /// </summary>
        /// <param name="workflowMasterIdentifier">The workflow master identifier.</param>
        /// <param name="patientToUnMerge">The patient to un-merge.</param>
        void UnMergePatient(WorkflowMasterIdentifier workflowMasterIdentifier,  Guid patientToUnMerge);
    }
}
