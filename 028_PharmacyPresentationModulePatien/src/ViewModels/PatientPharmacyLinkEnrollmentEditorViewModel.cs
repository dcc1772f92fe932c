using System;
using Infrastructure.DataContract.ExternalSystem.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Enum;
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

        #endregion

        #region Constructor

        public PatientPharmacyLinkEnrollmentEditorViewModel()
            : base(nameof(PatientPharmacyLinkEnrollmentEditorViewModel))
        {
            PairingCodeMethodList = EnumViewModel<PharmacyLinkPairingCodeMethod>.GetItems();
            OKCommand = new DelegateCommand(OKCommandExecute, OKCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);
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
                LinkSource = SelectedPairingCodeMethod == PharmacyLinkPairingCodeMethod.Email ? PatientPharmacyLinkSource.EmailPairingCode : PatientPharmacyLinkSource.LeafletPairingCode,
                PairingCodeEmail = SelectedPairingCodeMethod == PharmacyLinkPairingCodeMethod.Email ? PairingCodeEmail : null,
                LinkStatus = LinkStatus.RegistrationPending
            });
        }

        private void CancelCommandExecute()
        {
            PatientConsentViewModel?.DoPharmacyLinkEnrollmentCancel();
        }

        #endregion
    }
}
