using System;
using Infrastructure.DataContract.Workflow.Enums;
using Pharmacy.DataContract.Message.Workflow;

namespace Infrastructure.Workflow.Client.Interface.Patient
{
    /// <summary>
    /// ICreatePatientWorkflowProxy
    /// </summary>
    public interface ICreatePatientWorkflowProxy : IPatientWorkflowProxy
    {        
        /// <summary>
        /// Creates the specified workflow patient composite data contract.
        /// </summary>
        /// <param name="workflowPatientCompositeDataContract">The workflow patient composite data contract.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="instanceId">The workflow instance id</param>
        void Create(WorkflowPatientCompositeDataContract workflowPatientCompositeDataContract = null, Action<IWorkflowDataContext> callback = null, Guid? instanceId = null);

        /// <summary>
        /// Copies the patient.
        /// </summary>
        /// <param name="patientUniqueId">The patient unique id.</param>
        /// <param name="instanceId">The workflow instance id</param>
        void CopyPatient(Guid patientUniqueId, Guid? instanceId = null);

        /// <summary>
        /// Creates patient from source object
        /// </summary>
        /// <param name="sourceType">Type of the source object.</param>
        /// <param name="sourceUniqueId">The source unique Id.</param>
        /// <param name="instanceId">The instance id of the workflow.</param>
        /// <param name="patientLinkGuid">The new patient link GUID of the patient created from the source object.</param>
        /// <param name="workflowPatientCompositeDataContract">The workflow patient composite data contract.</param>
        void CreatePatientFromSource(CreatePatientSourceType sourceType, Guid sourceUniqueId, Guid instanceId, Guid? patientLinkGuid, WorkflowPatientCompositeDataContract workflowPatientCompositeDataContract = null);
    }
}
