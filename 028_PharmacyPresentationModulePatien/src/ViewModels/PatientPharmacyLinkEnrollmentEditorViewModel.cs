using System;
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.DataContract.ExternalSystem.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Enum;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Enrollment of the patient, or of a caregiver, in the pharmacy link: OK hands a new link
    /// waiting for its pairing code to the consent screen, which saves it with the patient.
    /// </summary>
    public class PatientPharmacyLinkEnrollmentEditorViewModel : ContainerViewModel, IPatientPharmacyLinkEnrollmentEditorViewModel
    {
        #region Fields

        private bool _isCaregiverMode;

        private readonly Lazy<IPatientModuleController> _patientController;

        private string _requestedUserAccountToken;

        private PharmacyLinkGetUserAccountResponseDataContract _userAccount;

        private bool _isValidatingUserAccountToken;

        private EnumCodeLookupResult _userAccountLookupResult;

        #endregion

        #region Constructor

        public PatientPharmacyLinkEnrollmentEditorViewModel(Func<IPatientModuleController> patientController)
            : base(nameof(PatientPharmacyLinkEnrollmentEditorViewModel))
        {
            _patientController = new Lazy<IPatientModuleController>(patientController);
            PairingCodeMethodList = EnumViewModel<PharmacyLinkPairingCodeMethod>.GetItems();
            OKCommand = new DelegateCommand(OKCommandExecute, OKCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);
            ValidateUserAccountTokenCommand = new DelegateCommand(ValidateUserAccountTokenCommandExecute);

            // The portal's answer to the token lookup comes back as a server notification.
            EventManager.Subscribe<PharmacyLinkGetUserAccountEvent>(OnPharmacyLinkGetUserAccountEvent, true);
        }

        #endregion

        #region Properties

        public IPatientConsentViewModel PatientConsentViewModel { get; set; }

        /// <summary>
        /// The registration choice: a pairing code by default.
        /// </summary>
        public bool IsPairingCodeRegistration { get; set; } = true;

        public ObservableConcurrentCollection<EnumViewModel<PharmacyLinkPairingCodeMethod>> PairingCodeMethodList { get; }

        public PharmacyLinkPairingCodeMethod SelectedPairingCodeMethod { get; set; }

        public string PairingCodeEmail { get; set; }

        /// <summary>
        /// The other registration choice: a user account token.
        /// </summary>
        public bool IsUserTokenRegistration
        {
            get { return !IsPairingCodeRegistration; }
            set { IsPairingCodeRegistration = !value; }
        }

        public string UserAccountToken { get; set; }

        /// <summary>
        /// True from the token's validate until the portal answers it.
        /// </summary>
        public bool IsValidatingUserAccountToken
        {
            get { return _isValidatingUserAccountToken; }
            set
            {
                _isValidatingUserAccountToken = value;
                RaisePropertyChanged(() => IsValidatingUserAccountToken);
            }
        }

        public EnumCodeLookupResult UserAccountLookupResult
        {
            get { return _userAccountLookupResult; }
            set
            {
                _userAccountLookupResult = value;
                RaisePropertyChanged(() => UserAccountLookupResult);
            }
        }

        public DelegateCommand ValidateUserAccountTokenCommand { get; }

        public DelegateCommand OKCommand { get; }

        public DelegateCommand CancelCommand { get; }

        #endregion

        #region Methods

        /// <summary>
        /// Prepares the editor for a main account, or for a caregiver link.
        /// </summary>
        public void SetPatientPharmacyLinkEnrollmentEditorData(bool isCaregiverMode)
        {
            _isCaregiverMode = isCaregiverMode;
            OKCommand.RaiseCanExecuteChanged();
        }

        private bool OKCommandCanExecute()
        {
            return PatientConsentViewModel != null;
        }

        private void OKCommandExecute()
        {
            PatientConsentViewModel.DoPharmacyLinkEnrollmentSave(new PatientPharmacyLinkDataContract
            {
                LinkType = _isCaregiverMode ? PatientPharmacyLinkType.Caregiver : PatientPharmacyLinkType.MainAccount,
                LinkSource = IsUserTokenRegistration ? PatientPharmacyLinkSource.UserAccountToken : SelectedPairingCodeMethod == PharmacyLinkPairingCodeMethod.Email ? PatientPharmacyLinkSource.EmailPairingCode : PatientPharmacyLinkSource.LeafletPairingCode,
                PairingCodeEmail = IsPairingCodeRegistration && SelectedPairingCodeMethod == PharmacyLinkPairingCodeMethod.Email ? PairingCodeEmail : null,
                UserAccountGuid = IsUserTokenRegistration ? _userAccount?.UserAccountGuid : null,
                UserAccountDependentGuid = IsUserTokenRegistration ? _userAccount?.DependentUserAccountGuid : null,
                LinkStatus = LinkStatus.RegistrationPending
            });
        }

        private void CancelCommandExecute()
        {
            // The token lookup is dropped with the editor: its spinner stops and a late answer is ignored.
            _patientController.Value.CancelPharmacyLinkGetUserAccount();
            IsValidatingUserAccountToken = false;
            PatientConsentViewModel?.DoPharmacyLinkEnrollmentCancel();
        }

        /// <summary>
        /// Asks the portal for the user account of the token; the answer comes back as a notification.
        /// </summary>
        private void ValidateUserAccountTokenCommandExecute()
        {
            _requestedUserAccountToken = UserAccountToken;
            _userAccount = null;
            UserAccountLookupResult = EnumCodeLookupResult.Undefined;
            IsValidatingUserAccountToken = true;
            _patientController.Value.PharmacyLinkGetUserAccount(new GetUserAccountRequestDataContract { UserAccountToken = UserAccountToken });
        }

        /// <summary>
        /// Takes the portal's answer to the token being validated and tells what the account can be linked as.
        /// </summary>
        private void OnPharmacyLinkGetUserAccountEvent(PharmacyLinkGetUserAccountEvent e)
        {
            var notification = e.PharmacyLinkGetUserAccountNotification;
            if (!IsValidatingUserAccountToken || notification.UserAccountToken != _requestedUserAccountToken)
            {
                return;
            }

            _userAccount = notification.UserAccount;
            var patient = _userAccount?.MainAccountPatientPharmacyLink?.Patient;
            IsValidatingUserAccountToken = false;
            UserAccountLookupResult =
                notification.UserNotFound || _userAccount == null ? EnumCodeLookupResult.UserNotFound
                : _isCaregiverMode && _userAccount.DependentUserAccountGuid == null ? EnumCodeLookupResult.UserAccountTokenForMainAccountOnly
                : !_isCaregiverMode && _userAccount.DependentUserAccountGuid != null ? EnumCodeLookupResult.UserAccountTokenForDependentOnly
                : patient != null && patient.UniqueId == PatientConsentViewModel?.GetCurrentBinding()?.UniqueId ? EnumCodeLookupResult.UserAccountTokenCorrespondsToCurrentPatient
                : _isCaregiverMode && patient != null && PatientConsentViewModel.IsPatientAlreadyCaregiverToCurrentPatient(patient.UniqueId) ? EnumCodeLookupResult.UserAccountTokenAlreadyCaregiverToCurrentPatient
                : EnumCodeLookupResult.CodeIsValid;
        }

        #endregion
    }
}
