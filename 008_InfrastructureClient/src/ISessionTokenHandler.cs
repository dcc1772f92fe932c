/*
 * Declares the session operations a client relies on: starting, renewing and deactivating a
 * session, validating credentials into a new user context, listing sessions and changing their
 * state, and reading user, access, SMS, password-reset and configuration data. Most calls are
 * scoped by an application identifier.
 */
using System;
using System.Collections.Generic;

using Infrastructure.Client.Notification;
using Infrastructure.Common;
using Infrastructure.Common.Security;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.DataContract.Session;

namespace Infrastructure.Client
{
    public interface ISessionTokenHandler
    {
        bool IsOpen { get; }

        FastUserAccess FastUserAccessMode { get; }

        Guid WorkstationId { get; }

        TimeSpan SystemRenewalTreshold { get; }

        void DeactivateSession();

        void InitializeSessionNotification(ISessionNotificationClient sessionNotificationClient);

        void StartSession(Guid applicationId, Guid workstationId);

        void RenewSession(Guid applicationId);

        /// <summary>
        /// The bool tells whether the credentials were accepted; the resulting user context comes
        /// back through the out parameter.
        /// </summary>
        bool Validate(Guid applicationId, UserCredential userCredential, out IUserContext newUserToken);

        /// <summary>
        /// tenantId is optional and defaults to null when omitted.
        /// </summary>
        IList<SessionDataContract> GetList(Guid applicationId, int? tenantId = null);

        /// <summary>
        /// logoutDelay is nullable, so a state change may be sent without a delay.
        /// </summary>
        void UpdateState(Guid applicationId, Guid userUid, SessionState state, TimeSpan? logoutDelay);

        IList<UserCyvivexAccessDataContract> GetUserCyvivexAccess(short feature);

        ApplicationUserDataContract GetApplicationUserByLogin(string login);

        DataContractBase CreateSmsTask(SmsRequestDataContract request);

        ApplicationUserResetPasswordResultDataContract ResetPassword(DataContractBase dataContract);

        bool IsPharmacyLinkB2BNetworkActive();

        /// <summary>
        /// Read configuration
        /// </summary>
        /// <param name="request">ReadConfigurationDataContract</param>
        /// <returns>ConfigurationDataContract</returns>
        ConfigurationDataContract ReadConfiguration(ReadConfigurationDataContract request);
    }
}
