#region Using Directives
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows.Input;

using Microsoft.Practices.Prism.Commands;

using Infrastructure.Common.Collection;
using Infrastructure.Common.Security;
using Infrastructure.DataContract.Session;

using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
#endregion

namespace Pharmacy.Presentation.ViewModel.FastUserAccess
{
    /// <summary>
    /// Base of the fast user access view models (password, PIN) shown in the logon window: holds the
    /// typed credentials, the active sessions and the chosen user, and evaluates whether a logon can be done.
    /// </summary>
    public abstract class FastUserAccessViewModelBase : ContainerViewModel, IFastUserAccessViewModel
    {
        #region Delegates and events

        /// <summary>Handler of the <see cref="ClearMessage"/> event.</summary>
        public delegate void ClearMessageDelegate();

        /// <summary>Raised when the user changes what is typed, so the logon window clears its last message.</summary>
        public event ClearMessageDelegate ClearMessage;

        #endregion

        #region Fields

        /// <summary>Name of the active session list in the navigation parameters.</summary>
        public const string ActiveSessionListParameterName = "ActiveSessionList";

        protected readonly DelegateCommand _switchButtonCommand;

        private LogonMode _currentMode;
        private string _userName;
        private string _password;
        private string _verificationCode;
        private bool _disclaimerAccepted;
        private bool _userMustProvideTwoFactorAuthCode;
        private bool _userMustAcceptTermsAndConditionsDisclaimer;
        private Guid? _userUid;
        private SessionDataContract _activeUser;
        private bool _isUserNameFocused;
        private bool _valid;

        #endregion

        #region Constructor

        protected FastUserAccessViewModelBase(string name)
            : base(name)
        {
            _switchButtonCommand = new DelegateCommand(SwitchButtonExecute, CanSwitchButton);
            ActiveSessionList = new ObservableCollection<SessionDataContract>();
        }

        #endregion

        #region Properties

        /// <summary>Gets the command that leaves the chosen user to type another user name.</summary>
        public ICommand SwitchButtonCommand
        {
            get { return _switchButtonCommand; }
        }

        /// <summary>Gets or sets the mode of the logon window.</summary>
        public LogonMode CurrentMode
        {
            get { return _currentMode; }
            set
            {
                _currentMode = value;
                RaisePropertyChanged(() => CurrentMode);
                RaisePropertyChangedIsPinVisible();
            }
        }

        /// <summary>Gets or sets the typed user name.</summary>
        public string UserName
        {
            get { return _userName; }
            set
            {
                if (_userName == value)
                {
                    return;
                }

                _userName = value;
                RaisePropertyChanged(() => UserName);
                OnClearMessage();
                EvaluateLogin();
            }
        }

        /// <summary>Gets or sets the typed password.</summary>
        public string Password
        {
            get { return _password; }
            set
            {
                if (_password == value)
                {
                    return;
                }

                _password = value;
                RaisePropertyChanged(() => Password);
                OnClearMessage();
                EvaluateLogin();
            }
        }

        /// <summary>Gets or sets the two-factor verification code.</summary>
        public string VerificationCode
        {
            get { return _verificationCode; }
            set
            {
                if (_verificationCode == value)
                {
                    return;
                }

                _verificationCode = value;
                RaisePropertyChanged(() => VerificationCode);
                EvaluateLogin();
            }
        }

        /// <summary>Gets or sets whether the terms and conditions disclaimer is accepted.</summary>
        public bool DisclaimerAccepted
        {
            get { return _disclaimerAccepted; }
            set
            {
                if (_disclaimerAccepted == value)
                {
                    return;
                }

                _disclaimerAccepted = value;
                RaisePropertyChanged(() => DisclaimerAccepted);
                EvaluateLogin();
            }
        }

        /// <summary>Gets or sets the temporary password given back with the two-factor or disclaimer step.</summary>
        public string TempPassword { get; set; }

        /// <summary>Gets or sets whether the user must provide a two-factor code.</summary>
        public bool UserMustProvideTwoFactorAuthCode
        {
            get { return _userMustProvideTwoFactorAuthCode; }
            set
            {
                _userMustProvideTwoFactorAuthCode = value;
                RaisePropertyChanged(() => UserMustProvideTwoFactorAuthCode);
                RaisePropertyChanged(() => UserMustProvidePassword);
                RaisePropertyChangedIsPinVisible();
            }
        }

        /// <summary>Gets or sets whether the user must accept the terms and conditions disclaimer.</summary>
        public bool UserMustAcceptTermsAndConditionsDisclaimer
        {
            get { return _userMustAcceptTermsAndConditionsDisclaimer; }
            set
            {
                _userMustAcceptTermsAndConditionsDisclaimer = value;
                RaisePropertyChanged(() => UserMustAcceptTermsAndConditionsDisclaimer);
                RaisePropertyChanged(() => UserMustProvidePassword);
                RaisePropertyChangedIsPinVisible();
            }
        }

        /// <summary>Gets whether the password is asked (no two-factor or disclaimer step pending).</summary>
        public bool UserMustProvidePassword
        {
            get { return !UserMustProvideTwoFactorAuthCode && !UserMustAcceptTermsAndConditionsDisclaimer; }
        }

        /// <summary>Gets or sets the unique id of the chosen user; set when a session of the list is chosen.</summary>
        public Guid? UserUid
        {
            get { return _userUid; }
            set
            {
                if (_userUid == value)
                {
                    return;
                }

                _userUid = value;
                RaisePropertyChanged(() => UserUid);
                UserUidChanged();
            }
        }

        /// <summary>Gets the sessions open on this workstation.</summary>
        public ObservableCollection<SessionDataContract> ActiveSessionList { get; private set; }

        /// <summary>Gets or sets the session of the chosen user; null while a user name is typed.</summary>
        public SessionDataContract ActiveUser
        {
            get { return _activeUser; }
            set
            {
                if (_activeUser == value)
                {
                    return;
                }

                _activeUser = value;
                ActiveUserChanged();
            }
        }

        /// <summary>Gets whether the user name is typed (no session chosen).</summary>
        public bool IsUserNameVisible
        {
            get { return ActiveUser == null; }
        }

        /// <summary>Gets or sets whether the user name field has the focus.</summary>
        public bool IsUserNameFocused
        {
            get { return _isUserNameFocused; }
            set
            {
                _isUserNameFocused = value;
                RaisePropertyChanged(() => IsUserNameFocused);
            }
        }

        /// <summary>Gets or sets whether the logon can be done with what is typed.</summary>
        public bool Valid
        {
            get { return _valid; }
            protected set
            {
                _valid = value;
                RaisePropertyChanged(() => Valid);
            }
        }

        #endregion

        #region Methods

        /// <summary>Clears the typed user name and password.</summary>
        public abstract void ClearUsernamePassword();

        /// <summary>Gives the typed credentials to the logon.</summary>
        public abstract void AssignDataContext(ref UserCredential userCredential);

        /// <summary>Whether the switch user button can be used.</summary>
        protected abstract bool CanSwitchButton();

        /// <summary>Leaves the chosen user to type another user name.</summary>
        public abstract void SwitchButtonExecute();

        /// <summary>Refreshes the texts of the view in the language chosen in the logon window.</summary>
        public void SelectedLanguageChanged()
        {
            LanguageChange(Thread.CurrentThread.CurrentUICulture);
        }

        /// <summary>Evaluates whether a logon can be done: the base needs a user name.</summary>
        protected virtual bool EvaluateLogin()
        {
            return Valid = !string.IsNullOrEmpty(UserName);
        }

        /// <summary>Called when the chosen user's unique id changes.</summary>
        public virtual void UserUidChanged()
        {
            EvaluateLogin();
        }

        /// <summary>Raises the change of the PIN visibility; the PIN view model shows it.</summary>
        protected virtual void RaisePropertyChangedIsPinVisible()
        {
        }

        /// <summary>Takes the chosen session's user name and id and refreshes the view.</summary>
        protected void ActiveUserChanged()
        {
            if (ActiveUser != null)
            {
                UserName = ActiveUser.Username;
            }

            UserUid = ActiveUser == null ? null : ActiveUser.UserUid;

            RaisePropertyChanged(() => ActiveUser);
            RaisePropertyChanged(() => IsUserNameVisible);
            RaisePropertyChangedIsPinVisible();
            _switchButtonCommand.RaiseCanExecuteChanged();
            EvaluateLogin();
        }

        /// <summary>Replaces the sessions of the list, keeping the chosen user when it still has one.</summary>
        public void RefreshActiveSessionList(IList<SessionDataContract> sessionList)
        {
            var activeUserUid = ActiveUser == null ? null : ActiveUser.UserUid;

            ActiveSessionList.Clear();
            if (sessionList != null)
            {
                foreach (var session in sessionList)
                {
                    ActiveSessionList.Add(session);
                }
            }

            if (activeUserUid.HasValue)
            {
                ActiveUser = ActiveSessionList.FirstOrDefault(s => s.UserUid == activeUserUid);
            }
        }

        /// <summary>Loads the mode, the sessions and the user given to the logon window.</summary>
        protected virtual void LoadData(ViewParameterCollection parameterCollection)
        {
            if (parameterCollection.Contains<LogonMode>())
            {
                CurrentMode = parameterCollection.Item<LogonMode>();
            }

            if (parameterCollection.ContainsKey(ActiveSessionListParameterName))
            {
                RefreshActiveSessionList(parameterCollection[ActiveSessionListParameterName] as IList<SessionDataContract>);
            }

            var userCredential = parameterCollection.Item<UserCredential>();
            ActiveUser = userCredential.UserUid.HasValue ? ActiveSessionList.FirstOrDefault(s => s.UserUid == userCredential.UserUid) : null;
            UserName = userCredential.Username;
            UserUid = userCredential.UserUid;
        }

        /// <summary>Raises <see cref="ClearMessage"/>.</summary>
        protected void OnClearMessage()
        {
            var handler = ClearMessage;
            if (handler != null)
            {
                handler();
            }
        }

        #endregion

        #region Navigation

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            return parameterCollection != null && parameterCollection.Contains<UserCredential>();
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            LoadData(parameterCollection);

            // Events are raised only while active; the loaded credentials are evaluated for the logon window now.
            Active = true;
            EvaluateLogin();
            return new NavigationResult(true);
        }

        #endregion
    }
}
