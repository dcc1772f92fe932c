/*
 * Drives the reset-password dialog. It lists eligible users and enables the reset only when a user
 * is selected and the disclaimer is ticked. A successful reset stores the temporary password
 * returned by the controller and switches to the temporary-password window. A validation fault
 * shows its first message, and any other failure is logged and shown as a generic error. Cancel
 * and Ok close the dialog: outside the shell they log off the current user, and inside the shell
 * they invoke CloseAction. The application-inactive event routes to Cancel. IsMainFormVisible
 * combines the window state with the base class's role-access check.
 */
#region using

using System;
using System.Collections.Concurrent;
using System.Linq;
using System.ServiceModel;
using System.Windows.Input;
using Infrastructure.Client.Security;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Interface;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Controller.Interfaces;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Resources;

#endregion

namespace Pharmacy.Presentation.ViewModel
{
    public class ResetPasswordViewModel : CreateUserResetPasswordBaseViewModel
    {
        #region fields

        private ObservableConcurrentCollection<ApplicationUserDataContract> _applicationUsers;
        private ApplicationUserDataContract _selectedApplicationUser;
        private bool _isDisclaimerChecked;

        private bool _isOpen;
        private string _errorMessage;

        private string temporaryPasswordMessage;
        private string _temporaryPassword;
        private bool _showTemporaryPassword;
        private bool _showTemporaryPasswordWindow;

        #endregion

        #region Constructor

        public ResetPasswordViewModel(Func<IUserContextManager> userContextManagerFactory,
            Func<IApplicationLogger> applicationLogger,
            Func<ICreateUserResetPasswordBaseViewModelController> createUserResetPasswordBaseViewModelControllerFunc) : base(userContextManagerFactory, applicationLogger, createUserResetPasswordBaseViewModelControllerFunc)
        {
            // The reset command's can-execute predicate is re-queried whenever
            // SelectedApplicationUser or IsDisclaimerChecked changes, because both setters raise
            // CanExecuteChanged.
            _resetPasswordCommand = new DelegateCommand(ResetPasswordExecute, ResetPasswordCanExecute);
            _cancelCommand = new DelegateCommand(CancelExecute);
            _okCommand = new DelegateCommand(OkExecute);

            // CancelExecute returns early when IsOpen is false, so an inactive event while the
            // dialog is closed does nothing.
            EventManager.Subscribe<ApplicationInactiveEvent>((e) =>
            {
                CancelExecute();
            });
        }

        #endregion ctor

        #region Properties

        public ObservableConcurrentCollection<ApplicationUserDataContract> ApplicationUsers
        {
            get
            {
                // The list is built on first read and then cached. Nothing in this class resets
                // the field, so later reads return the same users.
                if (_applicationUsers == null)
                {
                    // A user is listed only if their RoleUniqueId is present and appears among the
                    // keys of ValidRoles. They must also have Read access to ManageUsersPage and
                    // not be deactivated. A user without a role id is always excluded.
                    var _validRoles = ValidRoles();
                    _applicationUsers = new ObservableConcurrentCollection<ApplicationUserDataContract>(
                        CreateUserResetPasswordBaseViewModelController.ReadAllUserAccesses(RoleAccessCyvivex.ManageUsersPage)
                            .Where(i =>
                            i.RoleUniqueId.HasValue &&
                            _validRoles.Select(r=>r.Key).Contains(i.RoleUniqueId.Value) &&
                            i.CyvivexAccesses != null &&
                            i.CyvivexAccesses.Any(j=>j.Feature == (short)RoleAccessCyvivex.ManageUsersPage && j.AccessLevel == RoleAccessLevel.Read) &&
                            !i.IsDeactivated));
                }
                return _applicationUsers;
            }
        }


        public ApplicationUserDataContract SelectedApplicationUser
        {
            get
            {
                return _selectedApplicationUser;
            }
            set
            {
                _selectedApplicationUser = value;
                RaisePropertyChanged(() => SelectedApplicationUser);
                // Clearing the selection, as Clear does, disables the reset command immediately.
                _resetPasswordCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsDisclaimerChecked
        {
            get { return _isDisclaimerChecked; }
            set
            {
                _isDisclaimerChecked = value;
                RaisePropertyChanged(() => IsDisclaimerChecked);
                _resetPasswordCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsOpen
        {
            get { return _isOpen; }
            set
            {
                _isOpen = value;
                RaisePropertyChanged(() => IsOpen);
            }
        }

        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                _errorMessage = value;
                RaisePropertyChanged(() => ErrorMessage);
            }
        }

        public string TemporaryPasswordMessage
        {
            get { return temporaryPasswordMessage; }
            set
            {
                temporaryPasswordMessage = value;
                RaisePropertyChanged(() => TemporaryPasswordMessage);
            }
        }

        public string TemporaryPassword
        {
            get { return _temporaryPassword; }
            set
            {
                _temporaryPassword = value;
                RaisePropertyChanged(() => TemporaryPassword);
            }
        }

        public bool ShowTemporaryPassword {
            get { return _showTemporaryPassword; }
            set
            {
                _showTemporaryPassword = value;
                RaisePropertyChanged(() => ShowTemporaryPassword);
            }
        }

        public bool ShowTemporaryPasswordWindow
        {
            get { return _showTemporaryPasswordWindow; }
            set
            {
                _showTemporaryPasswordWindow = value;
                RaisePropertyChanged(() => ShowTemporaryPasswordWindow);
                // IsMainFormVisible is computed from this flag, so both notifications are needed
                // to keep the main form and the password window in step.
                RaisePropertyChanged(() => IsMainFormVisible);
            }
        }

        #endregion

        /// <summary>
        /// Resets the error text, hides the password window and drops the selection.
        /// IsDisclaimerChecked and TemporaryPassword keep their values.
        /// </summary>
        public void Clear()
        {
            ErrorMessage = string.Empty;
            ShowTemporaryPasswordWindow = false;
            SelectedApplicationUser = null;
        }

        #region Reset Password Command

        private readonly DelegateCommand _resetPasswordCommand;
        public ICommand ResetPasswordCommand
        {
            get { return _resetPasswordCommand; }
        }

        private bool ResetPasswordCanExecute()
        {
            // Both conditions are required. Selecting a user without ticking the disclaimer leaves
            // the command disabled.
            return SelectedApplicationUser != null && IsDisclaimerChecked;
        }

        private void ResetPasswordExecute()
        {
            ErrorMessage = string.Empty;
            // Without a current user context, or with an empty tenant id, the method stops
            // silently after clearing the error. No call is made and no message is shown.
            if (UserContextManager.Current == null || UserContextManager.Current.TenantUniqueId == Guid.Empty)
                return;
            try
            {
                // Relies on the can-execute check having ensured SelectedApplicationUser is not
                // null.
                var result = CreateUserResetPasswordBaseViewModelController.ResetPasswordApplicationUser(SelectedApplicationUser.UniqueId);
                ErrorMessage = string.Empty;
                // The message text depends on whether the dialog was opened from the shell.
                TemporaryPasswordMessage = IsFromShell ? Pharmacy.Presentation.ViewModel.Resources.ResetPasswordViewModel.TemporaryPasswordFromShellMessage : Pharmacy.Presentation.ViewModel.Resources.ResetPasswordViewModel.TemporaryPasswordMessage;
                TemporaryPassword = result.Password;
                ShowTemporaryPassword = true;
                ShowTemporaryPasswordWindow = true;
            }
            catch (Exception ex)
            {
                // A validation fault carrying at least one validation error shows only the first
                // message and is not logged. Every other exception, including a validation fault
                // with an empty list, is logged with ResetPasswordErrorCode and shown as the
                // generic reset error.
                var validationEx = ex as FaultException<ValidationJalsavanError>;
                if (validationEx != null && validationEx.Detail != null && validationEx.Detail.ValidationsErrors != null && validationEx.Detail.ValidationsErrors.Any())
                {
                    var msg = validationEx.Detail.ValidationsErrors.ToList().First().Message;
                    ErrorMessage = msg;
                    return;
                }
                ApplicationLogger.LogError(ex, ErrorCode.ResetPasswordErrorCode, ViewModelFactory.ApplicationContext.ActiveUser);
                ErrorMessage = Pharmacy.Presentation.ViewModel.Resources.ResetPasswordViewModel.ResetPasswordError;
            }

        }
        #endregion

        #region CancelCommand

        private readonly DelegateCommand _cancelCommand;

        public ICommand CancelCommand
        {
            get
            {
                return _cancelCommand;
            }
        }

        public void CancelExecute()
        {
            // The guard makes repeated calls harmless. For example, an inactive event arriving
            // after the user already cancelled does not log off or close a second time.
            if (!IsOpen)
                return;

            IsOpen = false;
            Clear();

            // The two branches exclude each other. Outside the shell the user is logged off and
            // CloseAction is not called. Inside the shell CloseAction is invoked and no logoff
            // happens.
            if (!IsFromShell && UserContextManager.Current != null)
                UserContextManager.LogoffUser();

            if (IsFromShell)
                CloseAction.Invoke();
        }
        #endregion


        #region OkCommand

        private readonly DelegateCommand _okCommand;

        public ICommand OkCommand
        {
            get
            {
                return _okCommand;
            }
        }

        private void OkExecute()
        {
            // Unlike CancelExecute, this neither checks IsOpen nor calls Clear, so
            // SelectedApplicationUser keeps its value.
            IsOpen = false;

            ErrorMessage = string.Empty;
            ShowTemporaryPasswordWindow = false;

            if (!IsFromShell && UserContextManager.Current != null)
                UserContextManager.LogoffUser();

            if (IsFromShell)
                CloseAction.Invoke();
        }
        #endregion

        /// <summary>
        /// Must be assigned whenever IsFromShell is true, since both Ok and Cancel invoke it
        /// without a null check in that case.
        /// </summary>
        public Action CloseAction { get; set; }

        /// <summary>
        /// Tells the base class that this dialog is governed by the ResetPassword feature.
        /// </summary>
        protected override RoleAccessCyvivex RoleAccessCyvivex
        {
            get { return RoleAccessCyvivex.ResetPassword; }
        }

        public bool IsMainFormVisible
        {
            // The main form is hidden while the temporary password is shown, and also whenever the
            // current user lacks the required role access.
            get { return !ShowTemporaryPasswordWindow && HasCurrentUserRoleAccess; }
        }
    }
}
