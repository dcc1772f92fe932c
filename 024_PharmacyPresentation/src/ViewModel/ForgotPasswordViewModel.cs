/*
 * Drives a four-state password recovery dialog. The Continue command moves Step from login entry
 * either to a no-mobile-phone branch or to an SMS validation-code step, and from there to a reset
 * step that shows a temporary password. Server work goes through the Func properties, and each
 * call is skipped when its delegate is unset; the shell configuration supplies the domain appended
 * to bare logins. Private fields hold the user found at the login step, the sent code, its send
 * time and the loaded timeout, and the later steps read them, so the steps must run in order.
 * Every change to Step or IsLoading re-raises the derived step flags the view binds to.
 */
using System;
using System.Windows.Input;
using Pharmacy.Presentation.Composite;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.Common.Converter;
using Infrastructure.Common.Helpers;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Common.Helper;
using ForgotPasswordViewModelResources = Pharmacy.Presentation.ViewModel.Resources.ForgotPasswordViewModel;

namespace Pharmacy.Presentation.ViewModel
{
    public class ForgotPasswordViewModel : CompositeViewModel
    {
        #region Constructor

        /// <summary>
        /// Starts at the login step. The commands are built once here so that the same
        /// DelegateCommand instances can later raise CanExecuteChanged.
        /// </summary>
        public ForgotPasswordViewModel(IShellConfigurationManager shellConfigurationManager)
        {
            _shellConfigurationManager = shellConfigurationManager;
            _continueCommand = new DelegateCommand(ContinueExecute, ContinueCanExecute);
            _generateNewValidationCodeCommand = new DelegateCommand(GenerateNewValidationCodeExecute);
            _cancelCommand = new DelegateCommand(CancelExecute);
            _finishCommand = new DelegateCommand(FinishExecute);
            Step = ForgotPasswordStep.EnterLogin;
        }

        #endregion

        #region Api Methods

        /// <summary>
        /// These server calls are assigned from within the assembly. Each use below checks for null
        /// and silently skips the call when a delegate was not provided.
        /// </summary>
        public Func<string, ApplicationUserDataContract> GetApplicationUserByLoginFunc { get; internal set; }
        public Func<SmsRequestDataContract, DataContractBase> CreateSmsTaskFunc { get; internal set; }
        public Func<DataContractBase, ApplicationUserResetPasswordResultDataContract> ResetPasswordFunc { get; internal set; }
        public Func<ReadConfigurationDataContract, ConfigurationDataContract> ReadConfigurationFunc { get; internal set; }

        #endregion

        #region Step

        private readonly IShellConfigurationManager _shellConfigurationManager;

        private ForgotPasswordStep _step;
        public ForgotPasswordStep Step
        {
            get { return _step; }
            set
            {
                _step = value;
                RaisePropertyChanged(() => Step);
                RefreshSteps();
            }
        }

        /// <summary>
        /// Every step flag also requires IsLoading to be false, so while loading all four are false
        /// and no step panel is shown.
        /// </summary>
        public bool IsEnterLoginStep
        {
            get { return Step == ForgotPasswordStep.EnterLogin && !IsLoading; }
        }

        public bool IsNoMobilePhoneStep
        {
            get { return Step == ForgotPasswordStep.NoMobilePhone && !IsLoading; }
        }

        public bool IsEnterValidationCodeStep
        {
            get { return Step == ForgotPasswordStep.EnterValidationCode && !IsLoading; }
        }

        public bool IsPasswordResetStep
        {
            get { return Step == ForgotPasswordStep.PasswordReset && !IsLoading; }
        }

        private bool _isLoading;
        /// <summary>
        /// Re-raises the step flags, because all of them depend on this value.
        /// </summary>
        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                RaisePropertyChanged(() => IsLoading);
                RefreshSteps();
            }
        }

        public string ContinueButtonText
        {
            // During loading IsNoMobilePhoneStep is false, so the text falls back to Continue even
            // on that branch.
            get { return IsNoMobilePhoneStep ? ForgotPasswordViewModelResources.Reset : ForgotPasswordViewModelResources.Continue; }
        }

        #endregion

        #region EnterLogin

        private string _login;
        public string Login
        {
            get { return _login; }
            // On the login step Continue is enabled only while this is non-blank, so its
            // CanExecute is re-evaluated on every edit.
            set
            {
                _login = value;

                RaisePropertyChanged(() => Login);
                _continueCommand.RaiseCanExecuteChanged();
            }
        }

        private string _enterLoginStepWarningMessage;
        public string EnterLoginStepWarningMessage
        {
            get { return _enterLoginStepWarningMessage; }
            set
            {
                _enterLoginStepWarningMessage = value;
                RaisePropertyChanged(() => EnterLoginStepWarningMessage);
            }
        }

        #endregion

        #region EnterValidationCode

        private string _validationCode;
        public string ValidationCode
        {
            get { return _validationCode; }
            set
            {
                _validationCode = value;
                RaisePropertyChanged(() => ValidationCode);
            }
        }

        private string _enterValidationCodeInformationMessage;
        public string EnterValidationCodeInformationMessage
        {
            get { return _enterValidationCodeInformationMessage; }
            set
            {
                _enterValidationCodeInformationMessage = value;
                RaisePropertyChanged(() => EnterValidationCodeInformationMessage);
            }
        }

        private string _enterValidationCodeStepWarningMessage;
        public string EnterValidationCodeStepWarningMessage
        {
            get { return _enterValidationCodeStepWarningMessage; }
            set
            {
                _enterValidationCodeStepWarningMessage = value;
                RaisePropertyChanged(() => EnterValidationCodeStepWarningMessage);
            }
        }

        private string _temporaryPassword;
        public string TemporaryPassword
        {
            get { return _temporaryPassword; }
            set
            {
                _temporaryPassword = value;
                RaisePropertyChanged(() => TemporaryPassword);
            }
        }

        /// <summary>
        /// Set only on the no-mobile-phone branch, just before CloseAction, and never cleared in
        /// this class.
        /// </summary>
        public bool MustNavigateToResetPassword { get; set; }

        #endregion

        #region Continue

        private readonly DelegateCommand _continueCommand;
        public ICommand ContinueCommand
        {
            get { return _continueCommand; }
        }

        /// <summary>
        /// The order in the login case matters. The user lookup fills _applicationUser, the phone
        /// check and the masked message read it, and the timeout must be loaded before any code can
        /// be checked. Returning early keeps the current step and leaves the warning message for
        /// the view.
        /// </summary>
        private void ContinueExecute()
        {
            switch (Step)
            {
                case ForgotPasswordStep.EnterLogin:
                    if (!ValidApplicationUserByLogin())
                    {
                        return;
                    }

                    if (!ValidMobilePhone())
                    {
                        // A user without a phone number gets no SMS; the next Continue on this
                        // step takes the close-and-reset path instead.
                        Step = ForgotPasswordStep.NoMobilePhone;
                        break;
                    }

                    EnterValidationCodeInformationMessage = string.Format(ForgotPasswordViewModelResources.EnterValidationCodeInformationMessage,
                        PhoneNumberHelper.Mask(_applicationUser.MobilePhoneNumber));

                    LoadValidationCodeTimeoutConfig();
                    SendSms();
                    Step = ForgotPasswordStep.EnterValidationCode;
                    // Invoked without a null check, so the view has to assign this action before
                    // Continue is used on the login step.
                    FocusValidationCodeTextBoxAction.Invoke();
                    break;

                case ForgotPasswordStep.EnterValidationCode:
                    if (!ValidValidationCode())
                    {
                        return;
                    }

                    // Step advances to PasswordReset even when ResetPasswordFunc is unset; in that
                    // case TemporaryPassword keeps its previous value.
                    ResetPassword();
                    Step = ForgotPasswordStep.PasswordReset;
                    break;

                case ForgotPasswordStep.NoMobilePhone:
                    MustNavigateToResetPassword = true;
                    // Like FocusValidationCodeTextBoxAction, CloseAction is invoked without a null
                    // check, here and in the Cancel and Finish commands.
                    CloseAction.Invoke();
                    break;
            }
        }

        private bool ContinueCanExecute()
        {
            // Only the login step is gated. The other steps are always enabled and rely on their
            // own validation inside ContinueExecute.
            return Step != ForgotPasswordStep.EnterLogin || !string.IsNullOrWhiteSpace(Login);
        }

        #endregion

        #region GenerateNewValidationCode

        private readonly DelegateCommand _generateNewValidationCodeCommand;
        public ICommand GenerateNewValidationCodeCommand
        {
            get { return _generateNewValidationCodeCommand; }
        }

        private void GenerateNewValidationCodeExecute()
        {
            // Overwrites the stored code and timestamp, so the earlier code stops matching and the
            // expiry window restarts from now.
            SendSms();
        }

        #endregion

        #region Cancel

        private readonly DelegateCommand _cancelCommand;
        public ICommand CancelCommand
        {
            get { return _cancelCommand; }
        }

        private void CancelExecute()
        {
            CloseAction.Invoke();
        }

        #endregion

        #region Finish

        private readonly DelegateCommand _finishCommand;
        public ICommand FinishCommand
        {
            get { return _finishCommand; }
        }

        private void FinishExecute()
        {
            CloseAction.Invoke();
        }

        #endregion

        #region Properties

        public Action CloseAction { get; set; }

        public Action FocusValidationCodeTextBoxAction { get; set; }

        #endregion

        #region Private

        /// <summary>
        /// The step flags and the button text have no setters, so their change notifications are
        /// raised together here whenever Step or IsLoading changes.
        /// </summary>
        private void RefreshSteps()
        {
            RaisePropertyChanged(() => IsEnterLoginStep);
            RaisePropertyChanged(() => IsNoMobilePhoneStep);
            RaisePropertyChanged(() => IsEnterValidationCodeStep);
            RaisePropertyChanged(() => IsPasswordResetStep);
            RaisePropertyChanged(() => ContinueButtonText);
        }

        private bool ValidApplicationUserByLogin()
        {
            // A bare login gets the shell's authentication domain appended: with domain D, "abc"
            // becomes "abc@D". Anything containing "@" is used unchanged. Login is non-blank here
            // because ContinueCanExecute blocks the command otherwise.
            var loginName = Login.Contains("@") ? Login : string.Format("{0}@{1}", Login, _shellConfigurationManager.AuthenticationDomainName);

            if (GetApplicationUserByLoginFunc != null)
            {
                _applicationUser = GetApplicationUserByLoginFunc(loginName);
            }

            // A null result from the lookup means no such user. The warning is shown and the
            // dialog stays on the login step.
            if (_applicationUser == null)
            {
                EnterLoginStepWarningMessage = ForgotPasswordViewModelResources.UsernameValidation;
                return false;
            }

            return true;
        }

        private bool ValidMobilePhone()
        {
            // Null, empty and whitespace-only numbers all send the flow to the NoMobilePhone step.
            return !string.IsNullOrWhiteSpace(_applicationUser.MobilePhoneNumber);
        }

        private ApplicationUserDataContract _applicationUser;
        private string _sentValidationCode;
        private int? _validationCodeTimeoutConfig;
        private DateTime? _validationCodeTimestamp;

        /// <summary>
        /// Nothing is generated or timestamped when CreateSmsTaskFunc is unset. The timestamp is
        /// taken after the SMS request, so the expiry window starts once that call has returned.
        /// </summary>
        private void SendSms()
        {
            if (CreateSmsTaskFunc != null)
            {
                _sentValidationCode = ValidationCodeGenerator.Generate(6);

                var smsData = new SmsRequestDataContract
                {
                    PhoneNumber = _applicationUser.MobilePhoneNumber,
                    Message = string.Format(
                        ForgotPasswordViewModelResources.SmsMessage,
                        _sentValidationCode)
                };

                CreateSmsTaskFunc(smsData);

                _validationCodeTimestamp = DateTime.Now;
            }
        }

        /// <summary>
        /// The code comparison runs first, so a wrong code past expiry reports WrongValidationCode
        /// rather than ExpiredValidationCode. Both checks read values set by SendSms and
        /// LoadValidationCodeTimeoutConfig during the login step. Example: a code sent at 10:00
        /// with a 20-minute timeout is accepted up to exactly 10:20 and reported expired after
        /// that.
        /// </summary>
        private bool ValidValidationCode()
        {
            if (ValidationCode != _sentValidationCode)
            {
                EnterValidationCodeStepWarningMessage = ForgotPasswordViewModelResources.WrongValidationCode;
                return false;
            }

            if (DateTime.Now > _validationCodeTimestamp.Value.AddMinutes(_validationCodeTimeoutConfig.Value))
            {
                EnterValidationCodeStepWarningMessage = ForgotPasswordViewModelResources.ExpiredValidationCode;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Timeout in minutes, used when no configuration reader is supplied.
        /// </summary>
        private const int _DefaultTimeout = 20;
        /// <summary>
        /// Loads the code lifetime once per view model. Later calls return early, so a second pass
        /// through the login step keeps the first value. The configured value replaces the default
        /// whenever ReadConfigurationFunc is present.
        /// </summary>
        private void LoadValidationCodeTimeoutConfig()
        {
            if (_validationCodeTimeoutConfig != null)
            {
                return;
            }

            _validationCodeTimeoutConfig = _DefaultTimeout;

            if (ReadConfigurationFunc != null)
            {
                var result = ReadConfigurationFunc(new ReadConfigurationDataContract { UniqueId = ConfigurationProperty.MobilePhoneNumberSubscribingTimeOut });
                // The converted value is unboxed with an int cast, so the converter must return a
                // boxed int for the configured format type or the cast throws.
                _validationCodeTimeoutConfig = (int)FormatTypeConverter.Convert(result.Parameter.FormatType, result.Value);
            }
        }

        private void ResetPassword()
        {
            if (ResetPasswordFunc != null)
            {
                // Sends the user kept from the login step as a base contract, and exposes the
                // returned password through TemporaryPassword for the final step.
                var result = ResetPasswordFunc(_applicationUser.ToDataContractBase());
                TemporaryPassword = result.Password;
            }
        }

        #endregion
    }
}
