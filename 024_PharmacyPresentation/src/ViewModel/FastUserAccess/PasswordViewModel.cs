/*
 * Backs the password step of a fast user access login: it clears and checks the credential fields,
 * fills the password from an incoming credential, and builds the outgoing credential. Each check
 * refreshes the switch button and raises a FastUserAccessValidationEvent. AssignDataContext picks
 * the password form from the two-factor and disclaimer flags. SwitchButtonExecute resets the view
 * so a user name can be entered again.
 */
#region Using Directives
using System.Windows;

using Microsoft.Practices.Prism.Commands;


using Infrastructure.Common.Collection;
using Infrastructure.Common.Security;

using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.Container.Event.FastUserAccess;
using Pharmacy.Presentation.ViewportManager;
#endregion

namespace Pharmacy.Presentation.ViewModel.FastUserAccess
{
    public class PasswordViewModel : FastUserAccessViewModelBase
    {
        public PasswordViewModel() : base(typeof(PasswordViewModel).Name)
        {

        }

        public override void ClearUsernamePassword()
        {
            base.UserName = string.Empty;
            base.Password = string.Empty;
            base.VerificationCode = string.Empty;
            base.DisclaimerAccepted = false;
            base.TempPassword = string.Empty;
            base.UserMustProvideTwoFactorAuthCode = false;
            base.UserMustAcceptTermsAndConditionsDisclaimer = false;
        }

        protected override bool EvaluateLogin()
        {
            // The switch command's CanExecute depends on UserName, so it is refreshed on every
            // check.
            _switchButtonCommand.RaiseCanExecuteChanged();
            // Since && binds tighter than ||, the base check must pass together with any one of
            // these: a password, a verification code, or a required disclaimer that was accepted.
            bool isValid = base.EvaluateLogin() && 
                           (!string.IsNullOrEmpty(base.Password) || 
                           !string.IsNullOrEmpty(base.VerificationCode) || 
                           base.UserMustAcceptTermsAndConditionsDisclaimer && base.DisclaimerAccepted) ;
            this.Raise<FastUserAccessValidationEvent>(new FastUserAccessValidationEvent(this, isValid, false));
            // The result is stored in Valid as well as returned.
            return Valid = isValid;
        }

        protected override void LoadData(ViewParameterCollection parameterCollection)
        {
            base.LoadData(parameterCollection);
            UserCredential userCredential = parameterCollection.Item<UserCredential>();
            // When Password is null or empty, PrivateIdentifier fills the field instead.
            Password = !string.IsNullOrEmpty(userCredential.Password) ?
                        userCredential.Password 
                        : userCredential.PrivateIdentifier;
        }
        /// <summary>
        /// Assign to a <UserCredential> the properties of the object.
        /// </summary>
        /// <param name="userCredential"><UserCredential> to assign the data to.</param>
        /// <example>
        /// UserCredential userCredential = new UserCredential()
        /// {
        ///     Password        = Password,
        ///     Username        = UserName
        /// };
        /// </example>
        public override void AssignDataContext(ref UserCredential userCredential)
        {
            // Through ref the caller's object is replaced, so any fields it held before are
            // dropped.
            userCredential = new UserCredential()
            {
                UserUid = UserUid,
                Username = UserName
            };
            if (!UserUid.HasValue) // Not an auto-connect..
            {
                // With TempPassword "abc" and code "123", the password sent becomes "abc", then
                // TwoFactorAuthDelimiter, then "123".
                if (UserMustProvideTwoFactorAuthCode && !string.IsNullOrEmpty(TempPassword) && !string.IsNullOrEmpty(VerificationCode))
                {
                    string newPassword = TempPassword + UserCredential.TwoFactorAuthDelimiter + VerificationCode;
                    userCredential.Password = newPassword;
                }
                else if ((UserMustAcceptTermsAndConditionsDisclaimer && !string.IsNullOrEmpty(TempPassword) && DisclaimerAccepted))
                {
                    // Acceptance of the disclaimer is carried by appending
                    // DisclaimerAcceptedDelimiter to TempPassword.
                    string newPassword = TempPassword + UserCredential.DisclaimerAcceptedDelimiter;
                    userCredential.Password = newPassword;
                }
                else
                {
                    // In any other case the typed password is passed on as is, even when it is
                    // empty.
                    userCredential.Password = Password;
                }
            }
            else
            {
                // When UserUid is set, the field holds the private identifier, matching how
                // LoadData fills it.
                userCredential.PrivateIdentifier = Password;
            }
        }

        protected override bool CanSwitchButton()
        {
            return !string.IsNullOrEmpty(UserName);
        }

        public override void SwitchButtonExecute()
        {
            // Clearing ActiveUser and both flags first means the notifications below see the reset
            // state.
            ActiveUser = null;
            UserMustProvideTwoFactorAuthCode = false;
            UserMustAcceptTermsAndConditionsDisclaimer = false;
            RaisePropertyChanged(() => IsUserNameVisible);
            RaisePropertyChanged(() => UserMustProvideTwoFactorAuthCode);
            RaisePropertyChanged(() => UserMustAcceptTermsAndConditionsDisclaimer);
            RaisePropertyChanged(() => UserMustProvidePassword);
            IsUserNameFocused = true;
            UserName = string.Empty;
            ActiveUserChanged();
        }
    }
}
