using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using Infrastructure.Common;
using Infrastructure.Common.Enums;
using Infrastructure.Common.Security;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Session;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Commands;
using Unity;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.FastUserAccess;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.FastUserAccess;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Views;
using WPFLocalizeExtension.Engine;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Logon window: hosts the fast user access view model (password or PIN) of the workstation's mode, lists
    /// the open sessions, switches to user creation or password reset, asks for the responsible pharmacist and
    /// gives the typed credentials back to the <see cref="LogonManager"/>.
    /// </summary>
    public class LogonViewModel : ContainerViewModel
    {
        #region Fields

        private const string PharmacistListParameterName = "PharmacistList";

        private readonly FileVersionInfo _versionInfo;

        private readonly DelegateCommand _logonCommand;
        private readonly DelegateCommand _cancelCommand;
        private readonly DelegateCommand _changeLanguageCommand;
        private readonly DelegateCommand _createUserCommand;
        private readonly DelegateCommand _resetPasswordCommand;
        private readonly DelegateCommand _backToAuthenticationCommand;
        private readonly DelegateCommand _forgotPasswordCommand;

        private IFastUserAccessViewModel _fastUserAccessViewModel;
        private Infrastructure.DataContract.Enum.FastUserAccess _fastUserAccess;
        private LogonMode _currentMode = LogonMode.Authentication;
        private StringDataContract _message;
        private bool _isOpen = true;
        private bool _isCapsLockPressed;
        private bool _isLogonValid;
        private bool _enableAuthentification;
        private bool _displayPharmacistRequest;
        private bool _pharmacistSupervisorPinRequired;
        private bool _isPharmacistListFocused;
        private ApplicationUserDataContract _selectedPharmacist;
        private string _pharmacistPin;
        private SessionDataContract _selectedSession;
        private ObservableConcurrentCollection<LanguageOption> _languageOptions;
        private LanguageOption _selectedLanguage;

        #endregion

        #region Constructor

        public LogonViewModel()
            : base(typeof(LogonViewModel).Name)
        {
            _versionInfo = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetEntryAssembly().Location);

            _logonCommand = new DelegateCommand(LogonExecute, LogonCanExecute);
            _cancelCommand = new DelegateCommand(CancelExecute);
            _changeLanguageCommand = new DelegateCommand(ChangeLanguageExecute);
            _createUserCommand = new DelegateCommand(() => CurrentMode = LogonMode.CreateUser);
            _resetPasswordCommand = new DelegateCommand(() => CurrentMode = LogonMode.ResetPassword);
            _backToAuthenticationCommand = new DelegateCommand(() => CurrentMode = LogonMode.Authentication);
            _forgotPasswordCommand = new DelegateCommand(ForgotPasswordExecute);

            ActiveSessionList = new ObservableCollection<SessionDataContract>();
            PharmacistList = new ObservableCollection<ApplicationUserDataContract>();

            TestCapsLockState();
            EventManager.Subscribe<ShortcutKeyEvent>(OnCapsLockPressed);
        }

        #endregion

        #region Commands

        /// <summary>Gets the command of the log in button.</summary>
        public ICommand LogonCommand
        {
            get { return _logonCommand; }
        }

        /// <summary>Gets the command of the cancel button.</summary>
        public ICommand CancelCommand
        {
            get { return _cancelCommand; }
        }

        /// <summary>Gets the command that switches the language of the window.</summary>
        public ICommand ChangeLanguageCommand
        {
            get { return _changeLanguageCommand; }
        }

        /// <summary>Gets the command that asks for a user creation (an authorized user logs on first).</summary>
        public ICommand CreateUserCommand
        {
            get { return _createUserCommand; }
        }

        /// <summary>Gets the command that asks for a password reset (an authorized user logs on first).</summary>
        public ICommand ResetPasswordCommand
        {
            get { return _resetPasswordCommand; }
        }

        /// <summary>Gets the command that leaves the user creation or the password reset.</summary>
        public ICommand BackToAuthenticationCommand
        {
            get { return _backToAuthenticationCommand; }
        }

        /// <summary>Gets the command that opens the forgotten password window.</summary>
        public ICommand ForgotPasswordCommand
        {
            get { return _forgotPasswordCommand; }
        }

        #endregion

        #region Properties

        /// <summary>Gets or sets whether the window is open; false closes it.</summary>
        public bool IsOpen
        {
            get { return _isOpen; }
            set
            {
                if (value == _isOpen)
                {
                    return;
                }

                _isOpen = value;
                RaisePropertyChanged(() => IsOpen);
            }
        }

        /// <summary>Gets or sets the user context manager of the shell.</summary>
        public UserContextManager UserContextManager { get; set; }

        /// <summary>Gets or sets the fast user access mode of the workstation; it picks the password or PIN view model.</summary>
        public Infrastructure.DataContract.Enum.FastUserAccess FastUserAccess
        {
            get { return _fastUserAccess; }
            set
            {
                _fastUserAccess = value;
                RaisePropertyChanged(() => FastUserAccess);
            }
        }

        /// <summary>Gets or sets the reading of the users who have access to a feature.</summary>
        public Func<short, IList<UserCyvivexAccessDataContract>> GetUserCyvivexAccess { get; set; }

        /// <summary>Gets or sets the reading of whether the PharmacyLink B2B network is active.</summary>
        public Func<bool> IsPharmacyLinkB2BNetworkActiveFunc { get; set; }

        /// <summary>Gets the fast user access view model shown in the window.</summary>
        public IFastUserAccessViewModel FastUserAccessViewModel
        {
            get { return _fastUserAccessViewModel; }
        }

        /// <summary>Gets or sets the mode of the window.</summary>
        public LogonMode CurrentMode
        {
            get { return _currentMode; }
            set
            {
                _currentMode = value;
                if (_fastUserAccessViewModel != null)
                {
                    _fastUserAccessViewModel.CurrentMode = value;
                }

                RaisePropertyChanged(() => CurrentMode);
                RaisePropertyChanged(() => IsCreateUserMode);
                RaisePropertyChanged(() => IsResetPasswordMode);
                RaisePropertyChanged(() => IsLockMode);
                RaisePropertyChanged(() => AuthorizedUsers);
            }
        }

        /// <summary>Gets whether the window asks for a user creation.</summary>
        public bool IsCreateUserMode
        {
            get { return CurrentMode == LogonMode.CreateUser; }
        }

        /// <summary>Gets whether the window asks for a password reset.</summary>
        public bool IsResetPasswordMode
        {
            get { return CurrentMode == LogonMode.ResetPassword; }
        }

        /// <summary>Gets whether the window unlocks a locked session.</summary>
        public bool IsLockMode
        {
            get { return CurrentMode == LogonMode.Lock; }
        }

        /// <summary>Gets the users who may create a user or reset a password, shown in those modes.</summary>
        public IList<UserCyvivexAccessDataContract> AuthorizedUsers
        {
            get
            {
                if (GetUserCyvivexAccess == null || (!IsCreateUserMode && !IsResetPasswordMode))
                {
                    return new List<UserCyvivexAccessDataContract>();
                }

                return GetUserCyvivexAccess((short)(IsCreateUserMode ? RoleAccessCyvivex.ManageUsersPage : RoleAccessCyvivex.ResetPassword));
            }
        }

        /// <summary>Gets whether the forgotten password link is shown (the SMS goes through the PharmacyLink B2B network).</summary>
        public bool IsForgotPasswordVisible
        {
            get { return IsPharmacyLinkB2BNetworkActiveFunc != null && IsPharmacyLinkB2BNetworkActiveFunc(); }
        }

        /// <summary>Gets or sets the message shown in the window (last logon error).</summary>
        public StringDataContract Message
        {
            get { return _message; }
            set
            {
                _message = value;
                RaisePropertyChanged(() => DisplayedMessage);
            }
        }

        /// <summary>Gets the text of the message in the current language.</summary>
        public string DisplayedMessage
        {
            get { return Message == null ? null : Message.Current; }
        }

        /// <summary>Gets or sets the type of the message.</summary>
        public MessageType MessageType { get; set; }

        /// <summary>Gets or sets the error code of the message.</summary>
        public eErrorCodes MessageErrorCode { get; set; }

        /// <summary>Gets or sets whether the user must provide a two-factor code.</summary>
        public bool UserMustProvideTwoFactorAuthCode { get; set; }

        /// <summary>Gets or sets whether the user must accept the terms and conditions disclaimer.</summary>
        public bool UserMustAcceptTermsAndConditionsDisclaimer { get; set; }

        /// <summary>Gets or sets the temporary password given back with the two-factor or disclaimer step.</summary>
        public string TempPassword { get; set; }

        /// <summary>Gets or sets whether the credentials are asked.</summary>
        public bool EnableAuthentification
        {
            get { return _enableAuthentification; }
            set
            {
                _enableAuthentification = value;
                RaisePropertyChanged(() => EnableAuthentification);
                _logonCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>Gets or sets whether the responsible pharmacist is asked.</summary>
        public bool DisplayPharmacistRequest
        {
            get { return _displayPharmacistRequest; }
            set
            {
                _displayPharmacistRequest = value;
                RaisePropertyChanged(() => DisplayPharmacistRequest);
                _logonCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>Gets or sets whether the responsible pharmacist's PIN is required.</summary>
        public bool PharmacistSupervisorPinRequired
        {
            get { return _pharmacistSupervisorPinRequired; }
            set
            {
                _pharmacistSupervisorPinRequired = value;
                RaisePropertyChanged(() => PharmacistSupervisorPinRequired);
                _logonCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>Gets or sets whether the pharmacist list has the focus.</summary>
        public bool IsPharmacistListFocused
        {
            get { return _isPharmacistListFocused; }
            set
            {
                _isPharmacistListFocused = value;
                RaisePropertyChanged(() => IsPharmacistListFocused);
            }
        }

        /// <summary>Gets the pharmacists who may be responsible.</summary>
        public ObservableCollection<ApplicationUserDataContract> PharmacistList { get; private set; }

        /// <summary>Gets or sets the chosen responsible pharmacist.</summary>
        public ApplicationUserDataContract SelectedPharmacist
        {
            get { return _selectedPharmacist; }
            set
            {
                _selectedPharmacist = value;
                RaisePropertyChanged(() => SelectedPharmacist);
                _logonCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>Gets or sets the PIN typed for the responsible pharmacist.</summary>
        public string PharmacistPin
        {
            get { return _pharmacistPin; }
            set
            {
                _pharmacistPin = value;
                RaisePropertyChanged(() => PharmacistPin);
                _logonCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>Gets the sessions open on this workstation.</summary>
        public ObservableCollection<SessionDataContract> ActiveSessionList { get; private set; }

        /// <summary>Gets whether no session is open.</summary>
        public bool HasNoSession
        {
            get { return !ActiveSessionList.Any(); }
        }

        /// <summary>Gets or sets the session chosen in the list; its user is put in the fast user access view model.</summary>
        public SessionDataContract SelectedSession
        {
            get { return _selectedSession; }
            set
            {
                _selectedSession = value;
                RaisePropertyChanged(() => SelectedSession);
                if (value != null)
                {
                    NavigateFastUserAccess(new UserCredential { Username = value.Username, UserUid = value.UserUid });
                }
            }
        }

        /// <summary>Gets whether the logon was asked (true) or cancelled.</summary>
        public bool ExecuteAuthentication { get; private set; }

        /// <summary>Gets whether the window was cancelled.</summary>
        public bool IsCancelled { get; private set; }

        /// <summary>Gets the credentials typed.</summary>
        public UserCredential CurrentUserCredential { get; private set; }

        /// <summary>Gets or sets whether Caps Lock is on.</summary>
        public bool IsCapsLockPressed
        {
            get { return _isCapsLockPressed; }
            set
            {
                if (_isCapsLockPressed != value)
                {
                    _isCapsLockPressed = value;
                    RaisePropertyChanged(() => IsCapsLockPressed);
                }
            }
        }

        /// <summary>Gets the languages of the window.</summary>
        public ObservableConcurrentCollection<LanguageOption> LanguageOptions
        {
            get { return _languageOptions; }
            private set
            {
                _languageOptions = value;
                RaisePropertyChanged(() => LanguageOptions);
            }
        }

        /// <summary>Gets or sets the language of the window; it sets the UI culture.</summary>
        public LanguageOption SelectedLanguage
        {
            get { return _selectedLanguage; }
            set
            {
                if (_selectedLanguage == value)
                {
                    return;
                }

                _selectedLanguage = value;
                LocalizeDictionary.Instance.Culture = _selectedLanguage == null ? Thread.CurrentThread.CurrentUICulture : CultureInfo.GetCultureInfo(_selectedLanguage.Locale);
                Thread.CurrentThread.CurrentUICulture = LocalizeDictionary.Instance.Culture;
                RaisePropertyChanged(() => SelectedLanguage);
                RaisePropertyChanged(() => OtherLanguage);
                RaisePropertyChanged(() => DisplayedMessage);

                if (_fastUserAccessViewModel != null)
                {
                    _fastUserAccessViewModel.SelectedLanguageChanged();
                }
            }
        }

        /// <summary>Gets the name of the language the language button switches to.</summary>
        public string OtherLanguage
        {
            get
            {
                var otherLanguage = LanguageOptions == null ? null : LanguageOptions.FirstOrDefault(s => s != SelectedLanguage);
                return otherLanguage == null ? string.Empty : otherLanguage.DisplayName;
            }
        }

        /// <summary>Gets the version of the application.</summary>
        public string ApplicationVersion
        {
            get { return _versionInfo.ProductVersion; }
        }

        #endregion

        #region Methods

        /// <summary>Sets the languages up: the workstation's language at the first logon, else the session's.</summary>
        /// <param name="isFirstLogon">Whether this is the first logon of the shell.</param>
        public void SetupLocale(bool isFirstLogon)
        {
            LanguageOptions = new ObservableConcurrentCollection<LanguageOption>
            {
                new LanguageOption { Locale = "en-CA", DisplayName = "English" },
                new LanguageOption { Locale = "fr-CA", DisplayName = "Français" }
            };

            var culture = isFirstLogon ? CultureInfo.InstalledUICulture : Thread.CurrentThread.CurrentUICulture;
            SelectedLanguage = LanguageOptions.FirstOrDefault(s => culture.Name.Contains(s.Locale)) ?? LanguageOptions.FirstOrDefault();
        }

        /// <summary>Switches between the two languages.</summary>
        public void ChangeLanguageExecute()
        {
            SelectedLanguage = LanguageOptions.FirstOrDefault(s => s != SelectedLanguage);
        }

        /// <summary>Reads the Caps Lock state.</summary>
        public void TestCapsLockState()
        {
            IsCapsLockPressed = Keyboard.IsKeyToggled(Key.Capital);
        }

        /// <summary>Replaces the open sessions of the list.</summary>
        /// <param name="latestSessionList">The open sessions.</param>
        public void RefreshActiveSessionList(IList<SessionDataContract> latestSessionList)
        {
            ActiveSessionList.Clear();
            if (latestSessionList != null)
            {
                foreach (var session in latestSessionList)
                {
                    ActiveSessionList.Add(session);
                }
            }

            RaisePropertyChanged(() => HasNoSession);

            var fastUserAccessViewModel = _fastUserAccessViewModel as FastUserAccessViewModelBase;
            if (fastUserAccessViewModel != null)
            {
                fastUserAccessViewModel.RefreshActiveSessionList(latestSessionList);
            }
        }

        /// <summary>Whether the responsible pharmacist is chosen and, when required, the PIN typed is the pharmacist's.</summary>
        public bool PharmacistPinIsValid()
        {
            if (SelectedPharmacist == null)
            {
                return false;
            }

            if (!PharmacistSupervisorPinRequired)
            {
                return true;
            }

            return !string.IsNullOrEmpty(SelectedPharmacist.Pin) && !string.IsNullOrEmpty(PharmacistPin) && StrongPasswordEncrypter.Decrypt(SelectedPharmacist.Pin) == PharmacistPin;
        }

        private void LogonExecute()
        {
            // A PIN that is not the pharmacist's is cleared to be typed again.
            if (DisplayPharmacistRequest && !PharmacistPinIsValid())
            {
                PharmacistPin = string.Empty;
                return;
            }

            if (EnableAuthentification)
            {
                var userCredential = new UserCredential();
                AssignDataContext(_fastUserAccessViewModel, ref userCredential);
                CurrentUserCredential = userCredential;
            }

            ExecuteAuthentication = true;
            IsCancelled = false;
            IsOpen = false;
        }

        private bool LogonCanExecute()
        {
            if (EnableAuthentification)
            {
                return _isLogonValid;
            }

            return DisplayPharmacistRequest && SelectedPharmacist != null && (!PharmacistSupervisorPinRequired || !string.IsNullOrEmpty(PharmacistPin));
        }

        private void CancelExecute()
        {
            ExecuteAuthentication = false;
            IsCancelled = true;
            IsOpen = false;
        }

        /// <summary>
        /// Opens the forgotten password window; a temporary password it gives is put in the fields, and a user
        /// with no mobile phone is sent to the password reset.
        /// </summary>
        private void ForgotPasswordExecute()
        {
            var forgotPasswordView = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<ForgotPasswordView>();
            var forgotPasswordViewModel = forgotPasswordView.DataContext as ForgotPasswordViewModel;
            if (forgotPasswordViewModel == null)
            {
                return;
            }

            if (UserContextManager != null)
            {
                forgotPasswordViewModel.GetApplicationUserByLoginFunc = UserContextManager.GetApplicationUserByLogin;
                forgotPasswordViewModel.CreateSmsTaskFunc = UserContextManager.CreateSmsTask;
                forgotPasswordViewModel.ResetPasswordFunc = UserContextManager.ResetPassword;
                forgotPasswordViewModel.ReadConfigurationFunc = UserContextManager.ReadConfiguration;
            }

            forgotPasswordView.ShowDialog();

            if (forgotPasswordViewModel.MustNavigateToResetPassword)
            {
                CurrentMode = LogonMode.ResetPassword;
            }
            else if (!string.IsNullOrEmpty(forgotPasswordViewModel.TemporaryPassword) && _fastUserAccessViewModel != null)
            {
                _fastUserAccessViewModel.UserName = forgotPasswordViewModel.Login;
                _fastUserAccessViewModel.Password = forgotPasswordViewModel.TemporaryPassword;
            }
        }

        private void OnCapsLockPressed(ShortcutKeyEvent shortcutKeyEvent)
        {
            if (shortcutKeyEvent.IsKeyUp && shortcutKeyEvent.Key == Key.Capital)
            {
                TestCapsLockState();
            }
        }

        private void OnFastUserAccessValidation(FastUserAccessValidationEvent validationEvent)
        {
            _isLogonValid = validationEvent.Argument;
            _logonCommand.RaiseCanExecuteChanged();

            // A PIN typed to its full length logs on at once.
            if (validationEvent.AutoLogon && validationEvent.Argument)
            {
                LogonExecute();
            }
        }

        private void OnClearMessage()
        {
            if (Message != null)
            {
                Message = null;
            }
        }

        /// <summary>Creates the fast user access view model of the workstation's mode (password when it is disabled).</summary>
        private void CreateFastUserAccessViewModel()
        {
            if (_fastUserAccessViewModel != null)
            {
                Unsubscribe<FastUserAccessValidationEvent>(_fastUserAccessViewModel, OnFastUserAccessValidation);
                _fastUserAccessViewModel.ClearMessage -= OnClearMessage;
                ChildViewModelCollection.Remove(_fastUserAccessViewModel);
            }

            var mode = FastUserAccess == Infrastructure.DataContract.Enum.FastUserAccess.Disable ? Infrastructure.DataContract.Enum.FastUserAccess.Password : FastUserAccess;
            _fastUserAccessViewModel = ViewModelFactory.ViewModelContainer.Resolve<IFastUserAccessViewModel>(TypeIdentifier.GetIdentifier<IFastUserAccessViewModel>(mode));
            ChildViewModelCollection.Add(_fastUserAccessViewModel);

            Subscribe<FastUserAccessValidationEvent>(_fastUserAccessViewModel, OnFastUserAccessValidation);
            _fastUserAccessViewModel.ClearMessage += OnClearMessage;
            RaisePropertyChanged(() => FastUserAccessViewModel);
        }

        /// <summary>Loads a user in the fast user access view model.</summary>
        private void NavigateFastUserAccess(UserCredential userCredential)
        {
            if (_fastUserAccessViewModel == null)
            {
                return;
            }

            _fastUserAccessViewModel.RequestNavigate(NavigationRequestType.Navigate, new ViewParameterCollection
            {
                { typeof(LogonMode).Name, CurrentMode },
                { typeof(UserCredential).Name, userCredential },
                { FastUserAccessViewModelBase.ActiveSessionListParameterName, ActiveSessionList.ToList() }
            });
        }

        #endregion

        #region Navigation

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            return parameterCollection != null && parameterCollection.ContainsKey(typeof(LogonMode).Name);
        }

        /// <summary>
        /// Takes the mode, the user, the open sessions and the pharmacists given by the <see cref="LogonManager"/>,
        /// and loads the fast user access view model with them.
        /// </summary>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            ExecuteAuthentication = false;
            IsCancelled = false;
            CurrentUserCredential = null;
            _isLogonValid = false;

            object value;
            if (parameterCollection.TryGetValue(FastUserAccessViewModelBase.ActiveSessionListParameterName, out value))
            {
                RefreshActiveSessionList(value as IList<SessionDataContract>);
            }

            PharmacistList.Clear();
            if (parameterCollection.TryGetValue(PharmacistListParameterName, out value) && value is IEnumerable<ApplicationUserDataContract>)
            {
                foreach (var pharmacist in (IEnumerable<ApplicationUserDataContract>)value)
                {
                    PharmacistList.Add(pharmacist);
                }
            }

            CreateFastUserAccessViewModel();
            _currentMode = (LogonMode)parameterCollection[typeof(LogonMode).Name];
            CurrentMode = _currentMode;

            _fastUserAccessViewModel.UserMustProvideTwoFactorAuthCode = UserMustProvideTwoFactorAuthCode;
            _fastUserAccessViewModel.UserMustAcceptTermsAndConditionsDisclaimer = UserMustAcceptTermsAndConditionsDisclaimer;
            _fastUserAccessViewModel.TempPassword = TempPassword;

            var userCredential = parameterCollection.ContainsKey(typeof(UserCredential).Name) ? parameterCollection[typeof(UserCredential).Name] as UserCredential : null;
            NavigateFastUserAccess(userCredential ?? new UserCredential());

            _logonCommand.RaiseCanExecuteChanged();
            RaisePropertyChanged(() => IsForgotPasswordVisible);

            return new NavigationResult(true);
        }

        #endregion
    }
}
