/*
 * Serves as a shared base for view models that create users or reset passwords. The user context
 * manager, logger and controller are created lazily from injected factories on first use.
 * ValidRoles reads the signed-in user through the controller and maps that user's role to the list
 * of roles they may assign. AuthorizedUsers loads, and then keeps, the users who hold the derived
 * class's feature, but only when the current user lacks that feature and the view was opened from
 * the shell. Each derived class names its feature through RoleAccessCyvivex, which feeds both
 * HasCurrentUserRoleAccess and the ReadUsersWithAccess request.
 */
using System;
using System.Linq;
using Infrastructure.Client.Security;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Enum;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Controller.Interfaces;
using Pharmacy.Presentation.Helpers;

namespace Pharmacy.Presentation.ViewModel
{
    public abstract class CreateUserResetPasswordBaseViewModel: CompositeViewModel
    {
        /// <summary>
        /// Each dependency is wrapped in Lazy so its factory runs only when the matching protected
        /// property is first read.
        /// </summary>
        private readonly Lazy<IUserContextManager> _userContextManagerFactory;
        private readonly Lazy<IApplicationLogger> _applicationLogger;
        private readonly Lazy<ICreateUserResetPasswordBaseViewModelController> _createUserResetPasswordBaseViewModelController;

        /// <summary>
        /// Allows each derived class to hold the feature within which.
        /// </summary>
        protected abstract RoleAccessCyvivex RoleAccessCyvivex { get; }

        protected CreateUserResetPasswordBaseViewModel(
            Func<IUserContextManager> userContextManagerFactory,
            Func<IApplicationLogger> applicationLogger,
            Func<ICreateUserResetPasswordBaseViewModelController> createUserResetPasswordBaseViewModelControllerFunc)
        {
            _userContextManagerFactory = new Lazy<IUserContextManager>(userContextManagerFactory);
            _applicationLogger = new Lazy<IApplicationLogger>(applicationLogger);
            _createUserResetPasswordBaseViewModelController = new Lazy<ICreateUserResetPasswordBaseViewModelController>(createUserResetPasswordBaseViewModelControllerFunc);
        }

        /// <summary>
        /// Returns an empty list when there is no current context or the user cannot be read;
        /// otherwise the user's role decides the list, checked in tiers from broadest to narrowest.
        /// </summary>
        protected System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<Guid, string>> ValidRoles()
        {
            if (UserContextManager.Current == null)
                return new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<Guid, string>>();
            var currentUser = CreateUserResetPasswordBaseViewModelController.ReadApplicationUser(UserContextManager.Current.UserUid, false);
            if (currentUser == null)
                return new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<Guid, string>>();
            // The three administrator-level roles may assign all five standard roles, in the order
            // listed.
            if (currentUser.RoleUniqueId == RolesUniqueIds.PharmacistAdministrator ||
                currentUser.RoleUniqueId == RolesUniqueIds.SyrafenSystemAdministrator ||
                currentUser.RoleUniqueId == RolesUniqueIds.SyrafenSuperUser)
                return new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<Guid, string>>
                {
                    new System.Collections.Generic.KeyValuePair<Guid, string>(RolesUniqueIds.PharmacistAdministrator, Presentation.ViewModel.Resources.CreateUserResetPasswordBaseViewModel.PharmacistAdministrator),
                    new System.Collections.Generic.KeyValuePair<Guid, string>(RolesUniqueIds.StaffPharmacist, Presentation.ViewModel.Resources.CreateUserResetPasswordBaseViewModel.StaffPharmacist),
                    new System.Collections.Generic.KeyValuePair<Guid, string>(RolesUniqueIds.TechnicianAdministrator, Presentation.ViewModel.Resources.CreateUserResetPasswordBaseViewModel.TechnicianAdministrator),
                    new System.Collections.Generic.KeyValuePair<Guid, string>(RolesUniqueIds.StaffTechnician, Presentation.ViewModel.Resources.CreateUserResetPasswordBaseViewModel.StaffTechnician),
                    new System.Collections.Generic.KeyValuePair<Guid, string>(RolesUniqueIds.Clinician, Presentation.ViewModel.Resources.CreateUserResetPasswordBaseViewModel.Clinician)
                };
            // These two roles get a narrower list: StaffPharmacist, StaffTechnician and Clinician.
            if (currentUser.RoleUniqueId == RolesUniqueIds.StaffPharmacist ||
                currentUser.RoleUniqueId == RolesUniqueIds.TechnicianAdministrator)
                return new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<Guid, string>>
                {
                    new System.Collections.Generic.KeyValuePair<Guid, string>(RolesUniqueIds.StaffPharmacist, Presentation.ViewModel.Resources.CreateUserResetPasswordBaseViewModel.StaffPharmacist),
                    new System.Collections.Generic.KeyValuePair<Guid, string>(RolesUniqueIds.StaffTechnician, Presentation.ViewModel.Resources.CreateUserResetPasswordBaseViewModel.StaffTechnician),
                    new System.Collections.Generic.KeyValuePair<Guid, string>(RolesUniqueIds.Clinician, Presentation.ViewModel.Resources.CreateUserResetPasswordBaseViewModel.Clinician)
                };
            // StaffTechnician and Clinician may assign only their own role; for example, a
            // Clinician gets a one-item list holding Clinician.
            if (currentUser.RoleUniqueId == RolesUniqueIds.StaffTechnician)
                return new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<Guid, string>>
                {
                    new System.Collections.Generic.KeyValuePair<Guid, string>(RolesUniqueIds.StaffTechnician, Presentation.ViewModel.Resources.CreateUserResetPasswordBaseViewModel.StaffTechnician)
                };
            if (currentUser.RoleUniqueId == RolesUniqueIds.Clinician)
                return new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<Guid, string>>
                {
                    new System.Collections.Generic.KeyValuePair<Guid, string>(RolesUniqueIds.Clinician, Presentation.ViewModel.Resources.CreateUserResetPasswordBaseViewModel.Clinician)
                };
            // A role outside RolesUniqueIds.AllRoles that has a non-empty name gets only itself,
            // labelled with its stored name instead of a resource string; the null checks keep
            // RoleUniqueId.Value and Role.Name.Current from failing.
            if (currentUser.RoleUniqueId != null && currentUser.Role != null && currentUser.Role.Name != null && !string.IsNullOrEmpty(currentUser.Role.Name.Current) &&
                !RolesUniqueIds.AllRoles.ToList().Contains(currentUser.RoleUniqueId.Value))
            {
                return new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<Guid, string>>
                {
                    new System.Collections.Generic.KeyValuePair<Guid, string>(currentUser.RoleUniqueId.Value, currentUser.Role.Name.Current)
                };
            }
            // Any other case yields an empty list, such as a known role not matched above or a
            // custom role with no name.
            return new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<Guid, string>>();
        }

        /// <summary>
        /// AuthorizedUsers loads only while this is true, so set it before that property is read if
        /// the list is wanted.
        /// </summary>
        public bool IsFromShell { get; set; }

        /// <summary>
        /// Yes, if current user have the access to allow to do something within the feature within which the view model is derived from
        /// </summary>
        public bool HasCurrentUserRoleAccess
        {
            // Checked against the feature that the derived class returns from RoleAccessCyvivex.
            get { return ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessCyvivex);}
        }

        /// <summary>
        /// Stays null until the conditions in AuthorizedUsers are met; after that, the loaded list
        /// is kept for later reads.
        /// </summary>
        private ObservableConcurrentCollection<ApplicationUserDataContract> _authorizedUsers;
        public ObservableConcurrentCollection<ApplicationUserDataContract> AuthorizedUsers
        {
            get
            {
                // Loads only once and only when all three conditions hold; until then the getter
                // returns null, and it returns the cached list afterwards.
                if (_authorizedUsers == null && !HasCurrentUserRoleAccess && IsFromShell)
                {
                    // The request asks for the Cyvivex users in the active user's tenant who hold
                    // the feature this derived class names.
                    var readUsersWithAccess = new ReadUsersWithAccessDataContract
                    {
                        Application = RoleAccessApplication.Cyvivex,
                        TenantId = (int)ViewModelFactory.ApplicationContext.ActiveUser.TenantId,
                        Feature = (short)RoleAccessCyvivex
                    };

                    // Sorted by first name, then by last name, before being wrapped in the
                    // observable collection.
                    _authorizedUsers = new ObservableConcurrentCollection<ApplicationUserDataContract>(CreateUserResetPasswordBaseViewModelController.ReadUsersWithAccess(readUsersWithAccess).OrderBy(u => u.FirstName).ThenBy(u => u.LastName));
                }
                return _authorizedUsers;
            }
        }

        protected IUserContextManager UserContextManager { get { return _userContextManagerFactory.Value; } }
        protected IApplicationLogger ApplicationLogger { get { return _applicationLogger.Value; } }
        protected ICreateUserResetPasswordBaseViewModelController CreateUserResetPasswordBaseViewModelController { get { return _createUserResetPasswordBaseViewModelController.Value; } }
    }
}
