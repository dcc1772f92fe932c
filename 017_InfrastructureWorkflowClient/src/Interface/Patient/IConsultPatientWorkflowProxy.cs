using System;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Workflow.Client.Interface.Patient
{
    /// <summary>
    /// IConsultPatientWorkflowProxy
    /// </summary>
    public interface IConsultPatientWorkflowProxy : IWorkflowEntityProxyBase
    {       
        /// <summary>
        /// Consults the patient.
        /// </summary>
        /// <param name="patientUniqueId">The patient unique id.</param>
        /// <param name="instantiatedFromAddPatient">The instantiated from add patient.</param>
        /// <param name="isPatientNotFoundOnDis">if set to <c>true</c> [is patient not found on dis].</param>
        /// <param name="transferFromOtherPharmacy">if set to <c>true</c> [transfer from other pharmacy].</param>
        /// <param name="isSpyingMode">if set to <c>true</c> [is spying mode].</param>
        /// <returns>
        /// Return if consult was triggered
        /// </returns>
        IWorkflowDataContext ConsultPatient(Guid patientUniqueId, bool instantiatedFromAddPatient = false, bool isPatientNotFoundOnDis = false, TransferFromOtherPharmacyDataContract transferFromOtherPharmacy = null, bool isSpyingMode = false);

        /// <summary>
        /// Consults the patient.
        /// </summary>
        /// <param name="patientUniqueId">The patient unique id.</param>
        /// <param name="patientSearchResult">The patient search result.</param>
        /// <param name="callback">The callback.</param>
        /// <param name="instantiatedFromAddPatient">The instantiated from add patient.</param>
        /// <param name="isPatientNotFoundOnDis">if set to <c>true</c> [is patient not found on dis].</param>
        /// <param name="transferFromOtherPharmacy">if set to <c>true</c> [transfer from other pharmacy].</param>
        /// <param name="exceptionCallback">The exception callback.</param>
        /// <param name="isSpyingMode">if set to <c>true</c> [is spying mode].</param>
        /// <param name="consultPatientAdditionalParameters">The additional parameters that need to be passed to consult</param>
        /// <returns></returns>
        IWorkflowDataContext ConsultPatientAsync(Guid patientUniqueId, PatientDataContract patientSearchResult, Action<IWorkflowDataContext> callback, bool instantiatedFromAddPatient = false, bool isPatientNotFoundOnDis = false, TransferFromOtherPharmacyDataContract transferFromOtherPharmacy = null, Action<Exception, IWorkflowDataContext> exceptionCallback = null, bool isSpyingMode = false, ConsultPatientAdditionalParametersDataContract consultPatientAdditionalParameters = null);

        /// <summary>
        /// Subscribes to request.
        /// </summary>
        void SubscribeToRequest(IWorkflowDataContext workflowDataContext);

        /// <summary>
        /// Unsubscribes to request.
        /// </summary>
        void UnsubscribeToRequest(IWorkflowDataContext workflowDataContext);

        /// <summary>
        /// Cancels the create.
        /// </summary>
        /// <param name="instanceId">The instance identifier.</param>
        void CancelConsultPatient(Guid instanceId);
    }
}
