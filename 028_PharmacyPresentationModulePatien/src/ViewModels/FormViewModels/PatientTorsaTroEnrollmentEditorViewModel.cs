/*
 * Holds the inputs for a patient's TorsaTro enrollment: the enrollment type, birth date and email.
 * SetPatientTorsaTroEnrollmentEditorData loads these from a patient and a requested type. The Save
 * and Cancel commands only forward to PatientConsentViewModel, which must be assigned from
 * outside; while it is null, both commands do nothing. Each property setter ignores unchanged
 * values, raises its notifications and asks Save to re-check whether it can run. Save needs a
 * birth date and a non-empty email unless the type is EnrollmentAppClinicPlus.
 */
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TorsaTro.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Microsoft.Practices.Prism.Commands;
using System.ComponentModel;
using System.Linq;
using Infrastructure.WPF;
using System;
using System.Windows.Input;



namespace Pharmacy.Presentation.Module.Patient.ViewModels.FormViewModels
{
    [TypeConverter(typeof(ViewModelConverter<PatientTorsaTroEnrollmentEditorViewModel, IPatientTorsaTroEnrollmentEditorViewModel>))]
    public class PatientTorsaTroEnrollmentEditorViewModel : ContainerViewModel, IPatientTorsaTroEnrollmentEditorViewModel
    {
        private string _email;
        private DateTime? _birthDate;

        private TorsaTroEnrollmentType _enrollmentType;

        /// <summary>
        /// Kept as DelegateCommand rather than ICommand so RaiseCanExecuteChanged can be called on
        /// it.
        /// </summary>
        private readonly DelegateCommand _saveCommand;
        private readonly DelegateCommand _cancelCommand;

        public PatientTorsaTroEnrollmentEditorViewModel() : base(typeof(PatientTorsaTroEnrollmentEditorViewModel).Name)
        {
            _cancelCommand = new DelegateCommand(DoCancel);

            // CanDoSave is the can-execute check. Prism's DelegateCommand re-queries it only when
            // RaiseCanExecuteChanged is called, which is why every input setter calls
            // RaiseCanExecuteSaveChanged.
            _saveCommand = new DelegateCommand(DoSave, CanDoSave);
        }

        #region Command 

        public ICommand SaveCommand => _saveCommand;

        public ICommand CancelCommand => _cancelCommand;


        /// <summary>
        /// Receives the save and cancel actions. It is set externally and is not assigned anywhere
        /// in this class.
        /// </summary>
        public IPatientConsentViewModel PatientConsentViewModel { get; set; }

        public void DoCancel()
        {
            if (PatientConsentViewModel != null)
            {
                PatientConsentViewModel.DoTorsaTroEnrollmentCancel();
            }
        }

        public void DoSave()
        {
            if (PatientConsentViewModel != null)
            {
                // Passes the current values as they stand. The only check before this is
                // CanDoSave.
                PatientConsentViewModel.DoTorsaTroEnrollmentSave(EnrollmentType, BirthDate, Email);
            }
        }

        /// <summary>
        /// Example: type Email with a birth date and an empty email returns false. Type
        /// EnrollmentAppClinicPlus returns true even with no birth date or email.
        /// </summary>
        public bool CanDoSave()
        {
            if (EnrollmentType == TorsaTroEnrollmentType.EnrollmentAppClinicPlus)
            {
                return true;
            }
            return BirthDate != null && !string.IsNullOrEmpty(Email);
        }

        private void RaiseCanExecuteSaveChanged()
        {
            _saveCommand.RaiseCanExecuteChanged();
        }
        #endregion


        #region Binding property

        public string Email
        {
            get => _email;
            set
            {
                // Returning early on an equal value avoids redundant notifications and redundant
                // CanExecute re-queries.
                if (_email == value)
                {
                    return;
                }

                _email = value;
                RaisePropertyChanged(() => Email);
                RaiseCanExecuteSaveChanged();
            }
        }

        public DateTime? BirthDate
        {
            get => _birthDate;
            set
            {
                if (_birthDate == value)
                {
                    return;
                }

                _birthDate = value;
                RaisePropertyChanged(() => BirthDate);
                RaiseCanExecuteSaveChanged();
            }
        }

        public TorsaTroEnrollmentType EnrollmentType
        {
            get => _enrollmentType;
            set
            {
                if (_enrollmentType == value)
                {
                    return;
                }

                _enrollmentType = value;
                RaisePropertyChanged(() => EnrollmentType); 
                // EnrollmentTypeCode and IsEmailEnrollmentType are both computed from
                // EnrollmentType, so they are raised here too. Save is re-checked because its rule
                // depends on the type.
                RaisePropertyChanged(() => EnrollmentTypeCode);
                RaisePropertyChanged(() => IsEmailEnrollmentType);
                RaiseCanExecuteSaveChanged();
            }
        }

        /// <summary>
        /// Integer view of the enum for binding. The setter goes through EnrollmentType, so the
        /// same equality check and notifications apply.
        /// </summary>
        public int EnrollmentTypeCode
        {
            get => (int)EnrollmentType;
            set => EnrollmentType = (TorsaTroEnrollmentType)value;
        }

        public bool IsEmailEnrollmentType => EnrollmentType == TorsaTroEnrollmentType.Email;

        /// <summary>
        /// Reads the application configuration on every access. No change notification is raised
        /// for this property.
        /// </summary>
        public bool IsEmailOnlyEnrollmentMethod => ViewModelFactory.ApplicationContext.GetConfiguration<TorsaTroEnrollmentMethodType>(ConfigurationProperty.TorsaTroEnrollmentMethod) == TorsaTroEnrollmentMethodType.Email;


        #endregion

        #region Method

        /// <summary>
        /// patient must not be null, since BirthDate is read from it directly.
        /// </summary>
        public void SetPatientTorsaTroEnrollmentEditorData(PatientDataContract patient, TorsaTroEnrollmentType enrollementType)
        {
            Active = false;
            Loading = true;

            // Dirty flags are cleared before the values are assigned below.
            ClearDirtyFlags();

            BirthDate = patient.BirthDate;
            // Takes the first contact entry whose category is Email. A null collection or no such
            // entry yields an empty string, never null.
            var email = patient.ContactInfoCollection == null ? null : patient.ContactInfoCollection.FirstOrDefault(contactInfo => contactInfo.Entry.Category == CategoryContactInfo.Email);
            Email = email == null ? string.Empty : email.Entry.TypeValue;
            // The type is assigned last. Because setters skip equal values, reloading with the
            // same type raises no notification for it, although Email and BirthDate already
            // re-checked Save.
            EnrollmentType = enrollementType;

            Active = true;
            Loading = false;
        }

        #endregion

        #region Implements of INavigationAware

        /// <summary>
        /// Both navigation entry points throw, so the editor is filled only by calling
        /// SetPatientTorsaTroEnrollmentEditorData.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection) => throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection) => throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());

        #endregion
    }
}
