/*
 * Backs a profile-editing screen for one application user. LoadApplicationUser copies the user
 * record and its per-user configuration values into bindable properties, and the property setters
 * re-evaluate whether the update command can run. UpdateUserExecute writes the edits back into
 * that same user object. When SMS validation is available and the mobile number was changed to a
 * new valid value, saving is held back: a six-digit code is texted, and SaveApplicationUser is
 * reached only through ActivateExecute with a matching, unexpired code, or through
 * CancelActivateExecute after the number is dropped. Lock, logout and fast-user-access logout
 * events close the view without saving. LoadApplicationUser must run before any member that reads
 * _applicationUser is used.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using System.Windows.Input;
using Infrastructure.Common.Converter;
using Infrastructure.Common.Helpers;
using Infrastructure.Common.Security;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Infrastructure.Proxy;
using Pharmacy.Common.Helper;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Controller.Interfaces;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.PrismEvent;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.Prism.Commands;
using Unity;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.ViewportManager;
using ApplicationLockEvent = Pharmacy.Presentation.PrismEvent.ApplicationLockEvent;
using Pharmacy.Presentation.ViewModel.Resources;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// View model for the current user's own profile; the host assigns CloseAction, calls
    /// LoadApplicationUser, and can read ReloadEHRConnection once the view closes.
    /// </summary>
    public class ManageMyProfileViewModel : CompositeViewModel
    {
        /// <summary>
        /// The three dependencies are wrapped in Lazy, so each factory runs only on first access
        /// through its property, and only once.
        /// </summary>
        private readonly Lazy<ICreateUserResetPasswordBaseViewModelController> _createUserResetPasswordBaseViewModelController;
        private readonly Lazy<ICdmConfigurationController> _cdmConfigurationController;
        /// <summary>
        /// The constructor reads through this client, so its factory always runs during
        /// construction.
        /// </summary>
        private readonly Lazy<IPharmacyCdmServiceSimpleClient> _pharmacyCdmClientFactory;

        /// <summary>
        /// Invoked directly by CancelExecute and SaveApplicationUser, so the host must assign it
        /// before either can run.
        /// </summary>
        public Action CloseAction { get; set; }
        /// <summary>
        /// Set only after a successful save, to the value of ResetEHRCertificate at that moment;
        /// cancelling leaves it unchanged.
        /// </summary>
        public bool ReloadEHRConnection { get; set; }

        protected ICreateUserResetPasswordBaseViewModelController CreateUserResetPasswordBaseViewModelController => _createUserResetPasswordBaseViewModelController.Value;

        protected ICdmConfigurationController CdmConfigurationController => _cdmConfigurationController.Value;

        protected IPharmacyCdmServiceSimpleClient PharmacyCdmClientFactory => _pharmacyCdmClientFactory.Value;

        public ManageMyProfileViewModel(Func<ICreateUserResetPasswordBaseViewModelController> createUserResetPasswordBaseViewModelControllerFunc
                                     , Func<ICdmConfigurationController> cdmConfigurationController
                                     , Func<IPharmacyCdmServiceSimpleClient> _pharmacyCdmClientFactoryFunc)
        {
            // Commands are built first because property setters call
            // _updateUserCommand.RaiseCanExecuteChanged and would fail on a null field.
            _updateUserCommand = new DelegateCommand(UpdateUserExecute, UpdateUserCanExecute);
            _cancelCommand = new DelegateCommand(CancelExecute);
            _activateCommand = new DelegateCommand(ActivateExecute);
            _cancelActivateCommand = new DelegateCommand(CancelActivateExecute);
            _generateNewCodeCommand = new DelegateCommand(GenerateNewCodeExecute);
            _showTermsAndConditionsDisclaimerCommand = new DelegateCommand(ShowTermsAndConditionsDisclaimer);

            _createUserResetPasswordBaseViewModelController = new Lazy<ICreateUserResetPasswordBaseViewModelController>(createUserResetPasswordBaseViewModelControllerFunc);
            _cdmConfigurationController = new Lazy<ICdmConfigurationController>(cdmConfigurationController);
            _pharmacyCdmClientFactory = new Lazy<IPharmacyCdmServiceSimpleClient>(_pharmacyCdmClientFactoryFunc);

            // Read once at construction and not again by LoadApplicationUser, so the SMS
            // availability stays fixed for the life of this instance.
            TenantThirdPartyConfigurationDataContract tenantThirdPartyConfigurationDataContract = PharmacyCdmClientFactory.ReadTenantThirdPartyConfigurationByThirdParty(ConstantUniqueIds.PharmacyLinkB2BNetworkUniqueId);
            // SMS validation counts as active only when the third-party configuration exists and
            // its Configuration text is non-empty.
            HasSMSValidationActivated = (tenantThirdPartyConfigurationDataContract != null) && !string.IsNullOrEmpty(tenantThirdPartyConfigurationDataContract.Configuration);

            // All three events lead to the same teardown in CloseAllUserWindows.
            EventManager.Subscribe<ApplicationLockEvent>(OnApplicationLockEvent);
            EventManager.Subscribe<UserLogoutEvent>(OnUserLogoutEvent);
            EventManager.Subscribe<FastUserAccessLogoutEvent>(OnFastUserAccessLogoutEvent);
        }

        private void OnFastUserAccessLogoutEvent(FastUserAccessLogoutEvent obj)
        {
            CloseAllUserWindows();
        }

        private void OnUserLogoutEvent(UserLogoutEvent obj)
        {
            CloseAllUserWindows();
        }

        private void OnApplicationLockEvent(ApplicationLockEvent obj)
        {
            CloseAllUserWindows();
        }

        /// <summary>
        /// Hides the validation panel and clears the mobile number both on screen and in the
        /// in-memory record, so an unconfirmed number is not kept, then closes through
        /// CancelExecute without saving; it writes to _applicationUser, so a user must already be
        /// loaded.
        /// </summary>
        private void CloseAllUserWindows()
        {
            DisplayValidationCodeManagement = false;

            MobilePhoneNumber = null;
            _applicationUser.MobilePhoneNumber = null;
            CancelExecute();
        }

        #region Load

        /// <summary>
        /// Loads the user and resets every editable field from it and from the user-level
        /// configuration; calling it again discards unsaved edits.
        /// </summary>
        public void LoadApplicationUser(Guid applicationUserUniqueId)
        {
            _applicationUser = CreateUserResetPasswordBaseViewModelController.ReadApplicationUser(applicationUserUniqueId, true);

            #region Properties

            ErrorMessage = string.Empty;

            Login = _applicationUser.Login;
            LastName = _applicationUser.LastName;
            FirstName = _applicationUser.FirstName;
            Email = _applicationUser.Email;

            ConfigurationDataContract configurationCulture =
                CdmConfigurationController
                    .ReadConfiguration(ConfigurationProperty.Culture);
            // Only the exact value "en-CA" selects English; a missing configuration or any other
            // value falls back to French.
            if (configurationCulture != null && configurationCulture.Value == "en-CA")
            {
                Language = SoftwareLanguage.English;
            }
            else
            {
                Language = SoftwareLanguage.French;
            }

            // The EHR key flag is read only for Quebec; if the stored value is missing or not a
            // valid boolean, HoldsEhrKey keeps its previous value.
            if (ProvinceSupportEhrKey)
            {
                ConfigurationDataContract configurationHoldsEhrKey =
                    CdmConfigurationController
                       .ReadConfiguration(ConfigurationProperty.UserHasADsqKey);
                bool hv;
                if (configurationHoldsEhrKey != null && bool.TryParse(configurationHoldsEhrKey.Value, out hv))
                {
                    HoldsEhrKey = hv;
                }
            }

            if (IsVirtualVisitActivated)
            {
                ConfigurationDataContract configurationInChargeAppointmentReminderMethod = CdmConfigurationController.ReadConfiguration(ConfigurationProperty.InChargeAppointmentReminderMethod);
                if (configurationInChargeAppointmentReminderMethod != null)
                {
                    // The stored value is converted through its parameter's format type into
                    // flags, and Email and Sms are tested separately; the SMS box stays unchecked
                    // when SMS validation is inactive, even if the Sms flag is stored.
                    var inChargeAppointmentReminderMethod = (InChargeAppointmentReminderMethod)FormatTypeConverter.Convert(configurationInChargeAppointmentReminderMethod.Parameter.FormatType, configurationInChargeAppointmentReminderMethod.Value);
                    IsVirtualVisitEmailChecked = inChargeAppointmentReminderMethod.HasFlag(InChargeAppointmentReminderMethod.Email);
                    IsVirtualVisitSmsChecked = inChargeAppointmentReminderMethod.HasFlag(InChargeAppointmentReminderMethod.Sms) && HasSMSValidationActivated;
                }
            }

            MobilePhoneNumber = _applicationUser.MobilePhoneNumber;
            // Keeps the loaded number so NeedValidationCodeManagement can tell whether the user
            // entered a different one.
            _mobilePhoneNumberOriginal = _applicationUser.MobilePhoneNumber;

            // Pin and ConfirmPin receive the same decrypted value, so a stored PIN starts out
            // confirmed; a blank stored PIN leaves both null.
            Pin = !string.IsNullOrWhiteSpace(_applicationUser.Pin) ? StrongPasswordEncrypter.Decrypt(_applicationUser.Pin) : null;
            ConfirmPin = !string.IsNullOrWhiteSpace(_applicationUser.Pin) ? StrongPasswordEncrypter.Decrypt(_applicationUser.Pin) : null;
            ResetEHRCertificate = false;

            // Forgets any code sent for an earlier edit, so a code from a previous session cannot
            // be matched.
            _sentValidationCode = null;

            // Both properties are computed from _applicationUser and raise no notification of
            // their own, so they are refreshed here after the record is replaced.
            RaisePropertyChanged(() => AcceptedTermsAndConditionsDisclaimerDateString);
            RaisePropertyChanged(() => IsAcceptedTermsAndConditionsDisclaimerVisible);

            #endregion
        }

        #endregion

        #region HasSMSValidationActivated

        private bool _hasSMSValidationActivated;

        public bool HasSMSValidationActivated
        {
            get
            {
                return _hasSMSValidationActivated;
            }
            private set
            {
                _hasSMSValidationActivated = value;
                RaisePropertyChanged(() => HasSMSValidationActivated);
            }
        }

        #endregion

        #region HoldsEhrKey

        private bool _holdsEhrKey;

        public bool HoldsEhrKey
        {
            get { return _holdsEhrKey; }
            set
            {
                _holdsEhrKey = value;
                RaisePropertyChanged(() => HoldsEhrKey);
            }
        }

        /// <summary>
        /// EHR key handling, both loading and saving, applies only when the active province is
        /// Quebec.
        /// </summary>
        public bool ProvinceSupportEhrKey => ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.Quebec;

        #endregion

        #region HasVirtualVisitActivated
        /// <summary>
        /// Virtual visit options need both the network third-party configuration and the virtual
        /// visit feature to be active.
        /// </summary>
        public bool IsVirtualVisitActivated => ViewModelFactory.ApplicationContext.HasPharmacyLinkPatientNetworkThirdPartyConfiguration() && ViewModelFactory.ApplicationContext.IsVirtualVisitActive();
        #endregion

        #region IsVirtualVisitEmailWarningVisible

        /// <summary>
        /// True when email reminders are chosen but no email is entered; UpdateUserCanExecute
        /// blocks saving while it is shown.
        /// </summary>
        public bool IsVirtualVisitEmailWarningVisible => IsVirtualVisitEmailChecked && string.IsNullOrWhiteSpace(Email) && IsVirtualVisitActivated;

        #endregion

        #region IsVirtualVisitSmsWarningVisible

        /// <summary>
        /// Same rule for SMS reminders without a mobile number.
        /// </summary>
        public bool IsVirtualVisitSmsWarningVisible => IsVirtualVisitSmsChecked && string.IsNullOrWhiteSpace(MobilePhoneNumber) && IsVirtualVisitActivated;

        #endregion

        #region IsVirtualVisitEmailChecked

        private bool _isVirtualVisitEmailChecked;

        public bool IsVirtualVisitEmailChecked
        {
            get { return _isVirtualVisitEmailChecked; }
            set
            {
                _isVirtualVisitEmailChecked = value;
                RaisePropertyChanged(() => IsVirtualVisitEmailChecked);
                RaisePropertyChanged(() => IsVirtualVisitEmailWarningVisible);
                // The warning flags gate UpdateUserCommand, so its enabled state is re-evaluated
                // on every change.
                _updateUserCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion

        #region IsVirtualVisitSmsChecked

        private bool _isVirtualVisitSmsChecked;

        public bool IsVirtualVisitSmsChecked
        {
            get { return _isVirtualVisitSmsChecked; }
            set
            {
                _isVirtualVisitSmsChecked = value;
                RaisePropertyChanged(() => IsVirtualVisitSmsChecked);
                RaisePropertyChanged(() => IsVirtualVisitSmsWarningVisible);
                _updateUserCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion

        #region Tab MobilePhoneNumberValidation

        /// <summary>
        /// For example, with SMS active, an original number of 5145550000 changed to a valid
        /// 5145551111 gives true and triggers the code flow; clearing the number, or typing the
        /// original back in, gives false and saves directly.
        /// </summary>
        public bool NeedValidationCodeManagement => HasSMSValidationActivated && !string.IsNullOrEmpty(MobilePhoneNumber) && PhoneNumberHelper.IsValid(MobilePhoneNumber) && MobilePhoneNumber != _mobilePhoneNumberOriginal;

        #region DisplayValidationCodeManagement

        private bool _displayValidationCodeManagement;

        /// <summary>
        /// Shows or hides the panel for entering the texted validation code.
        /// </summary>
        public bool DisplayValidationCodeManagement
        {
            get
            {
                return _displayValidationCodeManagement;
            }
            set
            {
                _displayValidationCodeManagement = value;
                RaisePropertyChanged(() => DisplayValidationCodeManagement);
            }
        }

        #endregion

        #region ValidationCodeInfoText

        private string _validationCodeInfoText;

        public string ValidationCodeInfoText
        {
            get { return _validationCodeInfoText; }
            set
            {
                _validationCodeInfoText = value;
                RaisePropertyChanged(() => ValidationCodeInfoText);
            }
        }

        #endregion

        #region SubscribeValidationCode

        private string _subscribeValidationCode;

        public string SubscribeValidationCode
        {
            get { return _subscribeValidationCode; }
            set
            {
                _subscribeValidationCode = value;
                RaisePropertyChanged(() => SubscribeValidationCode);
            }
        }

        #endregion

        #region SubscribeValidationError

        private string _subscribeValidationError;

        public string SubscribeValidationError
        {
            get { return _subscribeValidationError; }
            set
            {
                _subscribeValidationError = value;
                RaisePropertyChanged(() => SubscribeValidationError);
            }
        }

        #endregion

        #endregion

        #region Login

        private string _login;

        public string Login
        {
            get { return _login; }
            set
            {
                _login = value;
                RaisePropertyChanged(() => Login);
            }
        }

        #endregion

        #region LastName

        private string _lastName;

        public string LastName
        {
            get { return _lastName; }
            set
            {
                _lastName = value;
                RaisePropertyChanged(() => LastName);
                _updateUserCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion

        #region FirstName

        private string _firstName;

        public string FirstName
        {
            get { return _firstName; }
            set
            {
                _firstName = value;
                RaisePropertyChanged(() => FirstName);
                _updateUserCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion

        #region Email

        private string _email;

        public string Email
        {
            get { return _email; }
            set
            {
                _email = value;
                RaisePropertyChanged(() => Email);
                RaisePropertyChanged(() => IsVirtualVisitEmailWarningVisible);
                _updateUserCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion

        #region Langage

        private SoftwareLanguage _language;

        public SoftwareLanguage Language
        {
            get { return _language; }
            set
            {
                _language = value;
                RaisePropertyChanged(() => Language);
            }
        }

        /// <summary>
        /// Built lazily on first read from every SoftwareLanguage value, with None removed so it
        /// cannot be picked; First throws if None is not among the values.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<SoftwareLanguage>> LanguagesList
        {
            get
            {
                if (_languagesList == null)
                {
                    _languagesList = new ObservableConcurrentCollection<EnumViewModel<SoftwareLanguage>>(EnumViewModel<SoftwareLanguage>.GetItems(EnumHelper<SoftwareLanguage>.GetValues()));
                    EnumViewModel<SoftwareLanguage> viewModel = _languagesList.First(g => g.Value == SoftwareLanguage.None);
                    _languagesList.Remove(viewModel);
                }

                return _languagesList;
            }
        }
        private ObservableConcurrentCollection<EnumViewModel<SoftwareLanguage>> _languagesList;

        #endregion

        #region MobilePhoneNumber

        private string _mobilePhoneNumberOriginal;
        private string _mobilePhoneNumber;

        public string MobilePhoneNumber
        {
            get { return _mobilePhoneNumber; }
            set
            {
                // The equality guard skips notifications and the command re-check when the same
                // value is assigned again.
                if (_mobilePhoneNumber != value)
                {
                    _mobilePhoneNumber = value;
                    RaisePropertyChanged(() => MobilePhoneNumber);
                    RaisePropertyChanged(() => IsVirtualVisitSmsWarningVisible);
                    _updateUserCommand.RaiseCanExecuteChanged();
                }
            }
        }

        #endregion

        #region Pin

        /// <summary>
        /// Reads _applicationUser directly, so it is valid only after LoadApplicationUser.
        /// </summary>
        public bool IsRolePharmacist => _applicationUser.RoleUniqueId == RolesUniqueIds.PharmacistAdministrator || _applicationUser.RoleUniqueId == RolesUniqueIds.StaffPharmacist;

        public bool IsPinConfigured => ViewModelFactory.ApplicationContext.FastUserAccessMode == Infrastructure.DataContract.Enum.FastUserAccess.Pin;

        /// <summary>
        /// The PIN fields apply to pharmacist roles, or to anyone when the fast user access mode is
        /// PIN.
        /// </summary>
        public bool ShowPin => IsRolePharmacist || IsPinConfigured;

        private string _pin;

        public string Pin
        {
            get { return _pin; }
            set
            {
                // Returning early on an unchanged value means PinModified is set only by a real
                // change.
                if (_pin == value)
                    return;

                _pin = value;
                // PinWarning uses this flag to delay the mismatch message until both fields have
                // been edited.
                PinModified = true;
                RaisePropertyChanged(() => Pin);
                RaisePropertyChanged(() => PinWarning);
                RaisePropertyChanged(() => ShowPinWarning);
                RaisePropertyChanged(() => ConfirmPinWarning);
                RaisePropertyChanged(() => ShowConfirmPinWarning);
                _updateUserCommand.RaiseCanExecuteChanged();
            }
        }

        private string _confirmPin;

        public string ConfirmPin
        {
            get { return _confirmPin; }
            set
            {
                if (_confirmPin == value)
                    return;

                _confirmPin = value;
                ConfirmPinModified = true;
                RaisePropertyChanged(() => ConfirmPin);
                RaisePropertyChanged(() => PinWarning);
                RaisePropertyChanged(() => ShowPinWarning);
                RaisePropertyChanged(() => ConfirmPinWarning);
                RaisePropertyChanged(() => ShowConfirmPinWarning);
                _updateUserCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion

        #region ResetEHRCertificateEnabled

        public bool ResetEHRCertificateEnabled
        {
            // The null-conditional keeps this false when no user is loaded; otherwise it is
            // enabled only for a user with a certificate serial number.
            get { return !string.IsNullOrEmpty(_applicationUser?.CertificateSerialNumber); }
        }

        #endregion

        #region ResetEHRCertificate

        private bool _resetEHRCertificate;

        public bool ResetEHRCertificate
        {
            get { return _resetEHRCertificate; }
            set
            {
                _resetEHRCertificate = value;
                RaisePropertyChanged(() => ResetEHRCertificate);
            }
        }

        #endregion

        #region ErrorMessage

        
        private string _errorMessage;

        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                _errorMessage = value;
                RaisePropertyChanged(() => ErrorMessage);
            }
        }

        #endregion

        #region CreateUserCommand

        private readonly DelegateCommand _updateUserCommand;

        public ICommand UpdateUserCommand { get { return _updateUserCommand; } }

        /// <summary>
        /// Copies the edits into the in-memory record before deciding whether to save now or ask
        /// for a validation code; blank email and phone become null.
        /// </summary>
        private void UpdateUserExecute()
        {
            _applicationUser.FirstName = FirstName;
            _applicationUser.LastName = LastName;
            _applicationUser.Email = !string.IsNullOrWhiteSpace(Email) ? Email : null;
            _applicationUser.MobilePhoneNumber = !string.IsNullOrWhiteSpace(MobilePhoneNumber) ? MobilePhoneNumber : null;
            // The PIN is encrypted only when the PIN fields are shown and filled; otherwise the
            // stored PIN is cleared to null.
            _applicationUser.Pin = !string.IsNullOrEmpty(Pin) && ShowPin ? StrongPasswordEncrypter.Encrypt(Pin) : null;
            if (ResetEHRCertificate)
            {
                // Resetting the certificate clears both the serial number and DisPin on the
                // record.
                _applicationUser.CertificateSerialNumber = null;
                _applicationUser.DisPin = null;
            }

            // Display Subscribe Validation Code if user update his MobilePhoneNumber
            if (NeedValidationCodeManagement)
            {
                DisplayValidationCodeManagement = true;
                // Shows the last four characters of the number; Math.Max keeps Substring in range
                // for shorter input, for example 5145551234 gives 1234.
                ValidationCodeInfoText = string.Format(Resources.ManageMyProfileViewModel.ResourceManager.GetString("ValidationCodeInfoText", ViewModelFactory.ApplicationContext.ActiveUser.Culture), MobilePhoneNumber.Substring(Math.Max(0, MobilePhoneNumber.Length - 4)));
                // Send first sms to phone number
                GenerateNewCodeExecute();
            }
            else
            {
                // No new number to confirm, so the record is persisted right away.
                SaveApplicationUser();
            }
        }

        /// <summary>
        /// The user is written first, then language, EHR key and reminder configuration, and
        /// CloseAction runs last, so any exception on the way leaves the view open with an error
        /// message.
        /// </summary>
        private void SaveApplicationUser()
        {
            ErrorMessage = string.Empty;
            try
            {
                CreateUserResetPasswordBaseViewModelController.UpdateApplicationUser(_applicationUser);
                UpdateLanguageConfiguration();
                UpdateHoldsEhrKeyConfiguration();
                UpdateInChargeAppointmentReminderMethodConfiguration();
                // Captured only after all writes succeed, so the host reloads the EHR connection
                // only for a saved certificate reset.
                ReloadEHRConnection = ResetEHRCertificate;
                ErrorMessage = string.Empty;
                CloseAction();
            }
            catch (Exception ex)
            {
                // A validation fault with at least one error shows its first message and hides the
                // code panel; any other exception shows the generic create-user error and leaves
                // the panel as it was.
                var faultValidationException = ex as FaultException<ValidationJalsavanError>;
                if (faultValidationException?.Detail != null && faultValidationException.Detail.ValidationsErrors != null && faultValidationException.Detail.ValidationsErrors.Any())
                {
                    ErrorMessage = faultValidationException.Detail.ValidationsErrors.ToList().First().Message;
                    DisplayValidationCodeManagement = false;
                }
                else
                {
                    ErrorMessage = Resources.CreateUserViewModel.CreateUserError;
                }
            }
        }

        private void UpdateHoldsEhrKeyConfiguration()
        {
            // Stored as bool.ToString, that is "True" or "False", which bool.TryParse reads back
            // in LoadApplicationUser.
            if (ProvinceSupportEhrKey)
            {
                CdmConfigurationController.CreateOrUpdateUserLevelConfiguration(
                   ViewModelFactory.ApplicationContext.ActiveUser.UserUid, ConfigurationProperty.UserHasADsqKey,
                   HoldsEhrKey.ToString());
            }
        }

        private void UpdateLanguageConfiguration()
        {
            // The chosen language is turned into a culture whose name is stored under Culture;
            // LoadApplicationUser later compares that name with "en-CA".
            var culture = LanguageHelper.ConvertToCyvivexCultureInfo(Language.ConvertToEnumLanguage());
            CdmConfigurationController.CreateOrUpdateUserLevelConfiguration(ViewModelFactory.ApplicationContext.ActiveUser.UserUid, ConfigurationProperty.Culture, culture.Name);
        }

        private void UpdateInChargeAppointmentReminderMethodConfiguration()
        {
            // When virtual visits are inactive nothing is written, so the previously stored
            // reminder method is kept.
            if (IsVirtualVisitActivated)
            {
                // Flags are rebuilt from the two checkboxes, giving None when neither is checked,
                // and stored as an integer string that FormatTypeConverter reads back on load.
                InChargeAppointmentReminderMethod reminderMethod = InChargeAppointmentReminderMethod.None;
                if (IsVirtualVisitEmailChecked)
                {
                    reminderMethod |= InChargeAppointmentReminderMethod.Email;
                }
                if (IsVirtualVisitSmsChecked)
                {
                    reminderMethod |= InChargeAppointmentReminderMethod.Sms;
                }

                CdmConfigurationController.CreateOrUpdateUserLevelConfiguration(ViewModelFactory.ApplicationContext.ActiveUser.UserUid, ConfigurationProperty.InChargeAppointmentReminderMethod, ((int)reminderMethod).ToString());
            }
        }

        /// <summary>
        /// For example, with the PIN fields shown, Pin and ConfirmPin both "1234" pass; "123" fails
        /// the length rule and "1234" with "1235" fails the match; when ShowPin is false the PIN is
        /// ignored.
        /// </summary>
        private bool UpdateUserCanExecute()
        {
            return !string.IsNullOrEmpty(LastName) 
                   && !string.IsNullOrEmpty(FirstName)
                   && (!ShowPin || (ShowPin && !string.IsNullOrEmpty(Pin) && !string.IsNullOrEmpty(ConfirmPin) && Pin == ConfirmPin && IsPinValid(Pin)))
                   && !IsVirtualVisitEmailWarningVisible
                   && !IsVirtualVisitSmsWarningVisible;
        }

        public ICommand CancelCommand { get { return _cancelCommand; } }

        private readonly DelegateCommand _cancelCommand;

        public ICommand GenerateNewCodeCommand { get { return _generateNewCodeCommand; } }

        private readonly DelegateCommand _generateNewCodeCommand;

        #endregion

        #region Cancel

        /// <summary>
        /// Closes without saving; anything UpdateUserExecute already copied into _applicationUser
        /// is left unsaved.
        /// </summary>
        private void CancelExecute()
        {
            CloseAction();
        }

        #endregion

        #region GenerateNewCodeCommand

        /// <summary>
        /// Clears the typed code before sending a new one; the new send replaces the expected code
        /// and restarts the expiry window, so an earlier code no longer matches.
        /// </summary>
        private void GenerateNewCodeExecute()
        {
            SubscribeValidationCode = null;
            SendingSubscribeSMS();
        }

        #endregion

        #region Tab MobilePhoneNumberValidation

        public ICommand ActivateCommand { get { return _activateCommand; } }

        private readonly DelegateCommand _activateCommand;

        public ICommand CancelActivateCommand { get { return _cancelActivateCommand; } }

        private readonly DelegateCommand _cancelActivateCommand;

        /// <summary>
        /// On a wrong or expired code, ValidValidationCode has already set SubscribeValidationError
        /// and the panel stays open.
        /// </summary>
        private void ActivateExecute()
        {
            if (ValidValidationCode())
            {
                DisplayValidationCodeManagement = false;
                SubscribeValidationError = null;
                SaveApplicationUser();
            }
        }
        /// <summary>
        /// Gives up on the new number: the SMS reminder is unchecked along with it, and the other
        /// edits are saved without any mobile number.
        /// </summary>
        private void CancelActivateExecute()
        {
            DisplayValidationCodeManagement = false;

            MobilePhoneNumber = null;
            IsVirtualVisitSmsChecked = false;
            // Also cleared on the record because UpdateUserExecute had already copied the
            // unconfirmed number into it.
            _applicationUser.MobilePhoneNumber = null;
            SaveApplicationUser();
        }

        #endregion

        #region Command

        public ICommand ShowTermsAndConditionsDisclaimerCommand
        {
            get { return _showTermsAndConditionsDisclaimerCommand; }
        }

        private readonly DelegateCommand _showTermsAndConditionsDisclaimerCommand;

        /// <summary>
        /// Creates the disclaimer view through the resolved view factory, then asks the viewport
        /// manager to navigate to it.
        /// </summary>
        public void ShowTermsAndConditionsDisclaimer()
        {
            PresentationModule.CreateTermsAndConditionsDisclaimerView(ViewModelFactory.ViewModelContainer.Resolve<IViewFactory>());
            ViewModelFactory.ViewModelContainer.Resolve<IViewportManager>().RequestNavigate(ViewportViews.TermsAndConditionsDisclaimer, null, default(Guid));
        }

        #endregion

        #region Global function

        /// <summary>
        /// Accepts a value long.TryParse can read with a length of 4 to 8 characters, for example
        /// "0042"; "123", "123456789" and "12a4" are rejected. Null or empty counts as valid here,
        /// and UpdateUserCanExecute checks for presence on its own.
        /// </summary>
        private bool IsPinValid(string pin)
        {
            if (!string.IsNullOrEmpty(pin))
            {
                long newPinValue;
                if (!long.TryParse(pin, out newPinValue) || pin.Length <= 3 || pin.Length >= 9)
                {
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region Display Warning

        public bool ShowPinWarning => !string.IsNullOrEmpty(PinWarning);

        /// <summary>
        /// Set by the Pin and ConfirmPin setters, including the assignments made in
        /// LoadApplicationUser.
        /// </summary>
        public bool PinModified { get; set; }
        public bool ConfirmPinModified { get; set; }

        /// <summary>
        /// Checks run in order: fields hidden gives no warning, then a bad format, then both fields
        /// empty gives none, and a mismatch is reported only once both fields have been modified.
        /// </summary>
        public string PinWarning
        {
            get
            {
                if (!ShowPin)
                {
                    return string.Empty;
                }

                if (!IsPinValid(Pin))
                {
                    return Resources.CreateUserViewModel.PinInvalid;
                }

                if (string.IsNullOrEmpty(Pin) && string.IsNullOrEmpty(ConfirmPin))
                {
                    return string.Empty;
                }

                if (Pin != ConfirmPin)
                {
                    return PinModified && ConfirmPinModified ? Resources.CreateUserViewModel.PinConfirmationMatch : null;
                }

                return string.Empty;
            }
        }

        public bool ShowConfirmPinWarning => !string.IsNullOrEmpty(ConfirmPinWarning);

        /// <summary>
        /// Checks only the format of the confirmation; mismatches are reported through PinWarning.
        /// </summary>
        public string ConfirmPinWarning
        {
            get
            {
                if (!ShowPin)
                {
                    return string.Empty;
                }

                if (!IsPinValid(ConfirmPin))
                {
                    return Resources.CreateUserViewModel.PinInvalid;
                }

                return string.Empty;
            }
        }

        #endregion

        #region Accepted terms and conditions disclaimer

        /// <summary>
        /// Null when there is no disclaimer record or no acceptance time; otherwise the time is
        /// converted to local time and formatted in the current UI culture.
        /// </summary>
        public string AcceptedTermsAndConditionsDisclaimerDateString
        {
            get
            {
                var cyvivexDisclaimer = _applicationUser.ApplicationUserAcceptedDisclaimers.CyvivexDisclaimer();
                if (cyvivexDisclaimer == null || !cyvivexDisclaimer.LastTimeDisclaimerWasAccepted.HasValue)
                {
                    return null;
                }

                return string.Format(Resources.ManageMyProfileViewModel.AcceptedTermsAndConditionsDisclaimerDateString, 
                    DateTimeFormatter.ToLongDateTimeString(cyvivexDisclaimer.LastTimeDisclaimerWasAccepted.Value.ToLocalTime(), CultureInfo.CurrentUICulture));
            }
        }

        /// <summary>
        /// Visible whenever a disclaimer record exists, even if it has no acceptance time, in which
        /// case the date string is null.
        /// </summary>
        public bool IsAcceptedTermsAndConditionsDisclaimerVisible => _applicationUser.ApplicationUserAcceptedDisclaimers.CyvivexDisclaimer() != null;


        #endregion

        #region private function

        /// <summary>
        /// The typed code must equal the sent code exactly, and it must arrive within the
        /// configured timeout in minutes; for example, a code sent at 10:00 with a 15-minute delay
        /// is accepted until 10:15 and reported as expired after that.
        /// </summary>
        private bool ValidValidationCode()
        {
            if (SubscribeValidationCode != _sentValidationCode)
            {
                SubscribeValidationError = Resources.ManageMyProfileViewModel.WrongValidationCode;
                return false;
            }

            var mobilePhoneNumberExpirationDelay = ViewModelFactory.ApplicationContext.GetConfiguration<int>(ConfigurationProperty.MobilePhoneNumberSubscribingTimeOut);
            if (DateTime.Now > _validationCodeTimestamp.AddMinutes(mobilePhoneNumberExpirationDelay))
            {
                SubscribeValidationError = Resources.ManageMyProfileViewModel.ExpiredValidationCode;
                return false;
            }

            return true;
        }

        private void SendingSubscribeSMS()
        {
            // A new six-character code is generated and the message is localized in the active
            // user's culture before it goes to the current MobilePhoneNumber.
            _sentValidationCode = ValidationCodeGenerator.Generate(6);
            var message = string.Format(Resources.ManageMyProfileViewModel.ResourceManager.GetString("SMSValidationCodeMessage", ViewModelFactory.ApplicationContext.ActiveUser.Culture), _sentValidationCode);

            SmsRequestDataContract smsRequest = new SmsRequestDataContract
            {
                Message = message,
                PhoneNumber = MobilePhoneNumber
            };

            CreateUserResetPasswordBaseViewModelController.SubscribeSMS(smsRequest);
            // The timestamp is taken after the send call returns, so the expiry window starts once
            // the request has been handed off.
            _validationCodeTimestamp = DateTime.Now;
        }

        #endregion

        #region Private variables

        /// <summary>
        /// The single loaded record; the edits, the save, the teardown and the computed properties
        /// all read or mutate this same instance.
        /// </summary>
        private ApplicationUserDataContract _applicationUser;

        /// <summary>
        /// Local time of the last code send, compared with DateTime.Now in ValidValidationCode.
        /// </summary>
        private DateTime _validationCodeTimestamp;

        /// <summary>
        /// The code last texted to the user; it is replaced on every send and cleared on load.
        /// </summary>
        private string _sentValidationCode;

        #endregion
    }
}
