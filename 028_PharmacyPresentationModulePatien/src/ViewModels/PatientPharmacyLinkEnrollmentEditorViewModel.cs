using System;
using Infrastructure.DataContract.ExternalSystem.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Patient;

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
            OKCommand = new DelegateCommand(OKCommandExecute, OKCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);
        }

        #endregion

        #region Properties

        public IPatientConsentViewModel PatientConsentViewModel { get; set; }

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
                LinkSource = PatientPharmacyLinkSource.LeafletPairingCode,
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
