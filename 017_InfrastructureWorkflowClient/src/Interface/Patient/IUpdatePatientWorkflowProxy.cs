using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Workflow;
using System;

namespace Infrastructure.Workflow.Client.Interface.Patient
{
    /// <summary>
    /// Contract for patient update workflows, either through initialization parameters or by
    /// passing the patient contract directly.
    /// </summary>
    public interface IUpdatePatientWorkflowProxy : IPatientWorkflowProxy
    {
        /// <summary>
        /// Update patient identification.
        /// </summary>
        /// <param name="workflowMasterIdentifier">The workflow master identification.</param>
        /// <param name="patientInitializationParameters">The patient initialization parameters.</param>
        void UpdatePatient(WorkflowMasterIdentifier workflowMasterIdentifier,
            PatientInitializationParameters patientInitializationParameters = null, Action<IWorkflowDataContext> callback = null);

        /// <summary>
        /// Updates the directly patient.
        /// </summary>
        /// <param name="workflowMasterIdentifier">The workflow master identifier.</param>
        /// <param name="patientToUpdate">The patient to update.</param>
        /// <param name="patientAdditionalParameters">The patient additional parameters.</param>
        void UpdateDirectPatient(WorkflowMasterIdentifier workflowMasterIdentifier, PatientDataContract patientToUpdate
            , PatientAdditionalParametersDataContract patientAdditionalParameters);
    }
}
