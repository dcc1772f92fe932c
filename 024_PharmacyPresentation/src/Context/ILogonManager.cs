using Infrastructure.Common.Event;
using Infrastructure.Common.Security;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Session;
using System.Collections.Generic;
using System.Security.Authentication;
using System.ServiceModel;
using System.Web;

namespace Pharmacy.Presentation.Context
{
    /// <summary>
    /// Drives the logon, session, password and supervisor dialogs. It also records the first logon
    /// error.
    /// </summary>
    public interface ILogonManager
    {
        /// <summary>
        /// Raised with the current list of active sessions.
        /// </summary>
        IMultiThreadEvent<List<SessionDataContract>> ActiveSessionListEvent { get; }

        /// <summary>
        /// Raised when a session's user credentials must be validated.
        /// </summary>
        IMultiThreadEvent<ValidateUserCredential> ValidateSessionEvent { get; }

        /// <summary>
        /// Hides the main window.
        /// </summary>
        bool HideMainWindow();

        /// <summary>
        /// Refresh the ActiveSessionList
        /// </summary>
        /// <returns></returns>
        List<SessionDataContract> RefreshActiveSessionList();

        /// <summary>
        /// Shows the logon window and returns the entered credentials. With no arguments it opens
        /// as a first logon, not in lock mode, without two-factor or disclaimer steps.
        /// </summary>
        UserCredential ShowLogonWindow(
             bool isInLockMode = false,
             bool isFirstLogon = true,
             bool userMustProvideTwoFactorAuthCode = false,
             bool userMustAcceptTermsAndConditionsDisclaimer = false,
             string password = null);

        /// <summary>
        /// Asks the user to pick a supervising pharmacist from pharmacistList. A PIN is asked for
        /// only when pharmacistSupervisorPinRequired is true.
        /// </summary>
        LogonResponseDataContract ShowPharmacistSupervisorRequestWindow(UserCredential userCredential, List<ApplicationUserDataContract> pharmacistList, bool pharmacistSupervisorPinRequired);

        /// <summary>
        /// Shows the change password window with the current password already supplied.
        /// </summary>
        UserCredential ShowChangePwdWindow(string username, string password);

        /// <summary>
        /// Shows the change password window when only the user name is known.
        /// </summary>
        UserCredential ShowChangePwdWindow(string username);

        /// <summary>  
        /// Set the error attributes and display an error message to the user if it's the first error
        /// </summary>
        /// <param name="messageErrorType">The error type according to message type</param>
        /// <param name="messageError">
        /// The message to show to the user if messageErrorType is MessageBox<br />
        ///                               Title and message are used from messageError if messageErrorType is Window or MessageBox and Assembly is null
        /// </param>
        /// <param name="errorCode">The error code to show</param>
        void SetLastMessageError(Infrastructure.Common.Enums.MessageType messageErrorType, StringDataContract messageError, eErrorCodes errorCode);

        /// <summary>
        /// Check to see if there is an error
        /// </summary>
        bool IsInError();

        /// <summary>
        /// Returns the fault recorded through SetLastMessageError.
        /// </summary>
        FaultException GetErrorException();

        /// <summary>
        /// User context manager used by the logon process.
        /// </summary>
        UserContextManager UserContextManager { get; set; }

        /// <summary>
        /// Attempts to show create user window.
        /// </summary>
        /// <returns></returns>
        bool TryShowCreateUserWindow();

        /// <summary>
        /// Attempts to show reset password window.
        /// </summary>
        /// <returns></returns>
        bool TryShowResetPasswordWindow();

        /// <summary>
        /// True when logon runs in create-user mode.
        /// </summary>
        bool IsLogonModeCreateUser { get; }
        /// <summary>
        /// True when logon runs in reset-password mode.
        /// </summary>
        bool IsLogonModeResetPassword { get; }
    }
}
