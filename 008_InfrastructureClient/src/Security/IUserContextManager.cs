using System;
using System.Collections.Generic;

using Infrastructure.Common.Event;
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Session;

namespace Infrastructure.Client.Security
{
    /// <summary>
    /// Manages the current and all logged-on user contexts, the session lifecycle and role checks.
    /// </summary>
    public interface IUserContextManager : IServiceCredentialProvider
    {
        /// <summary>
        /// Raised when the session state has to change.
        /// </summary>
        IMultiThreadEvent<SessionState> OnSessionMustChangeEvent { get; }
        IMultiThreadEvent<LoginState> OnCriticalLogonEvent { get; }

        IUserContext Current { get; }

        IList<IUserContext> All { get; }

        FastUserAccess FastAccessMode { get; }

        bool IsLockModeActive { get; }

        void StartSession();

        /// <summary>
        /// Returns whether the session was locked.
        /// </summary>
        bool LockSession(LockContext lockContext);

        void CloseSession(bool isUserActive);

        /// <summary>
        /// Logout session with the option to display logon form
        /// </summary>
        /// <param name="requestLogon">indicator in case we want the log on screen to be displayed</param>
        /// <returns>indicator if the session has logged out</returns>
        bool LogoutSession(bool requestLogon = true);

        bool IsActiveLoginUser(Guid userUniqueId);

        /// <summary>
        /// Default values may fill in the logon form.
        /// </summary>
        bool LogonUser(string defaultUserName = null, string defaultPassword = null);

        void LogoffUser();
        
        void RenewSystemSession();

        /// <summary>
        /// Null when no inactivity delay applies to the lock context.
        /// </summary>
        TimeSpan? GetLogoutInactivityDelay(LockContext lockContext);

        void ChangePassword();

        DisCredential UserDisCredential { get; set; }

        RoleAccessDataContract[] CurrentUserRoleAccesses { get; }

        /// <summary>
        /// Each overload checks the current user's roles in one area.
        /// </summary>
        bool HasCurrentUserRoleAccess(RoleAccessAdminTools role);

        bool HasCurrentUserRoleAccess(RoleAccessMobile role);

        bool HasCurrentUserRoleAccess(RoleAccessCyvivex role);

        bool HasCurrentUserRoleAccess(RoleAccessSignoff role);

        bool HasCurrentUserRoleAccess(RoleAccessReport role);

        bool HasPharmacistRole();

        bool IsLogonModeCreateUserOrResetPassword { get; }

        /// <summary>
        /// The help site and the central data manager addresses, read before any user is logged on.
        /// </summary>
        string CyvivexHelpUrl { get; }

        string CyvivexCDMUrl { get; }
    }
}
