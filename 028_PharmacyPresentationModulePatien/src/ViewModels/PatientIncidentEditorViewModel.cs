/*
 * Runs the editor popup for one patient incident. When the shell's smart-popup event asks to show
 * a PatientIncident popup with an incident attached, the editor stores that incident in Binding
 * and copies its fields into separate editable properties. Edits stay in those properties until
 * DoSave writes them back onto Binding, stamps creation or modification audit data and publishes a
 * hide event carrying the incident. Cancel and application-inactive publish the same hide event
 * without data. A lazily created Rx number autocomplete sets or clears the linked prescription,
 * and the user pickers read a tenant user list that is cached on first use.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Infrastructure.Common;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Proxy;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Search;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    #region BaseClass

    /// <summary>
    /// The base class holds the incident being edited in Binding; the properties below are working
    /// copies that reach Binding only in DoSave, so Binding keeps its loaded values until a save.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<PatientIncidentEditorViewModel, IPatientIncidentEditorViewModel>))]
    public class PatientIncidentEditorViewModel : ContainerViewModel<PatientIncidentDataContract>, IPatientIncidentEditorViewModel
    {
        /// <summary>
        /// Wraps the injected factory so the autocomplete is created only on the first read of
        /// RxNumberSearchViewModel, which is also where its events get hooked.
        /// </summary>
        private readonly System.Lazy<IRxNumberSearchAutoCompleteViewModel> _rxNumberSearchViewModel;
        /// <summary>
        /// The service client is likewise created only on the first read of
        /// PharmacyCdmServiceSimpleClient.
        /// </summary>
        private readonly System.Lazy<IPharmacyCdmServiceSimpleClient> _pharmacyCdmServiceSimpleClient;

        #region ctor

        public IPatientIncidentViewModel ParentViewModel { get; set; }

        public IRxNumberSearchAutoCompleteViewModel RxNumberSearchViewModel
        {
            get
            {
                // Checking IsValueCreated before touching Value makes the three subscriptions run
                // only on the first read; later reads skip straight to the return, so handlers are
                // not attached again on every access.
                if (!_rxNumberSearchViewModel.IsValueCreated)
                {
                    // Choosing a search result sets Prescription and rewrites the search text from
                    // it.
                    _rxNumberSearchViewModel.Value.SearchResultChosenEvent +=
                        OnRxNumberSearchSelectionEvent;

                    // Typing in the search box clears Prescription, so edited text is never saved
                    // alongside a stale choice.
                    _rxNumberSearchViewModel.Value.SearchStringChangingEvent +=
                        OnRxNumberSearchStringChangingEvent;

                    // Search errors are part of CanDoSave, so their changes must re-query the save
                    // command.
                    _rxNumberSearchViewModel.Value.SearchResultErrorsChangedEvent +=
                        OnAutoSearchErrorsChanged;
                }

                return _rxNumberSearchViewModel.Value;
            }
        }

        /// <summary>
        /// Re-queries CanDoSave, which keeps Save disabled while the autocomplete reports errors.
        /// </summary>
        private void OnAutoSearchErrorsChanged(object sender, SearchResultErrorsChangedEventArgs e)
        {
            _saveCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Gets the simple pharmacy CDM service client.
        /// </summary>
        protected IPharmacyCdmServiceSimpleClient PharmacyCdmServiceSimpleClient
        {
            get { return _pharmacyCdmServiceSimpleClient.Value; }
        }

        /// <summary>
        /// The factories are only wrapped here, not invoked. The save and navigation commands get
        /// can-execute predicates, which have to be re-raised whenever any of their inputs change.
        /// </summary>
        public PatientIncidentEditorViewModel(
            Func<IRxNumberSearchAutoCompleteViewModel> rxNumberSearchAutoCompleteViewModel,
            Func<IPharmacyCdmServiceSimpleClient> pharmacyCdmServiceSimpleClient
        )
            : base(typeof (PatientIncidentEditorViewModel).Name)
        {
            _rxNumberSearchViewModel =
                new Lazy<IRxNumberSearchAutoCompleteViewModel>(rxNumberSearchAutoCompleteViewModel);

            _pharmacyCdmServiceSimpleClient =
                new Lazy<IPharmacyCdmServiceSimpleClient>(pharmacyCdmServiceSimpleClient);  
            

            _cancelCommand = new DelegateCommand(DoCancel);
            _saveCommand = new DelegateCommand(DoSave, CanDoSave);
            _showPrescriptionNavigationCommand = new DelegateCommand(
                DoPrescriptionNavigation, CanDoPrescriptionNavigation);

            // This handler is the only entry point in this class that loads an incident into the
            // editor.
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(ShowShellRibbonMenuSmartPopupHandler);
            // When the application goes inactive the editor closes as on cancel, and unsaved edits
            // are dropped.
            EventManager.Subscribe<ApplicationInactiveEvent>(e => DoCancel());
        }

        #endregion ctor

        #region LanguageAware

        /// <summary>
        /// The type and severity lists are cached along with their localized texts, so nulling them
        /// forces a rebuild with the new culture on the next read. The event list is rebuilt on
        /// every read, so it only needs the notification.
        /// </summary>
        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            _incidentTypeList = null;
            RaisePropertyChanged(() => IncidentTypeList);

            _incidentSeverityList = null;
            RaisePropertyChanged(() => IncidentSeverityList);

            RaisePropertyChanged(() => IncidentEventList);
        }

        #endregion LanguageAware

        #region EventHandlerViewModel

        private readonly DelegateCommand _saveCommand;
        public DelegateCommand SaveCommand
        {
            get { return _saveCommand; }
        }

        /// <summary>
        /// For example, a deleted incident can never be saved, and a new incident stays unsaveable
        /// until both type and severity leave Undefined. Reading RxNumberSearchViewModel here
        /// creates the autocomplete if it does not exist yet.
        /// </summary>
        private bool CanDoSave()
        {
            return
                !IsDeleted
                && !IsIncidentDateEmpty
                && IncidentType != IncidentType.Undefined
                && IncidentSeverity != IncidentSeverity.Undefined
                && !RxNumberSearchViewModel.HasErrors;
        }

        /// <summary>
        /// Copies the editor state onto the bound contract in place and hands that same object back
        /// through the hide event. This method makes no service call itself.
        /// </summary>
        private void DoSave()
        {
            Binding.IncidentDate = IncidentDate;
            Binding.IncidentType = IncidentType;
            // With no prescription linked, the Rx id and number become null, the texts become
            // empty and the status defaults to Active.
            Binding.PrescriptionRxUniqueId = Prescription == null ? (Guid?)null : Prescription.UniqueId;
            Binding.PrescriptionRxNumber = Prescription == null ? (long?)null : Prescription.RxNumber;
            Binding.PrescriptionProductName = Prescription == null ? string.Empty : Prescription.ProductName;
            Binding.PrescriptionMedicationStrength = Prescription == null ? string.Empty : Prescription.Strength;
            Binding.PrescriptionMedicationForm = Prescription == null ? string.Empty : Prescription.Form;
            Binding.PrescriptionStatus = Prescription == null ? RecordStatus.Active : Prescription.Status;
            Binding.Description = IncidentDescription;
            Binding.Severity = IncidentSeverity;
            Binding.EventType = IncidentEvent;
            Binding.CausedByUserUniqueId = CausedBy == null ? (Guid?)null : CausedBy;
            // Names come from the cached tenant user list. The result is null when the id is null
            // or the cache was never filled, and an empty string when the id is not in the cache.
            Binding.CausedByUserFullName = GetApplicationUserFullName(CausedBy);
            Binding.ReportedByUserUniqueId = ReportedBy == null ? (Guid?)null : ReportedBy;
            Binding.ReportedByUserFullName = GetApplicationUserFullName(ReportedBy);
            Binding.Solution = IncidentSolution;

            // IsNewOne decides which audit triple is stamped: creation fields are left alone on an
            // edit, and modification fields are left alone on a new incident. Both use UTC time.
            if (IsNewOne)
            {
                Binding.CreationDate = DateTimeContext.UtcNow;
                Binding.CreationUserUniqueId = ViewModelFactory.UserContextManager.Current.UserUid;
                Binding.CreationUserFullName = ViewModelFactory.UserContextManager.Current.FullName;
            }
            else
            {
                Binding.ModificationDate = DateTimeContext.UtcNow;
                Binding.ModificationUserUniqueId = ViewModelFactory.UserContextManager.Current.UserUid;
                Binding.ModificationUserFullName = ViewModelFactory.UserContextManager.Current.FullName;
            }

            // Show = false closes the popup, and AdditionalData carries the edited incident. A
            // cancel publishes the same event without data.
            var e =
                new ShowShellRibbonMenuSmartPopupEventWithData<PatientIncidentDataContract>()
                {
                    Show = false,
                    SmartPopupType = ShellRibbonMenuSmartPopupType.PatientIncident,
                    AdditionalData = Binding
                };

            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(e);
        }

        private readonly DelegateCommand _cancelCommand;
        public DelegateCommand CancelCommand
        {
            get { return _cancelCommand; }
        }

        /// <summary>
        /// Publishes only the close request. Binding was never modified by the editor properties,
        /// so nothing has to be rolled back.
        /// </summary>
        private void DoCancel()
        {
            var e =
                new ShowShellRibbonMenuSmartPopupEventWithData<PatientIncidentDataContract>()
                {
                    Show = false,
                    SmartPopupType = ShellRibbonMenuSmartPopupType.PatientIncident
                };

            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(e);
        }

        private DelegateCommand _showPrescriptionNavigationCommand;
        public DelegateCommand ShowPrescriptionNavigationCommand
        {
            get { return _showPrescriptionNavigationCommand; }
        }

        /// <summary>
        /// Because Prescription must be non-null here, the second condition reduces to the linked
        /// prescription having Active status.
        /// </summary>
        private bool CanDoPrescriptionNavigation()
        {
            return Prescription != null 
                && IsRxNumberSearchViewModelEnabled;
        }

        private void DoPrescriptionNavigation()
        {
            var incident = Binding;

            // The patient id falls back to Guid.Empty when there is no bound incident, and the
            // prescription id is read from the prescription chosen in the editor.
            var parameter =
                new ConsultationPatientFileParameter(incident?.PatientUniqueId ?? Guid.Empty)
                {
                    ShowPatientFile = false,
                    ShowPrescription = true,
                    PrescriptionIdentifier = (KeyIdentifier)(Guid?)Prescription.UniqueId
                };

            // Closes the incident popup while passing a parameter that asks for the prescription
            // view instead of the patient file.
            var e =
                new ShowShellRibbonMenuSmartPopupEventWithData<ConsultationPatientFileParameter>()
                {
                    Show = false,
                    SmartPopupType = ShellRibbonMenuSmartPopupType.PatientIncident,
                    AdditionalData = parameter
                };

            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(e);
        }

        private bool _isDeleted;
        /// <summary>
        /// Set from whether the incident's Deleted value is non-null; while true, CanDoSave is
        /// false.
        /// </summary>
        public bool IsDeleted
        {
            get { return _isDeleted; }
            set
            {
                if (value == _isDeleted)
                {
                    return;
                }

                _isDeleted = value;
                RaisePropertyChanged(() => IsDeleted);
            }
        }

        private bool _isNewOne;
        /// <summary>
        /// Set when an incident is loaded, from whether its UniqueId is Guid.Empty; DoSave reads it
        /// to choose creation or modification stamping.
        /// </summary>
        public bool IsNewOne
        {
            get { return _isNewOne; }
            set
            {
                if (value == _isNewOne)
                {
                    return;
                }

                _isNewOne = value;
                RaisePropertyChanged(() => IsNewOne);
            }
        }

        private bool _isIncidentDateEmpty;
        /// <summary>
        /// Has no equality guard and raises no PropertyChanged. Besides storing the flag, its only
        /// effect is re-evaluating CanDoSave. A refresh resets it to false.
        /// </summary>
        public bool IsIncidentDateEmpty
        {
            get { return _isIncidentDateEmpty; }
            set
            {
                _isIncidentDateEmpty = value;
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        private DateTime _incidentDate;
        public DateTime IncidentDate
        {
            get { return _incidentDate; }
            set 
            {
                _incidentDate = value;
                RaisePropertyChanged(() => IncidentDate);
            }
        }

        private ObservableConcurrentCollection<EnumViewModel<IncidentType>> _incidentTypeList;
        /// <summary>
        /// Built once and cached until a language change. Items are ordered by each value's index
        /// in OrderedIncidentType.OrderedList rather than by enum value.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<IncidentType>> IncidentTypeList
        {
            get
            {
                return _incidentTypeList
                    ?? (_incidentTypeList = new ObservableConcurrentCollection<EnumViewModel<IncidentType>>(
                        EnumViewModel<IncidentType>.GetItems(
                            EnumHelper<IncidentType>.GetValues().OrderBy(i => OrderedIncidentType.OrderedList.IndexOf(i)))));
            }
        }
        private IncidentType _incidentType;
        public IncidentType IncidentType
        {
            get
            {
                return _incidentType;
            }
            set
            {
                bool raiseNotif = false;
                if (_incidentType != value)
                {
                    // The event list depends only on whether the type is ConfidentialityBreach, so it is
                    // rebuilt and the chosen event cleared only when the type moves into or out of
                    // ConfidentialityBreach or Undefined. Switching between two other types keeps the current
                    // event.
                    if (_incidentType == IncidentType.Undefined || _incidentType == IncidentType.ConfidentialityBreach ||
                        value == IncidentType.ConfidentialityBreach || value == IncidentType.Undefined)
                    {
                        raiseNotif = true;
                    }
                }

                // The value is stored before the notifications, so the IncidentEventList read
                // triggered below already sees the new type.
                _incidentType = value;

                RaisePropertyChanged(() => IncidentType);
                if (raiseNotif)
                {
                    RaisePropertyChanged(() => IncidentEventList);
                    // Clearing the event goes through the property so that the view is notified.
                    // For example, switching from Undefined to ConfidentialityBreach rebuilds the
                    // list and resets the event to Undefined.
                    IncidentEvent = IncidentEvent.Undefined;
                }
                // Raised on every set because enablement depends only on whether the type is
                // Undefined.
                RaisePropertyChanged(() => IsIncidentEventListEnabled);

                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        private ObservableConcurrentCollection<EnumViewModel<IncidentSeverity>> _incidentSeverityList;
        public ObservableConcurrentCollection<EnumViewModel<IncidentSeverity>> IncidentSeverityList
        {
            get
            {
                // Cached like the type list but kept in enum order.
                return _incidentSeverityList ?? (_incidentSeverityList =
                    new ObservableConcurrentCollection<EnumViewModel<IncidentSeverity>>(EnumViewModel<IncidentSeverity>.GetItems(EnumHelper<IncidentSeverity>.GetValues())));
            }
        }
        private IncidentSeverity _incidentSeverity;
        public IncidentSeverity IncidentSeverity
        {
            get
            {
                return _incidentSeverity;
            }
            set
            {
                _incidentSeverity = value;
                RaisePropertyChanged(() => IncidentSeverity);
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Since each read returns a fresh instance, the view's choices change only when a
        /// PropertyChanged for this property is raised, as the type setter and a language change
        /// do.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<IncidentEvent>> IncidentEventList
        {
            get
            {
                // A new collection is built on each read, sorted by display text, holding the
                // confidentiality-breach events when the type is ConfidentialityBreach and the other events
                // otherwise.
                return
                    new ObservableConcurrentCollection<EnumViewModel<IncidentEvent>>(
                        EnumViewModel<IncidentEvent>.GetItems(IncidentEventExtensions.GetIncidentEventList(IncidentType == IncidentType.ConfidentialityBreach)).OrderBy(i => i.Text));
            }
        }

        /// <summary>
        /// The event picker is disabled until an incident type has been chosen.
        /// </summary>
        public bool IsIncidentEventListEnabled
        {
            get
            {
                return IncidentType != IncidentType.Undefined;
            }
        }

        private IncidentEvent _incidentEvent;
        public IncidentEvent IncidentEvent
        {
            get
            {
                return _incidentEvent;
            }
            set
            {
                _incidentEvent = value;
                RaisePropertyChanged(() => IncidentEvent);
                RaisePropertyChanged(() => IsIncidentEventListEnabled);
            }
        }

        private Guid? _causedBy;
        public Guid? CausedBy
        {
            get { return _causedBy; }
            set
            {
                _causedBy = value;
                RaisePropertyChanged(() => CausedBy);
            }
        }

        private Guid? _reportedBy;
        public Guid? ReportedBy
        {
            get { return _reportedBy; }
            set
            {
                _reportedBy = value;
                RaisePropertyChanged(() => ReportedBy);
            }
        }

        private RxNumberSearchResultDataContract _prescription;
        /// <summary>
        /// Private and set only through SetRxNumberSeachString or cleared by typing. Its setter
        /// refreshes search enablement and the navigation command's can-execute.
        /// </summary>
        private RxNumberSearchResultDataContract Prescription
        {
            get 
            {
                return _prescription; 
            }
            set
            {
                _prescription = value;

                RaisePropertyChanged(() => IsRxNumberSearchViewModelEnabled);
                _showPrescriptionNavigationCommand.RaiseCanExecuteChanged();
            }
        }

        private string _incidentDescription;
        public string IncidentDescription
        {
            get { return _incidentDescription; }
            set
            {
                _incidentDescription = value;
                RaisePropertyChanged(() => IncidentDescription);
            }
        }

        private string _incidentSolution;
        public string IncidentSolution
        {
            get { return _incidentSolution; }
            set
            {
                _incidentSolution = value;
                RaisePropertyChanged(() => IncidentSolution);
            }
        }
        #endregion EventHandlerViewModel

        #region DataAware

        public void UpdateProperty(string property)
        {
            //not implemented
        }

        /// <summary>
        /// Only stores the incident and flags; the editable properties are not filled here, so
        /// PatientIncidentEditorRefresh must follow, as the popup handler does. A null isNewOne
        /// keeps the previous IsNewOne. Dirty flags are cleared first, and Binding is assigned
        /// between Active/Loading being switched and switched back.
        /// </summary>
        public void SetPatientIncidentEditorData(bool? isNewOne, PatientIncidentDataContract editedIncident)
        {
            Active = false;
            Loading = true;
            ClearDirtyFlags();

            // A non-null Deleted value marks the incident as deleted.
            IsDeleted = editedIncident.Deleted != null;
            if (isNewOne != null)
            {
                IsNewOne = (bool)isNewOne;
            }

            Binding = editedIncident;

            Active = true;
            Loading = false;
        }

        public void PatientIncidentEditorRefresh()
        {
            IsDeleted = Binding?.Deleted != null;

            IsIncidentDateEmpty = false;
            // DateTime.MinValue counts as unset; for example, a fresh contract with a default date
            // shows the current local time.
            IncidentDate = Binding != null && Binding.IncidentDate != DateTime.MinValue ? Binding.IncidentDate : DateTime.Now;
            // The type must be assigned before the event, because changing the type can reset
            // IncidentEvent to Undefined and would wipe a loaded event set earlier.
            IncidentType = Binding != null ? Binding.IncidentType : IncidentType.Undefined;
            IncidentSeverity = Binding != null ? Binding.Severity : IncidentSeverity.Undefined;
            IncidentEvent = Binding != null ? Binding.EventType : IncidentEvent.Undefined;
            IncidentDescription = Binding != null ? Binding.Description : string.Empty;
            IncidentSolution = Binding != null ? Binding.Solution : string.Empty;

            // The inactive-user flags are set before CausedBy and ReportedBy, so that each
            // picker's collection already includes a deactivated user who is assigned to the
            // incident. Calling IsUserDesactived also fills the user cache that DoSave uses for
            // names.
            ShowCausedByInactiveApplicationUsers = Binding.CausedByUserUniqueId != null ? IsUserDesactived((Guid)Binding.CausedByUserUniqueId) : false;
            ShowReportedByInactiveApplicationUsers = Binding.ReportedByUserUniqueId != null ? IsUserDesactived((Guid)Binding.ReportedByUserUniqueId) : false;

            CausedBy = Binding == null ? default(Guid?) : Binding.CausedByUserUniqueId;
            ReportedBy = Binding == null ? default(Guid?) : Binding.ReportedByUserUniqueId;

            // A prescription is rebuilt only when both the Rx number and the unique id are stored;
            // otherwise it stays null and the search text is cleared.
            RxNumberSearchResultDataContract prescription = null;
            if (Binding != null &&
                Binding.PrescriptionRxNumber != null &&
                Binding.PrescriptionRxUniqueId != null)
            {
                prescription = new RxNumberSearchResultDataContract
                {
                    UniqueId = (Guid)Binding.PrescriptionRxUniqueId,
                    RxNumber = (long)Binding.PrescriptionRxNumber,
                    ProductName = Binding.PrescriptionProductName,
                    Strength = Binding.PrescriptionMedicationStrength,
                    Form = Binding.PrescriptionMedicationForm,
                    Status = Binding.PrescriptionStatus
                };
            }

            // Reading the property here creates and hooks the autocomplete if needed, then scopes
            // it to the active patient, or to null when there is none.
            var raxUtorSearchVM = RxNumberSearchViewModel;
            raxUtorSearchVM.PatientUniqueId = this.ViewModelFactory.ApplicationContext.ActivePatient == null ? default(System.Guid?) :
                                                    this.ViewModelFactory.ApplicationContext.ActivePatient.UniqueId;
            SetRxNumberSeachString(prescription);

            RaisePropertyChanged(() => IsNewOne);
            _saveCommand.RaiseCanExecuteChanged();
            _showPrescriptionNavigationCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Sets Prescription first and then the display text. For example, RxNumber 1234 with
        /// product Name, strength 10mg and form Tablet shows "#1234 Name 10mg Tablet"; a null
        /// prescription shows an empty string.
        /// </summary>
        private void SetRxNumberSeachString(RxNumberSearchResultDataContract prescription)
        {
            Prescription = prescription;

            RxNumberSearchViewModel.SetSearchStringValue(
                prescription != null
                ? string.Format("#{0} {1} {2} {3}", prescription.RxNumber, prescription.ProductName, prescription.Strength, prescription.Form)
                : string.Empty);
        }

        protected void OnRxNumberSearchSelectionEvent(object sender, SearchResultChosenEventArgs e)
        {
            // Selections without a value are ignored and the current prescription stays. A value
            // of another type would make the cast below throw.
            if (e.Choice == null ||
                e.Choice.Value == null)
            {
                return;
            }
            var data = (RxNumberSearchResultDataContract)e.Choice.Value;
            if (data != null)
            {
                SetRxNumberSeachString(data);
            }
        }

        /// <summary>
        /// Any change to the search text unlinks the prescription; a save then stores no
        /// prescription unless a result is chosen again.
        /// </summary>
        protected void OnRxNumberSearchStringChangingEvent(object sender, SearchStringChangedEventArgs e)
        {
            Prescription = null;
        }

        /// <summary>
        /// False only when a linked prescription is not Active. For example, an incident loaded
        /// with an inactive prescription has its search disabled, and navigation is disabled too,
        /// because it requires this flag.
        /// </summary>
        public bool IsRxNumberSearchViewModelEnabled
        {
            get
            {
                return
                    Prescription == null || Prescription.Status == RecordStatus.Active;
            }
        }

        private bool _showCausedByInactiveApplicationUsers;
        /// <summary>
        /// Toggling the flag re-notifies the collection, so the picker is rebuilt with or without
        /// deactivated users.
        /// </summary>
        public bool ShowCausedByInactiveApplicationUsers
        {
            get { return _showCausedByInactiveApplicationUsers; }
            set
            {
                _showCausedByInactiveApplicationUsers = value;
                RaisePropertyChanged(() => ShowCausedByInactiveApplicationUsers);
                RaisePropertyChanged(() => CausedByApplicationUserCollection);
            }
        }

        /// <summary>
        /// Builds a new collection on every read from the cached tenant list, filtered by the flag.
        /// </summary>
        public ObservableCollection<ApplicationUserViewModel> CausedByApplicationUserCollection
        {
            get { return new ObservableCollection<ApplicationUserViewModel>(ReadAllPharmacyUsersToAssign(ShowCausedByInactiveApplicationUsers)); }
        }

        private bool _showReportedByInactiveApplicationUsers;
        public bool ShowReportedByInactiveApplicationUsers
        {
            get { return _showReportedByInactiveApplicationUsers; }
            set
            {
                _showReportedByInactiveApplicationUsers = value;
                RaisePropertyChanged(() => ShowReportedByInactiveApplicationUsers);
                RaisePropertyChanged(() => ReportedByApplicationUserCollection);
            }
        }

        public ObservableCollection<ApplicationUserViewModel> ReportedByApplicationUserCollection
        {
            get { return new ObservableCollection<ApplicationUserViewModel>(ReadAllPharmacyUsersToAssign(ShowReportedByInactiveApplicationUsers)); }
        }

        /// <summary>
        /// Prepends a blank user with an empty first name, so each picker offers an empty choice
        /// before the tenant users.
        /// </summary>
        private ApplicationUserViewModel[] ReadAllPharmacyUsersToAssign(bool includeInactiveUsers)
        {
            var ctx = ViewModelFactory.ApplicationContext.ActiveUser;

            var applicationUserList = new List<ApplicationUserViewModel>()
            {
                new ApplicationUserViewModel(new ApplicationUserDataContract() { FirstName = string.Empty })
            };
            applicationUserList.AddRange(ReadAllPharmacyUsersByTenant(includeInactiveUsers));
            return applicationUserList.ToArray();
        }

        /// <summary>
        /// Filled once on first use by ReadAllPharmacyUsersByTenant and never cleared in this
        /// class, so this instance keeps the tenant users as they were at that moment.
        /// </summary>
        private List<ApplicationUserViewModel> _applicationUserList;

        /// <summary>
        /// Reads all pharmacy users for the current tenant.
        /// </summary>
        private ApplicationUserViewModel[] ReadAllPharmacyUsersByTenant(bool includeInactiveUsers)
        {
            // The cache stores all users, including deactivated ones; the filtering happens per
            // call below.
            if (_applicationUserList == null)
            {
                _applicationUserList = new List<ApplicationUserViewModel>();

                _applicationUserList.AddRange(ViewModelFactory.ApplicationContext.GetAllCurrentTenantUsers().Select(
                    u => new ApplicationUserViewModel(u)));
            }

            // With includeInactiveUsers false, deactivated users are left out; with true, every
            // cached user is returned.
            return _applicationUserList
                .Where(u => includeInactiveUsers || !u.IsDeactivated)
                .ToArray();
        }

        /// <summary>
        /// The two empty results differ: null means there was no id or no loaded list, and an empty
        /// string means the id was not found.
        /// </summary>
        private string GetApplicationUserFullName(Guid? userUniqueId)
        {
            if (userUniqueId == null ||
                _applicationUserList == null || !_applicationUserList.Any())
            {
                return null;
            }

            var user = _applicationUserList.FirstOrDefault(a => a.UniqueId == (Guid)userUniqueId);
            if (user == null)
            {
                return string.Empty;
            }

            return user.FullName;
        }

        /// <summary>
        /// Returns false for a user who is not in the tenant list, so an unknown assigned user does
        /// not switch the picker to show inactive users.
        /// </summary>
        private bool IsUserDesactived(Guid applicationUserUniqueId)
        {
            var allUsers = ReadAllPharmacyUsersByTenant(includeInactiveUsers: true);
            var user = allUsers.FirstOrDefault(u => u.UniqueId == applicationUserUniqueId);

            return user != null && user.IsDeactivated;
        }
        #endregion DataAware

        #region Event Handling

        /// <summary>
        /// Only show requests are handled. The hide events this class publishes have Show = false,
        /// so they pass through here without effect.
        /// </summary>
        private void ShowShellRibbonMenuSmartPopupHandler(ShowShellRibbonMenuSmartPopupEvent e)
        {
            if (e.Show)
            {
                switch (e.SmartPopupType)
                {
                    case ShellRibbonMenuSmartPopupType.PatientIncident:
                        // The cast yields null for a PatientIncident event carrying another
                        // payload type, and such an event is ignored.
                        PatientIncidentDataContract selectedIncident = (e as ShowShellRibbonMenuSmartPopupEventWithData<PatientIncidentDataContract>)?.AdditionalData;
                        if (selectedIncident != null)
                        {
                            
                            // An incident with an empty UniqueId has not been stored yet and is
                            // treated as new.
                            bool isNewOne = selectedIncident.UniqueId == Guid.Empty;

                            // Stores the incident first, then copies its fields into the editable
                            // properties; the refresh depends on Binding already being set.
                            SetPatientIncidentEditorData(isNewOne, selectedIncident);
                            PatientIncidentEditorRefresh();
                        }
                        break;
                }
            }
        }

        #endregion Event Handling
    }

    #endregion BaseClass
}
