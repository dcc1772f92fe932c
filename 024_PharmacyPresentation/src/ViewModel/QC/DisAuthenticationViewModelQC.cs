/*
 * Runs the DIS authentication dialog for the QC view. When province data is initialised, it builds
 * the certificate list from the credential context, picks the context's certificate or the only
 * available one, and clears the password. Login copies the entered credential into the
 * application's active DIS credential, marks the context as not cancelled, clears earlier response
 * issues and records the certificate serial before closing. Change password instead puts a
 * change-password contract on the credential context. Cancel, whether from the user or from the
 * application going inactive, marks the context cancelled, drops the active credential and closes.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Security;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.ViewModel.QC
{
    public class DisAuthenticationViewModelQC : DisAuthenticationViewModel
    {
        /// <summary>
        /// The factory runs the first time Controller is read, not when the view model is
        /// constructed.
        /// </summary>
        private readonly Lazy<IDisAuthenticationController> _controller;
        protected CertificateInfo CertificateInformation;

        #region Constructors

        protected IDisAuthenticationController Controller => _controller.Value;

        public DisAuthenticationViewModelQC(Func<IDisAuthenticationController> controllerFactory)
            : base(typeof(DisAuthenticationViewModelQC).Name)
        {
            _controller = new Lazy<IDisAuthenticationController>(controllerFactory);
            CancelCommand = new DelegateCommand(CancelExecute);
        }
        #endregion

        #region Overrides
        protected override void InitializeDataProvince()
        {
            // A null system certificate list gives an empty collection, so the later
            // FirstOrDefault, Count and First calls work on an empty list.
            Certificates = (CredentialContextParam.X509CertificatesOnSystem != null
                ? new ObservableCollection<X509Certificate2ViewModel>(CredentialContextParam.X509CertificatesOnSystem
                    .Select(i => new X509Certificate2ViewModel(i)).ToList())
                : new ObservableCollection<X509Certificate2ViewModel>());

            if (CredentialContextParam.X509Certificate != null)
            {
                // A matching serial number reuses the list entry, so the selection is an item of
                // Certificates; a certificate missing from the system list gets its own wrapper
                // and can be selected without being in the list.
                var certificate = Certificates.FirstOrDefault(i => i.SerialNumber == CredentialContextParam.X509Certificate.SerialNumber);
                if (certificate != null)
                {
                    SelectedCertificate = certificate;
                }
                else
                {
                    SelectedCertificate = new X509Certificate2ViewModel(CredentialContextParam.X509Certificate);
                }
            }

            SetViewMode(DisAuthenticationStage.Login);

            //Auto-Select Certificate
            if (Certificates != null && SelectedCertificate == null && Certificates.Count == 1)
                SelectedCertificate = Certificates.First();

            Password = null;
        }
        public override void OnApplicationInactive(ApplicationInactiveEvent e)
        {
            // Records that the close came from the application going inactive, then takes the same
            // path as a user cancel.
            _inactiveEventResult = true;
            CancelExecute();
        }

        /// <summary>
        /// The new password is handed back through the credential context for the caller to send, as the
        /// other provinces do at the change password stage.
        /// </summary>
        protected override void ChangePasswordExecute()
        {
            // Both sets of fields must validate, because the current login credential is copied
            // into the contract along with the new password.
            if (!ValidateLoginFields() || !ValidateChangePasswordFields()) return;
            CredentialContextParam.DisChangePassword = new DisChangePasswordDataContract
            {
                Credential = new DisCredential(),
                NewPassword = NewPassword
            };
            // The credential is filled through the reference already stored on the context, so the
            // context's contract ends up complete.
            PopulateDisCredential(CredentialContextParam.DisChangePassword.Credential);

            CredentialContextParam.DisCredentialContext.UserCancelled = false;
            CloseView(true);
        }

        protected override void LoginExecute()
        {
            if (!ValidateLoginFields()) return;
            // An existing active credential object is reused and overwritten in place; a new one
            // is created only after a cancel or when none has been set.
            if (ViewModelFactory.ApplicationContext.ActiveDisCredential == null)
            {
                ViewModelFactory.ApplicationContext.ActiveDisCredential = new DisCredential();
            }
            PopulateDisCredential(ViewModelFactory.ApplicationContext.ActiveDisCredential);

            CredentialContextParam.DisCredentialContext.UserCancelled = false;
            // Issues from an earlier response are cleared so they are not left on the context for
            // this login attempt.
            if (CredentialContextParam.DisCredentialContext.HasIssues)
                CredentialContextParam.DisCredentialContext.DisResponse.Issues.Clear();

            // With no certificate selected, the serial number already on the context is left
            // unchanged.
            if (SelectedCertificate != null)
                CredentialContextParam.DisCredentialContext.CertificateSerialNumber = SelectedCertificate.SerialNumber;
          
            //Close Popup
            CloseView(true);
        }

        #endregion

        #region QC Methods

        public DelegateCommand CancelCommand { get; private set; }

        private void CancelExecute()
        {
            // Fails the dialog result first; the context is checked for null because this also
            // runs from the inactive-application handler.
            _dialogResult = false;
            if (CredentialContextParam != null)
            {
                CredentialContextParam.DisCredentialContext.UserCancelled = true;
                if (CredentialContextParam.DisCredentialContext.HasIssues)
                    CredentialContextParam.DisCredentialContext.DisResponse.Issues.Clear();
            }
            // Clearing the active credential means the next login starts from a new DisCredential
            // object.
            ViewModelFactory.ApplicationContext.ActiveDisCredential = null;
            CloseView(true);
        }
        #endregion Private
    }
}
