/*
 * Runs the login and change-password popup for the DIS credential. The constructor creates the
 * commands and subscribes to the show-popup event, whose data and response callback are stored by
 * Initialize. Subclasses supply InitializeDataProvince and ChangePasswordExecute. Logging in
 * copies UserName and Password into the application context's active credential. Working offline
 * either marks the change as cancelled or clears the active credential. Every path ends in
 * CloseView and then PublishCloseView, which answers the callback, resets the shared fields and
 * hides the popup, so the next show starts clean.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;

using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Model;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using System.Diagnostics;
using System.Security.Cryptography.X509Certificates;
using Infrastructure.DataContract.DIS;
using Pharmacy.DataContract.DIS;
using Infrastructure.Common.Helpers;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Abstract base for the DIS authentication popup. State lives only between the show event
    /// (Initialize) and PublishCloseView, which calls InitializeData to clear it again.
    /// </summary>
    public abstract class DisAuthenticationViewModel : ContainerViewModel
    {
        #region field

        /// <summary>
        /// Set only by Initialize and cleared by InitializeData, so CredentialContextParam is null
        /// whenever no popup is open.
        /// </summary>
        DisAuthenticationAdditionalData _additionalData;
        /// <summary>
        /// Invoked at most once per popup, because PublishCloseView nulls it right after calling
        /// it.
        /// </summary>
        private Action<SmartPopupResponse<DisAuthenticationResponse>> _responseCallback;

        private string _userName;
        private string _password;
        private string _message;
        private ObservableCollection<X509Certificate2ViewModel> _certificates;
        private X509Certificate2ViewModel _selectedCertificate;
        private string _newPassword;
        private string _newPasswordConfirmation;
        /// <summary>
        /// The null-conditional makes this null rather than throwing when no popup data is held.
        /// WorkOfflineExecute relies on that.
        /// </summary>
        protected DisCredentialContextParamDataContract CredentialContextParam => _additionalData?.CredentialContextParam;
        private bool _enableCurrentCredential = false;
        /// <summary>
        /// Sent to the callback as IsConnected. CloseView sets it to true before PublishCloseView
        /// runs, and InitializeData resets it afterwards.
        /// </summary>
        protected bool _dialogResult = false;
        /// <summary>
        /// Set only by OnApplicationInactive and sent to the callback as InactiveApplication, so
        /// the caller can tell an idle timeout from a user choice.
        /// </summary>
        protected bool _inactiveEventResult = false;
        #endregion

        #region constructor
        /// <summary>
        /// The commands must exist before any property setter runs, because the UserName and
        /// Password setters call RaiseCanExecuteChanged on them.
        /// </summary>
        protected DisAuthenticationViewModel(string name) : base(name)
        {
            LoginCommand = new DelegateCommand(LoginExecute, CanExecuteLogin);
            ChangePasswordCommand = new DelegateCommand(ChangePasswordExecute, CanExecuteChangePassword);
            SelectPasswordChangeModeCommand = new DelegateCommand(SelectPasswordChangeModeExecute);
            WorkOfflineCommand = new DelegateCommand(WorkOfflineExecute);
            ViewCertificateCommand = new DelegateCommand(ViewCertificateExecute);

            InitializeData();
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>((e) =>
            {
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.DisAuthentication)
                {
                    // The "as" cast yields null when the event does not carry data and a callback;
                    // Initialize then returns without opening anything.
                    var showDisLoginSmartPopupEvent = e as ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<DisAuthenticationAdditionalData, DisAuthenticationResponse>;
                    Initialize(showDisLoginSmartPopupEvent);
                }
            });
            //check active DIS user credentail when the application goes idle
            EventManager.Subscribe<ApplicationInactiveEvent>(OnApplicationInactive);
        }
        protected void InitializeData()
        {
            _dialogResult = false;
            _inactiveEventResult = false;
            _additionalData = null;
            _responseCallback = null;
        }
        /// <summary>
        /// Returns silently on a null event or missing AdditionalData, but throws when the data has
        /// no credential context. The data and callback are stored before these checks, so a throw
        /// leaves them assigned.
        /// </summary>
        protected void Initialize(ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<DisAuthenticationAdditionalData, DisAuthenticationResponse> showShellRibbonMenuSmartPopupEvent)
        {
            if (showShellRibbonMenuSmartPopupEvent == null || showShellRibbonMenuSmartPopupEvent.AdditionalData == null)
            {
                return;
            }
            _additionalData = showShellRibbonMenuSmartPopupEvent.AdditionalData;
            _responseCallback = showShellRibbonMenuSmartPopupEvent.ResponseCallback;

            if (CredentialContextParam == null)
            {
                throw new ArgumentNullException("credentialContextParam");
            }
            if (CredentialContextParam.DisCredentialContext == null)
            {
                throw new Exception("credentialContextParam.credentialContext null exception");
            }
            // A message is shown only for an AuthenticationError response. For example, a response
            // with issues ["Invalid password"] shows "Invalid password", and an error with no
            // issues clears the message.
            if (CredentialContextParam.DisCredentialContext != null &&
                CredentialContextParam.DisCredentialContext.DisResponse != null &&
                CredentialContextParam.DisCredentialContext.DisResponse.Status == DisResponseStatus.AuthenticationError)
            {
                // HasIssues guards the Issues[0] access, and only the first issue's text is used.
                Message = CredentialContextParam.DisCredentialContext.HasIssues
                    ? CredentialContextParam.DisCredentialContext.DisResponse.Issues[0].Text
                    : string.Empty;
            }
            // The subclass hook runs last, after the popup data and message are in place, so it
            // can read CredentialContextParam.
            InitializeDataProvince();
        }
        /// <summary>
        /// The flag is set before WorkOfflineExecute so that the response built in PublishCloseView
        /// reports InactiveApplication = true.
        /// </summary>
        public virtual void OnApplicationInactive(ApplicationInactiveEvent e)
        {
            _inactiveEventResult = true;
            WorkOfflineExecute();
        }
        protected abstract void InitializeDataProvince();
        protected abstract void ChangePasswordExecute();
        #endregion

        #region properties
        /// <summary>
        /// Assigning Stage directly raises no notifications. SetViewMode is the path that refreshes
        /// the mode flags.
        /// </summary>
        internal DisAuthenticationStage Stage { get; set; }
        /// <summary>
        /// Equal values are ignored. Otherwise both commands are re-evaluated, because login and
        /// change-password both require UserName.
        /// </summary>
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

                LoginCommand.RaiseCanExecuteChanged();
                ChangePasswordCommand.RaiseCanExecuteChanged();
            }
        }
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

                LoginCommand.RaiseCanExecuteChanged();
                ChangePasswordCommand.RaiseCanExecuteChanged();
            }
        }
        /// <summary>
        /// No equality check here, so every assignment re-evaluates ChangePasswordCommand and
        /// notifies the view.
        /// </summary>
        public string NewPassword
        {
            get { return _newPassword; }
            set
            {
                _newPassword = value;
                ChangePasswordCommand.RaiseCanExecuteChanged();

                RaisePropertyChanged(() => NewPassword);
            }
        }
        public string NewPasswordConfirmation
        {
            get { return _newPasswordConfirmation; }
            set
            {
                _newPasswordConfirmation = value;
                ChangePasswordCommand.RaiseCanExecuteChanged();

                RaisePropertyChanged(() => NewPasswordConfirmation);
            }
        }
        /// <summary>
        /// MessageVisibility is derived from Message, so it is notified together with it.
        /// </summary>
        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                RaisePropertyChanged(() => Message);
                RaisePropertyChanged(() => MessageVisibility);
            }
        }
        public Visibility MessageVisibility
        {
            get
            {
                if (!string.IsNullOrEmpty(Message))
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }
        public ObservableCollection<X509Certificate2ViewModel> Certificates
        {
            get { return _certificates; }
            set
            {
                _certificates = value;
                RaisePropertyChanged(() => Certificates);
            }
        }
        /// <summary>
        /// A non-null selection overwrites UserName with the certificate's user name. Selecting
        /// null leaves UserName as it was.
        /// </summary>
        public X509Certificate2ViewModel SelectedCertificate
        {
            get { return _selectedCertificate; }
            set
            {
                _selectedCertificate = value;
                if (_selectedCertificate != null)
                {
                    UserName = _selectedCertificate.UserName;
                }

                RaisePropertyChanged(() => SelectedCertificate);
            }
        }
        public DelegateCommand LoginCommand { get; private set; }
        public DelegateCommand ChangePasswordCommand { get; private set; }
        public DelegateCommand SelectPasswordChangeModeCommand { get; private set; }
        public DelegateCommand WorkOfflineCommand { get; private set; }
        public DelegateCommand ViewCertificateCommand { get; private set; }
        public virtual bool IsAuthenticationMode
        {
            get { return Stage == DisAuthenticationStage.Login; }
        }
        public bool IsPasswordChangeMode
        {
            get { return Stage == DisAuthenticationStage.ChangePassword; }
        }
        /// <summary>
        /// True in every stage except ChangePassword.
        /// </summary>
        public virtual bool CanLoginDis
        {
            get { return !(Stage == DisAuthenticationStage.ChangePassword); }
        }
        public bool EnableCurrentCredential
        {
            get => _enableCurrentCredential;
            set
            {
                _enableCurrentCredential = value;
                RaisePropertyChanged(() => EnableCurrentCredential);
            }
        }
        #endregion

        #region methods
        /// <summary>
        /// Both fields must be non-null and non-empty. Content rules are left to
        /// ValidateLoginFields.
        /// </summary>
        protected virtual bool CanExecuteLogin()
        {
            return !string.IsNullOrEmpty(UserName)
                && !string.IsNullOrEmpty(Password);
        }
        /// <summary>
        /// Changing the password also needs the current credentials, plus both new-password fields
        /// filled.
        /// </summary>
        protected virtual bool CanExecuteChangePassword()
        {
            return CanExecuteLogin()
                && !string.IsNullOrEmpty(NewPassword)
                && !string.IsNullOrEmpty(NewPasswordConfirmation);
        }
        protected virtual void SelectPasswordChangeModeExecute()
        {
            SetViewMode(DisAuthenticationStage.ChangePassword);
        }
        /// <summary>
        /// EnableCurrentCredential is false only when entering ChangePassword with a user name
        /// already known, which locks the current credential fields. Any other stage, or an empty
        /// name, enables them. CanLoginDis and WorkOfflineDisButtonContent are not notified here.
        /// </summary>
        protected virtual void SetViewMode(DisAuthenticationStage viewMode)
        {
            Stage = viewMode;
            if (viewMode == DisAuthenticationStage.ChangePassword && !string.IsNullOrEmpty(UserName))
            {
                EnableCurrentCredential = false;
            }
            else
            {
                EnableCurrentCredential = true;
            }
            RaisePropertyChanged(() => IsAuthenticationMode);
            RaisePropertyChanged(() => IsPasswordChangeMode);
        }
        /// <summary>
        /// In the ChangePassword stage the same button reads as Cancel, matching
        /// WorkOfflineExecute's cancel branch.
        /// </summary>
        public string WorkOfflineDisButtonContent
        {
            get
            {
                if (Stage == DisAuthenticationStage.ChangePassword)
                {
                    return Resources.DisAuthenticationViewModel.CancelDISButton_Content;
                }
                else
                {
                    return Resources.DisAuthenticationViewModel.WorkOfflineDISButton_Content;
                }
            }
        }
        /// <summary>
        /// Creates the active credential if none exists and overwrites its name and password, then
        /// closes as connected.
        /// </summary>
        protected virtual void LoginExecute()
        {
            if (ViewModelFactory.ApplicationContext.ActiveDisCredential == null)
            {
                ViewModelFactory.ApplicationContext.ActiveDisCredential = new DisCredential();
            }

            PopulateDisCredential(ViewModelFactory.ApplicationContext.ActiveDisCredential);
            CloseView(true);
        }

        /// <summary>
        /// Needs request.DataContract and the responsible pharmacist's HealthProfessional to be
        /// non-null. It fills the current credential, the pharmacist id and the new password.
        /// </summary>
        protected void PopulateDisCredential(Infrastructure.DataContract.Message.Request<DisChangePasswordDataContract> request)
        {
            PopulateDisCredential(request.DataContract.Credential);
            request.ResponsiblePharmacistId = ViewModelFactory.ApplicationContext.PharmacystResponsible.HealthProfessional.UniqueId;
            request.DataContract.NewPassword = NewPassword;
        }

        protected virtual void PopulateDisCredential(DisCredential credential)
        {
            credential.UserName = UserName;
            credential.UserPassword = Password;
        }
        /// <summary>
        /// Checks run in order and stop at the first failure, leaving its text in Message. For
        /// example, NewPassword "abc" with Password "abc" reports NewPasswordMustBeDifferent even
        /// if the confirmation also differs.
        /// </summary>
        protected bool ValidateChangePasswordFields()
        {
            Message = string.Empty;
            if (NewPassword == Password)
            {
                Message = Resources.DisAuthenticationViewModel.NewPasswordMustBeDifferent;
                return false;
            }
            if (NewPassword != NewPasswordConfirmation)
            {
                Message = Resources.DisAuthenticationViewModel.ConfirmationDoesntMatch;
                return false;
            }
            if (!ValidatePassword(NewPassword))
            {
                Message = string.Format(Resources.DisAuthenticationViewModel.PasswordValidation, Resources.DisAuthenticationViewModel.NewPasswordPart);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Clears Message first, so a successful call removes any earlier error.
        /// </summary>
        protected virtual bool ValidateLoginFields()
        {
            Message = string.Empty;
            if (string.IsNullOrEmpty(UserName))
            {
                Message = Resources.DisAuthenticationViewModel.UsernameIsMandatory;
                return false;
            }

            if (!ValidatePassword(Password))
            {
                Message = string.Format(Resources.DisAuthenticationViewModel.PasswordValidation, Resources.DisAuthenticationViewModel.PasswordPart);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The base rule rejects only null, so an empty string passes. Overrides can make it
        /// stricter.
        /// </summary>
        public virtual bool ValidatePassword(string password)
        {
            return (password != null);
        }

        public bool CanUserWorkOffline { get; protected set; }
        /// <summary>
        /// Opens the Windows certificate dialog owned by the main window, then raises
        /// SmartPopupsIsOpenChanged with null arguments. Nothing happens without a selected
        /// certificate.
        /// </summary>
        protected virtual void ViewCertificateExecute()
        {
            if (SelectedCertificate != null && SelectedCertificate.X509Certificate2 != null)
            {
                X509Certificate2UI.DisplayCertificate(SelectedCertificate.X509Certificate2, Process.GetCurrentProcess().MainWindowHandle);
                ModalOverlayHelper.SmartPopupsIsOpenChanged.Invoke(null, null);
            }
        }

        /// <summary>
        /// In ChangePassword this acts as Cancel: it flags UserCancelled and closes as connected.
        /// In any other stage it closes as offline, clearing the active credential only while popup
        /// data is held.
        /// </summary>
        protected virtual void WorkOfflineExecute()
        {
            if (Stage == DisAuthenticationStage.ChangePassword)
            {
                if (CredentialContextParam != null)
                {
                    // DisCredentialContext is non-null here, because Initialize throws when it is
                    // missing.
                    CredentialContextParam.DisCredentialContext.UserCancelled = true;
                }

                CloseView(true);
            }
            else
            {
                //clear active dis user in necessary
                if (CredentialContextParam != null)
                {
                    ViewModelFactory.ApplicationContext.ActiveDisCredential = null;
                }

                CloseView(false);
            }
        }

        /// <summary>
        /// Records the offline flag first, then drops certificate references, notifies listeners
        /// and finally answers the caller.
        /// </summary>
        protected virtual void CloseView(bool isConnected)
        {
            ViewModelFactory.ApplicationContext.DisUserWorkingOffline = !isConnected;
            _dialogResult = true;
            if (Certificates != null)
            {
                // Each item's certificate reference is cleared before the collection is dropped,
                // so view models still held elsewhere no longer point at it.
                foreach (var cert in Certificates)
                {
                    cert.X509Certificate2 = null;
                }
            }

            Certificates = null;
            SelectedCertificate = null;
            // Published on every close, whether the user ends up connected or offline.
            EventManager.Publish(new DisOnlineEvent());
            PublishCloseView();
        }

        /// <summary>
        /// The callback must run before InitializeData, because that call nulls the callback and
        /// resets both result flags.
        /// </summary>
        protected void PublishCloseView()
        {
            _responseCallback?.Invoke(new DisAuthenticationResponse
            {
                IsConnected = _dialogResult,
                InactiveApplication = _inactiveEventResult
            });

            InitializeData();
            EventManager.Publish(
                new ShowShellRibbonMenuSmartPopupEvent()
                {
                    Show = false,
                    SmartPopupType = ShellRibbonMenuSmartPopupType.DisAuthentication
                }
            );
        }
        #endregion
    }
}
