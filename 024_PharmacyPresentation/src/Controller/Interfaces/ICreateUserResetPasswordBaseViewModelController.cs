using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Controller.Interfaces
{
    /// <summary>
    /// Interface for handling and controlling CreateUserResetPasswordBaseViewModel
    /// INTERFACE
    /// </summary>
    public interface ICreateUserResetPasswordBaseViewModelController
    {
        /// <summary>
        /// Read an application user
        /// </summary>
        /// <param name="userUid">User uniqueid of the user to read</param>
        /// <param name="readTermsAndConditions">If true, will read Terms and Conditions info</param>
        /// <returns>ApplicationUserDataContract of the user read</returns>
        ApplicationUserDataContract ReadApplicationUser(Guid userUid, bool readTermsAndConditions = false);

        /// <summary>
        /// Read the application configurations
        /// </summary>
        /// <param name="readConfigurationsDataContract">Configurations to be read</param>
        /// <returns>ConfigurationsDataContract of configurations read</returns>
        ConfigurationsDataContract ReadConfigurations(ReadConfigurationsDataContract readConfigurationsDataContract);

        /// <summary>
        /// Create Application User
        /// </summary>
        /// <param name="applicationUser">ApplicationUserDataContract of the user to be updated</param>
        /// <returns>ApplicationUserResultDataContract including the results of user creation</returns>
        ApplicationUserCreationResultDataContract CreateApplicationUser(ApplicationUserDataContract applicationUser);

        /// <summary>
        /// Read all domain
        /// </summary>
        /// <returns>The list of all domains</returns>
        DomainDataContract[] ReadAllDomains();

        /// <summary>
        /// Read all user access
        /// </summary>
        /// <param name="roleAccessCyvivex">Cyvivex level</param>
        /// <returns>The list of all user accesses</returns>
        ApplicationUserAccessesDataContract[] ReadAllUserAccesses(RoleAccessCyvivex roleAccessCyvivex);

        /// <summary>
        /// Reset Application User Password
        /// </summary>
        /// <param name="uniqueId">The UniqueId of user to reset password</param>
        /// <returns>ApplicationUserResetPasswordResultDataContract The ResetPassword object containing a temporary password to login user</returns>
        ApplicationUserResetPasswordResultDataContract ResetPasswordApplicationUser(Guid uniqueId);

        /// <summary>
        /// Update Application User
        /// </summary>
        /// <param name="applicationUser">ApplicationUserDataContract of the user to be updated</param>
        /// <returns>Unique id of the updated user</returns>
        Guid UpdateApplicationUser(ApplicationUserDataContract applicationUser);

        /// <summary>
        /// Subscribe to client notification
        /// </summary>
        /// <param name="request">Sms request</param>
        Guid SubscribeSMS(SmsRequestDataContract request);

        /// <summary>
        /// Read users with access
        /// </summary>
        /// <param name="request">The request</param>
        /// <returns>The list of users</returns>
        IEnumerable<ApplicationUserDataContract> ReadUsersWithAccess(ReadUsersWithAccessDataContract request);
    }
}
