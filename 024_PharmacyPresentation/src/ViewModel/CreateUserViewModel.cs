/*
 * Backs a create-user form: it collects login name, domain, role, PIN, email and an effective
 * date, time and weekday schedule, then sends them to the base controller to create the account
 * and shows the temporary password that comes back. Most setters write into the shared
 * _createApplicationUserData contract, raise change notifications and ask the create command to
 * re-check CreateUserCanExecute, so the button tracks each edit. Domains and Roles fill themselves
 * on first read and pick a default selection as a side effect. Clear must run before any property
 * that goes through the contract is read, which is why the constructor calls it. Cancel and OK
 * both close the form, and then either log the current user off or invoke CloseAction, depending
 * on IsFromShell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Infrastructure.Client.Security;
using Infrastructure.Common;
using Infrastructure.Common.Security;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Controller.Interfaces;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Interface;
using System.Windows.Input;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// UserContextManager, the controller, ApplicationLogger, ValidRoles, IsFromShell and
    /// HasCurrentUserRoleAccess are not declared in this class, so they come from the base type.
    /// </summary>
    public class CreateUserViewModel : CreateUserResetPasswordBaseViewModel
    {
        /// <summary>
        /// Both factories are wrapped in Lazy, so the CDM controller and the health professional
        /// search view model are only built on first use, and then only once.
        /// </summary>
        private readonly Lazy<ICdmConfigurationController> _cdmConfigurationController;
        private readonly Lazy<IHealthProfessionalSearchViewModel> _healthProfessionalSearchViewModelFunc;

        public CreateUserViewModel(
            Func<IUserContextManager> userContextManagerFactory,
            Func<IHealthProfessionalSearchViewModel> healthProfessionalSearchViewModelFunc,
            Func<IApplicationLogger> applicationLogger,
            Func<ICreateUserResetPasswordBaseViewModelController> createUserResetPasswordBaseViewModelControllerFunc,
            Func<ICdmConfigurationController> cdmConfigurationController)
            : base(userContextManagerFactory, applicationLogger, createUserResetPasswordBaseViewModelControllerFunc)
        {
            // The command asks CreateUserCanExecute whether it is enabled. Every setter that can
            // change that answer calls RaiseCanExecuteChanged, so bound buttons refresh.
            _createUserCommand = new DelegateCommand(CreateUserExecute, CreateUserCanExecute);
            _cancelCommand = new DelegateCommand(CancelExecute);
            _okCommand = new DelegateCommand(OkExecute);
            _healthProfessionalSearchViewModelFunc = new Lazy<IHealthProfessionalSearchViewModel>(healthProfessionalSearchViewModelFunc);
            _cdmConfigurationController = new Lazy<ICdmConfigurationController>(cdmConfigurationController);

            // An inactive-application event reuses the cancel path. CancelExecute returns at once
            // when the form is not open, so this does nothing while the form is closed.
            EventManager.Subscribe<ApplicationInactiveEvent>(e => CancelExecute());
            // Clear creates _createApplicationUserData. LastName, FirstName, Email and the
            // effective-date properties dereference it, so it must exist before bindings read
            // them.
            Clear();
        }

        /// <summary>
        /// Contract that the name, email and effective-schedule properties read and write directly.
        /// CreateUserExecute fills in the remaining fields just before sending it. Clear replaces
        /// it with a fresh instance.
        /// </summary>
        private ApplicationUserDataContract _createApplicationUserData;

        private string _uniqueUserName;
        /// <summary>
        /// Becomes the local part of the login. CreateUserExecute builds
        /// "UniqueUserName@SelectedDomain".
        /// </summary>
        public string UniqueUserName
        {
            get { return _uniqueUserName; }
            set
            {
                _uniqueUserName = value;
                RaisePropertyChanged(() => UniqueUserName);
                _createUserCommand.RaiseCanExecuteChanged();
            }
        }

        protected ICdmConfigurationController CdmConfigurationController => _cdmConfigurationController.Value;
        
        private List<string> _domains;
        /// <summary>
        /// The list is built once, on the first read, and the cached list is returned after that.
        /// The same first read also sets SelectedDomain.
        /// </summary>
        public List<string> Domains
        {
            get
            {
                if (_domains == null)
                {
                    // The current user's own record decides which domains are offered and which
                    // one is preselected.
                    ApplicationUserDataContract user = CreateUserResetPasswordBaseViewModelController.ReadApplicationUser(UserContextManager.Current.UserUid, false);
                    DomainDataContract[] domains = CreateUserResetPasswordBaseViewModelController.ReadAllDomains();


                    // Users whose role is in SyrafenUsers see every domain, sorted by name.
                    // Everyone else sees only their own domain. A null DomainUniqueId becomes
                    // Guid.Empty and usually yields an empty list.
                    if (user.RoleUniqueId != null && RolesUniqueIds.SyrafenUsers.Contains(user.RoleUniqueId.Value))
                    {
                        _domains = domains.Select(d => d.Name).OrderBy(d => d).ToList();
                    }
                    else
                    {
                        _domains = domains.Where(i => i.UniqueId == user.DomainUniqueId.GetValueOrDefault())
                                          .Select(d => d.Name).ToList();
                    }

                    // Preselects the current user's domain by name. If that user has no domain, or
                    // the name is not in the list, SelectedDomain becomes null and the create
                    // command stays disabled until a domain is chosen.
                    SelectedDomain = _domains.FirstOrDefault(d => d == user.Domain?.Name);
                }

                return _domains;
            }
        }

        public string _selectedDomain;
        /// <summary>
        /// The setter only refreshes the create command's enabled state.
        /// </summary>
        public string SelectedDomain
        {
            get { return _selectedDomain; }
            set
            {
                _selectedDomain = value;
                _createUserCommand.RaiseCanExecuteChanged();
            }
        }

        public string LastName
        {
            get { return _createApplicationUserData.LastName; }
            set
            {
                _createApplicationUserData.LastName = value;
                RaisePropertyChanged(() => LastName);
                _createUserCommand.RaiseCanExecuteChanged();
            }
        }

        private bool _holdsEhrKey;

        /// <summary>
        /// The SelectedRole setter resets this to IsRolePharmacist, and the user may toggle it
        /// afterwards. CreateUserExecute stores it only when ProvinceSupportEhrKey is true.
        /// </summary>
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
        /// True only when the current user context's province is Quebec. It controls whether
        /// HoldsEhrKey is saved after creation.
        /// </summary>
        public bool ProvinceSupportEhrKey => UserContextManager.Current.Province == EnumCanadaProvince.Quebec;

        public string FirstName
        {
            get { return _createApplicationUserData.FirstName; }
            set
            {
                _createApplicationUserData.FirstName = value;
                RaisePropertyChanged(() => FirstName);
                _createUserCommand.RaiseCanExecuteChanged();
            }
        }

        private List<KeyValuePair<Guid, string>> _roles;
        /// <summary>
        /// Rebuilt whenever the list is null or empty, sorted by display name. On each rebuild it
        /// preselects StaffTechnician if that role is among ValidRoles.
        /// </summary>
        public List<KeyValuePair<Guid, string>> Roles
        {
            get
            {
                if (_roles == null || !_roles.Any())
                {
                    _roles = ValidRoles().OrderBy(r => r.Value).ToList();
                    KeyValuePair<Guid, string> defaultRole = _roles.FirstOrDefault(r => r.Key == RolesUniqueIds.StaffTechnician);
                    // FirstOrDefault returns a default KeyValuePair with a Key of Guid.Empty when
                    // StaffTechnician is missing, so this check leaves SelectedRole unchanged in
                    // that case.
                    if (defaultRole.Key != Guid.Empty)
                        SelectedRole = defaultRole;
                }

                return _roles;
            }
        }

        public KeyValuePair<Guid, string> _selectedRole;
        /// <summary>
        /// Changing the role resets HoldsEhrKey, so a manual toggle is lost. When the PIN becomes
        /// hidden, both PIN fields are cleared; otherwise a PIN typed under a pharmacist role would
        /// block creation, because CreateUserCanExecute requires empty PINs when ShowPin is false.
        /// </summary>
        public KeyValuePair<Guid, string> SelectedRole
        {
            get { return _selectedRole; }
            set
            {
                _selectedRole = value;
                HoldsEhrKey = IsRolePharmacist;
                RaisePropertyChanged(() => IsRolePharmacist);
                RaisePropertyChanged(() => ShowPin);
                if (!ShowPin)
                {
                    Pin = null;
                    ConfirmPin = null;
                }
                _createUserCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// True only for the PharmacistAdministrator and StaffPharmacist roles.
        /// </summary>
        public bool IsRolePharmacist => SelectedRole.Key == RolesUniqueIds.PharmacistAdministrator || SelectedRole.Key == RolesUniqueIds.StaffPharmacist;

        /// <summary>
        /// The PIN is offered for every role when the application's fast user access mode is All.
        /// </summary>
        public bool IsPinConfigured => ViewModelFactory.ApplicationContext.FastUserAccessMode == Infrastructure.DataContract.Enum.FastUserAccess.All;

        /// <summary>
        /// Example: StaffTechnician while the fast user access mode is not All gives false, so the
        /// PIN fields are hidden and cleared.
        /// </summary>
        public bool ShowPin => IsRolePharmacist || IsPinConfigured;


        private string _pin;
        /// <summary>
        /// The equality check keeps a binding that writes back the same value from marking the PIN
        /// as edited. Both fields' warnings depend on Pin and ConfirmPin, so all four warning
        /// properties are re-raised.
        /// </summary>
        public string Pin
        {
            get { return _pin; }
            set
            {
                if (_pin == value)
                    return;
                _pin = value;
                PinModified = true;
                RaisePropertyChanged(() => Pin);
                RaisePropertyChanged(() => PinWarning);
                RaisePropertyChanged(() => ShowPinWarning);
                RaisePropertyChanged(() => ConfirmPinWarning);
                RaisePropertyChanged(() => ShowConfirmPinWarning);
                _createUserCommand.RaiseCanExecuteChanged();
            }
        }

        private string _confirmPin;
        /// <summary>
        /// Mirrors Pin. ConfirmPinModified, together with PinModified, decides when PinWarning may
        /// report a mismatch.
        /// </summary>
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
                _createUserCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Blank or whitespace-only input is stored as null in the contract. Email is not part of
        /// CreateUserCanExecute, so it is optional.
        /// </summary>
        public string Email
        {
            get { return _createApplicationUserData.Email; }
            set
            {
                _createApplicationUserData.Email = !string.IsNullOrWhiteSpace(value) ? value : null;
                RaisePropertyChanged(() => Email);
            }
        }

        private bool _isOpen;
        /// <summary>
        /// Opening or closing the form resets both PIN-modified flags. The mismatch warning then
        /// stays hidden until both PIN fields are edited again.
        /// </summary>
        public bool IsOpen
        {
            get { return _isOpen; }
            set
            {
                _isOpen = value;
                RaisePropertyChanged(() => IsOpen);
                ResetValidations();
            }
        }

        void ResetValidations()
        {
            PinModified = false;
            ConfirmPinModified = false;
        }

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
        private string temporaryPasswordMessage;
        public string TemporaryPasswordMessage
        {
            get { return temporaryPasswordMessage; }
            set
            {
                temporaryPasswordMessage = value;
                RaisePropertyChanged(() => TemporaryPasswordMessage);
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

        private bool _showTemporaryPassword;
        public bool ShowTemporaryPassword
        {
            get { return _showTemporaryPassword; }
            set
            {
                _showTemporaryPassword = value;
                RaisePropertyChanged(() => ShowTemporaryPassword);
            }
        }

        private bool _showTemporaryPasswordWindow;
        public bool ShowTemporaryPasswordWindow
        {
            get { return _showTemporaryPasswordWindow; }
            set
            {
                _showTemporaryPasswordWindow = value;
                RaisePropertyChanged(() => ShowTemporaryPasswordWindow);
                RaisePropertyChanged(() => IsMainFormVisible);
            }
        }

        /// <summary>
        /// Set to the full login only after the server returns a result, and reset to null by
        /// Clear.
        /// </summary>
        public string CreatedUserName { get; private set; }

        /// <summary>
        /// Resets the error text, hides the temporary-password panel and replaces the contract, so
        /// name, email and schedule values start from a new contract. Values held in this class,
        /// such as UniqueUserName, SelectedDomain, SelectedRole and the PINs, keep whatever they
        /// had.
        /// </summary>
        public void Clear()
        {
            ErrorMessage = string.Empty;
            ShowTemporaryPasswordWindow = false;
            CreatedUserName = null;
            _createApplicationUserData = new ApplicationUserDataContract();
        }

        /// <summary>
        /// An empty or null PIN counts as valid, so callers check presence separately. Otherwise
        /// the PIN must parse as a long and be 4 to 8 characters long. Examples: "1234" passes,
        /// "123" is too short, "12a4" fails to parse, and "123456789" is too long.
        /// </summary>
        private bool IsPinValid(string pin)
        {
            if (!string.IsNullOrEmpty(pin))
            {
                long parsedPin;

                if (!long.TryParse(pin, out parsedPin) || pin.Length < 4 || pin.Length > 8)
                {
                    return false;
                }
            }
            return true;
        }

        public bool ShowPinWarning => !string.IsNullOrEmpty(PinWarning);
        public bool PinModified { get; set; }
        public bool ConfirmPinModified { get; set; }

        /// <summary>
        /// Returns string.Empty when there is no warning, and the invalid-PIN message when Pin's
        /// format fails. On a mismatch it returns null until both fields have been edited;
        /// ShowPinWarning treats null and empty alike. Example: Pin "1234" and ConfirmPin "4321",
        /// both edited, gives PinConfirmationMatch.
        /// </summary>
        public string PinWarning
        {
            get
            {
                if (!ShowPin)
                    return string.Empty;

                if (!IsPinValid(Pin))
                {
                    return Resources.CreateUserViewModel.PinInvalid;
                }
                else if (!string.IsNullOrEmpty(Pin) || !string.IsNullOrEmpty(ConfirmPin))
                {
                    if (Pin != ConfirmPin)
                    {
                        if (!PinModified || !ConfirmPinModified)
                            return null;
                        return Resources.CreateUserViewModel.PinConfirmationMatch;
                    }
                }
                return string.Empty;
            }
        }

        public bool ShowConfirmPinWarning => !string.IsNullOrEmpty(ConfirmPinWarning);
        /// <summary>
        /// Checks only ConfirmPin's format. PinWarning reports a mismatch between the two fields.
        /// </summary>
        public string ConfirmPinWarning
        {
            get
            {
                if (!ShowPin)
                    return string.Empty;

                if (!IsPinValid(ConfirmPin))
                {
                    return Resources.CreateUserViewModel.PinInvalid;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// The start and end date and time setters all run ValidateEffectiveDate, which overwrites
        /// ErrorMessage with the contract's validation text.
        /// </summary>
        public DateTime? EffectiveStartDate
        {
            get { return _createApplicationUserData.EffectiveStartDate; }
            set
            {
                _createApplicationUserData.EffectiveStartDate = value;
                RaisePropertyChanged(() => EffectiveStartDate);
                ValidateEffectiveDate();
                _createUserCommand.RaiseCanExecuteChanged();
            }
        }

        public DateTime? EffectiveEndDate
        {
            get { return _createApplicationUserData.EffectiveEndDate; }
            set
            {
                _createApplicationUserData.EffectiveEndDate = value;
                RaisePropertyChanged(() => EffectiveEndDate);
                ValidateEffectiveDate();
                _createUserCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// The weekday flags go straight into the contract. They do not trigger validation or
        /// refresh the command.
        /// </summary>
        public bool EffectiveOnSundays
        {
            get { return _createApplicationUserData.EffectiveOnSundays; }
            set
            {
                _createApplicationUserData.EffectiveOnSundays = value;
                RaisePropertyChanged(() => EffectiveOnSundays);
            }
        }

        public bool EffectiveOnMondays
        {
            get { return _createApplicationUserData.EffectiveOnMondays; }
            set
            {
                _createApplicationUserData.EffectiveOnMondays = value;
                RaisePropertyChanged(() => EffectiveOnMondays);
            }
        }

        public bool EffectiveOnTuesdays
        {
            get { return _createApplicationUserData.EffectiveOnTuesdays; }
            set
            {
                _createApplicationUserData.EffectiveOnTuesdays = value;
                RaisePropertyChanged(() => EffectiveOnTuesdays);
            }
        }

        public bool EffectiveOnWednesdays
        {
            get { return _createApplicationUserData.EffectiveOnWednesdays; }
            set
            {
                _createApplicationUserData.EffectiveOnWednesdays = value;
                RaisePropertyChanged(() => EffectiveOnWednesdays);
            }
        }

        public bool EffectiveOnThursdays
        {
            get { return _createApplicationUserData.EffectiveOnThursdays; }
            set
            {
                _createApplicationUserData.EffectiveOnThursdays = value;
                RaisePropertyChanged(() => EffectiveOnThursdays);
            }
        }

        public bool EffectiveOnFridays
        {
            get { return _createApplicationUserData.EffectiveOnFridays; }
            set
            {
                _createApplicationUserData.EffectiveOnFridays = value;
                RaisePropertyChanged(() => EffectiveOnFridays);
            }
        }

        public bool EffectiveOnSaturdays
        {
            get { return _createApplicationUserData.EffectiveOnSaturdays; }
            set
            {
                _createApplicationUserData.EffectiveOnSaturdays = value;
                RaisePropertyChanged(() => EffectiveOnSaturdays);
            }
        }

        public DateTime? EffectiveStartTime
        {
            get { return _createApplicationUserData.EffectiveStartTime; }
            set
            {
                _createApplicationUserData.EffectiveStartTime = value;
                RaisePropertyChanged(() => EffectiveStartTime);
                ValidateEffectiveDate();
                _createUserCommand.RaiseCanExecuteChanged();
            }
        }

        public DateTime? EffectiveEndTime
        {
            get { return _createApplicationUserData.EffectiveEndTime; }
            set
            {
                _createApplicationUserData.EffectiveEndTime = value;
                RaisePropertyChanged(() => EffectiveEndTime);
                ValidateEffectiveDate();
                _createUserCommand.RaiseCanExecuteChanged();
            }
        }

        private readonly DelegateCommand _createUserCommand;
        public ICommand CreateUserCommand => _createUserCommand;
        /// <summary>
        /// Enabled only when all of these hold: user name, domain, last name and first name are
        /// present; a role is selected; pharmacist roles have a non-empty health professional
        /// selected; and either the PIN is hidden with both PIN fields empty, or it is shown with
        /// both filled, equal and valid. When ShowPin is true, a PIN is therefore mandatory.
        /// </summary>
        private bool CreateUserCanExecute()
        {
            if (!string.IsNullOrEmpty(UniqueUserName) && !string.IsNullOrEmpty(SelectedDomain) &&
                !string.IsNullOrEmpty(LastName) && !string.IsNullOrEmpty(FirstName))
            {
                if (SelectedRole.Key != Guid.Empty)
                {
                    if ((!IsRolePharmacist || (_healthProfessionalSearchViewModelFunc.Value.SelectedHealthProfessional.HasValue && _healthProfessionalSearchViewModelFunc.Value.SelectedHealthProfessional.Value != Guid.Empty)) &&
                        ((!ShowPin && string.IsNullOrEmpty(Pin) && string.IsNullOrEmpty(ConfirmPin)) ||
                        (ShowPin && !string.IsNullOrEmpty(Pin) && !string.IsNullOrEmpty(ConfirmPin) && Pin == ConfirmPin && IsPinValid(Pin))))
                    {
                        // ValidateEffectiveDate assigns ErrorMessage as a side effect. Each
                        // re-evaluation of the command therefore replaces the current
                        // ErrorMessage, including a server error from a failed create, with the
                        // date-validation result.
                        return ValidateEffectiveDate();
                    }
                }
            }
            return false;
        }

        public IHealthProfessionalSearchViewModel HealthProfessionalSearchViewModel => _healthProfessionalSearchViewModelFunc.Value;

        /// <summary>
        /// The contract's own check decides validity. The first out value is discarded, and the
        /// error text is copied to ErrorMessage whether or not the check passes.
        /// </summary>
        private bool ValidateEffectiveDate()
        {
            bool isValid = _createApplicationUserData.IsEffectiveDateTimeValid(out _, out var error);
            ErrorMessage = error;
            return isValid;
        }

        /// <summary>
        /// ErrorMessage is cleared first. Each early return below, for a missing user context,
        /// tenant, user record or domain, then leaves the form with no message.
        /// </summary>
        private void CreateUserExecute()
        {
            ErrorMessage = string.Empty;

            if (UserContextManager.Current == null)
                return;
            if (UserContextManager.Current.TenantUniqueId == Guid.Empty)
                return;
            // The creating user must have a non-empty domain id, even though the new account's
            // domain comes from SelectedDomain.
            ApplicationUserDataContract user = CreateUserResetPasswordBaseViewModelController.ReadApplicationUser(UserContextManager.Current.UserUid, false);

            if (user == null) { return; }
            if (!user.DomainUniqueId.HasValue) { return; }
            if (user.DomainUniqueId.Value == Guid.Empty) { return; }

            // Example: UniqueUserName "jdoe" and SelectedDomain "north" give the login
            // "jdoe@north".
            string login = $"{UniqueUserName}@{SelectedDomain}";

            Guid domainUniqueId = Guid.Empty;

            // "JALSAVAN" is matched case-insensitively and mapped to a constant id without reading the
            // domain list.
            if (SelectedDomain.Equals("JALSAVAN", StringComparison.InvariantCultureIgnoreCase))
            {
                domainUniqueId = ConstantUniqueIds.DomainJalsavan;
            }
            else
            {
                DomainDataContract[] domains = CreateUserResetPasswordBaseViewModelController.ReadAllDomains();

                if (domains != null)
                {
                    // The first domain whose name equals SelectedDomain, ignoring case, supplies
                    // the id. With no match, the id stays empty and creation stops silently below.
                    DomainDataContract domain = domains.FirstOrDefault(d => d.Name.Equals(SelectedDomain, StringComparison.InvariantCultureIgnoreCase));

                    if (domain != null)
                        domainUniqueId = domain.UniqueId;
                }
            }

            if (domainUniqueId == Guid.Empty)
                return;

            _createApplicationUserData.DomainUniqueId = domainUniqueId;
            // The new user inherits the creating user's tenant.
            _createApplicationUserData.TenantUniqueId = UserContextManager.Current.TenantUniqueId;
            _createApplicationUserData.Login = login;
            _createApplicationUserData.RoleUniqueId = SelectedRole.Key;
            // The PIN is encrypted and sent only when it is shown and non-empty. Otherwise the
            // contract's Pin is null.
            _createApplicationUserData.Pin = !string.IsNullOrEmpty(Pin) && ShowPin ? StrongPasswordEncrypter.Encrypt(Pin) : null;
            _createApplicationUserData.MustChangePassword = true;

            // Roles listed as non-human users skip the forced password change on first login.
            if (RolesUniqueIds.NonHumanUsers.Contains(SelectedRole.Key))
            {
                _createApplicationUserData.MustChangePassword = false;
            }

            // A health professional link is attached only for pharmacist roles, and only when a
            // non-empty id is selected.
            if (IsRolePharmacist)
            {
                if (_healthProfessionalSearchViewModelFunc.Value.SelectedHealthProfessional.HasValue)
                {
                    if (_healthProfessionalSearchViewModelFunc.Value.SelectedHealthProfessional.Value != Guid.Empty)
                    {
                        _createApplicationUserData.HealthProfessional = new HealthProfessionalDataContract { UniqueId = _healthProfessionalSearchViewModelFunc.Value.SelectedHealthProfessional.Value };
                    }
                }
            }

            try
            {
                ApplicationUserCreationResultDataContract result =
                    CreateUserResetPasswordBaseViewModelController.CreateApplicationUser(_createApplicationUserData);

                // The EHR key flag is written after creation, using the returned user id, as a
                // user-level configuration value holding bool.ToString ("True" or "False").
                if (ProvinceSupportEhrKey)
                    CdmConfigurationController.CreateOrUpdateUserLevelConfiguration(result.UniqueId, ConfigurationProperty.UserHasADsqKey, HoldsEhrKey.ToString());

                ErrorMessage = string.Empty;

                // Both outcomes open the result window. CreatedUserName is set whenever a result
                // came back, whether or not it carried a temporary password.
                if (result != null && !string.IsNullOrEmpty(result.Password))
                {
                    // The wording depends on whether the form was opened from the shell.
                    TemporaryPasswordMessage = IsFromShell ? Resources.CreateUserViewModel.TemporaryPasswordFromShellMessage : Resources.CreateUserViewModel.TemporaryPasswordMessage;
                    TemporaryPassword = result.Password;
                    ShowTemporaryPassword = true;
                    CreatedUserName = login;
                }
                else
                {
                    TemporaryPasswordMessage = Resources.CreateUserViewModel.NoTemporaryPasswordMessage;
                    TemporaryPassword = string.Empty;
                    ShowTemporaryPassword = false;
                    if (result != null)
                        CreatedUserName = login;
                }

                ShowTemporaryPasswordWindow = true;
            }
            catch (Exception error)
            {
                //Note : Special error message managment for duplicate entries
                if (error is System.ServiceModel.FaultException<Infrastructure.DataContract.Error.ValidationJalsavanError> faultError
                    && faultError.Detail != null
                    && faultError.Detail.ValidationsErrors != null
                    && faultError.Detail.ValidationsErrors.Any())
                {
                    // Only the first validation error is shown. A French or English "already
                    // exists" text is swapped for the localized duplicate-login resource, and any
                    // other message is shown unchanged, without logging.
                    var message = faultError.Detail.ValidationsErrors.ToList().First().Message;
                    if (!string.IsNullOrEmpty(message))
                    {
                        if (message.Contains("utilisateur existe") || message.Contains("user already exists"))
                        {
                            message = Resources.CreateUserViewModel.DuplicateLoginName;
                        }
                    }

                    ErrorMessage = message;
                    return;
                }

                // Any other failure is logged against the active user and reported with a generic
                // create error.
                ApplicationLogger.LogError(error, ErrorCode.ViewModelException, ViewModelFactory.ApplicationContext.ActiveUser);
                ErrorMessage = Resources.CreateUserViewModel.CreateUserError;
            }
        }

        private readonly DelegateCommand _cancelCommand;
        public ICommand CancelCommand => _cancelCommand;
        /// <summary>
        /// The IsOpen guard makes repeated calls a no-op. Outside the shell the current user is
        /// logged off. From the shell CloseAction is invoked directly, so it must be assigned
        /// before this runs.
        /// </summary>
        public void CancelExecute()
        {
            if (!IsOpen)
                return;
            IsOpen = false;
            Clear();
            if (!IsFromShell && UserContextManager.Current != null)
                UserContextManager.LogoffUser();
            if (IsFromShell)
            {
                CloseAction.Invoke();
            }
        }

        private readonly DelegateCommand _okCommand;
        public ICommand OkCommand => _okCommand;
        /// <summary>
        /// Unlike CancelExecute, there is no IsOpen guard and no Clear. It resets the error and the
        /// result window, then logs off or closes the same way.
        /// </summary>
        private void OkExecute()
        {
            IsOpen = false;
            ErrorMessage = string.Empty;
            ShowTemporaryPasswordWindow = false;
            if (!IsFromShell && UserContextManager.Current != null)
                UserContextManager.LogoffUser();
            if (IsFromShell)
            {
                CloseAction.Invoke();
            }
        }

        public Action CloseAction { get; set; }

        /// <summary>
        /// Supplies ManageUsersPage as the access value the base type uses for this page.
        /// </summary>
        protected override RoleAccessCyvivex RoleAccessCyvivex => RoleAccessCyvivex.ManageUsersPage;

        /// <summary>
        /// The main form is hidden while the temporary-password window is shown, or when the
        /// current user lacks access. The ShowTemporaryPasswordWindow setter raises the change for
        /// this property.
        /// </summary>
        public bool IsMainFormVisible => !ShowTemporaryPasswordWindow && HasCurrentUserRoleAccess;
    }
}
