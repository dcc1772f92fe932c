/*
 * Runs the Dutch DIS sign-in dialog. It prefills the fields from the active credential and makes a
 * network role mandatory for login and password change. It then closes the dialog either online or
 * offline. InitializeDataProvince reads the shared credential context, sets the view mode and
 * shows any visible issues. The commands validate the fields, fill a DisCredential through
 * PopulateDisCredential, and then either hand the result back through CredentialContextParam or
 * call the DIS service. Each command that finishes ends in CloseView, which sets the offline flag
 * and publishes DisOnlineEvent outside the change-password stage.
 */
using System;
using System.Text;
using Infrastructure.Common;
using Infrastructure.DataContract;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Message;
using Infrastructure.Proxy;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.PrismEvent;
using System.Linq;
using DisAuthenticationResources = Pharmacy.Presentation.ViewModel.Resources.NL.DisAuthenticationViewModelNL;

namespace Pharmacy.Presentation.ViewModel.NL
{
    public class DisAuthenticationViewModelNL : DisAuthenticationViewModel
    {
        /// <summary>
        /// A factory rather than a client instance, so a new service client is requested each time
        /// a password change is sent to the server.
        /// </summary>
        private readonly Func<IDisServiceSimpleClient> _disServiceFactory;

        private ObservableConcurrentCollection<EnumViewModel<PharmacyNetworkRole>> _pharmacyNetworkRoles;

        public ObservableConcurrentCollection<EnumViewModel<PharmacyNetworkRole>> PharmacyNetworkRoles
        {
            // Built on first read and cached, so the role list and its converted labels are
            // created once per view model.
            get { return _pharmacyNetworkRoles ?? (_pharmacyNetworkRoles = EnumViewModel<PharmacyNetworkRole>.GetItems(new PharmacyNetworkRoleConverter())); }
        }

        private PharmacyNetworkRole? _userRole;

        /// <summary>
        /// True only when InitializeDataProvince found a responsible pharmacist whose formatted
        /// name is non-empty.
        /// </summary>
        public bool IsResponsible {get {return !string.IsNullOrEmpty(ResponsibleName);}}
        public string ResponsibleName { get; private set; }

        public DisAuthenticationViewModelNL(Func<IDisServiceSimpleClient> disServiceFactory) : base(typeof (DisAuthenticationViewModelNL).Name)
        {
            _disServiceFactory = disServiceFactory;
            // The offline option is enabled here, but WorkOfflineExecute drops the active
            // credential only outside the change-password stage.
            CanUserWorkOffline = true;
        }

        protected override void InitializeDataProvince()
        {
            // Without a credential context there is no stage to show, so the view keeps its
            // defaults.
            if (CredentialContextParam.DisCredentialContext == null)
            {
                return;
            }

            if (ViewModelFactory.ApplicationContext != null
                && ViewModelFactory.ApplicationContext.ActiveDisCredential != null)
            {
                // In these two stages the user has already signed in once, so the name and role
                // are reused and only the password has to be typed again.
                if (CredentialContextParam.DisCredentialContext.Stage == DisAuthenticationStage.ChangePassword
                    || CredentialContextParam.DisCredentialContext.Stage == DisAuthenticationStage.UserNotAuthorized)
                {
                    // Populate user information
                    UserName = ViewModelFactory.ApplicationContext.ActiveDisCredential.UserName;
                    Password = string.Empty;
                    UserRole = ViewModelFactory.ApplicationContext.ActiveDisCredential.UserRole;
                }
            }

            if (ViewModelFactory.ApplicationContext != null
                && ViewModelFactory.ApplicationContext.PharmacystResponsible != null
                && ViewModelFactory.ApplicationContext.PharmacystResponsible.HealthProfessional != null)
            {
                // Populate Responsible Name
                ResponsibleName = string.Format("{0}{1}", string.IsNullOrEmpty(ViewModelFactory.ApplicationContext.PharmacystResponsible.HealthProfessional.Title) ? string.Empty : ViewModelFactory.ApplicationContext.PharmacystResponsible.HealthProfessional.Title + " ",
                                                ViewModelFactory.ApplicationContext.PharmacystResponsible.HealthProfessional.FullName());
            }

            SetViewMode(CredentialContextParam.DisCredentialContext.Stage);

            if (CredentialContextParam.DisCredentialContext != null
                && CredentialContextParam.DisCredentialContext.DisResponse != null
                && CredentialContextParam.DisCredentialContext.DisResponse.Issues != null 
                && CredentialContextParam.DisCredentialContext.DisResponse.Issues.Any())
            {
                var message = new StringBuilder();
                // Only visible issues are listed, each as "Code Text" on its own line.
                foreach (var issue in CredentialContextParam.DisCredentialContext.DisResponse.Issues.Where(issue => issue.Visible))
                {
                    message.AppendFormat("{0} {1}" + Environment.NewLine, issue.Code, issue.Text);
                }

                // If no issue is visible the builder stays empty and any earlier Message is kept;
                // Trim removes the final newline.
                if (!string.IsNullOrEmpty(message.ToString()))
                {
                    Message = message.ToString().Trim();
                }
            }
        }       
        
        public PharmacyNetworkRole? UserRole
        {
            get { return _userRole; }
            set
            {
                // Skipping equal values avoids raising change notifications and re-evaluating the
                // commands for nothing.
                if (_userRole == value)
                {
                    return;
                }
                _userRole = value;
                RaisePropertyChanged(() => UserRole);
                // Both commands depend on UserRole.HasValue, so the buttons must re-query
                // CanExecute whenever the role changes.
                LoginCommand.RaiseCanExecuteChanged();
                ChangePasswordCommand.RaiseCanExecuteChanged();
            }
        }
        
        protected override void PopulateDisCredential(DisCredential credential)
        {
            base.PopulateDisCredential(credential);

            // A null role leaves whatever role the base population or the credential already had.
            if (UserRole.HasValue)
            {
                credential.UserRole = UserRole.Value;
            }
        }

        protected override void LoginExecute()
        {
            if (!ValidateLoginFields())
            {
                return;
            }

            base.LoginExecute();
        }

        protected override void WorkOfflineExecute()
        {
            // Marking the context as cancelled tells the caller that no credential was confirmed,
            // and clearing the issues keeps them from being shown again.
            CredentialContextParam.DisCredentialContext.UserCancelled = true;
            if (CredentialContextParam.DisCredentialContext.HasIssues)
            {
                CredentialContextParam.DisCredentialContext.DisResponse.Issues.Clear();
            }

            // Work offline only possible for authentication window but not for change password window
            if (Stage != DisAuthenticationStage.ChangePassword)
            {
                ViewModelFactory.ApplicationContext.ActiveDisCredential = null;
                ViewModelFactory.ApplicationContext.DisUserWorkingOffline = true;
            }
            // Passing false makes CloseView also set DisUserWorkingOffline to true outside the
            // change-password stage.
            CloseView(false);
        }

        protected override void ChangePasswordExecute()
        {
            if (!ValidateLoginFields() || !ValidateChangePasswordFields())
            {
                return;
            }

            var request = RequestHelper.CreateRequest(new DisChangePasswordDataContract { Credential = new DisCredential() });
            PopulateDisCredential(request);

            // Send Change Password Response
            if (CredentialContextParam.DisCredentialContext.Stage == DisAuthenticationStage.ChangePassword)
            {
                CredentialContextParam.DisChangePassword = new DisChangePasswordDataContract
                {
					Credential = new DisCredential{UserName = UserName, UserPassword = Password, UserRole = UserRole ?? PharmacyNetworkRole.Administrator},
                    NewPassword = NewPassword
                };
                
                CredentialContextParam.DisCredentialContext.UserCancelled = false;
                CloseView(true);
                return;
            }

            var response = _disServiceFactory().ChangePassword(request);
            
            // On success the active credential is rebuilt from the dialog fields, but with the new
            // password, so later requests use the changed password.
            if (response.Status == DisResponseStatus.Success)
            {
                var credential = new DisCredential();
                PopulateDisCredential(credential);
                credential.UserPassword = request.DataContract.NewPassword;
                ViewModelFactory.ApplicationContext.ActiveDisCredential = credential;
                CloseView(true);
                return;
            }

            // Unlike at initialisation, the text is not trimmed. If there are issues but none is
            // visible, Message is set to an empty string.
            if (response.Issues != null)
            {
                var message = new StringBuilder();
                foreach (var issue in response.Issues.Where(issue => issue.Visible))
                {
                    message.AppendFormat("{0} {1}\r\n", issue.Code, issue.Text);
                }
                Message = message.ToString();
            }
        }

        protected override bool ValidateLoginFields()
        {
            if (!base.ValidateLoginFields())
            {
                return false;
            }

            // Runs after the base checks, so a missing role is reported only when the other fields
            // are valid.
            if (!UserRole.HasValue)
            {
                Message = DisAuthenticationResources.RoleIsMandatory;
                return false;
            }

            return true;
        }

        protected override bool CanExecuteLogin()
        {
            return base.CanExecuteLogin() && UserRole.HasValue;
        }

        public override bool ValidatePassword(string password)
        {
            // On top of the base rule, the password must be 8 to 20 letters or digits with at
            // least one lowercase letter, one uppercase letter and one digit. For example,
            // "Abcdefg1" passes, while "abcdefg1" (no uppercase) and "Abcdef!1" (symbol) fail.
            return base.ValidatePassword(password) && System.Text.RegularExpressions.Regex.IsMatch(password, @"^(?=.*[a-z])(?=.*[A-Z])(?=.*\d)[a-zA-Z0-9]{8,20}$");
        }

        protected override void CloseView(bool isConnected)
        {
            // The dialog result is true on every close, including work-offline, so callers tell
            // the outcomes apart by DisUserWorkingOffline and UserCancelled.
            _dialogResult = true;

            if (Stage != DisAuthenticationStage.ChangePassword)
            {
                // Offline state and the DisOnlineEvent are left untouched while changing a
                // password, because that dialog does not change the connection.
                ViewModelFactory.ApplicationContext.DisUserWorkingOffline = !isConnected;
                EventManager.Publish(new DisOnlineEvent());
            }

            PublishCloseView();
        }

        /// <summary>
        /// Sealed so that derived classes cannot change how a stage is applied; the behaviour is
        /// the base class's.
        /// </summary>
        protected sealed override void SetViewMode(DisAuthenticationStage viewMode)
        {
            base.SetViewMode(viewMode);
        }
    }
}
