/*
 * Backs the dialog where per-user overrides for create-user and reset-password access are edited.
 * The constructor loads all user accesses from the controller at once and keeps only active users
 * with Read access to the manage-users page. Each kept user is wrapped in a
 * ManageUsersOverrideAccessItemViewModel. Save sends one SetUserCyvivexAccess call for each
 * changed flag that does not come from a role. It may then cancel the permission-management login
 * for the current tenant, and finally closes. Cancel and the application-inactive event close
 * without saving. CloseAction must be assigned before any of these paths run, because each one
 * invokes it without a null check.
 */
#region using

using System;
using System.Linq;
using System.Windows.Input;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.Workflow.Client.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.PrismEvent;

#endregion

namespace Pharmacy.Presentation.ViewModel
{
    public class ManageUsersOverrideAccessViewModel : CompositeViewModel, IManageUsersOverrideAccessViewModel
    {
        #region override

        /// <summary>
        /// The dialog always reports the Update state, whatever the data.
        /// </summary>
        public override ViewState ViewState
        {
            get { return ViewState.Update; }
        }

        #endregion
        
        #region fields

        private readonly Controller.IUserManagementController _controller;

        #endregion

        #region Properties

        public Microsoft.Practices.Prism.Commands.DelegateCommand SaveCommand { get; }

        public Microsoft.Practices.Prism.Commands.DelegateCommand CancelCommand { get; }

        public ICommand ChangeCreateUserAccessCommand { get; }

        private bool _showUserPermissionManagementLogin;
        /// <summary>
        /// Holds the value passed in at construction and is not changed afterwards in this class.
        /// Save compares it with ShowUserPermissionManagementLoginValue to detect what the user
        /// did.
        /// </summary>
        public bool ShowUserPermissionManagementLogin
        {
            get { return _showUserPermissionManagementLogin; }
            set
            {
                _showUserPermissionManagementLogin = value;
                RaisePropertyChanged(() => ShowUserPermissionManagementLogin);
            }
        }

        private bool _showUserPermissionManagementLoginValue;
        /// <summary>
        /// Starts equal to ShowUserPermissionManagementLogin and is the copy the user can toggle.
        /// </summary>
        public bool ShowUserPermissionManagementLoginValue
        {
            get { return _showUserPermissionManagementLoginValue; }
            set
            {
                _showUserPermissionManagementLoginValue = value;
                RaisePropertyChanged(() => ShowUserPermissionManagementLoginValue);
            }
        }

        private ObservableConcurrentCollection<ManageUsersOverrideAccessItemViewModel> _binding;

        public ObservableConcurrentCollection<ManageUsersOverrideAccessItemViewModel> Binding
        {
            get { return _binding; }
            set
            {
                _binding = value;
                RaisePropertyChanged(() => Binding);
            }
        }

        private ManageUsersOverrideAccessItemViewModel _currentItem;

        public ManageUsersOverrideAccessItemViewModel CurrentItem
        {
            get { return _currentItem; }
            set
            {
                _currentItem = value;
                RaisePropertyChanged(() => CurrentItem);
            }
        }

        #endregion

        #region ctor

        public ManageUsersOverrideAccessViewModel(Controller.IUserManagementController controller, ManageUsersOverrideAccessParameter manageUsersOverrideAccessParameter) : base(typeof(ManageUsersOverrideAccessViewModel).Name)
        {
            _controller = controller;

            SaveCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(SaveCommandExecute);
            CancelCommand = new Microsoft.Practices.Prism.Commands.DelegateCommand(CancelCommandExecute);

            // Loading runs synchronously inside the constructor, so the controller is called as
            // soon as the view model is created.
            LoadData(manageUsersOverrideAccessParameter.ShowUserPermissionManagementLogin);

            // When the application goes inactive, the dialog closes exactly as Cancel would, and
            // pending edits are discarded.
            EventManager.Subscribe<ApplicationInactiveEvent>((e) =>
            {
                CancelCommandExecute();
            });
        }

        #endregion ctor

        #region helper

        private void LoadData(bool showUserPermissionManagementLogin)
        {
            ShowUserPermissionManagementLogin = showUserPermissionManagementLogin;
            ShowUserPermissionManagementLoginValue = showUserPermissionManagementLogin;
            // A user is kept only if their access list is non-null, contains a ManageUsersPage
            // entry at Read level, and they are not deactivated. For example, an active user whose
            // only page access is at a level other than Read is left out.
            Binding = new ObservableConcurrentCollection<ManageUsersOverrideAccessItemViewModel>(_controller.ReadAllUserAccesses().Where(i => i.CyvivexAccesses != null && i.CyvivexAccesses.Any(j=>j.Feature == (short)RoleAccessCyvivex.ManageUsersPage && j.AccessLevel == RoleAccessLevel.Read) && !i.IsDeactivated).Select(i =>
                new ManageUsersOverrideAccessItemViewModel()
                {
                    Binding = i                  
                }));
        }

        #endregion helper       

        #region command implementation

        private void SaveCommandExecute()
        {
            //save user access
            foreach (var item in Binding.Where(i => !i.HasCreateUserAccessFromRole))
            {
                // Rows whose create-user access comes from a role are filtered out by the Where
                // above. For the rest, a call is sent only on change. Going from false to true
                // sends NewValue Read with ResetValue false, and going from true to false sends
                // None with ResetValue true.
                if (item.HasCreateUserAccess != item.PreviousHasCreateUserAccess)
                {
                    _controller.SetUserCyvivexAccess(new SetUserCyvivexAccessDataContract()
                        {
                            UserUid = item.Binding.UniqueId,
                            RoleAccessCyvivex = RoleAccessCyvivex.CreateUser,
                            NewValue = item.HasCreateUserAccess ? RoleAccessLevel.Read : RoleAccessLevel.None,
                            ResetValue = !item.HasCreateUserAccess
                        });
                }
            }

            // Applies the same rule to reset-password access, one call per changed row. A user who
            // changed both flags therefore produces two controller calls.
            foreach (var item in Binding.Where(i => !i.HasResetPasswordAccessFromRole))
            {
                if (item.HasResetPasswordAccess != item.PreviousHasResetPasswordAccess)
                {
                    _controller.SetUserCyvivexAccess(new SetUserCyvivexAccessDataContract()
                        {
                            UserUid = item.Binding.UniqueId,
                            RoleAccessCyvivex = RoleAccessCyvivex.ResetPassword,
                            NewValue = item.HasResetPasswordAccess ? RoleAccessLevel.Read : RoleAccessLevel.None,
                            ResetValue = !item.HasResetPasswordAccess
                        });
                }
            }

            // Fires only on a true-to-false change: the option was shown initially and the user
            // cleared it. Starting false, or leaving it true, sends nothing.
            if (ShowUserPermissionManagementLogin && !ShowUserPermissionManagementLoginValue)
            {
                _controller.CancelShowUserPermissionManagementLogin(ViewModelFactory.UserContextManager.Current.TenantUniqueId);
            }

            // Closes only after all controller calls return. An exception from any call stops the
            // loop here, and the dialog stays open.
            CloseAction.Invoke();
        }

        private void CancelCommandExecute()
        {
            CloseAction.Invoke();
        }

        #endregion command implementation

        #region property implementation

        /// <summary>
        /// Set by whoever hosts the dialog. Both Save and Cancel depend on it.
        /// </summary>
        public Action CloseAction { get; set; }

        #endregion property implementation
    }
}
