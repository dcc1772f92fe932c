/*
 * Backs the smart-popup editor for one patient task item: a shell event carrying the item opens
 * it, the item's fields are copied into bindable properties, and saving writes them back and hands
 * the item to the patient detail controller. SetData is the entry point; it loads the care plan
 * notes and then Refresh fills users, prescription, professional service, recurrence and care plan
 * note from Binding before clearing the change flag. Two search view models link a prescription
 * and a professional service, and a recurrence popup edits a pattern string kept apart from
 * Binding until save. Save, cancel and both navigations close the popup by publishing the shell
 * event with Show set to false.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Proxy;
using Infrastructure.WPF.TelerikWindow;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.PubSubEvents;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Search;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.Workflow;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ScheduleView;
using Telerik.Windows.Controls.ScheduleView.ICalendar;
using KeyIdentifier = Infrastructure.DataContract.Workflow.KeyIdentifier;
using CarePlanStatus = Pharmacy.DataContract.Patient.Enum.CarePlanStatus;
using FollowUpType = Pharmacy.DataContract.Patient.Enum.FollowUpType;
using RecordStatus = Pharmacy.DataContract.Common.RecordStatus;
using TaskItemStatus = Pharmacy.DataContract.Patient.Enum.TaskItemStatus;
using PatientTaskItemEditorViewModelResources = Pharmacy.Presentation.Module.Patient.ViewModels.Resources.PatientTaskItemEditorViewModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Editor view model whose Binding is the task item being edited; the edited values live in its
    /// own fields and are copied into Binding only by DoSave, so cancelling leaves Binding
    /// untouched.
    /// </summary>
    public class PatientTaskItemEditorViewModel : ContainerViewModel<TaskItemDataContract>, IPatientTaskItemEditorViewModel
    {
        #region Class members

        /// <summary>
        /// Wrapped in Lazy so the controller is resolved from its factory on first use, not when
        /// the view model is built.
        /// </summary>
        private readonly Lazy<IPatientDetailCompositeController>
            _patientDetailCompositeController;

        private readonly IPatientCarePlanNoteController _patientCarePlanNoteController;

        private readonly IWorkflowClientController _workflowClientController;

        protected readonly TaskItemStatusConverter _taskItemStatusListMember;

        protected readonly FollowUpTypeConverter _followUpTypeMember;


        /// <summary>
        /// Lazy like the other factory-backed members; the factory runs the first time
        /// PharmacyCdmServiceSimpleClient is read.
        /// </summary>
        private readonly Lazy<IPharmacyCdmServiceSimpleClient> _pharmacyCdmServiceSimpleClient;

        /// <summary>
        /// Set by most field setters and by the periodicity commands; it decides whether navigating
        /// away first asks for confirmation. SetData resets it after Refresh, because Refresh
        /// itself goes through those setters.
        /// </summary>
        private bool _hasChanges;

        private bool _isNewOne;

        #region FollowUpType

        private List<EnumViewModel<FollowUpType>> _followUpTypeList;

        private FollowUpType _followUpType;

        #endregion

        #region DueDate

        /// <summary>
        /// The due date; DoSave keeps the recurrence pattern only while this has a value.
        /// </summary>
        private DateTime? _dueDateInput;

        #endregion

        #region RxNumber

        private string _rxNumber;

        /// <summary>
        /// Resolved lazily; the RxNumberSearchViewModel getter attaches this class's handlers when
        /// it creates the value.
        /// </summary>
        private readonly Lazy<IRxNumberSearchAutoCompleteViewModel> _rxNumberSearchViewModel;

        /// <summary>
        /// The prescription linked to the task, or null; set by a search choice or rebuilt from
        /// Binding in Refresh.
        /// </summary>
        private RxNumberSearchResultDataContract _prescription;

        #endregion

        #region ProfessionalService

        private readonly Lazy<IProfessionalServiceSearchAutoCompleteViewModel>
            _professionalServiceSearchViewModel;

        private ProfessionalServiceSearchResultDataContract _professionalService;

        #endregion

        #region AssignedUser

        /// <summary>
        /// Users offered in the assignment list: a no-selection entry with an empty Guid, followed
        /// by every non-deactivated tenant user.
        /// </summary>
        private List<ApplicationUserDataContract> _activeApplicationUsers;

        /// <summary>
        /// Same as the active list but including deactivated users, so an existing assignee can
        /// still be found by id.
        /// </summary>
        private List<ApplicationUserDataContract> _allApplicationUsers;

        /// <summary>
        /// The list bound to the view; rebuilt from the active users and, when needed, extended
        /// with a deactivated current assignee.
        /// </summary>
        private ObservableCollection<ApplicationUserDataContract> _assignedAppUsers;

        private Guid? _selectedAssignedUser;

        #endregion

        #region Status

        private List<EnumViewModel<TaskItemStatus>> _taskItemStatusList;

        private TaskItemStatus _selectedTaskItemStatus;

        #endregion

        #region Description

        private string _description;

        #endregion

        #region Comment

        private string _comment;

        #endregion

        #region isAlert

        private bool _isAlert;

        #endregion

        #region CarePlanNote

        private ObservableCollection<CarePlanNoteDataContract> _carePlanNotes;

        private CarePlanNoteDataContract _selectedCarePlanNote;

        #endregion

        #region Periodicity

        private bool _isPeriodicityPopupOpen;

        /// <summary>
        /// Serialized recurrence pattern being edited; loaded from Binding in Refresh, changed by
        /// the periodicity popup, and copied into Binding only on save.
        /// </summary>
        private string _recurrencePattern;

        #endregion

        #region Navigation

        private bool _isNavigateToPrescriptionConfirmationOpen;

        private bool _isNavigateToProfessionalServiceConfirmationOpen;

        /// <summary>
        /// True once a navigation has begun; it keeps the prescription navigation command from
        /// running a second time.
        /// </summary>
        private bool _isNavigating;

        #endregion

        private IPatientDetailCompositeController PatientDetailCompositeController =>
            _patientDetailCompositeController.Value;

        #endregion

        /// <summary>
        /// Factory arguments are wrapped in Lazy so those services and search view models are built
        /// only when first used; the two controllers are taken as they come.
        /// </summary>
        public PatientTaskItemEditorViewModel(
            Func<IPatientDetailCompositeController> patientDetailCompositeController,
            Func<IPharmacyCdmServiceSimpleClient> pharmacyCdmServiceSimpleClient,
            Func<IRxNumberSearchAutoCompleteViewModel> rxNumberSearchAutoCompleteViewModel,
            Func<IProfessionalServiceSearchAutoCompleteViewModel> professionalServiceSearchViewModel,
            IPatientCarePlanNoteController patientCarePlanNoteController,
            IWorkflowClientController workflowClientController
        ) : base(typeof(PatientTaskItemEditorViewModel).Name)
        {
            _patientDetailCompositeController =
                new Lazy<IPatientDetailCompositeController>(patientDetailCompositeController);
            _pharmacyCdmServiceSimpleClient =
                new Lazy<IPharmacyCdmServiceSimpleClient>(pharmacyCdmServiceSimpleClient);

            _rxNumberSearchViewModel = new Lazy<IRxNumberSearchAutoCompleteViewModel>(
                rxNumberSearchAutoCompleteViewModel);
            _professionalServiceSearchViewModel =
                new Lazy<IProfessionalServiceSearchAutoCompleteViewModel>(
                    professionalServiceSearchViewModel);

            _patientCarePlanNoteController = patientCarePlanNoteController;

            _workflowClientController = workflowClientController;

            // Save is guarded by CanDoSave, so the view re-queries it each time a setter calls
            // RaiseCanExecuteChanged.
            CancelCommand = new DelegateCommand(DoCancel);
            SaveCommand = new DelegateCommand(DoSave, CanDoSave);

            ShowPrescriptionNavigationConfirmationCommand = new DelegateCommand(
                ShowPrescriptionNavigationConfirmation,
                CanShowPrescriptionNavigationConfirmation);
            HidePrescriptionNavigationConfirmationCommand = new DelegateCommand(
                HidePrescriptionNavigationConfirmation);
            // The bool? argument tells whether to save before leaving: true saves, false or null
            // discards.
            NavigateToPrescriptionCommand = new DelegateCommand<bool?>(
                NavigateToPrescription);

            ShowProfessionalServiceNavigationConfirmationCommand = new DelegateCommand(
                ShowProfessionalServiceNavigationConfirmation,
                CanShowProfessionalServiceNavigationConfirmation);
            HideProfessionalServiceNavigationConfirmationCommand = new DelegateCommand(
                HideProfessionalServiceNavigationConfirmation);
            NavigateToProfessionalServiceCommand = new DelegateCommand<bool?>(
                NavigateToProfessionalService);

            // The four periodicity commands drive the recurrence popup; only delete has a guard,
            // which reads the stored pattern on Binding.
            ShowPeriodicityPopupCommand = new DelegateCommand(ShowPeriodicityPopup);
            SavePeriodicityCommand = new DelegateCommand(SavePeriodicity);
            CancelPeriodicityCommand = new DelegateCommand(CancelPeriodicity);
            DeletePeriodicityCommand = new DelegateCommand(DeletePeriodicity, DeletePeriodicityCanExecute);

            IsRequiredFieldVisible = true;

            // The editor opens when a shell event of the task-item-editor type arrives with Show
            // set and a task item attached.
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(OnShowShellRibbonMenuSmartPopupEvent);
            // When the application goes inactive the editor closes without saving.
            EventManager.Subscribe<ApplicationInactiveEvent>(p => DoCancel());

            // A placeholder appointment and dialog view model give the recurrence bindings a
            // target before the popup is first opened; ShowPeriodicityPopup replaces both.
            Appointment = new Appointment();

            RecurrenceDialogViewModel = new RecurrenceDialogViewModel(
                Appointment,
                AppointmentViewMode.Edit,
                windowDialogHost,
                CultureInfo.CurrentUICulture,
                null);
        }

        /// <summary>
        /// Static, so every instance of this editor passes the same dialog host to its recurrence
        /// dialog view model.
        /// </summary>
        private static WindowDialogHost windowDialogHost = new WindowDialogHost();

        #region RecurrenceDialogViewModel

        private IAppointment Appointment { get; set; }

        #endregion

        protected IPharmacyCdmServiceSimpleClient PharmacyCdmServiceSimpleClient =>
            _pharmacyCdmServiceSimpleClient.Value;

        #region IsNewOne

        /// <summary>
        /// Raises change notification only when the value really changes; Refresh raises it once
        /// more after a load.
        /// </summary>
        public bool IsNewOne
        {
            get
            {
                return _isNewOne;
            }
            set
            {
                if (value == _isNewOne) return;
                _isNewOne = value;
                RaisePropertyChanged(() => IsNewOne);
            }
        }

        #endregion

        #region FollowUpType

        /// <summary>
        /// Built once from the follow-up type enum and cached; OnLanguageChange clears the cache so
        /// the items are rebuilt for the new culture.
        /// </summary>
        public IEnumerable<EnumViewModel<FollowUpType>> FollowUpTypeList =>
            _followUpTypeList ?? (_followUpTypeList =
                new List<EnumViewModel<FollowUpType>>(
                    EnumViewModel<FollowUpType>.GetItems(_followUpTypeMember)
                ));

        /// <summary>
        /// CanDoSave rejects Unassigned, so every change re-queries the save command.
        /// </summary>
        public FollowUpType SelectedFollowUpType
        {
            get
            {
                return _followUpType;
            }
            set
            {
                _followUpType = value;
                RaisePropertyChanged(() => SelectedFollowUpType);
                SaveCommand.RaiseCanExecuteChanged();
                _hasChanges = true;
            }
        }

        #endregion

        #region DueDate

        /// <summary>
        /// The getter returns the stored value unchanged; the setter re-queries save and marks the
        /// editor changed.
        /// </summary>
        public DateTime? DueDateInput
        {
            get
            {
                return _dueDateInput == null
                    ? (DateTime?)null
                    : _dueDateInput.Value;
            }
            set
            {
                _dueDateInput = value;
                RaisePropertyChanged(() => DueDateInput);
                SaveCommand.RaiseCanExecuteChanged();
                _hasChanges = true;
            }
        }

        #endregion

        #region RxNumber

        /// <summary>
        /// Rx number
        /// </summary>
        public string RxNumber
        {
            get { return _rxNumber; }
            set
            {
                _rxNumber = value;
                RaisePropertyChanged(() => RxNumber);
            }
        }

        /// <summary>
        /// The IsValueCreated check is made before Value is touched, so the three handlers are
        /// attached exactly once, on the first read, and then the created instance is returned.
        /// </summary>
        public IRxNumberSearchAutoCompleteViewModel RxNumberSearchViewModel
        {
            get
            {
                if (!_rxNumberSearchViewModel.IsValueCreated)
                {
                    _rxNumberSearchViewModel.Value.SearchResultChosenEvent +=
                        OnRxNumberSearchSelectionEvent;
                    _rxNumberSearchViewModel.Value.SearchStringChangingEvent +=
                        OnRxNumberSearchStringChangingEvent;
                    _rxNumberSearchViewModel.Value.SearchResultErrorsChangedEvent += OnAutoSearchErrorsChanged;
                }

                return _rxNumberSearchViewModel.Value;
            }
        }

        /// <summary>
        /// Shared by both search view models: their error state is part of CanDoSave, so save is
        /// re-queried when it changes.
        /// </summary>
        private void OnAutoSearchErrorsChanged(object sender, SearchResultErrorsChangedEventArgs e)
        {
            SaveCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Changing the prescription affects the enabled state of the search box and whether
        /// navigation to it is allowed, so both are refreshed here.
        /// </summary>
        private RxNumberSearchResultDataContract Prescription
        {
            get { return _prescription; }
            set
            {
                _prescription = value;
                RaisePropertyChanged(() => IsRxNumberSearchViewModelEnabled);
                ShowPrescriptionNavigationConfirmationCommand.RaiseCanExecuteChanged();
                _hasChanges = true;
            }
        }

        /// <summary>
        /// The search box stays editable while nothing is linked or the linked prescription is
        /// active; a linked non-active prescription locks it.
        /// </summary>
        public bool IsRxNumberSearchViewModelEnabled =>
            Prescription == null || Prescription.Status == RecordStatus.Active;

        /// <summary>
        /// Typing in the search box drops the previously chosen prescription, so a stale link is
        /// not saved with text that no longer matches it.
        /// </summary>
        private void OnRxNumberSearchStringChangingEvent(
            object sender,
            SearchStringChangedEventArgs e)
        {
            Prescription = null;
        }

        /// <summary>
        /// Choices without a value are ignored; otherwise the value is cast to the prescription
        /// search result and shown in the box.
        /// </summary>
        private void OnRxNumberSearchSelectionEvent(
            object sender,
            SearchResultChosenEventArgs e)
        {
            if (e.Choice?.Value == null) return;

            var prescription = (RxNumberSearchResultDataContract)e.Choice.Value;
            if (prescription != null)
            {
                SetRxNumberSeachString(prescription);
            }
        }

        /// <summary>
        /// Links the prescription and writes its display text, e.g. RxNumber 1042 becomes "#1042"
        /// followed by product name, strength and form; a null prescription clears the link and
        /// empties the text.
        /// </summary>
        private void SetRxNumberSeachString(RxNumberSearchResultDataContract prescription)
        {
            Prescription = prescription;

            RxNumberSearchViewModel.SetSearchStringValue(
                prescription != null
                    ? $"#{prescription.RxNumber} {prescription.ProductName} {prescription.Strength} {prescription.Form}"
                    : string.Empty);
        }

        #endregion RxNumber

        #region ProfessionalService

        /// <summary>
        /// Same lazy pattern as RxNumberSearchViewModel: handlers are attached only when the
        /// instance is first created.
        /// </summary>
        public IProfessionalServiceSearchAutoCompleteViewModel ProfessionalServiceSearchViewModel
        {
            get
            {
                if (!_professionalServiceSearchViewModel.IsValueCreated)
                {
                    _professionalServiceSearchViewModel.Value.SearchResultChosenEvent +=
                        OnProfessionalServiceSearchSelectionEvent;
                    _professionalServiceSearchViewModel.Value.SearchStringChangingEvent +=
                        OnProfessionalServiceSearchStringChangingEvent;
                    _professionalServiceSearchViewModel.Value.SearchResultErrorsChangedEvent += OnAutoSearchErrorsChanged;
                }

                return _professionalServiceSearchViewModel.Value;
            }
        }

        /// <summary>
        /// Like Prescription, a change refreshes the enabled state of the search box and the
        /// navigation command, and marks the editor changed.
        /// </summary>
        private ProfessionalServiceSearchResultDataContract ProfessionalService
        {
            get { return _professionalService; }
            set
            {
                _professionalService = value;
                RaisePropertyChanged(() => IsProfessionalServiceSearchViewModelEnabled);
                ShowProfessionalServiceNavigationConfirmationCommand.RaiseCanExecuteChanged();
                _hasChanges = true;
            }
        }

        /// <summary>
        /// Editable while nothing is linked or the linked service is active.
        /// </summary>
        public bool IsProfessionalServiceSearchViewModelEnabled =>
            ProfessionalService == null ||
            ProfessionalService.Status == RecordStatus.Active;

        /// <summary>
        /// Typing clears the chosen professional service so only a fresh choice is linked.
        /// </summary>
        private void OnProfessionalServiceSearchStringChangingEvent(
            object sender,
            SearchStringChangedEventArgs e)
        {
            ProfessionalService = null;
        }

        private void OnProfessionalServiceSearchSelectionEvent(
            object sender,
            SearchResultChosenEventArgs e)
        {
            // Like the Rx handler, a choice with a null value is ignored.
            if (e.Choice?.Value == null) return;

            // The chosen value is assigned to ProfessionalService here and again inside
            // SetProfessionalServiceSearchString.
            var professionalService = (ProfessionalServiceSearchResultDataContract)e.Choice.Value;
            if (professionalService != null)
            {
                ProfessionalService = professionalService;
                SetProfessionalServiceSearchString(professionalService);
            }
        }

        /// <summary>
        /// Display text is "#" plus the service number, the service date in short date format and
        /// the title; null clears the link and empties the text.
        /// </summary>
        private void SetProfessionalServiceSearchString(
            ProfessionalServiceSearchResultDataContract professionalService)
        {
            ProfessionalService = professionalService;

            ProfessionalServiceSearchViewModel.SetSearchStringValue(
                professionalService != null
                    ? $"#{professionalService.ServiceNumber} {professionalService.ServiceDate:d} {professionalService.Title}"
                    : string.Empty);
        }

        #endregion ProfessionalService

        #region AssignedUser

        /// <summary>
        /// Built on first read: the users are loaded from the application context and the active
        /// list is copied into a new collection.
        /// </summary>
        public ObservableCollection<ApplicationUserDataContract> AssignedUserCollection
        {
            get
            {
                if (_assignedAppUsers == null)
                {
                    ReadAllPharmacyUsersToAssign();

                    //Binding non Swiss char not workings with original list
                    _assignedAppUsers = new ObservableCollection<ApplicationUserDataContract>(
                        _activeApplicationUsers);
                }

                return _assignedAppUsers;
            }
        }

        /// <summary>
        /// Holds the assigned user's id; the empty Guid stands for the no-selection entry in the
        /// list.
        /// </summary>
        public Guid? SelectedAssignedUser
        {
            get
            {
                return _selectedAssignedUser;
            }
            set
            {
                _selectedAssignedUser = value;
                RaisePropertyChanged(() => SelectedAssignedUser);
                _hasChanges = true;
            }
        }

        #endregion

        #region Status

        /// <summary>
        /// Cached like FollowUpTypeList and reset by OnLanguageChange.
        /// </summary>
        public IEnumerable<EnumViewModel<TaskItemStatus>> TaskItemStatusList =>
            _taskItemStatusList ?? (_taskItemStatusList =
                new List<EnumViewModel<TaskItemStatus>>(
                    EnumViewModel<TaskItemStatus>.GetItems(_taskItemStatusListMember)));

        public TaskItemStatus SelectedTaskItemStatus
        {
            get
            {
                return _selectedTaskItemStatus;
            }
            set
            {
                _selectedTaskItemStatus = value;
                RaisePropertyChanged(() => SelectedTaskItemStatus);
                _hasChanges = true;
            }
        }

        #endregion

        #region Description

        /// <summary>
        /// CanDoSave requires a non-blank description, so save is re-queried on every change.
        /// </summary>
        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
                RaisePropertyChanged(() => Description);
                SaveCommand.RaiseCanExecuteChanged();
                _hasChanges = true;
            }
        }

        #endregion

        #region Comment

        public string Comment
        {
            get
            {
                return _comment;
            }
            set
            {
                _comment = value;
                RaisePropertyChanged(() => Comment);
                _hasChanges = true;
            }
        }

        #endregion

        #region isAlert

        public bool IsAlert
        {
            get
            {
                return _isAlert;
            }
            set
            {
                _isAlert = value;
                RaisePropertyChanged(() => IsAlert);
                _hasChanges = true;
            }
        }

        #endregion

        #region CarePlanNote

        /// <summary>
        /// Filled by SetData before Refresh, because ConvertCarePlanNote searches this collection
        /// and may append to it.
        /// </summary>
        public ObservableCollection<CarePlanNoteDataContract> CarePlanNotes
        {
            get
            {
                return _carePlanNotes;
            }

            set
            {
                _carePlanNotes = value;
                RaisePropertyChanged(() => CarePlanNotes);
            }
        }

        /// <summary>
        /// Marks the editor changed only when a different note is chosen, so rebinding the same
        /// instance does not count as an edit.
        /// </summary>
        public CarePlanNoteDataContract SelectedCarePlanNote
        {
            get
            {
                return _selectedCarePlanNote;
            }
            set
            {
                if (_selectedCarePlanNote != value)
                {
                    _selectedCarePlanNote = value;
                    RaisePropertyChanged(() => SelectedCarePlanNote);
                    _hasChanges = true;
                }
            }
        }

        #endregion

        #region Periodicity

        /// <summary>
        /// While the popup is open save is disabled, so the save command is re-queried on each
        /// change; opening or closing does not mark the task changed.
        /// </summary>
        public bool IsPeriodicityPopupOpen
        {
            get
            {
                return _isPeriodicityPopupOpen;
            }

            set
            {
                if (value == _isPeriodicityPopupOpen) return;
                _isPeriodicityPopupOpen = value;
                RaisePropertyChanged(() => IsPeriodicityPopupOpen);
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Replaced on each opening of the popup, so bindings must re-read it and the recurrence
        /// properties derived from it.
        /// </summary>
        public RecurrenceDialogViewModel RecurrenceDialogViewModel { get; set; }

        /// <summary>
        /// The yearly lists' months: the culture's twelve month names.
        /// </summary>
        public IEnumerable<string> RecurrenceMonthNames => RecurrenceDialogViewModel.Culture.DateTimeFormat.MonthNames.Take(12).ToList();

        /// <summary>
        /// The yearly pattern's month as its index in the month names (MonthOfYear counts from 1).
        /// </summary>
        public int RecurrenceMonthIndex
        {
            // Maps the 1-based month to a 0-based list index: MonthOfYear 3 gives 2, and a null
            // month gives -1 (no selection).
            get { return (RecurrenceDialogViewModel.Pattern.MonthOfYear ?? 0) - 1; }
            // Reverse mapping: index 2 stores month 3, and a negative index clears the month.
            set { RecurrenceDialogViewModel.Pattern.MonthOfYear = value < 0 ? (int?)null : value + 1; }
        }

        /// <summary>
        /// The yearly list's weekdays: the culture's day names, Sunday first.
        /// </summary>
        public IEnumerable<string> RecurrenceDayNames => RecurrenceDialogViewModel.Culture.DateTimeFormat.DayNames;

        /// <summary>
        /// The yearly pattern's weekday as its index in the culture's day names (Sunday first, as
        /// RecurrenceDays).
        /// </summary>
        public int RecurrenceDayIndex
        {
            // Returns the bit position of the mask only when the mask holds exactly one day: a
            // mask equal to 1 << 2 gives index 2, while None or several days give -1.
            get { return Enumerable.Range(0, 7).Where(d => RecurrenceDialogViewModel.Pattern.DaysOfWeekMask == (RecurrenceDays)(1 << d)).DefaultIfEmpty(-1).First(); }
            set
            {
                // A negative index clears the mask; otherwise the index becomes the single day
                // bit. IsRecurrenceNthWeekday is derived from the mask, so it is refreshed too.
                RecurrenceDialogViewModel.Pattern.DaysOfWeekMask = value < 0 ? RecurrenceDays.None : (RecurrenceDays)(1 << value);
                RaisePropertyChanged(() => IsRecurrenceNthWeekday);
            }
        }

        /// <summary>
        /// Whether the monthly or yearly pattern falls on the Nth weekday (a weekday in DaysOfWeekMask) rather than
        /// on its day of the month; checking it takes the appointment start's weekday and its ordinal in the month.
        /// </summary>
        public bool IsRecurrenceNthWeekday
        {
            get { return RecurrenceDialogViewModel.Pattern.DaysOfWeekMask != RecurrenceDays.None; }
            set
            {
                if (value == IsRecurrenceNthWeekday) return;
                var start = RecurrenceDialogViewModel.Appointment.Start;
                // The start's DayOfWeek counts from Sunday as 0, so shifting 1 by it gives the
                // matching single day bit.
                RecurrenceDialogViewModel.Pattern.DaysOfWeekMask = value ? (RecurrenceDays)(1 << (int)start.DayOfWeek) : RecurrenceDays.None;
                // The ordinal is the week of the month containing the start day: day 1 to 7 gives
                // 1, day 15 gives (15 + 6) / 7 = 3, day 29 gives 5. Turning the option off clears
                // both mask and ordinal.
                RecurrenceDialogViewModel.Pattern.DayOrdinal = value ? (start.Day + 6) / 7 : (int?)null;
                RaisePropertyChanged(() => IsRecurrenceNthWeekday);
                RaisePropertyChanged(() => RecurrenceDayIndex);
            }
        }

        #endregion

        #region Navigation

        /// <summary>
        /// Opened by ShowPrescriptionNavigationConfirmation when there are pending edits; closed by
        /// hide or by navigating.
        /// </summary>
        public bool IsNavigateToPrescriptionConfirmationOpen
        {
            get => _isNavigateToPrescriptionConfirmationOpen;
            set
            {
                _isNavigateToPrescriptionConfirmationOpen = value;
                RaisePropertyChanged(() => IsNavigateToPrescriptionConfirmationOpen);
            }
        }

        public bool IsNavigateToProfessionalServiceConfirmationOpen
        {
            get => _isNavigateToProfessionalServiceConfirmationOpen;
            set
            {
                _isNavigateToProfessionalServiceConfirmationOpen = value;
                RaisePropertyChanged(() => IsNavigateToProfessionalServiceConfirmationOpen);
            }
        }

        /// <summary>
        /// Each change re-queries the prescription navigation command, whose guard checks this
        /// flag.
        /// </summary>
        public bool IsNavigating
        {
            get => _isNavigating;
            set
            {
                _isNavigating = value;
                RaisePropertyChanged(() => IsNavigating);
                ShowPrescriptionNavigationConfirmationCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion

        #region DelegateCommand

        #region SaveCommand

        public DelegateCommand SaveCommand { get; }

        /// <summary>
        /// Copies every edited value into Binding, persists it, and closes the editor with Binding
        /// as the result.
        /// </summary>
        private void DoSave()
        {
            Binding.IsAlert = IsAlert;
            Binding.FollowUpType = SelectedFollowUpType;
            Binding.Description = Description;
            Binding.Comment = Comment;
            Binding.AssignTo = SelectedAssignedUser;

            // With a user selected, the user lists are loaded if needed, the collection is rebuilt
            // from the active users, and the full name is looked up in the list that includes
            // deactivated users.
            if (SelectedAssignedUser != null)
            {
                if (_assignedAppUsers == null)
                {
                    ReadAllPharmacyUsersToAssign();
                }

                //Binding non Swiss char not workings with original list
                _assignedAppUsers = new ObservableCollection<ApplicationUserDataContract>(
                    _activeApplicationUsers);
                ApplicationUserDataContract appUser = _allApplicationUsers.FirstOrDefault(u =>
                    u.UniqueId == SelectedAssignedUser.Value);
                if (appUser != null)
                {
                    Binding.AssignedToUserFullName = appUser.FullName;

                    bool AppUsersContainsAppUser =
                        _assignedAppUsers.Any(au => au.UniqueId == SelectedAssignedUser.Value);
                    // A deactivated assignee is not in the active list, so it is appended to keep
                    // the current selection visible in the bound collection.
                    if (!AppUsersContainsAppUser)
                    {
                        _assignedAppUsers.Add(appUser);
                    }
                }
                else
                {
                    // An id not found among the users leaves an empty full name.
                    Binding.AssignedToUserFullName = string.Empty;
                }

                RaisePropertyChanged(() => AssignedUserCollection);
            }
            else
            {
                Binding.AssignedToUserFullName = string.Empty;
            }

            // Without a linked prescription every prescription field is reset; the Rx number is
            // written to both the current and the original Rx number fields.
            if (Prescription == null)
            {
                Binding.PrescriptionId = null;
                Binding.PrescriptionRxUniqueId = null;
                Binding.PrescriptionIdentifier = null;
                Binding.PrescriptionRxNumber = null;
                Binding.PrescriptionOriginalRxNumber = null;
                Binding.PrescriptionProductName = string.Empty;
                Binding.PrescriptionMedicationStrength = string.Empty;
                Binding.PrescriptionMedicationForm = string.Empty;
                Binding.PrescriptionStatus = RecordStatus.Unknown;
            }
            else
            {
                Binding.PrescriptionId = Prescription.Id;
                Binding.PrescriptionRxUniqueId = Prescription.UniqueId;
                Binding.PrescriptionIdentifier = Prescription.PrescriptionIdentifier;
                Binding.PrescriptionRxNumber = Prescription.RxNumber;
                Binding.PrescriptionOriginalRxNumber = Prescription.RxNumber;
                Binding.PrescriptionProductName = Prescription.ProductName;
                Binding.PrescriptionMedicationStrength = Prescription.Strength;
                Binding.PrescriptionMedicationForm = Prescription.Form;
                Binding.PrescriptionStatus = Prescription.Status;
            }

            Binding.DueDate = DueDateInput;
            Binding.Status = SelectedTaskItemStatus;

            // The placeholder note has an empty Guid, so choosing it clears the care plan link
            // like choosing nothing.
            if (SelectedCarePlanNote != null && SelectedCarePlanNote.UniqueId != Guid.Empty)
            {
                Binding.CarePlanNoteUniqueId = SelectedCarePlanNote.UniqueId;
                Binding.CarePlanName = SelectedCarePlanNote.CarePlan?.Name;
                Binding.CarePlanNoteCreationDate = SelectedCarePlanNote.CreationDate;
                Binding.CarePlanStatus = SelectedCarePlanNote.CarePlan?.Status;
            }
            else
            {
                Binding.CarePlanNoteUniqueId = null;
                Binding.CarePlanName = string.Empty;
                Binding.CarePlanNoteCreationDate = null;
                Binding.CarePlanStatus = null;
            }

            // An empty service id is treated as no link and resets every clinical service field.
            if (ProfessionalService != null && ProfessionalService.UniqueId != Guid.Empty)
            {
                Binding.ClinicalServiceUniqueId = ProfessionalService.UniqueId;
                Binding.ClinicalServiceStatus = ProfessionalService.Status;
                Binding.ClinicalServiceNumber = ProfessionalService.ServiceNumber;
                Binding.ClinicalServiceTitle = new StringDataContract(ProfessionalService.Title);
                Binding.ClinicalServiceDate = ProfessionalService.ServiceDate;
            }
            else
            {
                Binding.ClinicalServiceUniqueId = null;
                Binding.ClinicalServiceStatus = RecordStatus.Unknown;
                Binding.ClinicalServiceNumber = null;
                Binding.ClinicalServiceTitle = null;
                Binding.ClinicalServiceDate = null;
            }

            // A recurrence needs a due date to start from; without one the pattern is dropped,
            // e.g. a monthly pattern with a cleared due date is saved as null.
            Binding.RecurrencePattern = DueDateInput != null ? _recurrencePattern : null;

            // A task carrying an exception date is saved as an exception of a recurring task
            // rather than as the task itself.
            if (Binding.ExceptionDate != null)
            {
                PatientDetailCompositeController.CreateOrUpdateTaskItemException(Binding.ToTaskItemException());
            }
            else
            {
                PatientDetailCompositeController.CreateOrUpdateTaskItem(Binding);
            }
            CloseEditorEvent(Binding);
        }

        /// <summary>
        /// Save needs a follow-up type other than Unassigned, a non-blank description, a closed
        /// periodicity popup, and no errors in either search view model. Reading the search view
        /// models here creates them on first call.
        /// </summary>
        private bool CanDoSave()
        {
            return SelectedFollowUpType != FollowUpType.Unassigned &&
                   !string.IsNullOrWhiteSpace(Description) &&
                   !IsPeriodicityPopupOpen &&
                   !RxNumberSearchViewModel.HasErrors &&
                   !ProfessionalServiceSearchViewModel.HasErrors;
        }

        #endregion

        #region CancelCommand

        public DelegateCommand CancelCommand { get; }

        /// <summary>
        /// Publishes the close event with no task item, so Binding is not written back.
        /// </summary>
        private void DoCancel()
        {
            CloseEditorEvent(null);
        }

        #endregion

        #region NavigateToPrescriptionCommand

        public DelegateCommand ShowPrescriptionNavigationConfirmationCommand { get; private set; }
        public DelegateCommand HidePrescriptionNavigationConfirmationCommand { get; private set; }
        public DelegateCommand<bool?> NavigateToPrescriptionCommand { get; private set; }

        /// <summary>
        /// With pending edits the user is asked whether to save first; without them the editor
        /// navigates straight away and closes without saving.
        /// </summary>
        private void ShowPrescriptionNavigationConfirmation()
        {
            if (_hasChanges)
            {
                IsNavigateToPrescriptionConfirmationOpen = true;
            }
            else
            {
                NavigateToPrescription(false);
            }
        }

        /// <summary>
        /// Navigation is offered only for a linked, active prescription and while no navigation is
        /// under way.
        /// </summary>
        private bool CanShowPrescriptionNavigationConfirmation()
        {
            return Prescription != null && Prescription.Status == RecordStatus.Active && !IsNavigating;
        }

        private void HidePrescriptionNavigationConfirmation()
        {
            IsNavigateToPrescriptionConfirmationOpen = false;
        }

        /// <summary>
        /// Does nothing without a patient id. Otherwise it closes the editor by saving or
        /// discarding, then opens the patient file on the prescription using the prescription's
        /// UniqueId as its identifier.
        /// </summary>
        private void NavigateToPrescription(bool? saveBefore)
        {
            if (Binding?.PatientUniqueId == null)
            {
                return;
            }

            // Set first so the navigation command is disabled before the editor closes and the
            // workflow starts.
            IsNavigating = true;
            IsNavigateToPrescriptionConfirmationOpen = false;
            if (saveBefore ?? false)
            {
                DoSave();
            }
            else
            {
                DoCancel();
            }

            var consultationPatientFileParameter = new ConsultationPatientFileParameter(
                Binding.PatientUniqueId.Value)
            {
                ShowPatientFile = false,
                ForceSelectionPrescription = true,
                ShowPrescription = true,
                PrescriptionIdentifier = (KeyIdentifier)Prescription.UniqueId,
                PrescriptionServiceUniqueId = System.Guid.Empty,
            };

            _workflowClientController.StartConsultationPatientFile(consultationPatientFileParameter);
        }

        #endregion

        #region NavigateToProfessionService

        public DelegateCommand ShowProfessionalServiceNavigationConfirmationCommand { get; private set; }
        public DelegateCommand HideProfessionalServiceNavigationConfirmationCommand { get; private set; }
        public DelegateCommand<bool?> NavigateToProfessionalServiceCommand { get; private set; }

        /// <summary>
        /// Same flow as the prescription confirmation: ask only when there are pending edits.
        /// </summary>
        private void ShowProfessionalServiceNavigationConfirmation()
        {
            if (_hasChanges)
            {
                IsNavigateToProfessionalServiceConfirmationOpen = true;
            }
            else
            {
                NavigateToProfessionalService(false);
            }
        }

        /// <summary>
        /// Allowed only for a linked, active professional service and while no navigation is under
        /// way.
        /// </summary>
        private bool CanShowProfessionalServiceNavigationConfirmation()
        {
            return ProfessionalService != null && ProfessionalService.Status == RecordStatus.Active &&
                   !IsNavigating;
        }

        private void HideProfessionalServiceNavigationConfirmation()
        {
            IsNavigateToProfessionalServiceConfirmationOpen = false;
        }

        /// <summary>
        /// Mirrors NavigateToPrescription, but opens the patient file on the linked professional
        /// service.
        /// </summary>
        private void NavigateToProfessionalService(bool? saveBefore)
        {
            if (Binding?.PatientUniqueId == null)
            {
                return;
            }

            IsNavigating = true;
            IsNavigateToProfessionalServiceConfirmationOpen = false;
            if (saveBefore ?? false)
            {
                DoSave();
            }
            else
            {
                DoCancel();
            }

            var consultationPatientFileParameter = new ConsultationPatientFileParameter(
                Binding.PatientUniqueId.Value)
            {
                ShowPatientFile = false,
                ShowProfessionalService = true,
                ProfessionalServiceUniqueId = ProfessionalService.UniqueId
            };

            _workflowClientController.StartConsultationPatientFile(consultationPatientFileParameter);
        }

        #endregion NavigateToProfessionService

        #region Periodicity

        #region PeriodicityButton

        /// <summary>
        /// Hidden for an exception occurrence, i.e. when Binding has an exception date.
        /// </summary>
        public bool IsShowPeriodicityVisible => Binding != null && Binding.ExceptionDate == null;

        #endregion

        #region ShowPeriodicityButtonCommand

        public DelegateCommand ShowPeriodicityPopupCommand { get; private set; }

        /// <summary>
        /// Builds a new appointment starting and ending on the due date, or today when none is set,
        /// for the recurrence dialog.
        /// </summary>
        private void ShowPeriodicityPopup()
        {
            Appointment = new Appointment
            {
                Subject = Binding.Description,
                Start = DueDateInput ?? DateTime.Today,
                End = DueDateInput ?? DateTime.Today
            };

            // An existing pattern that parses is reused; an empty or unparsable one falls back to
            // a monthly recurrence running until one year after the appointment end.
            if (!string.IsNullOrWhiteSpace(_recurrencePattern) && RecurrencePatternHelper
                .TryParseRecurrencePattern(_recurrencePattern, out var recurrencePattern))
            {
                Appointment.RecurrenceRule = new RecurrenceRule(recurrencePattern);
            }
            else
            {
                Appointment.RecurrenceRule = new RecurrenceRule(
                    new RecurrencePattern
                    {
                        RecursUntil = Appointment.End.AddYears(1),
                        Frequency = RecurrenceFrequency.Monthly
                    });
            }

            // A task with an empty UniqueId has not been saved yet, so the dialog opens in New
            // mode; otherwise in Edit mode.
            RecurrenceDialogViewModel = new RecurrenceDialogViewModel(Appointment,
                Binding.UniqueId == Guid.Empty
                    ? AppointmentViewMode.New
                    : AppointmentViewMode.Edit,
                windowDialogHost,
                CultureInfo.CurrentUICulture,
                null);

            // The month index, day index and Nth-weekday flag read the new dialog's pattern, so
            // all of them are re-raised before the popup opens.
            RaisePropertyChanged(() => RecurrenceDialogViewModel);
            RaisePropertyChanged(() => RecurrenceMonthIndex);
            RaisePropertyChanged(() => RecurrenceDayIndex);
            RaisePropertyChanged(() => IsRecurrenceNthWeekday);

            // Opening the popup also disables save through CanDoSave.
            IsPeriodicityPopupOpen = true;
        }

        #endregion

        #region SavePeriodicityCommand

        public DelegateCommand SavePeriodicityCommand { get; }

        /// <summary>
        /// When the dialog refuses the recurrence the popup stays open. On success the appointment
        /// start becomes the due date and the pattern is serialized, or cleared when the rule has
        /// no pattern.
        /// </summary>
        private void SavePeriodicity()
        {
            if (!RecurrenceDialogViewModel.SaveRecurrence())
            {
                return;
            }

            DueDateInput = RecurrenceDialogViewModel.Appointment.Start;
            _recurrencePattern = RecurrenceDialogViewModel.Appointment.RecurrenceRule?.Pattern == null
                ? null
                : RecurrencePatternHelper.RecurrencePatternToString(RecurrenceDialogViewModel.Appointment
                    .RecurrenceRule?.Pattern);
            IsPeriodicityPopupOpen = false;
            _hasChanges = true;
        }

        #endregion

        #region DeletePeriodicityCommand

        public DelegateCommand DeletePeriodicityCommand { get; }

        /// <summary>
        /// The popup stays open when the dialog refuses the deletion; otherwise the pattern is
        /// cleared and the task is marked changed.
        /// </summary>
        private void DeletePeriodicity()
        {
            if (!RecurrenceDialogViewModel.DeleteRecurrence())
            {
                return;
            }

            _recurrencePattern = null;
            IsPeriodicityPopupOpen = false;
            _hasChanges = true;
        }

        /// <summary>
        /// Looks at the pattern stored on Binding, not the one being edited, so deletion is offered
        /// only for a task that already had a recurrence; Refresh re-queries it after each load.
        /// </summary>
        private bool DeletePeriodicityCanExecute()
        {
            return Binding != null && !string.IsNullOrWhiteSpace(Binding.RecurrencePattern);
        }

        #endregion

        #region CancelPeriodicityCommand

        public DelegateCommand CancelPeriodicityCommand { get; }

        /// <summary>
        /// Closes the popup without touching the pattern being edited; changes made in the dialog
        /// are discarded because the next opening builds a new dialog.
        /// </summary>
        private void CancelPeriodicity()
        {
            IsPeriodicityPopupOpen = false;
        }

        #endregion
        #endregion Periodicity

        #endregion

        /// <summary>
        /// Loads every editable value from Binding, using defaults when Binding is null, and
        /// rebuilds the assignment list and both search links.
        /// </summary>
        public void Refresh()
        {
            if (_assignedAppUsers == null)
            {
                ReadAllPharmacyUsersToAssign();
            }

            //Binding non Swiss char not workings with original list
            _assignedAppUsers = new ObservableCollection<ApplicationUserDataContract>(
                _activeApplicationUsers);

            if (Binding != null)
            {
                // A current assignee missing from the active list, i.e. a deactivated user, is
                // taken from the full list and appended so the selection can still be shown.
                if (Binding.AssignTo != null && Binding.AssignTo.Value != Guid.Empty &&
                    !_assignedAppUsers.Any(au => au.UniqueId == Binding.AssignTo.Value))
                {
                    ApplicationUserDataContract
                        appUser = _allApplicationUsers.FirstOrDefault(au =>
                            au.UniqueId == Binding.AssignTo.Value);

                    if (appUser != null)
                    {
                        _assignedAppUsers.Add(appUser);
                    }
                }
            }

            RaisePropertyChanged(() => AssignedUserCollection);

            // Each assignment goes through a setter that marks the editor changed; SetData resets
            // that flag once Refresh returns.
            IsAlert = Binding != null && Binding.IsAlert;
            SelectedFollowUpType = Binding != null ? Binding.FollowUpType : FollowUpType.Unassigned;
            Description = Binding != null ? Binding.Description : string.Empty;
            Comment = Binding != null ? Binding.Comment : string.Empty;
            SelectedAssignedUser = Binding != null ? Binding.AssignTo : Guid.Empty;
            DueDateInput = Binding != null ? Binding.DueDate : DateTime.Now;
            SelectedTaskItemStatus = Binding != null ? Binding.Status : TaskItemStatus.NotStarted;

            RxNumberSearchResultDataContract prescription = null;
            if (Binding != null)
            {
                // A prescription is rebuilt only when both the prescription id and the original Rx
                // number are present; otherwise the link and search text are cleared.
                if (Binding.PrescriptionId != null)
                {
                    if (Binding.PrescriptionOriginalRxNumber != null)
                    {
                        prescription = new RxNumberSearchResultDataContract
                        {
                            Id = Binding.PrescriptionId.Value,
                            UniqueId = Binding.PrescriptionRxUniqueId.Value,
                            PrescriptionIdentifier = Binding.PrescriptionIdentifier.Value,
                            RxNumber = Binding.PrescriptionOriginalRxNumber.Value,
                            ProductName = Binding.PrescriptionProductName,
                            Strength = Binding.PrescriptionMedicationStrength,
                            Form = Binding.PrescriptionMedicationForm,
                            Status = Binding.PrescriptionStatus
                        };
                    }
                }
            }

            // The search is scoped to the task's patient before the display text is set.
            RxNumberSearchViewModel.PatientUniqueId = Binding?.PatientUniqueId;
            SetRxNumberSeachString(prescription);

            ProfessionalServiceSearchResultDataContract professionalService = null;
            if (Binding != null)
            {
                if (Binding.ClinicalServiceUniqueId != null)
                {
                    // The service is rebuilt only with a number and a title; a missing service
                    // date becomes DateTime.MinValue.
                    if (Binding.ClinicalServiceNumber != null && Binding.ClinicalServiceTitle != null)
                    {
                        professionalService = new ProfessionalServiceSearchResultDataContract
                        {
                            UniqueId = Binding.ClinicalServiceUniqueId.Value,
                            ServiceDate = Binding.ClinicalServiceDate ?? DateTime.MinValue,
                            Title = Binding.ClinicalServiceTitle?.Current,
                            ServiceNumber = Binding.ClinicalServiceNumber.GetValueOrDefault(),
                            Status = Binding.ClinicalServiceStatus
                        };
                    }
                }
            }

            ProfessionalServiceSearchViewModel.PatientUniqueId = Binding?.PatientUniqueId;
            SetProfessionalServiceSearchString(professionalService);

            _recurrencePattern = Binding.RecurrencePattern;

            // Chosen after CarePlanNotes has been filled, since the lookup searches it and may
            // append a note that is not in it.
            SelectedCarePlanNote = ConvertCarePlanNote(Binding);

            // These values depend on the newly assigned Binding and are re-raised for the
            // bindings.
            RaisePropertyChanged(() => IsNewOne);
            RaisePropertyChanged(() => IsShowPeriodicityVisible);

            // Save and delete periodicity depend on the reloaded values, so both are re-queried.
            SaveCommand.RaiseCanExecuteChanged();
            DeletePeriodicityCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Starts an edit: a null isNewOne keeps the previous value. The order matters: Binding
        /// must be set before the care plan notes are read, and the notes must be loaded before
        /// Refresh selects one.
        /// </summary>
        public void SetData(bool? isNewOne, TaskItemDataContract data)
        {
            Active = false;
            Loading = true;
            ClearDirtyFlags();

            // Cleared so the navigation commands work again for the new task.
            IsNavigating = false;

            if (isNewOne != null)
            {
                IsNewOne = isNewOne.Value;
            }

            Binding = data;

            CarePlanNotes =
                new ObservableCollection<CarePlanNoteDataContract> (ReadCarePlanNotes());

            Refresh();
            
            Active = true;
            Loading = false;

            // Reset last, because Refresh marks the editor changed while loading values.
            _hasChanges = false;
        }

        /// <summary>
        /// The cached lists are dropped and re-raised so their getters rebuild them; the assignment
        /// list is rebuilt by re-reading the users, which also picks up the no-selection text for
        /// the new culture.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            _followUpTypeList = null;
            _taskItemStatusList = null;
            _assignedAppUsers = null;

            RaisePropertyChanged(() => FollowUpTypeList);
            RaisePropertyChanged(() => TaskItemStatusList);
            RaisePropertyChanged(() => AssignedUserCollection);
        }

        #region Private method

        /// <summary>
        /// With no note id it returns the placeholder entry; with an id already in the list it
        /// returns that note.
        /// </summary>
        private CarePlanNoteDataContract ConvertCarePlanNote(TaskItemDataContract taskItem)
        {
            if (taskItem?.CarePlanNoteUniqueId == null)
            {
                var result = CarePlanNotes.FirstOrDefault(cpn => cpn.UniqueId == Guid.Empty);
                return result;
            }

            if (CarePlanNotes.Any(cpn => cpn.UniqueId == taskItem.CarePlanNoteUniqueId))
            {
                var result = CarePlanNotes.FirstOrDefault(cpn =>
                    cpn.UniqueId == taskItem.CarePlanNoteUniqueId);
                return result;
            }

            // For a note missing from the list, the patient's notes are fetched including deleted
            // ones; if still not found, a note is built from the task item's stored care plan
            // fields. Either way it is appended so the selection can be shown.
            if (Binding?.PatientUniqueId != null)
            {
                IEnumerable<CarePlanNoteDataContract> carePlanNotes =
                    _patientCarePlanNoteController.GetPatientCarePlanNotes(
                        new GetPatientCarePlanNotesDataContract
                        {
                            PatientUniqueId = Binding.PatientUniqueId.Value,
                            IncludeDeletedCarePlanNote = true
                        });

                CarePlanNoteDataContract result = carePlanNotes.FirstOrDefault(cpn =>
                    cpn.UniqueId == taskItem.CarePlanNoteUniqueId);

                if (result == null)
                {
                    result = new CarePlanNoteDataContract
                    {
                        UniqueId = taskItem.CarePlanNoteUniqueId.Value,
                        CarePlan = new CarePlanDataContract
                            {Name = taskItem.CarePlanName, Status = taskItem.CarePlanStatus.Value},
                        CreationDate = taskItem.CarePlanNoteCreationDate.Value
                    };
                }

                CarePlanNotes.Add(result);

                return result;
            }


            // Reached only when the note is unknown and there is no patient id.
            return null;
        }

        /// <summary>
        /// Closes the editor by publishing the open event type with Show set to false; the task
        /// item is the result, or null on cancel. The handler of this class ignores it because Show
        /// is false.
        /// </summary>
        private void CloseEditorEvent(TaskItemDataContract taskItem)
        {
            var showShellRibbonMenuSmartPopup =
                new ShowShellRibbonMenuSmartPopupEventWithData<TaskItemDataContract>
                {
                    Show = false,
                    SmartPopupType = ShellRibbonMenuSmartPopupType.TaskItemEditor,
                    AdditionalData = taskItem
                };

            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(showShellRibbonMenuSmartPopup);
        }

        /// <summary>
        /// Builds two lists from the tenant's users, each starting with a no-selection entry with
        /// an empty Guid: all users, and only non-deactivated ones. With three users, one of them
        /// deactivated, the full list holds four entries and the active list three.
        /// </summary>
        private void ReadAllPharmacyUsersToAssign()
        {
            ApplicationUserDataContract[] allApppUsers = ViewModelFactory.ApplicationContext.GetAllCurrentTenantUsers();

            List<ApplicationUserDataContract> allUsersWithSelectForNobody = new List<ApplicationUserDataContract>();
            allUsersWithSelectForNobody.Add(new ApplicationUserDataContract()
            {
                FirstName = PatientTaskItemEditorViewModelResources.NoUserSelection,
                UniqueId = Guid.Empty
            });

            allUsersWithSelectForNobody.AddRange(allApppUsers);
            _allApplicationUsers = new List<ApplicationUserDataContract>(allUsersWithSelectForNobody);

            List<ApplicationUserDataContract> activeUsersWithSelectForNobody = new List<ApplicationUserDataContract>();
            activeUsersWithSelectForNobody.Add(new ApplicationUserDataContract()
            {
                FirstName = PatientTaskItemEditorViewModelResources.NoUserSelection,
                UniqueId = Guid.Empty
            });

            activeUsersWithSelectForNobody.AddRange(
                allApppUsers
                    .Where(u => !u.IsDeactivated)
                    .ToArray());

            _activeApplicationUsers = new List<ApplicationUserDataContract>(activeUsersWithSelectForNobody);
        }

        /// <summary>
        /// Starts with a placeholder note with an empty Guid, then adds the patient's latest notes
        /// whose care plan is neither Discarded nor Unknown, newest first.
        /// </summary>
        private IEnumerable<CarePlanNoteDataContract> ReadCarePlanNotes()
        {
            List<CarePlanNoteDataContract>
                result = new List<CarePlanNoteDataContract>();
            result.Add(new CarePlanNoteDataContract()
            {
                UniqueId = Guid.Empty
            });

            if (Binding?.PatientUniqueId != null)
            {
                result.AddRange(_patientCarePlanNoteController
                    .GetPatientLastestCarePlanNotes(Binding.PatientUniqueId.Value)
                    .Where(cpn => cpn.CarePlan.Status != CarePlanStatus.Discarded &&
                                  cpn.CarePlan.Status != CarePlanStatus.Unknown)
                    .OrderByDescending(cpn => cpn.CreationDate));
            }

            return result;
        }

        #endregion

        #region External Event

        /// <summary>
        /// Reacts only to an opening event for the task item editor that carries a task item; a
        /// task with an empty UniqueId is opened as a new one.
        /// </summary>
        private void OnShowShellRibbonMenuSmartPopupEvent(ShowShellRibbonMenuSmartPopupEvent e)
        {
            if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.TaskItemEditor)
            {
                var taskItem =
                    (e as ShowShellRibbonMenuSmartPopupEventWithData<TaskItemDataContract>)?.AdditionalData;

                if (taskItem != null)
                {
                    SetData(taskItem.UniqueId == Guid.Empty,
                        taskItem);
                }
            }
        }

        #endregion External Event
    }
}
