/*
 * Reads and sets user access through the CDM service and turns off the user permission management
 * login for a tenant.
 */
using System;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Search;
using Infrastructure.Proxy;

namespace Pharmacy.Presentation.Controller
{
    public class UserManagementController : IUserManagementController
    {
        protected readonly System.Func<IPharmacyCdmServiceSimpleClient> CdmClient;
        public UserManagementController(
            System.Func<IPharmacyCdmServiceSimpleClient> cdmClient)
        {
            CdmClient = cdmClient;
        }

        #region Method calls

        public ApplicationUserAccessesDataContract[] ReadAllUserAccesses()
        {
            // Sends a request whose RoleAccessCyvivex is set to None rather than leaving the
            // filter unset.
            return CdmClient().ReadAllUserAccesses(new ReadAllUserAccessesDataContract {RoleAccessCyvivex = RoleAccessCyvivex.None});
        }

        public void SetUserCyvivexAccess(SetUserCyvivexAccessDataContract setUserCyvivexAccess)
        {
            CdmClient().SetUserCyvivexAccess(setUserCyvivexAccess);
        }

        public void CancelShowUserPermissionManagementLogin(Guid tenantUniqueId)
        {
            // Reads the current EnableUserPermissionManagementLogin setting to learn whether it is
            // already owned at tenant level.
            var user = CdmClient().ReadConfiguration(new ReadConfigurationDataContract()
            {
                UniqueId = ConfigurationProperty.EnableUserPermissionManagementLogin
            });
            // A tenant-owned setting is updated in place, assigned to the given tenant and set to
            // "False", the string that bool.ToString produces.
            if (user.OwnerCategory == ConfigurationCategory.Tenant)
            {
                user.OwnerCategory = ConfigurationCategory.Tenant;
                user.OwnerUniqueId = tenantUniqueId;
                user.Value = false.ToString();
                CdmClient().UpdateConfiguration(user);
            }
            else
            {
                // Otherwise a new tenant-owned entry is created with a cloned Parameter, so the
                // setting that was read is not written back.
                var configuration = new ConfigurationDataContract
                {
                    OwnerCategory = ConfigurationCategory.Tenant,
                    OwnerUniqueId = tenantUniqueId,
                    Value = false.ToString(),
                    Parameter = (ParameterDataContract) user.Parameter.Clone()
                };
                CdmClient().CreateConfiguration(configuration);
            }
        }
        #endregion
    }
}
