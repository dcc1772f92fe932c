using Infrastructure.DataContract.CDM;
using System;

namespace Pharmacy.Presentation.Controller
{
    /// <summary>
    /// User management controller interface.
    /// </summary>
    public interface IUserManagementController
    {
        /// <summary>
        /// Reads all user accesses.
        /// </summary>
        /// <returns>An enumaration of ApplicationUserAccessDataContract.</returns>
        ApplicationUserAccessesDataContract[] ReadAllUserAccesses();

        /// <summary>
        /// Sets the user cyvivex acces.
        /// </summary>
        /// <param name="setUserCyvivexAccess">A SetUserCyvivexAccessDataContract.</param>
        void SetUserCyvivexAccess(SetUserCyvivexAccessDataContract setUserCyvivexAccess);

        /// <summary>
        /// Cancels the show user permission management login.
        /// </summary>
        /// <param name="tenantUniqueId">The tenant unique id.</param>
        void CancelShowUserPermissionManagementLogin(Guid tenantUniqueId);
    }
}
