/*
 * Edits one patient observation, such as a blood pressure or weight reading, together with its
 * notes, and passes the result to a parent observation view model on save or cancel.
 * SetCurrentObservation is the entry point shown here: it sets the new-or-existing flag, binds the
 * observation contract, hands its note to a lazily created note grid and then calls Load to reset
 * the editor. Most property setters write straight into Binding and then re-query the save
 * command, whose availability comes from IsSaveEnabled. On save, pending grid notes are committed,
 * copied into Binding.Note and the bound contract is sent to the parent; cancel clears the dirty
 * flags and drops the binding.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Infrastructure.Common;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Note;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<PatientDetailObservationEditorViewModel, IPatientDetailObservationEditorViewModel>))]
    public class PatientDetailObservationEditorViewModel : ContainerViewModel<ObservationDataContract>, IPatientDetailObservationEditorViewModel
    {
        /// <summary>
        /// Lazy, so the note grid view model is only created when NoteGridViewModel is first read.
        /// </summary>
        private readonly Lazy<INoteGridViewModel> _noteGridViewModel;

        public INoteGridViewModel NoteGridViewModel { get { return _noteGridViewModel.Value; } }

        public IPatientDetailObservationViewModel PatientDetailObservationViewModel { get; set; }

        #region Constructor Initialization

        public PatientDetailObservationEditorViewModel()
            : base(typeof(PatientDetailObservationEditorViewModel).Name)
        {
            _noteGridViewModel = GetViewModelFactory<INoteGridViewModel>(true, null);

            _cancelCommand = new DelegateCommand(DoCancel);

            // Prism's DelegateCommand does not re-query CanDoSave by itself, so every setter that
            // affects IsSaveEnabled calls RaiseCanExecuteChanged.
            _saveCommand = new DelegateCommand(DoSave, CanDoSave);
        }

        public void Load()
        {
            // Subclasses fill ActiveBlackoutDates here, before the rest of the reset runs.
            InitActiveBlackoutDates();

            // Init values
            HasValidationError = false;
            NoteDetail = string.Empty;
            NoteGridViewModel.IsNewOne = IsNewOne;
            NoteGridViewModel.IsBtnNoteVisible = true;

            RaisePropertyChanged(() => NoteGridViewModel);

            // An empty property name tells WPF bindings that every property changed, so the whole
            // form re-reads the newly bound observation.
            RaisePropertyChanged(string.Empty);
            _saveCommand.RaiseCanExecuteChanged();
            // Runs last so that the resets above are not counted as user edits.
            ClearDirtyFlags();
        }

        #endregion

        #region Active blackout days management
        /// <summary>
        /// Empty by default; an override can set ActiveBlackoutDates to block dates in the
        /// calendar.
        /// </summary>
        protected virtual void InitActiveBlackoutDates()
        {
            
        }
        #endregion
        #region Business properties

        #region Validation management

        private bool _hasValidationError;
        public bool HasValidationError
        {
            get { return _hasValidationError; }
            set
            {
                // No equality check, so every assignment also re-notifies IsSaveEnabled.
                _hasValidationError = value;
                RaisePropertyChanged(() => HasValidationError);
                RaisePropertyChanged(() => IsSaveEnabled);
            }
        }
        #endregion

        #region Note detail
        
        private string _noteDetail;
        public string NoteDetail
        {
            get { return _noteDetail; }
            set
            {
                _noteDetail = value;
                RaisePropertyChanged(() => NoteDetail);
            }
        }

        #endregion

        private bool _isNewOne;
        public bool IsNewOne
        {
            get { return _isNewOne; }
            set
            {
                // Synchronize my model
                _isNewOne = value;

                RaisePropertyChanged(() => IsNewOne);

                // IsEnabled depends on IsNewOne, so its binding must be refreshed here.
                RaisePropertyChanged(() => IsEnabled);
            }
        }


        public bool IsEnabled
        {
            // Editing is allowed for a new observation, when nothing is bound, or when the bound
            // observation has no DisNumber.
            get { return IsNewOne || Binding == null || string.IsNullOrEmpty(Binding.DisNumber); }
        }

        public bool IsSaveEnabled
        {
            get
            {
                // Type, unit and date must be set; blood pressure needs both Systolic and
                // Diastolic, and every other type needs ObservationValue. For example,
                // BloodPressure with Systolic "120" and an empty Diastolic fails.
                bool isFieldOk = ObservationType != ObservationType.Undefined
                    && Unit != ObservationUnit.Undefined
                    && ActiveDate != null && ActiveDate != DateTime.MinValue
                    && ((ObservationType == ObservationType.BloodPressure && !string.IsNullOrEmpty(Systolic)
                         && !string.IsNullOrEmpty(Diastolic))
                                        || (ObservationType != ObservationType.BloodPressure && !string.IsNullOrEmpty(ObservationValue)));

                // A validation error blocks saving only for a new observation; an existing one can
                // be saved with valid fields even when HasValidationError is set.
                return (IsNewOne && isFieldOk && !HasValidationError)
                       || (!IsNewOne && isFieldOk);
            }
        }

        private CalendarDateRange[] _activeBlackoutDates;
        public CalendarDateRange[] ActiveBlackoutDates
        {
            get
            {
                // Lazily replaced by an empty array, so calendar bindings never read null.
                return _activeBlackoutDates ?? (_activeBlackoutDates = new CalendarDateRange[0]);
            }
            set
            {
                // Compared by reference, so only assigning a different array raises a
                // notification.
                if (value != _activeBlackoutDates)
                {
                    _activeBlackoutDates = value;
                    RaisePropertyChanged(() => ActiveBlackoutDates);
                }
            }
        }

        public DateTime? ActiveDate
        {
            // Default observation date is now (for creation)
            get
            {
                DateTime active = GetValue(() => Binding.ActiveDate);
                // An unset date (DateTime.MinValue) reads as the current local time, which gives
                // new observations a default date.
                return active == DateTime.MinValue ? DateTimeContext.Now : active;
            }
            set
            {
                // Clearing the date stores DateTime.MinValue, which the getter then shows as now
                // again.
                Binding.ActiveDate = value.HasValue ? value.Value : DateTime.MinValue;

                // An ArgumentOutOfRangeException raised while notifying is swallowed, so the save
                // command below is still re-queried.
                try
                {
                    RaisePropertyChanged(() => ActiveDate);
                }
                catch (ArgumentOutOfRangeException)
                {
                }
                _saveCommand.RaiseCanExecuteChanged();
            }
        }

        public virtual ObservationType ObservationType
        {
            get { return GetValue(() => Binding.Type); }
            set
            {
                if (!Binding.Type.Equals(value))
                {
                    // Binding.Type must be written before DefaultObservationUnit runs, because
                    // that method reads ObservationType back from Binding.
                    Binding.Type = value;

                    //Select the default Unit for ObservationType
                    Unit = DefaultObservationUnit();

                    RaisePropertyChanged(() => ObservationType);
                    RaisePropertyChanged(() => IsSaveEnabled);
                }
                // The value and blood-pressure sections are refreshed even when the type did not
                // change.
                RaisePropertyChanged(() => IsSectionValueAvailable);
                RaisePropertyChanged(() => IsSectionBloodPressureAvailable);
                _saveCommand.RaiseCanExecuteChanged();
            }
        }

        private ObservableConcurrentCollection<EnumViewModel<ObservationType>> _observationTypeList;
        public ObservableConcurrentCollection<EnumViewModel<ObservationType>> ObservationTypeList
        {
            get
            {
                if (_observationTypeList == null)
                {
                    // Built once and cached, with HeartBeat, BodyTemperature, RespiratoryRate and
                    // Pressure removed and the rest sorted by display text.
                    _observationTypeList = new ObservableConcurrentCollection<EnumViewModel<ObservationType>>(
                        EnumViewModel<ObservationType>.GetItems(new ObservationTypeConverter()).OrderBy(o => o.Text)
                            .Where(o => o.Value != ObservationType.HeartBeat && o.Value != ObservationType.BodyTemperature && o.Value != ObservationType.RespiratoryRate && o.Value != ObservationType.Pressure));
                }

                // For a new observation, a fresh filtered copy without BodyWeightMeasured and
                // HeartFrequencyConstrant is built on every read; existing observations get the
                // cached list.
                return IsNewOne ? new ObservableConcurrentCollection<EnumViewModel<ObservationType>>(_observationTypeList.Where(o => o.Value != ObservationType.BodyWeightMeasured && o.Value != ObservationType.HeartFrequencyConstrant)) : _observationTypeList;
            }
        }

        public virtual string ObservationValue
        {
            get { return GetValue(() => Binding.Value); }
            set
            {
                Binding.Value = value;
                RaisePropertyChanged(() => ObservationValue);
                _saveCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsSectionValueAvailable
        {
            // With modification enabled, exactly one of this and IsSectionBloodPressureAvailable
            // is true; with it disabled, both are false.
            get { return !IsSectionBloodPressureAvailable && EnableModification; }
        }

        /// <summary>
        /// Overridable; returning false hides both input sections.
        /// </summary>
        public virtual bool EnableModification { get { return true; } }

        public bool IsSectionBloodPressureAvailable
        {
            get { return ObservationType == ObservationType.BloodPressure && EnableModification; }
        }

        public virtual string Systolic
        {
            get { return GetValue(() => Binding.Systolic); }
            set
            {
                Binding.Systolic = value;
                RaisePropertyChanged(() => Systolic);
                _saveCommand.RaiseCanExecuteChanged();
            }
        }

        public virtual string Diastolic
        {
            get { return GetValue(() => Binding.Diastolic); }
            set
            {
                Binding.Diastolic = value;
                RaisePropertyChanged(() => Diastolic);
                _saveCommand.RaiseCanExecuteChanged();
            }
        }

        public virtual ObservationUnit Unit
        {
            get { return GetValue(() => Binding.Unit); }
            set
            {
                // Notifies only on a real change, but the save command is re-queried on every
                // assignment.
                if (!Binding.Unit.Equals(value))
                {
                    Binding.Unit = value;
                    RaisePropertyChanged(() => Unit);
                    RaisePropertyChanged(() => IsSaveEnabled);
                }
                _saveCommand.RaiseCanExecuteChanged();
            }
        }

        private ObservableConcurrentCollection<EnumViewModel<ObservationUnit>> _unitList;
        public ObservableConcurrentCollection<EnumViewModel<ObservationUnit>> UnitList
        {
            get
            {
                return _unitList ?? (_unitList = new ObservableConcurrentCollection<EnumViewModel<ObservationUnit>>(
                        EnumViewModel<ObservationUnit>.GetItems(new ObservationUnitConverter()).OrderBy(u => u.Text)));
            }
        }

        /// <summary>
        /// Falls back to the current UTC time when nothing is bound or no creation time is set,
        /// while ActiveDate falls back to local time.
        /// </summary>
        public DateTime CreationDate { get { return (Binding != null && Binding.Creation != DateTime.MinValue) ? Binding.Creation : DateTimeContext.UtcNow; } }

        public string CreationUsername
        {
            get
            {
                var userIdentifier = GetValue(() => Binding.CreationUserIdentifier);

                if (userIdentifier != null && !string.IsNullOrEmpty(userIdentifier.UserName))
                    return userIdentifier.UserName;

                // Without a stored creator name, shows the logged-in user's full name, or null
                // when no user context is current.
                return ViewModelFactory.UserContextManager.Current == null ? null : ViewModelFactory.UserContextManager.Current.FullName;
            }
        }

        public string SupervisorName
        {
            get
            {
                // Built as license and full name separated by a space, plus the professional type
                // description on a new line when there is one; an absent responsible professional
                // gives an empty first line.
                var supervisor = HealtProfessionalToString(GetValue(() => Binding.Responsible));

                if (!string.IsNullOrEmpty(SupervisorProfessionalType))
                    supervisor = supervisor + Environment.NewLine + SupervisorProfessionalType;

                return supervisor;
            }
        }

        public string SupervisorProfessionalType
        {
            get
            {
                return HealtProfessionalTypeToString(
                    GetValue(() => Binding.Responsible));
            }
        }

        public string ServiceLocationAddress
        {
            get { return GetValue(() => Binding.ServiceLocationAddress); }
        }

        public DateTime? DataEntryDate
        {

            get
            {
                // Null when nothing is bound, no entry date is stored, or the stored date is
                // DateTime.MinValue.
                return (Binding == null || Binding.DataEnterDate == null || Binding.DataEnterDate
                           == DateTime.MinValue) ? (DateTime?)null
                        : GetValue(() => Binding.DataEnterDate.Value);
            }
        }
        #endregion
        #region Culture
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // Re-translates the display text of the dropdown items for the new culture.
            EnumViewModel<ObservationType>.RefreshLocalization(ObservationTypeList, new ObservationTypeConverter());

            EnumViewModel<ObservationUnit>.RefreshLocalization(UnitList, new ObservationUnitConverter());

        }

        #endregion

        #region Saving

        /// <summary>
        /// Gets the save Delegate Command.
        /// </summary>
        public ICommand SaveCommand { get { return _saveCommand; } }

        /// <summary>
        /// Gets the cancel Delegate Command.
        /// </summary>
        public ICommand CancelCommand { get { return _cancelCommand; } }

        private readonly DelegateCommand _saveCommand;
        private readonly DelegateCommand _cancelCommand;

        #region Internals

        private bool CanDoSave()
        {
            return IsSaveEnabled;
        }

        #endregion

        #region Overrides
        [ValidationErrorHandling]
        public virtual void DoSave()
        {
            // Initialize validation error
            IsInError = false;

            // Modified notes are committed and the pending note is added before the grid's details
            // are copied below.
            NoteGridViewModel.SaveModifiedNote();

            NoteGridViewModel.DoAddNote();

            if (IsNewOne)
            {
                // Writes back the value the getter shows, so an unset date is saved as the current
                // time instead of DateTime.MinValue.
                ActiveDate = ActiveDate;

                NoteDetailDataContract[] noteDetails = new NoteDetailDataContract[] { };

                AssignDataContext(NoteGridViewModel, ref noteDetails);

                // A new observation always gets a fresh note whose subject name is the observation
                // type's enum name.
                var noteContext = new NoteDataContract
                                      {
                                          Subject = new SubjectDataContract
                                                        {
                                                            Name = ObservationType.ToString(),
                                                        },
                                          NoteDetails = noteDetails
                                      };

                Binding.Note = noteContext;
            }
            else
            {
                // For an existing observation without a note, no note is created and grid contents
                // are not copied.
                if (Binding.Note != null)
                {
                    NoteDetailDataContract[] noteDetails = new NoteDetailDataContract[] { };

                    AssignDataContext(NoteGridViewModel, ref noteDetails);

                    Binding.Note.NoteDetails = noteDetails;
                }
            }

            // Save
            if (PatientDetailObservationViewModel != null)
                PatientDetailObservationViewModel.DoSave(new ModalResult<ObservationDataContract>(ModalResult<ObservationDataContract>.Button.Save, IsNewOne, Binding));
        }

        private void DoCancel()
        {
            // Cleared before notifying the parent, then the binding is dropped so the editor holds
            // no observation afterwards.
            ClearDirtyFlags();
            if (PatientDetailObservationViewModel != null)
                PatientDetailObservationViewModel.DoCancel(null);

            Binding = null;
        }

        public override void HandleDirtyFlag(string propertyName)
        {
            base.HandleDirtyFlag(propertyName);
            // Any dirty-flag change re-evaluates whether Save is available.
            _saveCommand.RaiseCanExecuteChanged();
        }

        #endregion

        #endregion

        #region Default Observation Unit
        private ObservationUnit DefaultObservationUnit()
        {

            // Only called when the type changes, for example BodyHeightMeasured selects
            // Centimetres; an unmapped type gives Undefined, which keeps Save disabled until a
            // unit is chosen.
            switch (ObservationType)
            {
                case ObservationType.HeartBeat:
                    return ObservationUnit.PerMinute;

                case ObservationType.BloodPressure:
                    return ObservationUnit.MillimetersOfMercury;

                case ObservationType.BodyWeightMeasured:
                    return ObservationUnit.Kilograms;

                case ObservationType.BodyHeightMeasured:
                    return ObservationUnit.Centimetres;

                case ObservationType.BMI:
                    return ObservationUnit.kg_m2;

                case ObservationType.BloodGlucose:
                    return ObservationUnit.mg_dL;

                case ObservationType.MorningGlycemiaFasting:
                    return ObservationUnit.mg_dL;

                case ObservationType.BloodOxygenSaturation:
                    return ObservationUnit.Percent;

                default:
                    return ObservationUnit.Undefined;
            }
        }
        #endregion

        #region Container
        #region Health Professional Counter Sign
        private static string HealtProfessionalToString(HealthProfessionalDataContract professional)
        {
            return professional != null ? String.Format("{0} {1}", professional.ProfessionalLicense, professional.FullName()) : string.Empty;
        }

        private static string HealtProfessionalTypeToString(HealthProfessionalDataContract professional)
        {
            return professional != null && professional.ProfessionalType != null && professional.ProfessionalType.Description != null ? professional.ProfessionalType.Description.Current : string.Empty;
        }
        #endregion
        protected override bool IsNavigationTarget(ViewModelService.Navigation.NavigationRequestType requestType, ViewportManager.ViewParameterCollection parameterCollection)
        {
            // Accepts every request, but OnNavigatedTo always throws, so the editor is filled
            // through SetCurrentObservation.
            return true;
        }

        protected override ViewModelService.Navigation.NavigationResult OnNavigatedTo(ViewModelService.Navigation.NavigationRequestType requestType, ViewportManager.ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        public void SetCurrentObservation(ObservationDataContract observationDataContract, bool isNewOne)
        {
            // Active is false and Loading true while the new observation is bound, and both are
            // restored only after Load.
            Active = false;
            Loading = true;
            ClearDirtyFlags();
            // Set before Binding, and copied to the note grid, because IsEnabled,
            // ObservationTypeList and the grid all depend on it.
            IsNewOne = isNewOne;
            Binding = observationDataContract;
            NoteGridViewModel.SetCurrentNote(Binding != null ? Binding.Note : null);
            NoteGridViewModel.IsNewOne = IsNewOne;
            // Without a note, the grid's previous data is cleared so notes from an earlier
            // observation do not remain.
            if (Binding == null || Binding.Note == null)
            {
                NoteGridViewModel.ClearDataModel();
            }
            Load();
            Active = true;
            Loading = false;
        }
        #endregion
    }
}
