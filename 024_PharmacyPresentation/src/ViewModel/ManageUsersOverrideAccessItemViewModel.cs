/*
 * Acts as the row model for one user in the override-access grid. It wraps an
 * ApplicationUserAccessesDataContract and exposes two editable flags, one for create-user access
 * and one for reset-password access. Setting Binding derives both flags from the user's Read-level
 * Cyvivex accesses. It also copies them into the Previous* properties, so the parent dialog can
 * send only the flags that changed. The FromRole properties say whether an access comes through a
 * role rather than a direct override, and they drive the tooltips.
 */
#region using

using System.Linq;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface;

#endregion

namespace Pharmacy.Presentation.ViewModel
{
    public class ManageUsersOverrideAccessItemViewModel : ContainerViewModel<ApplicationUserAccessesDataContract>, IManageUsersOverrideAccessItemViewModel
    {
        #region fields

        private bool _hasCreateUserAccess;
        private bool _hasResetPasswordAccess;

        #endregion

        #region ctor

        public ManageUsersOverrideAccessItemViewModel() : base(typeof(CompliancePackTemplateManagerGridItemViewModel).Name)
        {
        }

        #endregion

        public override ApplicationUserAccessesDataContract Binding
        {
            get { return base.Binding; }
            set
            {
                Loading = true;
                base.Binding = value;
                // GetRoleAccess returns null when Binding or its CyvivexAccesses is null, so a
                // user with no access list starts with both flags false.
                HasCreateUserAccess = GetRoleAccess(RoleAccessCyvivex.CreateUser) != null;
                HasResetPasswordAccess= GetRoleAccess(RoleAccessCyvivex.ResetPassword) != null;

                // The snapshot is taken after the flags are derived, so Previous equals current
                // right after loading. SaveCommandExecute in the parent compares the two and sends
                // only the flags that differ.
                PreviousHasCreateUserAccess = HasCreateUserAccess;
                PreviousHasResetPasswordAccess = HasResetPasswordAccess;
                Loading = false;
            }
        }

        public bool HasCreateUserAccess
        {
            get { return _hasCreateUserAccess; }
            set
            {
                _hasCreateUserAccess = value;
                RaisePropertyChanged(() => HasCreateUserAccess);
                HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => HasCreateUserAccess));

            }
        }

        /// <summary>
        /// True only when a matching Read access exists and carries a non-empty RoleUniqueId. The
        /// parent skips these rows on save, so the checkbox value is never written for them.
        /// </summary>
        public bool HasCreateUserAccessFromRole
        {
            get
            {
                var roleAccess = GetRoleAccess(RoleAccessCyvivex.CreateUser);
                return roleAccess != null && roleAccess.RoleUniqueId != System.Guid.Empty;
            }
        }

        public bool PreviousHasCreateUserAccess { get; private set; }

        /// <summary>
        /// Null hides the tooltip. Otherwise it shows the shared resource text explaining that the
        /// access comes from a role.
        /// </summary>
        public string HasCreateUserAccessToolTip
        {
            get
            {
                return
                    !HasCreateUserAccessFromRole ? null : Pharmacy.Presentation.ViewModel.Resources.ManageUsersOverrideAccessItemViewModel.HasAccessFromRole;
            }
        }

        public bool HasResetPasswordAccess
        {
            get { return _hasResetPasswordAccess; }
            set
            {
                _hasResetPasswordAccess = value;
                RaisePropertyChanged(() => HasResetPasswordAccess);
                HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => HasResetPasswordAccess));

            }
        }

        public bool HasResetPasswordAccessFromRole
        {
            get
            {
                var roleAccess = GetRoleAccess(RoleAccessCyvivex.ResetPassword);
                return roleAccess != null && roleAccess.RoleUniqueId != System.Guid.Empty;
            }
        }

        public bool PreviousHasResetPasswordAccess { get; private set; }

        public string HasResetPasswordAccessToolTip
        {
            get
            {
                return
                    !HasResetPasswordAccessFromRole ? null : Pharmacy.Presentation.ViewModel.Resources.ManageUsersOverrideAccessItemViewModel.HasAccessFromRole;
            }
        }

        #region helper  

        /// <summary>
        /// Returns the first access whose Feature equals the enum value cast to short and whose
        /// level is exactly Read. Entries with any other level are ignored, and the result is null
        /// when nothing matches.
        /// </summary>
        private RoleAccessDataContract GetRoleAccess(RoleAccessCyvivex roleAccessCyvivex)
        {
            return Binding?.CyvivexAccesses?.FirstOrDefault(ra => ra.Feature == (short)roleAccessCyvivex && ra.AccessLevel == RoleAccessLevel.Read);
        } 

        #endregion
    }
}
