/*
 * Drives a small editor in which the user picks how a patient's identity was verified and adds an
 * optional comment, then writes the result into a shared identity verification view model. Save is
 * enabled only once a method is chosen. Saving marks the patient verified with the current UTC
 * time and the active user, copies the method and comment, and closes the editor by clearing the
 * shared view model's open flag. Cancel, and the application becoming inactive, only clear that
 * flag and leave the shared values unchanged.
 */
using System;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using System.Globalization;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientIdentityVerificationEditorViewModel : ContainerViewModel
    {
        private PatientIdentityVerificationMethod? _selectedMethod = null;
        private string _comment = null;

        private readonly IPatientIdentityVerificationViewModel _patientIdentityVerificationViewModel;

        public PatientIdentityVerificationEditorViewModel(IPatientIdentityVerificationViewModel patientIdentityVerificationViewModel) : base(typeof(PatientIdentityVerificationEditorViewModel).Name)
        {
            _patientIdentityVerificationViewModel = patientIdentityVerificationViewModel;

            this.SaveCommand = new DelegateCommand(SaveCommandExecute, SaveCommandCanExecute);
            this.CancelCommand = new DelegateCommand(CancelCommandExecute);

            // When the application becomes inactive, the editor closes through the cancel path, so
            // nothing is saved.
            this.EventManager.Subscribe<ApplicationInactiveEvent>(e =>
            {
                CancelCommandExecute();
            });
        }

        public ObservableConcurrentCollection<EnumViewModel<PatientIdentityVerificationMethod>> MethodList
        {
            get
            {
                // The list is built fresh on every read and leaves out None, so None can't be
                // chosen as a verification method.
                return EnumViewModel<PatientIdentityVerificationMethod>.GetItems(null, ivm => ivm != PatientIdentityVerificationMethod.None);
            }
        }

        public PatientIdentityVerificationMethod? SelectedMethod
        {
            get { return _selectedMethod; }
            set
            {
                _selectedMethod = value;
                RaisePropertyChanged(() => SelectedMethod);
                // Re-evaluates SaveCommandCanExecute so the save button follows whether a method
                // is selected.
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        public string Comment
        {
            get { return _comment; }
            set
            {
                _comment = value;
                RaisePropertyChanged(() => Comment);
            }
        }

        public DelegateCommand SaveCommand { get; private set; }

        public DelegateCommand CancelCommand { get; private set; }

        private void SaveCommandExecute()
        {
            _patientIdentityVerificationViewModel.IdentityVerificationStatus = PatientIdentityVerificationStatus.Verified;
            _patientIdentityVerificationViewModel.IdentityVerificationDate = DateTime.UtcNow;
            // Through the null-conditional chain, the user id and name become null if the factory,
            // context or active user is absent.
            _patientIdentityVerificationViewModel.IdentityVerificationUserUniqueId = this.ViewModelFactory?.ApplicationContext?.ActiveUser?.UserUid;
            _patientIdentityVerificationViewModel.IdentityVerificationUserFullName = this.ViewModelFactory?.ApplicationContext?.ActiveUser?.FullName;
            // Normally has a value because Save is disabled without a method. A null would be
            // stored as the enum's default value.
            _patientIdentityVerificationViewModel.IdentityVerificationMethod = SelectedMethod.GetValueOrDefault();
            _patientIdentityVerificationViewModel.IdentityVerificationComment = Comment;

            // The flag is cleared last, after every value is copied, so anything reacting to the
            // close sees the completed verification.
            _patientIdentityVerificationViewModel.PatientIdentityVerificationEditorIsOpened = false;
        }

        private bool SaveCommandCanExecute()
        {
            // The comment is not checked, so an empty or null comment still allows saving.
            return SelectedMethod.HasValue;
        }

        private void CancelCommandExecute()
        {
            _patientIdentityVerificationViewModel.PatientIdentityVerificationEditorIsOpened = false;
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            // Raising both makes bindings re-read the method list and the selection after the
            // culture changes.
            RaisePropertyChanged(() => MethodList);
            RaisePropertyChanged(() => SelectedMethod);
        }
    }
}
