using System;
using Infrastructure.DataContract.Workflow;

namespace Infrastructure.Workflow.Client.Interface.Patient
{
    /// <summary>
    /// IMergePatientWorkflowProxy
    /// </summary>
    public interface IMergePatientWorkflowProxy : IPatientWorkflowProxy
    {
        /// <summary>
        /// Merges the patient.
        /// </summary>
        /// <param name="workflowMasterIdentifier">The workflow master identifier.</param>
        /// <param name="patientSourceUniqueId">The patient source unique id.</param>
        /// <param name="patientDestinationUniqueId">The patient destination unique id.</param>
        void MergePatient(WorkflowMasterIdentifier workflowMasterIdentifier, Guid patientSourceUniqueId, Guid patientDestinationUniqueId);
    }
}
