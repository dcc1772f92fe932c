using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Printing;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using Infrastructure.Common.Event;
using Infrastructure.Common.Security;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Session;
using Unity;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Views;
using System.Windows;
using Infrastructure.Common.Enums;
using Infrastructure.WPF.PrismEvent;
using PrismEvent = Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Context;

namespace Pharmacy.Presentation
{
    /// <summary>
    /// Drives the logon, lock, password change, user creation, password reset and responsible
    /// pharmacist windows, and carries the last error message between successive windows.
    /// </summary>
    public class LogonManager : ILogonManager
    {
        #region Events management

        private RefreshActiveSessionListDelegate _refreshActiveSessionList;

        readonly MultiThreadEvent<List<SessionDataContract>> _activeSessionListEvent;
        public IMultiThreadEvent<List<SessionDataContract>> ActiveSessionListEvent
        {
            get { return _activeSessionListEvent; }
        }

        private readonly MultiThreadEvent<ValidateUserCredential> _validateSessionEvent;
        public IMultiThreadEvent<ValidateUserCredential> ValidateSessionEvent
        {
            get { return _validateSessionEvent; }
        }

        #endregion

        #region Properties

        public StringDataContract LastErrorMessage { get; private set; }
        public MessageType LastErrorMessageType { get; private set; }
        public eErrorCodes LastErrorCode { get; private set; }

        #endregion

        private const char UserNameDomainSeparator = '@';
        private readonly IUnityContainer _container;
        private readonly IUiInvoker _uiInvoker;
        private readonly IShellConfigurationManager _configurationManager;
        private readonly Lazy<IApplicationLogger> _applicationLogger;
        protected IApplicationLogger ApplicationLogger
        {
            get { return _applicationLogger.Value; }
        }

        public UserContextManager UserContextManager { get;  set; }

        /// <summary>Initializes a new instance of the <see cref="LogonManager"/> class.</summary>
        /// <param name="unityContainer">The unity container.</param>
        /// <param name="uiInvoker">The UI invoker.</param>
        /// <param name="configMgr">The shell configuration manager.</param>
        /// <param name="applicationLogger">The application logger factory.</param>
        /// <param name="eventManager">The event manager.</param>
        public LogonManager(IUnityContainer unityContainer, IUiInvoker uiInvoker, IShellConfigurationManager configMgr, Func<IApplicationLogger> applicationLogger, IEventManager eventManager)
        {
            _container = unityContainer;
            _uiInvoker = uiInvoker;
            _configurationManager = configMgr;
            Culture = Thread.CurrentThread.CurrentUICulture;
            _applicationLogger = new Lazy<IApplicationLogger>(applicationLogger);
            _validateSessionEvent = new MultiThreadEvent<ValidateUserCredential>();
            _activeSessionListEvent = new MultiThreadEvent<List<SessionDataContract>>();
            eventManager.Subscribe<PrismEvent.ShowLogonEvent>(OnShowLogon);
        }

        /// <summary>Raises the active session list event.</summary>
        /// <returns>The list of active sessions filled by the subscribers</returns>
        private List<SessionDataContract> RaiseActiveSessionList()
        {
            // The property is backed by a readonly field set in the constructor, so this branch
            // only returns an empty list when that field is missing.
            if (ActiveSessionListEvent == null)
            {
                return new List<SessionDataContract>();
            }
            // Subscribers fill the list passed to them, so the result is whatever sessions they
            // added, possibly none.
            var sessionList = new List<SessionDataContract>();
            _activeSessionListEvent.RaiseEvent(this, sessionList);
            return sessionList;
        }

        #region Default custodians and credentials

        /// <summary>Gets the name of the debug domain from parameter.</summary>
        /// <returns>Return Debug domain name return from Client config configuration name space,return defaut as "jalsavan"</returns>
        private static string GetDebugDomainFromParameter()
        {
            return ConfigurationHelper.GetParameter("DebugDomain") ?? "jalsavan";
        }

        /// <summary>Gets the name of the debug login from parameter.</summary>
        /// <returns>Return Debug Login name return from Client config configuration name space,return defaut as "demo"</returns>
        private static string GetDebugUsernameFromParameter()
        {
            return ConfigurationHelper.GetParameter("DebugUsername") ?? "demo";
        }

        /// <summary>Gets the debug password from parameter.</summary>
        /// <returns>Return Debug password  return from Client config configuration name space, with a placeholder default</returns>
        private static string GetDebugPasswordFromParameter()
        {
            return ConfigurationHelper.GetParameter("DebugPassword") ?? "<debug-password>";
        }

        #endregion

        /// <summary>Gets or sets a value indicating whether window close.</summary>
        /// <value>True if [window close]</value>
        private bool WindowClose { get; set; }
        /// <summary>Gets or sets a value indicating whether [window result].</summary>
        /// <value>True if [window result]</value>
        private bool WindowResult { get; set; }

        /// <summary>Hides the main window.</summary>
        /// <returns> <value>true</value> if hide</returns>
        public bool HideMainWindow()
        {
            _uiInvoker.InvokeAction(HideWindow);
            // Blocks the calling thread until HideWindow sets WindowClose; the flag is set in both
            // the success and failure paths so this wait cannot hang on an exception.
            SpinWait.SpinUntil(delegate { return WindowClose; });
            return WindowResult;
        }

        /// <summary>Hides the window.</summary>
        private void HideWindow()
        {
            // Both flags are reset first so a stale true from an earlier window cannot end the
            // wait in HideMainWindow early.
            WindowClose = false;
            WindowResult = false;
            try
            {
                if (Application.Current != null && Application.Current.MainWindow != null)
                {
                    Application.Current.MainWindow.Hide();
                    WindowResult = true;
                }
                // WindowResult is true only when the main window was actually hidden.
                WindowClose = true;
            }
            catch (Exception)
            {
                WindowClose = true;
                throw;
            }
        }


        /// <summary>Refreshes the active session list.</summary>
        /// <returns>Return the list of session</returns>
        public List<SessionDataContract> RefreshActiveSessionList()
        {
            List<SessionDataContract> latestSessionList = null;
            // The delegate is copied to a local so a later reassignment cannot change which view
            // model gets this refresh.
            var currentDelegate = _refreshActiveSessionList;
            if (currentDelegate != null)
            {
                // Returns null when no logon window has registered a refresh delegate yet, and the
                // session list otherwise.
                latestSessionList = RaiseActiveSessionList();

                //Allow to wait only data with no exception
                try
                {
                    // A cancelled dispatcher operation is swallowed so the caller still receives
                    // the list it gathered.
                    _uiInvoker.InvokeAction(() => currentDelegate(latestSessionList));
                } catch (TaskCanceledException){ }
            }
            return latestSessionList;
        }
        
        /// <summary>Determines whether [is log on mode create user]</summary> 
        /// <returns>True if [is log on mode create user]</returns>
        /// <remarks> Used for Login by Help systems</remarks>
        public bool IsLogonModeCreateUser
        {
            get
            {
                if (_logonView == null) return false;
                var vm = ((LogonViewModel)_logonView.DataContext);
                return (vm != null && vm.CurrentMode == LogonMode.CreateUser);
            }
        }

        /// <summary>Tries the show create user window.</summary>
        /// <returns>True if [try show create user window]</returns>
        /// <remarks>Used for Login by Help systems</remarks>
        public bool TryShowCreateUserWindow()
        {
            if (_logonView == null) return false;
            var vm = ((LogonViewModel)_logonView.DataContext);
            if (vm == null || vm.CurrentMode != LogonMode.CreateUser) return false;
            var createUserWindow = _container.Resolve<CreateUserView>();
            var createUserVM = (CreateUserViewModel)createUserWindow.DataContext;
            createUserVM.IsFromShell = false;
            createUserVM.IsOpen = true;
            createUserVM.Clear();
            // Both values are cleared before the dialog so that a cancelled window leaves nothing
            // to prefill on the next logon.
            _createdOrResetPasswordUserName = null;
            _temporaryPassword = null;
            createUserWindow.ShowDialog();
            _createdOrResetPasswordUserName = createUserVM.CreatedUserName;
            _temporaryPassword = createUserVM.TemporaryPassword;
           
            return true;
        }
        private string _createdOrResetPasswordUserName, _temporaryPassword;

        /// <summary>Determines whether [is log on mode reset password].</summary>
        /// <returns>True if [is log on mode reset password]</returns>
        /// <remarks> used for Login by Help systems</remarks>
        public bool IsLogonModeResetPassword
        {
            get
            {
                if (_logonView == null) return false;
                var vm = ((LogonViewModel)_logonView.DataContext);
                return (vm != null && vm.CurrentMode == LogonMode.ResetPassword);
            }
        }

        /// <summary>Tries the show reset password window.</summary>
        /// <returns>true if [try show reset password window]</returns>
        /// <remarks> used for Login by Help systems</remarks>
        public bool TryShowResetPasswordWindow()
        {
            if (_logonView == null) return false;
            var vm = ((LogonViewModel)_logonView.DataContext);
            if (vm == null || vm.CurrentMode != LogonMode.ResetPassword) return false;
            var resetPasswordWindow = _container.Resolve<ResetPasswordView>();
            var passwordVM = (ResetPasswordViewModel)resetPasswordWindow.DataContext;
            passwordVM.IsFromShell = false;
            passwordVM.IsOpen = true;
            passwordVM.Clear();
            _createdOrResetPasswordUserName = null;
            _temporaryPassword = null;
            resetPasswordWindow.ShowDialog();
            // The login is null when no user was selected, which makes ShowLogonWindow skip the
            // prefill.
            _createdOrResetPasswordUserName = passwordVM.SelectedApplicationUser?.Login;
            _temporaryPassword = passwordVM.TemporaryPassword;

            return true;
        }

        /// <summary>Shows the logon window.</summary>
        /// <param name="isInLockMode">True if [is in lock mode]</param>
        /// <param name="isFirstLogon">True if [is first logon]</param>
        /// <param name="userMustProvideTwoFactorAuthCode">True if [user must provide two factor authentication code]</param>
        /// <param name="userMustAcceptTermsAndConditionsDisclaimer">True if [user must accept terms and conditions disclaimer]</param>
        /// <returns>Return UserData</returns>
        public UserCredential ShowLogonWindow(bool isInLockMode = false, bool isFirstLogon = true, bool userMustProvideTwoFactorAuthCode = false, bool userMustAcceptTermsAndConditionsDisclaimer = false, string password = null)
        {
            // The constant is 1, so the branch building credentials from the debug parameters
            // never runs and the window is always shown.
            const int debugMode = 1;
            WindowClose = false;
            WindowResult = false;
            UserCredential userData = null;
            if (debugMode == 0)
            {
                userData = new UserCredential
                {
                    Username = GetDebugUsernameFromParameter() + UserNameDomainSeparator +
                    GetDebugDomainFromParameter(),
                    Password = GetDebugPasswordFromParameter()
                };
            }
            else
            {
                // Lock mode wins; create-user or reset-password mode is kept only while the view
                // is still in that mode and an error is pending, otherwise plain authentication is
                // used.
                var logonMode = isInLockMode ? LogonMode.Lock : IsLogonModeCreateUser && IsInError() ? LogonMode.CreateUser : IsLogonModeResetPassword && IsInError() ? LogonMode.ResetPassword : LogonMode.Authentication;
                var activeSessionList = RaiseActiveSessionList();

                // A user just created or reset is prefilled once with the temporary password, then
                // both values are cleared so the next logon starts empty.
                if (!string.IsNullOrEmpty(_createdOrResetPasswordUserName))
                {
                    userData = new UserCredential
                    {
                        Username = _createdOrResetPasswordUserName,
                        Password = _temporaryPassword
                    };
                    _createdOrResetPasswordUserName = null;
                    _temporaryPassword = null;
                }

                var viewParams = new ViewParameterCollection
			    {
			        {typeof (LogonMode).Name, logonMode},
			        {typeof (UserCredential).Name, userData},
			        {"ActiveSessionList".ToString(), activeSessionList }
			    };

                // The logout timers are seeded only before the first logon window registers its
                // refresh delegate; later calls leave them alone.
                if (UserContextManager != null && activeSessionList != null && _refreshActiveSessionList == null)
                {
                    // One timestamp is taken for all sessions so every deadline shares the same
                    // base; for example a delay of 15 minutes gives now plus 15 minutes.
                    var now = DateTime.UtcNow;
                    UserContextManager.UpdateLogoutTimer(activeSessionList.Select(v => now.Add(v.LogoutDelay)).ToList());
                }

                var logonView = _container.Resolve<LogonView>();
                var logonViewModel = (LogonViewModel)logonView.DataContext;
                logonViewModel.SetupLocale(isFirstLogon);
                // Registered before the dialog opens so RefreshActiveSessionList can push new
                // sessions into this window while it is shown.
                _refreshActiveSessionList = logonViewModel.RefreshActiveSessionList;
                logonViewModel.CurrentMode = logonMode;
                logonViewModel.Message = LastErrorMessage;
                logonViewModel.MessageType = LastErrorMessageType;
                logonViewModel.MessageErrorCode = LastErrorCode;
                logonViewModel.UserMustProvideTwoFactorAuthCode = userMustProvideTwoFactorAuthCode;
                logonViewModel.UserMustAcceptTermsAndConditionsDisclaimer = userMustAcceptTermsAndConditionsDisclaimer;
                logonViewModel.TempPassword = password;
                if (UserContextManager != null)
                {
                     logonViewModel.FastUserAccess = UserContextManager.FastAccessMode;
                     logonViewModel.GetUserCyvivexAccess = UserContextManager.GetUserCyvivexAccess;
                     logonViewModel.IsPharmacyLinkB2BNetworkActiveFunc = UserContextManager.IsPharmacyLinkB2BNetworkActive;
                }

                logonView.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                logonViewModel.EnableAuthentification = true;
                logonViewModel.DisplayPharmacistRequest = false;
                logonViewModel.RequestNavigate(NavigationRequestType.Navigate, viewParams);
                
                logonViewModel.UserContextManager = UserContextManager;
                // The view is kept while it is open so OnShowLogon and the create-user and
                // reset-password helpers can reach it.
                _logonView = logonView;
                
                logonView.ShowDialog();
                // The view is kept after closing only in create-user or reset-password mode, so
                // the Try...Window helpers can still read its mode afterwards.
                if(logonViewModel.CurrentMode != LogonMode.CreateUser && logonViewModel.CurrentMode != LogonMode.ResetPassword)
                    _logonView = null;

                WindowClose = true;
                // The error shown in this window is cleared once it closes so it is not displayed
                // again next time, but LastErrorMessageType is left unchanged.
                LastErrorMessage = new StringDataContract(string.Empty);
                LastErrorCode = default(eErrorCodes);
                WindowResult = logonViewModel.ExecuteAuthentication;
                userData = WindowResult ? logonViewModel.CurrentUserCredential : null;
            }

            //We do not use the logon user name as input, it can be user@domain and the password logon may be different
            //To avoid error, we use the authentication domain.
            if (userData != null)
            {
                // The result is name, "@" and domain, then "|" and the workstation id; the
                // configured authentication domain is appended only when the name has no "@". For
                // example "jdoe" becomes "jdoe@domain|uid", while "jdoe@other" becomes
                // "jdoe@other|uid".
                userData.Username = string.Format("{0}{1}|{2}", userData.Username, (userData.Username.IndexOf(UserNameDomainSeparator) > -1 ? string.Empty : UserNameDomainSeparator + _configurationManager.AuthenticationDomainName), ConfigurationHelper.GetWorkstationUid());
            }
            return userData;
        }

        private void OnShowLogon(PrismEvent.ShowLogonEvent e)
        {
            if (_logonView == null) return;

            // Brings a minimized logon window back before raising it.
            if(_logonView.WindowState == WindowState.Minimized)
                _logonView.WindowState = WindowState.Maximized;

            // Setting Topmost to true and then back to its saved value raises the window above the
            // others without leaving it always on top.
            var savedTopmost = _logonView.Topmost;
            _logonView.Topmost = true;
            _logonView.Topmost = savedTopmost;
        }
        
        /// <summary>Shows the change password window.</summary>
        /// <param name="username">The username</param>
        /// <param name="password">The password</param>
        /// <returns>Return New UserData</returns> 
        public UserCredential ShowChangePwdWindow(string username, string password)
        {
           
            var changePwdView = _container.Resolve<ChangePwdView>();
            var changePwdViewModel = (ChangePwdViewModel)changePwdView.DataContext;
            changePwdViewModel.Message = LastErrorMessage;
            changePwdViewModel.MessageType = LastErrorMessageType;
            // The password that was already typed is reused as the old password and that field is
            // hidden, so the user enters only the new one.
            changePwdViewModel.OldPassword = password;
            changePwdViewModel.ShowOldPassword = false;

            System.Windows.Input.FocusManager.SetFocusedElement(changePwdView, changePwdView.tbNewPassword);
            changePwdView.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            changePwdView.ShowDialog();

            // The password-changed message is stored even when the dialog was cancelled, so the
            // next window shows it either way.
            LastErrorMessage = Infrastructure.Common.Utility.GetErrorAllLanguagesString("PasswordChanged");
            LastErrorMessageType = Infrastructure.Common.Utility.GetErrorType(eErrorCodes.PasswordChanged);

            return changePwdViewModel.ExecuteChangePwd ? new UserCredential { Username = username, Password = changePwdViewModel.OldPassword, NewPassword = changePwdViewModel.NewPassword, NewPasswordConfirmation = changePwdViewModel.NewPasswordConfirmation } : null;
        }

        /// <summary>Shows the change password window.</summary>
        /// <param name="username">The username</param>
        /// <returns>Return New UserData</returns>
        public UserCredential ShowChangePwdWindow(string username)
        {
            var changePwdView = _container.Resolve<ChangePwdView>();
            var changePwdViewModel = (ChangePwdViewModel)changePwdView.DataContext;
            changePwdViewModel.Message = LastErrorMessage;
            changePwdViewModel.MessageType = LastErrorMessageType;
            changePwdViewModel.OldPassword = null;
            // With no prior password available, the old-password field is shown and receives
            // focus.
            changePwdViewModel.ShowOldPassword = true;

            System.Windows.Input.FocusManager.SetFocusedElement(changePwdView, changePwdView.tbOldPassword);
            changePwdView.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            _container.Resolve<ViewModel.Interface.IModalWindow>().ShowModalWindow(changePwdView);

            LastErrorMessage = Infrastructure.Common.Utility.GetErrorAllLanguagesString("PasswordChanged");
            LastErrorMessageType = Infrastructure.Common.Utility.GetErrorType(eErrorCodes.PasswordChanged);
            // A message type of None clears the text, so IsInError and the next window see no
            // message.
            if (LastErrorMessageType == MessageType.None) LastErrorMessage = null;

            return changePwdViewModel.ExecuteChangePwd ? new UserCredential { Username = username, Password = changePwdViewModel.OldPassword, NewPassword = changePwdViewModel.NewPassword, NewPasswordConfirmation = changePwdViewModel.NewPasswordConfirmation } : null;
        }

        /// <summary>Sets the last message error.</summary>
        /// <param name="messageErrorType">Type of the message error.</param>
        /// <param name="messageError">The message error.</param>
        /// <param name="errorCode">The eErrorCodes.</param>
        public void SetLastMessageError(MessageType messageErrorType, StringDataContract messageError, eErrorCodes errorCode)
        {
            LastErrorMessage = messageError;
            LastErrorMessageType = messageErrorType;
            LastErrorCode = errorCode;
        }

        /// <summary>Determines whether this instance is in error.</summary>
        /// <returns>Retur true if is in error</returns>
        public bool IsInError()
        {
            // All three must hold: a message object, non-empty text and a code other than Unknown (no error).
            return LastErrorMessage != null && !string.IsNullOrEmpty(LastErrorMessage.Current) && LastErrorCode != eErrorCodes.Unknown;
        }

        /// <summary>Gets the error exception.</summary>
        /// <returns>A Fault exception</returns>
        public FaultException GetErrorException()
        {
            // Requires LastErrorMessage to be set; it is null after a password change whose
            // message type is None.
            return new FaultException(new FaultReason(LastErrorMessage.Current), new FaultCode(LastErrorCode.ToString()));
        }

        /// <summary>Gets language selected</summary>
        /// <value>Return the current culture language selected</value>
        public CultureInfo Culture { get; private set; }

        private delegate void RefreshActiveSessionListDelegate(IList<SessionDataContract> latestSessionList);

        private Views.LogonView _logonView;

        public LogonResponseDataContract ShowPharmacistSupervisorRequestWindow(UserCredential userCredential, List<ApplicationUserDataContract> pharmacistList, bool pharmacistSupervisorPinRequired)
        {
            var logonMode = LogonMode.SelectResponsiblePharmacist;
            // The active session list is always empty here, since this window only asks for a
            // responsible pharmacist.
            var activeSessionList = new List<SessionDataContract>();
            var viewParams = new ViewParameterCollection
                                 {
                                     { typeof (LogonMode).Name, logonMode },
                                     {typeof (UserCredential).Name, userCredential},
                                     {"ActiveSessionList".ToString(), activeSessionList},
                                     {"PharmacistList".ToString(), pharmacistList}
                                 };

            var logonView = _container.Resolve<LogonView>();
            var logonViewModel = (LogonViewModel)logonView.DataContext;
            logonViewModel.Message = LastErrorMessage;
            logonViewModel.MessageType = LastErrorMessageType;

            logonView.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            logonViewModel.EnableAuthentification = false;
            logonViewModel.DisplayPharmacistRequest = true;
            logonViewModel.PharmacistSupervisorPinRequired = pharmacistSupervisorPinRequired;
            logonViewModel.IsPharmacistListFocused = true;
            logonViewModel.RequestNavigate(NavigationRequestType.Navigate, viewParams);

            logonView.ShowDialog();
            // A pharmacist is returned only when the PIN is valid and the window was confirmed;
            // otherwise the response carries the cancel flag and no pharmacist.
            return logonViewModel.PharmacistPinIsValid() && logonViewModel.ExecuteAuthentication
                       ? new LogonResponseDataContract
                             {
                                 ApplicationUserDataContract = logonViewModel.SelectedPharmacist
                             }
                       : new LogonResponseDataContract {IsCancel = logonViewModel.IsCancelled};
        }
    }
}
