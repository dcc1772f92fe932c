using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.DIS;
using System;

namespace Pharmacy.Presentation.DIS
{
    /// <summary>
    /// Opens the views for the drug information system: authentication, consent, issue management,
    /// user preferences and health professional matching.
    /// </summary>
    public interface IDisInteractionService
    {
        /// <summary>
        /// Shows the authentication view.
        /// </summary>
        /// <param name="credentialContext">DisCredentialContextParamDataContract</param> 
        /// <param name="acceptedCallback">Method to call when validation is accepted</param>
        /// <param name="cancelCallback">Method to call when user cancel</param>
        /// <param name="async">Async mode</param>
        void ShowAuthenticationView(DisCredentialContextParamDataContract credentialContext, Action<DisCredential> acceptedCallback, Action cancelCallback = null, bool async = false);

        /// <summary>
        /// Shows the consent view.
        /// </summary>
        DisConsent ShowConsentView();

        /// <summary>
        /// Shows the issue management view.
        /// </summary>
        /// <param name="workflowInstanceId">The workflow instance id.</param>
        /// <param name="issues">The issues.</param>
        void ShowIssueManagementView(Guid workflowInstanceId, DisIssueManagementListDataContract issues);

        /// <summary>
        /// Shows the user preferences view.
        /// </summary>
        void ShowUserPreferencesView();

        /// <summary>
        /// Read an application user
        /// </summary>
        /// <returns>An ApplicationUserDataContract instance</returns>
        ApplicationUserDataContract ReadApplicationUser();

        /// <summary>
        /// Opens the health professional match view for one notification of the given workflow
        /// instance and calls back once a match succeeds.
        /// </summary>
        void ShowDisMatchSearchHealthProfessionalView(Guid workflowInstanceId, Guid notificationId, Action matchSuccesCallbak);

        /// <summary>
        /// Shows the DIS match search health professional view.
        /// </summary>
        void ShowDisMatchSearchHealthProfessionalView();
    }
}
