/*
 * Lets the user edit the active patient's care plans in a ribbon popup. A show event for the care
 * plans popup makes it ask the note controller for the patient's plans. It builds one
 * CarePlanViewModel row per note, newest first, then one row for each plan that has no note. Row
 * setters pass name, alert and status changes to HandleDirtyFlag, and a blank name adds a
 * validation error that disables Save through the ErrorsChanged hook. Save packs only the rows
 * whose IsDirty is set into a request and closes the popup with it; Cancel, or the application
 * going inactive, closes it with no data.
 */
namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    using System;
    using Microsoft.Practices.Prism.ViewModel;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.Formatter;
    using Microsoft.Practices.Prism.Commands;
    using Pharmacy.DataContract.Patient;
    using Pharmacy.DataContract.Patient.Enum;
    using Pharmacy.Presentation.Container;
    using Pharmacy.Presentation.Helpers;
    using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
    using Pharmacy.Presentation.PrismEvent;

    public class PatientCarePlanEditorViewModel : ContainerViewModel
    {
        #region Fields

        /// <summary>
        /// The controller is built on first use, so the factory is never called by the constructor,
        /// or at all if the popup is never shown.
        /// </summary>
        private readonly Lazy<IPatientCarePlanNoteController> _patientCarePlanNoteControllerFactory;

        /// <summary>
        /// Starts empty rather than null, so SaveCommandCanExecute can run before any load and
        /// returns false because Any() is false.
        /// </summary>
        private ObservableCollection<CarePlanViewModel> _carePlans = new ObservableCollection<CarePlanViewModel>();
        private CarePlanViewModel _selectedCarePlan;

        #endregion

        #region Construction + Destruction

        public PatientCarePlanEditorViewModel(Func<IPatientCarePlanNoteController> patientCarePlanNoteControllerFactory)
            : base(typeof(PatientCarePlanEditorViewModel).Name)
        {
            _patientCarePlanNoteControllerFactory = new Lazy<IPatientCarePlanNoteController>(patientCarePlanNoteControllerFactory);
            SaveCommand = new DelegateCommand(SaveCommandExecute, SaveCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute, CancelCommandCanExecute);
            // Going inactive closes the popup exactly as Cancel does, so pending edits are dropped
            // and no save request is sent.
            EventManager.Subscribe<ApplicationInactiveEvent>(e =>
            {
                CancelCommandExecute();
            });
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                // Hide events, including the ones ClosePopup publishes, have Show false, so
                // closing the popup never triggers a reload.
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.PatientCarePlans)
                {
                    LoadCarePlans();
                }
            });
        }

        #endregion

        #region Properties

        /// <summary>
        /// The first read runs the factory once; later reads return the same cached controller.
        /// </summary>
        protected IPatientCarePlanNoteController PatientCarePlanNoteController
        {
            get
            {
                return _patientCarePlanNoteControllerFactory.Value;
            }
        }

        public ObservableCollection<CarePlanViewModel> CarePlans
        {
            get
            {
                return _carePlans;
            }
            // LoadCarePlans replaces the whole collection instead of clearing it, so the property
            // change is raised and bound views pick up the new instance.
            private set
            {
                _carePlans = value;
                RaisePropertyChanged(() => CarePlans);
            }
        }

        public CarePlanViewModel SelectedCarePlan
        {
            get
            {
                return _selectedCarePlan;
            }
            set
            {
                _selectedCarePlan = value;
                RaisePropertyChanged(() => SelectedCarePlan);
            }
        }

        public DelegateCommand SaveCommand
        {
            get;
            private set;
        }

        public DelegateCommand CancelCommand
        {
            get;
            private set;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds a row from a plan. lastCarePlanNoteCreationDate is null for plans without notes,
        /// and the row's CreationDate then stays null.
        /// </summary>
        private CarePlanViewModel CreateCarePlanViewModel(CarePlanDataContract carePlan, DateTime? lastCarePlanNoteCreationDate)
        {
            CarePlanViewModel vm = GetViewModelFactory<CarePlanViewModel>().Value;
            // Every property assignment happens between Loading being set to true and back to
            // false, and the setters below call HandleDirtyFlag and validation.
            vm.Loading = true;

            // model
            vm.CarePlanUniqueId = carePlan.UniqueId;
            vm.CarePlanName = carePlan.Name;

            if (lastCarePlanNoteCreationDate.HasValue)
            {
                // The row stores a finished display string in the active UI culture and the local
                // time zone, not the DateTime itself.
                vm.CreationDate = DateTimeFormatter.GetLocalizedDate(lastCarePlanNoteCreationDate, new CultureInfo(this.ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local);
            }

            vm.IsAlert = carePlan.IsAlert;
            vm.StatusValue = carePlan.Status;

            // handle view model errors changed
            vm.ErrorsChanged += OnCarePlanNoteViewModelErrorsChanged;

            vm.Loading = false;

            return vm;
        }

        /// <summary>
        /// Makes a row from a note's plan and takes the note's creation date as the date shown for
        /// that plan.
        /// </summary>
        private CarePlanViewModel CreateCarePlanViewModel(CarePlanNoteDataContract carePlanNote)
        {
            return CreateCarePlanViewModel(carePlanNote.CarePlan, carePlanNote.CreationDate);
        }

        private void SaveCommandExecute()
        {
            // check patient
            if (ViewModelFactory.ApplicationContext.ActivePatient == null)
            {
                ClosePopup();
                return;
            }

            // Stays null when no row is dirty, and ClosePopup then publishes a hide event with no
            // data, the same as Cancel.
            SavePatientCarePlansRequestDataContract savePatientCarePlansRequestDataContract = null;

            if (CarePlans.Any(cp => cp.IsDirty))
            {
                // fill request
                savePatientCarePlansRequestDataContract = new SavePatientCarePlansRequestDataContract()
                {
                    PatientUniqueId = ViewModelFactory.ApplicationContext.ActivePatient.UniqueId
                };

                List<CarePlanDataContract> carePlans = new List<CarePlanDataContract>();

                // Only changed rows are sent. For example, with three rows where only the second
                // had its alert toggled, the request holds one plan.
                foreach (CarePlanViewModel carePlan in CarePlans)
                {
                    if (carePlan.IsDirty)
                    {
                        // map care plan data contract
                        CarePlanDataContract carePlanDataContract = new CarePlanDataContract()
                        {
                            UniqueId = carePlan.CarePlanUniqueId,
                            PatientUniqueId = ViewModelFactory.ApplicationContext.ActivePatient.UniqueId,
                            Name = carePlan.CarePlanName,
                            IsAlert = carePlan.IsAlert,
                            Status = carePlan.StatusValue
                        };

                        carePlans.Add(carePlanDataContract);
                    }
                }

                savePatientCarePlansRequestDataContract.CarePlans = carePlans;
            }

            ClosePopup(savePatientCarePlansRequestDataContract);
        }

        /// <summary>
        /// Save needs at least one row and no row with errors. Two rows, one with a whitespace-only
        /// name, leave Save disabled, and an empty list also disables it.
        /// </summary>
        private bool SaveCommandCanExecute()
        {
            return _carePlans.All(cp => !cp.HasErrors)
                && _carePlans.Any();
        }

        private void CancelCommandExecute()
        {
            ClosePopup();
        }

        private bool CancelCommandCanExecute()
        {
           return true;
        }

        /// <summary>
        /// Always publishes the WithData event subtype, even when the request is null, so
        /// subscribers get the same event type on save and on cancel.
        /// </summary>
        private void ClosePopup(SavePatientCarePlansRequestDataContract savePatientCarePlansRequestDataContract = null)
        {
            // publish event to close popup
            ShowShellRibbonMenuSmartPopupEvent showSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEventWithData<SavePatientCarePlansRequestDataContract>()
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.PatientCarePlans,
                AdditionalData = savePatientCarePlansRequestDataContract
            };

            EventManager.Publish(showSmartPopupEvent);
        }

        private void LoadCarePlans()
        {
            // check patient
            if (ViewModelFactory.ApplicationContext.ActivePatient == null)
            {
                return;
            }

            // get all care plans with care plan notes
            PatientCarePlanNoteController.GetAllDetailedCarePlans(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId, GetAllDetailedCarePlansCallback);
        }

        /// <summary>
        /// Item1 holds the care plan notes and Item2 the patient's care plans.
        /// </summary>
        private void GetAllDetailedCarePlansCallback(Tuple<IEnumerable<CarePlanNoteDataContract>, IEnumerable<CarePlanDataContract>> result)
        {
            IEnumerable<CarePlanNoteDataContract> carePlanNotes = result.Item1;

            // Leaves out plans already covered by a note so that each such plan is not listed
            // twice. For example, with notes for plans A and B and plans A, B and C, only C
            // remains. The query is lazy and runs during the foreach below.
            IEnumerable<CarePlanDataContract> otherCarePlans = result.Item2.Where(cp => !carePlanNotes.Select(cpn => cpn.CarePlan.UniqueId).Contains(cp.UniqueId));

            // Rows that have a note come first, ordered from newest to oldest note date, followed
            // by plans that have no note.
            CarePlans = new ObservableCollection<CarePlanViewModel>(carePlanNotes.OrderByDescending(cpn => cpn.CreationDate).Select(cpn => CreateCarePlanViewModel(cpn)));

            foreach (CarePlanDataContract cp in otherCarePlans)
            {
                CarePlans.Add(CreateCarePlanViewModel(cp, null));
            }

            // The newest row is preselected, or null when the patient has no plans.
            SelectedCarePlan = CarePlans.FirstOrDefault();

            // raise can execute changed
            SaveCommand.RaiseCanExecuteChanged();
        }

        private void OnCarePlanNoteViewModelErrorsChanged(object sender, DataErrorsChangedEventArgs e)
        {
            SaveCommand.RaiseCanExecuteChanged();
        }

        #endregion
    }

    /// <summary>
    /// One editable care plan row. Name, alert and status changes each go to HandleDirtyFlag, while
    /// CreationDate is display-only and skips it.
    /// </summary>
    public class CarePlanViewModel : ContainerViewModel
    {
        #region Fields

        private string _carePlanName;
        private bool _isAlert;
        private CarePlanStatus _statusValue;
        private string _creationDate;

        #endregion

        #region Construction

        public CarePlanViewModel()
            : base(typeof(CarePlanViewModel).Name)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Plain auto-property with no change notification. It carries the plan's identity into the
        /// save request.
        /// </summary>
        public Guid CarePlanUniqueId
        {
            get;
            set;
        }

        public string CarePlanName
        {
            get
            {
                return _carePlanName;
            }
            set
            {
                // The equality check means assigning the same name again raises no change, dirty
                // handling or revalidation.
                if (_carePlanName != value)
                {
                    _carePlanName = value;

                    RaisePropertyChanged(() => CarePlanName);

                    HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => CarePlanName));

                    // Any old error is cleared first so the error state reflects only the current
                    // value. Null, empty and whitespace-only names such as "  " all fail.
                    RemoveError(PropertySupport.ExtractPropertyName(() => CarePlanName));

                    if (String.IsNullOrWhiteSpace(CarePlanName))
                    {
                        AddError(PropertySupport.ExtractPropertyName(() => CarePlanName), Resources.PatientCarePlanEditorViewModel.CarePlanNameCannotBeEmpty);
                    }
                }
            }
        }

        public bool IsAlert
        {
            get
            {
                return _isAlert;
            }
            set
            {
                if (_isAlert != value)
                {
                    _isAlert = value;

                    RaisePropertyChanged(() => IsAlert);

                    HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => IsAlert));
                }
            }
        }

        public ObservableConcurrentCollection<Pharmacy.Presentation.ViewModel.EnumViewModel<CarePlanStatus>> StatusList
        {
            get
            {
                // A new collection is built on every read, with items ordered by their rank in
                // CarePlanStatusExtensions.CarePlanStatusOrder rather than by enum value.
                return new ObservableConcurrentCollection<Presentation.ViewModel.EnumViewModel<CarePlanStatus>>(Presentation.ViewModel.EnumViewModel<CarePlanStatus>.GetItems().OrderBy(i => CarePlanStatusExtensions.CarePlanStatusOrder[i.Value]).ToList());
            }
        }

        public CarePlanStatus StatusValue
        {
            get
            {
                return _statusValue;
            }
            set
            {
                if (_statusValue != value)
                {
                    _statusValue = value;

                    RaisePropertyChanged(() => StatusValue);

                    HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => StatusValue));
                }
            }
        }

        /// <summary>
        /// Holds an already formatted date string. It is not dirty-tracked, so setting it never
        /// marks a row for saving.
        /// </summary>
        public string CreationDate
        {
            get
            {
                return _creationDate;
            }
            set
            {
                if (_creationDate != value)
                {
                    _creationDate = value;

                    RaisePropertyChanged(() => CreationDate);
                }
            }
        }

        #endregion
    }
}
