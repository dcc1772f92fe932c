/*
 * Drives the fast user access login panel, which switches between PIN entry and password entry.
 * Each assignment to Pin re-runs EvaluateLogin. EvaluateLogin picks the view mode through
 * UpdateViewMode, works out validity from the base check plus the credential the current step
 * needs, and raises FastUserAccessValidationEvent. IsPinVisible is derived from the active user,
 * its PIN descriptor, the logon mode and any pending two-factor or disclaimer step. It decides
 * what is shown and which branch AssignDataContext takes when it builds the credential. The switch
 * button resets the panel to an empty state with no user.
 */
namespace Pharmacy.Presentation.ViewModel.FastUserAccess
{
    using ConstantUniqueId = Infrastructure.DataContract.Common.ConstantUniqueIds;
    using Container.Event.FastUserAccess;
    using Infrastructure.DataContract.Enum;
    using ViewModelService.Converter;
    using ViewModel.Interface;
    using System;
    using System.ComponentModel;
    using System.Linq.Expressions;
    using System.Windows;
    using Infrastructure.Common.Collection;
    using Infrastructure.Common.Security;

    [TypeConverter(typeof(ViewModelConverter<PinViewModel, IFastUserAccessViewModel>))]
    public class PinViewModel : FastUserAccessViewModelBase
    {
        private Visibility _isPasswordVisibility;
        private string _pin;

        public PinViewModel()
            : base(typeof(PasswordViewModel).Name)
        {
        }

        public bool IsActiveUserLocked
        {
            get
            {
                // A null ActiveUser short-circuits to false, so the session state is read only
                // when a user exists.
                return ActiveUser != null && ActiveUser.State == SessionState.Lock;
            }
        }

        public Visibility PasswordVisibility
        {
            get
            {
                return _isPasswordVisibility;
            }

            set
            {
                _isPasswordVisibility = value;
                RaisePropertyChanged(() => PasswordVisibility);
            }
        }

        /// <summary>
        /// Gets or sets the Pin.
        /// </summary>
        /// <value>
        /// The pin.
        /// </value>
        public string Pin
        {
            get
            {
                return _pin;
            }

            set
            {
                // There is no equality check, so every assignment notifies and re-runs
                // EvaluateLogin, even one that repeats the same value. This keeps the view mode,
                // validity and validation event in step with each keystroke.
                _pin = value;
                RaisePropertyChanged(() => Pin);
                EvaluateLogin();
            }
        }

        #region Overrides

        protected override void RaisePropertyChangedIsPinVisible()
        {
            base.RaisePropertyChanged(() => IsPinVisible);
            // This only collapses the password box. Making it visible again is left to
            // UpdateViewMode, which recomputes it from IsPinVisible and the pending steps.
            if (UserMustProvideTwoFactorAuthCode
                || UserMustAcceptTermsAndConditionsDisclaimer)
            {
                PasswordVisibility = System.Windows.Visibility.Collapsed;
            }
            // Raised even when the value is unchanged, so bindings refresh together with
            // IsPinVisible.
            RaisePropertyChanged(() => PasswordVisibility);
        }

        public bool IsPinVisible
        {
            get
            {
                // The ActiveUser null check must run before HasAPin, because HasAPin reads
                // ActiveUser.PidDescriptor without checking ActiveUser itself.
                if (!UserMustProvideTwoFactorAuthCode
                    && !UserMustAcceptTermsAndConditionsDisclaimer
                    && ActiveUser != null)
                {
                    // Example: a locked user with PinLength 4 in a normal logon mode sees the PIN
                    // box. The same user in CreateUser or ResetPassword mode gets the password box
                    // instead.
                    if ((ActiveUser.State == SessionState.Lock
                        || ActiveUser.State == SessionState.Active)
                        && HasAPin
                        && CurrentMode != LogonMode.CreateUser
                        && CurrentMode != LogonMode.ResetPassword)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        protected override bool EvaluateLogin()
        {
            // Refreshed on every evaluation because CanSwitchButton depends on UserName.
            _switchButtonCommand.RaiseCanExecuteChanged();

            if (IsPinVisible && !string.IsNullOrEmpty(UserName))
            {
                // Pin and Pwd take the same branch of UpdateViewMode. Either call just recomputes
                // PasswordVisibility and re-raises the visibility properties.
                UpdateViewMode(ViewMode.Pin);
            }
            else
            {
                UpdateViewMode(ViewMode.Pwd);
            }

            // Validity needs the base check plus one satisfied alternative: a PIN when the PIN box
            // shows, a password when it does not, a verification code during two-factor, or
            // acceptance during the disclaimer step. Example: with the PIN box visible and Pin
            // "1234", this passes even when Password is empty.
            bool valid = base.EvaluateLogin()
                            && (IsPinVisible && !string.IsNullOrEmpty(Pin)
                                || !IsPinVisible && !string.IsNullOrEmpty(Password)
                                || UserMustProvideTwoFactorAuthCode && !string.IsNullOrEmpty(VerificationCode)
                                || UserMustAcceptTermsAndConditionsDisclaimer && DisclaimerAccepted);

            // These guards run before ReachedPinLength, which reads ActiveUser and Pin.Length.
            // Example: with PinLength 4 and Pin "123" the event gets false as its third argument.
            // At "1234" that argument is true, unless the mode is CreateUser or ResetPassword.
            if (ActiveUser != null
                && ActiveUser.PidDescriptor != null
                && Pin != null
                && ReachedPinLength)
            {
                Raise(new FastUserAccessValidationEvent(this, valid, CurrentMode != LogonMode.CreateUser && CurrentMode != LogonMode.ResetPassword));
            }
            else
            {
                Raise(new FastUserAccessValidationEvent(this, valid, false));
            }

            Valid = valid;
            return Valid;
        }

        private bool HasAPin
        {
            get
            {
                if (ActiveUser.PidDescriptor != null)
                {
                    // A descriptor whose PinLength is null or zero counts as having no PIN.
                    return ActiveUser.PidDescriptor.PinLength.HasValue
                    && ActiveUser.PidDescriptor.PinLength.Value > 0;
                }
                return false;
            }
        }
        private bool ReachedPinLength
        {
            get
            {
                if (ActiveUser.PidDescriptor != null)
                {
                    // The length must match exactly: with PinLength 4, both "123" and "12345" give
                    // false.
                    return ActiveUser.PidDescriptor.PinLength.HasValue
                    && ActiveUser.PidDescriptor.PinLength.Value == Pin.Length;
                }
                return false;
            }
        }

        public override void UserUidChanged()
        {
            // Both modes reach the same UpdateViewMode branch. The fields shown come from
            // IsPinVisible, not from which mode is passed.
            UpdateViewMode(UserUid.HasValue ? ViewMode.Pin : ViewMode.Pwd);
        }

        public override void AssignDataContext(ref UserCredential userCredential)
        {
            // Only send Username and Password to server
            userCredential = new UserCredential { UserUid = UserUid, Username = UserName };

            // When UserUid has a value but ActiveUser is null, the PIN branch is taken.
            if (!UserUid.HasValue || (ActiveUser != null && ActiveUser.PidDescriptor == null)) // Password Mode (Force or User with no pin)
            {
                // Two-factor takes precedence over the disclaimer, and each composed form needs a
                // non-empty TempPassword. Otherwise the typed Password is sent. Example:
                // TempPassword "t" with code "123456" gives "t", then TwoFactorAuthDelimiter, then
                // "123456".
                string password = UserMustProvideTwoFactorAuthCode && !string.IsNullOrEmpty(TempPassword) && !string.IsNullOrEmpty(VerificationCode) ? TempPassword + UserCredential.TwoFactorAuthDelimiter + VerificationCode : 
                                  UserMustAcceptTermsAndConditionsDisclaimer && !string.IsNullOrEmpty(TempPassword) && DisclaimerAccepted ? TempPassword + UserCredential.DisclaimerAcceptedDelimiter : 
                                  Password;

                userCredential.Password = password;

                // If the user has already one pin and is forcing e.g. CreateUser
                if (string.IsNullOrEmpty(Pin))
                {
                    userCredential.PrivateIdentifier = null;
                }
                else
                {
                    // Only the encrypted PIN is placed in the credential. An empty or null Pin
                    // leaves PrivateIdentifier null.
                    userCredential.PrivateIdentifier = StrongPasswordEncrypter.Encrypt(Pin);
                }
            }
            else //Pin Mode
            {
                // In PIN mode a password is attached only when the PIN box is hidden during
                // CreateUser or ResetPassword. Otherwise Password keeps whatever value the new
                // UserCredential gives it.
                if (!IsPinVisible)
                {
                    if (CurrentMode == LogonMode.CreateUser
                        || CurrentMode == LogonMode.ResetPassword)
                    {
                        string password = UserMustProvideTwoFactorAuthCode && !string.IsNullOrEmpty(TempPassword) && !string.IsNullOrEmpty(VerificationCode) ? TempPassword + UserCredential.TwoFactorAuthDelimiter + VerificationCode :
                                          UserMustAcceptTermsAndConditionsDisclaimer && !string.IsNullOrEmpty(TempPassword) && DisclaimerAccepted ? TempPassword + UserCredential.DisclaimerAcceptedDelimiter :
                                          Password;
                        userCredential.Password = password;
                    }
                }

                // If the user has already one pin and is forcing e.g. CreateUser
                if (string.IsNullOrEmpty(Pin))
                {
                    userCredential.PrivateIdentifier = null;
                }
                else
                {
                    userCredential.PrivateIdentifier = StrongPasswordEncrypter.Encrypt(Pin);
                }
            }
        }

        private void UpdateViewMode(ViewMode viewMode)
        {
            switch (viewMode)
            {
                case ViewMode.FirstLogon:
                case ViewMode.Pin:
                case ViewMode.Pwd:
                    // FirstLogon, Pin and Pwd share this branch. The password box is hidden
                    // whenever the PIN box, a two-factor step or a disclaimer step is showing.
                    PasswordVisibility = IsPinVisible || UserMustProvideTwoFactorAuthCode || UserMustAcceptTermsAndConditionsDisclaimer ? Visibility.Collapsed : Visibility.Visible;

                    RaisePropertyChanged(() => IsPinVisible);
                    RaisePropertyChanged(() => IsUserNameVisible);
                    RaisePropertyChanged(() => UserMustProvideTwoFactorAuthCode);
                    RaisePropertyChanged(() => UserMustAcceptTermsAndConditionsDisclaimer);
                    break;
                case ViewMode.SwitchUser:
                    // The user and the pending steps are cleared first, so the notifications and
                    // the PasswordVisibility computed below see the reset state. With both flags
                    // false, PasswordVisibility always ends Visible.
                    ActiveUser = null;
                    UserMustProvideTwoFactorAuthCode = false;
                    UserMustAcceptTermsAndConditionsDisclaimer = false;
                    RaisePropertyChanged(() => IsUserNameVisible);
                    RaisePropertyChanged(() => UserMustProvideTwoFactorAuthCode);
                    RaisePropertyChanged(() => UserMustAcceptTermsAndConditionsDisclaimer);
                    RaisePropertyChanged(() => IsPinVisible);
                    IsUserNameFocused = true;
                    PasswordVisibility = UserMustProvideTwoFactorAuthCode || UserMustAcceptTermsAndConditionsDisclaimer ? Visibility.Collapsed : Visibility.Visible;
                    UserName = string.Empty;
                    ActiveUserChanged();
                    break;
                default:
                    // Any other ViewMode value is unsupported here and throws.
                    throw new Exception("Unsupported view mode for PinViewModel");
            }
        }

        protected override bool CanSwitchButton()
        {
            // The button is enabled only while a user name is entered, and EvaluateLogin
            // re-queries it.
            return !string.IsNullOrEmpty(UserName);
        }

        public override void SwitchButtonExecute()
        {
            UpdateViewMode(ViewMode.SwitchUser);
        }

        public override void ClearUsernamePassword()
        {
            UserName = string.Empty;
            Password = string.Empty;
            // Setting Pin re-runs EvaluateLogin while the two-factor and disclaimer flags still
            // hold their old values, because those flags are cleared only afterwards.
            Pin = string.Empty;
            DisclaimerAccepted = false;
            VerificationCode = string.Empty;
            TempPassword = string.Empty;
            UserMustProvideTwoFactorAuthCode = false;
            UserMustAcceptTermsAndConditionsDisclaimer = false;
        }

        protected override void LoadData(ViewportManager.ViewParameterCollection parameterCollection)
        {
            base.LoadData(parameterCollection);
            var userCredentialRetrieved = parameterCollection.Item<UserCredential>();
            // Only a non-empty retrieved password overwrites Password, so an empty one keeps the
            // current value.
            if (!string.IsNullOrEmpty(userCredentialRetrieved.Password))
            {
                Password = userCredentialRetrieved.Password;
            }
        }
        #endregion
    }
}
