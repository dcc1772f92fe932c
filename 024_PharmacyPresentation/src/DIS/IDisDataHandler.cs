using Infrastructure.DataContract;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.DIS;
using System;

namespace Pharmacy.Presentation.DIS
{
    /// <summary>
    /// Handles the drug information system data on the client: patient profile reads and cache
    /// refresh, a cache of patients not found there, credential and certificate events raised by
    /// workflows, and the authentication and preference views. The not-found cache is kept through
    /// three members: AddPatientNotFoundOnDis puts a patient id in, IsPatientNotFoundOnDis checks
    /// for it and RemovePatientNotFoundOnDis takes it out. GetPatientProfile takes a timeout that
    /// defaults to 0, and RefreshPatientProfileCache takes a DisProfileDataType that defaults to
    /// None when no narrower profile section is requested. Both ShowAuthenticationView overloads
    /// here and in the interaction service take a credential context, an accepted callback, an
    /// optional cancel callback and an async flag that defaults to false.
    /// </summary>
    public interface IDisDataHandler
    {
        /// <summary>
        /// Gets the patient profile.
        /// </summary>
        /// <param name="patient">The patient.</param>
        /// <param name="timeout">The timeout.</param>
        /// <returns>A DisProfileDataContract.</returns>
        DisProfileDataContract GetPatientProfile(DataContractBase patient, int timeout = 0);

        /// <summary>
        /// Refreshes the patient profile cache.
        /// </summary>
        /// <param name="patientUniqueId">The patient unique id.</param>
        /// <param name="disProfileDataType">The DisProfileDataType to load</param>
        void RefreshPatientProfileCache(Guid patientUniqueId, DisProfileDataType disProfileDataType = DisProfileDataType.All);

        /// <summary>
        /// Adds a patient to the patient cache of not found patients on dis.
        /// </summary>
        /// <param name="patientUniqueId">The patient unique id.</param>
        void AddPatientNotFoundOnDis(Guid patientUniqueId);

        /// <summary>
        /// Determines whether the specified patient is in the not found patients on dis cache.
        /// </summary>
        /// <param name="patientUniqueId">The patient unique id.</param>
        /// <returns><c>True</c> if the specified patient unique id is not found on dis; otherwise <c>False</c>.</returns>
        bool IsPatientNotFoundOnDis(Guid patientUniqueId);

        /// <summary>
        /// Removes a specified patient from the cache of patients not found on dis.
        /// </summary>
        /// <param name="patientUniqueId">The patient unique id.</param>
        void RemovePatientNotFoundOnDis(Guid patientUniqueId);

        /// <summary>
        /// Encryptions the certificate event.
        /// </summary>
        /// <param name="messageData">The message data.</param>
        /// <param name="requestContext">The request context.</param>
        void EncryptionCertificateEvent(DisCredentialContextDataContract messageData, IWorkflowDataContext requestContext);

        /// <summary>
        /// Authentications the requested event.
        /// </summary>
        /// <param name="e">The initialize request data event arguments.</param>
        void AuthenticationRequestedEvent(InitializeRequestDataEventArgs e);

        /// <summary>
        /// Changes the user password requested event.
        /// </summary>
        /// <param name="credentialRequestEvent">The credential request event.</param>
        void ChangeUserPasswordRequestedEvent(InitializeRequestDataEventArgs credentialRequestEvent);

        /// <summary>
        /// Gets the prescription summary.
        /// </summary>
        /// <param name="patientIdentifier">The patient identifier.</param>
        /// <param name="prescriptionIdentifier">The prescription identifier.</param>
        /// <returns>A DisPrescriptionServiceSummaryDataContract.</returns>
        DisPrescriptionServiceSummaryDataContract GetPrescriptionSummary(DataContractBase patientIdentifier, KeyIdentifier prescriptionIdentifier);

        /// <summary>
        /// Shows the authentication view.
        /// </summary>
        /// <param name="credentialContext">DisCredentialContextParamDataContract</param>
        /// <param name="callback">Callback method to call.</param>
        /// <param name="cancelCallback">Cancel method to call.</param>
        /// <param name="async">Async mode</param>
        void ShowAuthenticationView(DisCredentialContextParamDataContract credentialContext, Action<DisCredential> callback, Action cancelCallback = null, bool async = false);

        /// <summary>
        /// Shows the user preferences.
        /// </summary>
        void ShowUserPreferences();
    }
}
