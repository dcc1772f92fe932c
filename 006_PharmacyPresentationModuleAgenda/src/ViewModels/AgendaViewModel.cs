/*
 * Backs an agenda screen built on a Telerik RadScheduleView: it loads appointments for the visible
 * date range, filters them by assignee, role, type, subtype, communication method and status, and
 * turns schedule-view create, edit and delete events into calls on IAppointmentController.
 * LoadData sets three loading flags and starts three asynchronous reads: appointment types,
 * appointments and roles. Each callback clears its own flag. When the last flag clears,
 * HandleLoadDataCallback re-enables the commands, reapplies the filter, and opens any dialog that
 * was waiting on the load. Every filter property change ends in ApplyFilter, which re-raises
 * Appointments so the view runs OccurrenceFilter, backed by FilterAppointment, again. Printing
 * either renders the calendar to a PDF or sends the filtered appointment list to the printing
 * workflow.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Infrastructure.Common.Extension;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Infrastructure.Workflow.Client.Interface.Printing;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using CommonServiceLocator;
using Unity;
using Unity.Resolution;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Agenda;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Enum;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Composite.Interface;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Agenda.Services;
using Pharmacy.Presentation.Module.Agenda.ViewModels.Interfaces;
using Pharmacy.Presentation.Module.Agenda.ViewModels.Resources;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ScheduleView;
using Telerik.Windows.Controls.ScheduleView.ICalendar;
using Telerik.Windows.Documents.FormatProviders.Pdf;
using Telerik.Windows.Documents.Model;
using Telerik.Windows.Documents.Media;
using Telerik.Windows.Media.Imaging;
using Infrastructure.DataContract.Enum;
using TelerikInput = Telerik.Windows.Controls.Input;
using AgendaViewModelResources = Pharmacy.Presentation.Module.Agenda.ViewModels.Resources.AgendaViewModel;
using Status = Pharmacy.Presentation.ViewModel.Status;

namespace Pharmacy.Presentation.Module.Agenda.ViewModels
{
    /// <summary>
    /// Agenda view model
    /// </summary>
    public class AgendaViewModel : CompositeViewModel, IAgendaViewModel, IViewModelNavigationService
    {
        #region Private variables
        private bool _isDialogOpen;
        private DateTime _displayDate;
        private int _activeViewDefinitionIndex;
        /// <summary>
        /// Each of the three loading flags is cleared only by its own asynchronous callback.
        /// IsLoadingData is their logical OR, and both the commands' can-execute checks and
        /// ApplyFilter test it.
        /// </summary>
        private bool _isLoadingAppointmentTypes;
        private bool _isLoadingAppointments;
        private bool _isLoadingRoleFilters;
        private ObservableCollection<AppointmentSummaryViewModel> _appointments;
        private IOccurrence _selectedAppointment;
        private Slot _selectedSlot;
        private bool _includesUnassignedAppointments;
        private bool _isFilteredByInCharge;
        private bool _isAllUsersFilterChecked;
        private bool _isAssignedToMeFilterChecked;
        private bool _isSpecificUserFilterChecked;
        private bool _isInactiveUserFiltered;
        private ObservableCollection<UserViewModel> _assignedUserFilters;
        private UserViewModel _selectedAssignedUserFilter;
        private bool _isSpecificRoleFilterChecked;
        private ObservableCollection<RoleViewModel> _roleFilters;
        private bool _isAllRolesFilterChecked;
        private ObservableCollection<AppointmentTypeFilterViewModel> _appointmentTypeFilters;
        private AppointmentTypeFilterViewModel _selectedAppointmentTypeFilter;
        private ObservableCollection<AppointmentSubtypeFilterViewModel> _appointmentSubtypeFilters;
        private AppointmentSubtypeFilterViewModel _selectedAppointmentSubtypeFilter;
        private ObservableCollection<AppointmentCommunicationMethodFilterViewModel> _appointmentCommunicationMethodFilters;
        private AppointmentCommunicationMethodFilterViewModel _selectedAppointmentCommunicationMethodFilter;
        private ObservableCollection<Status> _appointmentStatusFilters;
        private Status _selectedAppointmentStatusFilter;
        private bool _isPrintAgendaVisible;
        private bool _isBatchCreateTimeSlotVisible;
        private bool _isBatchDeleteTimeSlotVisible;
        private bool _isTimeSlotLockedPopupVisible;
        private readonly IAppointmentNotificationService _appointmentNotificationService;
        private readonly IAppointmentController _appointmentController;
        private readonly IPrintingWithoutConsultationWorkflowProxy _printingWithoutConsultationWorkflowProxy;
        private DelegateCommand _virtualVisitPatientInvitationCommand;

        /// <summary>
        /// Stays null until ReadAllAppointmentTypesCallback stores the server result. The type,
        /// subtype and communication method filter lists, AppointmentCreatingEvent and
        /// OpenAppointmentDialogWithValues all read this cache.
        /// </summary>
        private IEnumerable<AppointmentTypeDataContract> _appointmentTypes;
        private DelegateCommand _agendaDeleteAppointmentCommand;

        /// <summary>
        /// Static, so every AgendaViewModel instance enqueues its navigation requests on this one
        /// QueueableController. AsyncRequestNavigate passes each request to it, with
        /// InternalRequestNavigate as the work and the caller's callback for the result.
        /// </summary>
        private static readonly QueueableController _navigationController = new QueueableController(nameof(AgendaViewModel) + ".NavigationController");

        /// <summary>
        /// Set to true by OpenAppointmentDialogWithValues just before it opens the creation dialog.
        /// AppointmentCreatingEvent then skips its default-duration and reset step once, and clears
        /// the flag whichever branch it takes.
        /// </summary>
        private bool _keepValues;
        /// <summary>
        /// Becomes true after the first role read completes. Later LoadData calls then leave
        /// IsLoadingRoleFilters false and do not read roles again. OnLanguageChange calls
        /// ReadRoleFilters directly and bypasses this check.
        /// </summary>
        private bool _roleFiltersLoaded;

        /// <summary>
        /// Created once per instance and sent as RemoteSessionId in both the lock and release
        /// requests, so both requests for a time slot carry the same session value.
        /// </summary>
        private Guid _sessionId;
        /// <summary>
        /// Stored by LoadData and consumed once by HandleLoadDataCallback after every load has
        /// finished. It is set back to null right after the dialog opens.
        /// </summary>
        private ShowAppointmentWindowParamDataContract _showAppointmentWindowParam;
        /// <summary>
        /// Holds an EditAppointmentEvent received from another module. While it is non-null,
        /// VisibleRangeChangedEvent does not reload. The next completed load passes it to
        /// TryReSelectEditedAppointment, which always clears it.
        /// </summary>
        private EditAppointmentEvent _tempSelectedAppointment;
        /// <summary>
        /// Slot for a creation dialog that has to wait until the schedule view has moved to another
        /// date and the reload triggered by that move has completed.
        /// </summary>
        private DateSpan _createAppointmentSlotOnLoadDataCallback;
        /// <summary>
        /// LoadData returns immediately while this is null. It starts as the whole of today, from
        /// 00:00 up to one tick before the next midnight.
        /// </summary>
        private IDateSpan _visibleRange;
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="appointmentController"></param>
        /// <param name="printingWithoutConsultationWorkflowProxy"></param>
        /// <param name="appointmentNotificationService"></param>
        public AgendaViewModel(IAppointmentController appointmentController, IPrintingWithoutConsultationWorkflowProxy printingWithoutConsultationWorkflowProxy, IAppointmentNotificationService appointmentNotificationService)
        {
            _sessionId = Guid.NewGuid();
            _appointmentController = appointmentController;
            _printingWithoutConsultationWorkflowProxy = printingWithoutConsultationWorkflowProxy;
            _appointmentNotificationService = appointmentNotificationService;
            // The dialog view model is resolved with a ParameterOverride named "agendaViewModel",
            // so its constructor receives this instance. The four other child view models get the
            // back reference through their AgendaViewModel property after they are resolved.
            AppointmentDialogViewModel = GetViewModelFactory<AppointmentDialogViewModel>(true, new ResolverOverride[] { new ParameterOverride("agendaViewModel", this) }).Value;
            AgendaPrintViewModel = GetViewModelFactory<IAgendaPrintViewModel>(true, null).Value;
            AgendaPrintViewModel.AgendaViewModel = this;
            BatchCreateTimeSlotViewModel = GetViewModelFactory<BatchCreateTimeSlotViewModel>(true, null).Value;
            BatchCreateTimeSlotViewModel.AgendaViewModel = this;
            BatchDeleteTimeSlotViewModel = GetViewModelFactory<BatchDeleteTimeSlotViewModel>(true, null).Value;
            BatchDeleteTimeSlotViewModel.AgendaViewModel = this;
            TimeSlotLockedPopupViewModel = GetViewModelFactory<TimeSlotLockedPopupViewModel>(true, null).Value;
            TimeSlotLockedPopupViewModel.AgendaViewModel = this;
            // Series mode is the resting state. The edit and delete handlers set it back to true
            // after each operation.
            IsSeriesModeSelected = true;
            DisplayDate = DateTime.Today;
            // The range is set on the field directly, without going through
            // VisibleRangeChangedEvent, so nothing loads until a navigation request or the view
            // reports a range.
            _visibleRange = new DateSpan(DateTime.Today, DateTime.Today.AddDays(1.0).AddTicks(-1));
            ActiveViewDefinitionIndex = 0;
            Appointments = new ObservableCollection<AppointmentSummaryViewModel>();
            // Each of these setters calls ApplyFilter. No load is pending yet, so ApplyFilter runs
            // and re-raises Appointments, which is still the empty collection created just above.
            IncludesUnassignedAppointments = true;
            IsFilteredByInCharge = true;
            IsAllUsersFilterChecked = true;
            // _appointmentTypes is still null here, so AppointmentTypeFilters holds only the
            // leading entry built with a null type, and that entry is selected. The setter then
            // rebuilds the subtype and communication method lists and selects the first entry of
            // each.
            SelectedAppointmentTypeFilter = AppointmentTypeFilters.FirstOrDefault();
            SelectedAppointmentCommunicationMethodFilter = AppointmentCommunicationMethodFilters.FirstOrDefault();
            // Commands are created after the filter setup. The SelectedAppointment setter
            // dereferences _virtualVisitPatientInvitationCommand, so that property must not be
            // assigned before this call.
            InitializeCommands();
            // Subscriptions are made last because their handlers reach LoadData, which needs the
            // commands and child view models built above.
            SubscribeEvents();
        }

        #region ViewModels
        /// <summary>
        /// All five child view models are created once in the constructor and never replaced, since
        /// their setters are private.
        /// </summary>
        public AppointmentDialogViewModel AppointmentDialogViewModel { get; private set; }
        public IAgendaPrintViewModel AgendaPrintViewModel { get; private set; }
        public BatchCreateTimeSlotViewModel BatchCreateTimeSlotViewModel { get; private set; }
        public BatchDeleteTimeSlotViewModel BatchDeleteTimeSlotViewModel { get; private set; }
        public TimeSlotLockedPopupViewModel TimeSlotLockedPopupViewModel { get; private set; }
        #endregion

        #region Properties
        /// <summary>
        /// Assigned from outside this class. Print, CreateAppointment, TryReSelectEditedAppointment
        /// and OpenAppointmentDialogWithValues all dereference it, so it must be set before any of
        /// them runs.
        /// </summary>
        public RadScheduleView ScheduleView { get; set; }

        /// <summary>
        /// True means an edit or delete applies to the whole series. False means
        /// AppointmentEditingEvent and AppointmentEditedEvent work on the single occurrence held in
        /// SelectedOccurrence.
        /// </summary>
        public bool IsSeriesModeSelected { get; set; }

        /// <summary>
        /// Only the change to false has a side effect: the dialog view model is told to return to
        /// its context. While the dialog is open, Refresh skips reloading and CreateAppointment
        /// does nothing.
        /// </summary>
        public bool IsDialogOpen
        {
            get => _isDialogOpen;
            set
            {
                if (_isDialogOpen == value) return;
                _isDialogOpen = value;

                if (!_isDialogOpen)
                    AppointmentDialogViewModel.ReturnToOriginalContext();
            }
        }

        /// <summary>
        /// Must be non-null whenever IsSeriesModeSelected is false. AppointmentEditingEvent reads
        /// its Appointment, and GetEditedOccurrenceException compares against its OriginalStart.
        /// Both are reset after each edit or delete.
        /// </summary>
        public Occurrence SelectedOccurrence { get; set; }

        public DateTime DisplayDate
        {
            get => _displayDate;
            set
            {
                _displayDate = value;
                RaisePropertyChanged(() => DisplayDate);
            }
        }

        public int ActiveViewDefinitionIndex
        {
            get => _activeViewDefinitionIndex;
            set
            {
                _activeViewDefinitionIndex = value;
                RaisePropertyChanged(() => ActiveViewDefinitionIndex);
            }
        }

        /// <summary>
        /// Each of the three loading setters calls HandleLoadDataCallback after a real change. That
        /// method returns while any flag is still true, so the post-load work runs only on the
        /// change that clears the last flag.
        /// </summary>
        public bool IsLoadingAppointmentTypes
        {
            get => _isLoadingAppointmentTypes;
            set
            {
                if (_isLoadingAppointmentTypes == value) return;
                _isLoadingAppointmentTypes = value;
                RaisePropertyChanged(() => IsLoadingAppointmentTypes);
                RaisePropertyChanged(() => IsLoadingData);

                HandleLoadDataCallback();
            }
        }

        public bool IsLoadingAppointments
        {
            get => _isLoadingAppointments;
            set
            {
                if (_isLoadingAppointments == value) return;
                _isLoadingAppointments = value;
                RaisePropertyChanged(() => IsLoadingAppointments);
                RaisePropertyChanged(()=> IsLoadingData);

                HandleLoadDataCallback();
            }
        }

        public bool IsLoadingRoleFilters
        {
            get => _isLoadingRoleFilters;
            set
            {
                if (_isLoadingRoleFilters == value) return;
                _isLoadingRoleFilters = value;
                RaisePropertyChanged(() => IsLoadingRoleFilters);
                RaisePropertyChanged(() => IsLoadingData);

                HandleLoadDataCallback();
            }
        }

        /// <summary>
        /// Computed on each read. It is raised alongside every individual loading flag so that
        /// bindings on it stay current.
        /// </summary>
        public bool IsLoadingData => IsLoadingAppointmentTypes || IsLoadingAppointments || IsLoadingRoleFilters;

        /// <summary>
        /// ApplyFilter swaps the backing field directly rather than going through this setter, so
        /// that it can raise two notifications around the same collection.
        /// </summary>
        public ObservableCollection<AppointmentSummaryViewModel> Appointments
        {
            get => _appointments;
            set
            {
                _appointments = value;
                RaisePropertyChanged(() => Appointments);
            }
        }

        /// <summary>
        /// Changing the selection re-evaluates the patient invitation command, because that
        /// command's can-execute depends on the selected appointment's communication method.
        /// </summary>
        public IOccurrence SelectedAppointment
        {
            get => _selectedAppointment;
            set
            {
                if (_selectedAppointment == value) return;
                _selectedAppointment = value;
                RaisePropertyChanged(() => SelectedAppointment);
                _virtualVisitPatientInvitationCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Created on the first selection change and then updated incrementally from the added and
        /// removed items. The delete command's can-execute and DeleteSelectedAppointments read it.
        /// </summary>
        public ObservableCollection<AppointmentSummaryViewModel> SelectedAppointments { get; set; }

        public Slot SelectedSlot
        {
            get => _selectedSlot;
            set
            {
                if (_selectedSlot == value) return;
                _selectedSlot = value;
                RaisePropertyChanged(() => SelectedSlot);
            }
        }

        /// <summary>
        /// This setter and the other filter flags below have no equality check, so assigning the
        /// same value still reapplies the filter.
        /// </summary>
        public bool IncludesUnassignedAppointments
        {
            get => _includesUnassignedAppointments;
            set
            {
                _includesUnassignedAppointments = value;
                RaisePropertyChanged(() => IncludesUnassignedAppointments);
                ApplyFilter();
            }
        }

        /// <summary>
        /// When false, FilterAppointment rejects every appointment that has an assigned user.
        /// Unassigned appointments are still governed only by IncludesUnassignedAppointments.
        /// </summary>
        public bool IsFilteredByInCharge
        {
            get => _isFilteredByInCharge;
            set
            {
                _isFilteredByInCharge = value;
                RaisePropertyChanged(() => IsFilteredByInCharge);
                ApplyFilter();
            }
        }

        /// <summary>
        /// FilterAppointment never reads this flag. Assigned appointments pass the user check
        /// whenever none of the assigned-to-me, specific-user and specific-role flags is set.
        /// </summary>
        public bool IsAllUsersFilterChecked
        {
            get => _isAllUsersFilterChecked;
            set
            {
                _isAllUsersFilterChecked = value;
                RaisePropertyChanged(() => IsAllUsersFilterChecked);
                ApplyFilter();
            }
        }

        /// <summary>
        /// When several assignee flags are true, FilterAppointment tests this one first, then the
        /// specific user, then the specific role.
        /// </summary>
        public bool IsAssignedToMeFilterChecked
        {
            get => _isAssignedToMeFilterChecked;
            set
            {
                _isAssignedToMeFilterChecked = value;
                RaisePropertyChanged(() => IsAssignedToMeFilterChecked);
                ApplyFilter();
            }
        }

        public bool IsSpecificUserFilterChecked
        {
            get => _isSpecificUserFilterChecked;
            set
            {
                _isSpecificUserFilterChecked = value;
                RaisePropertyChanged(() => IsSpecificUserFilterChecked);
                ApplyFilter();
            }
        }

        /// <summary>
        /// A true value makes AssignedUserFilters include deactivated users. A false value hides
        /// them.
        /// </summary>
        public bool IsInactiveUserFiltered
        {
            get => _isInactiveUserFiltered;
            set
            {
                if (_isInactiveUserFiltered == value) return;
                _isInactiveUserFiltered = value;

                // Hiding inactive users while a deactivated user is selected would leave the
                // selection outside the visible list. The selection therefore moves to the first
                // entry of the full, unfiltered list.
                if (!value && SelectedAssignedUserFilter != null && SelectedAssignedUserFilter.ApplicationUser != null
                    && SelectedAssignedUserFilter.ApplicationUser.IsDeactivated)
                {
                    SelectedAssignedUserFilter = _assignedUserFilters.First();
                    ApplyFilter();
                }

                // Raising AssignedUserFilters makes bound lists call the getter again, which
                // builds a new collection filtered by the new value.
                RaisePropertyChanged(() => IsInactiveUserFiltered);
                RaisePropertyChanged(() => AssignedUserFilters);
                RaisePropertyChanged(() => SelectedAssignedUserFilter);

            }
        }

        public ObservableCollection<UserViewModel> AssignedUserFilters
        {
            get
            {
                // Built once from the current tenant's users and rebuilt only after
                // OnLanguageChange clears the field. With no selection yet, the entry for the
                // active user is chosen. Otherwise the entry with the same UniqueId as the
                // previous selection is chosen, so the choice survives a rebuild with re-localized
                // names.
                if (_assignedUserFilters == null)
                {
                    _assignedUserFilters = new ObservableCollection<UserViewModel>(ReadUserFilters());
                    SelectedAssignedUserFilter = SelectedAssignedUserFilter == null ? _assignedUserFilters.FirstOrDefault(i => i.ApplicationUser.UniqueId == ViewModelFactory.ApplicationContext.ActiveUser.UserUid)
                        : _assignedUserFilters.FirstOrDefault(i => i.ApplicationUser.UniqueId == SelectedAssignedUserFilter.ApplicationUser.UniqueId);
                }

                // Every read returns a new collection. When inactive users are hidden, entries
                // with a null ApplicationUser are kept and only deactivated ones are dropped.
                return IsInactiveUserFiltered ? new ObservableCollection<UserViewModel>(_assignedUserFilters) : new ObservableCollection<UserViewModel>(_assignedUserFilters.Where(i => i.ApplicationUser == null || !i.ApplicationUser.IsDeactivated));
            }
        }

        /// <summary>
        /// Raising OccurrenceFilter as well as the selection prompts the view to read the predicate
        /// again before ApplyFilter re-raises Appointments.
        /// </summary>
        public UserViewModel SelectedAssignedUserFilter
        {
            get => _selectedAssignedUserFilter;
            set
            {
                if (_selectedAssignedUserFilter == value) return;

                _selectedAssignedUserFilter = value;
                RaisePropertyChanged(() => SelectedAssignedUserFilter);
                RaisePropertyChanged(() => OccurrenceFilter);
                ApplyFilter();
            }
        }

        public bool IsSpecificRoleFilterChecked
        {
            get => _isSpecificRoleFilterChecked;
            set
            {
                _isSpecificRoleFilterChecked = value;
                RaisePropertyChanged(() => IsSpecificRoleFilterChecked);
                ApplyFilter();
            }
        }

        /// <summary>
        /// Never returns null: a missing list is replaced by an empty one. ReadAllRoleCallback
        /// replaces the whole collection once roles arrive.
        /// </summary>
        public ObservableCollection<RoleViewModel> RoleFilters
        {
            get
            {
                if (_roleFilters == null)
                {
                    _roleFilters = new ObservableCollection<RoleViewModel>();
                }
                return _roleFilters;
            }
            set
            {
                _roleFilters = value;
                RaisePropertyChanged(() => RoleFilters);
            }
        }

        /// <summary>
        /// Pushes the same checked state into every role, then applies the filter once here.
        /// </summary>
        public bool IsAllRolesFilterChecked
        {
            get => _isAllRolesFilterChecked;
            set
            {
                _isAllRolesFilterChecked = value;

                foreach (var roleFilter in RoleFilters)
                {
                    roleFilter.IsChecked = value;
                }

                RaisePropertyChanged(() => IsAllRolesFilterChecked);
                ApplyFilter();
            }
        }

        public bool IsVirtualVisitActive => ViewModelFactory.ApplicationContext.IsVirtualVisitActive();

        public bool HasPharmacyLinkPatientNetworkThirdPartyConfiguration => ViewModelFactory.ApplicationContext.HasPharmacyLinkPatientNetworkThirdPartyConfiguration();

        /// <summary>
        /// Built once from the cached types: active, non-subtype entries that have at least one
        /// communication method allowed by configuration, sorted by name, with an entry built with
        /// null inserted at index 0. For example, an active type with allowed methods, an inactive
        /// type and a subtype give two entries: the null entry and the active type.
        /// </summary>
        public ObservableCollection<AppointmentTypeFilterViewModel> AppointmentTypeFilters
        {
            get
            {
                if (_appointmentTypeFilters == null)
                {
                    var allowedAppointmentCommunicationMethods = ViewModelFactory.ApplicationContext.GetConfiguration<AllowedAppointmentCommunicationMethods>(ConfigurationProperty.ContactMethodsAllowedForAppointments);
                    var appointmentTypeFilters = new List<AppointmentTypeFilterViewModel>();

                    if (_appointmentTypes != null)
                    {
                        foreach (var appointmentType in _appointmentTypes.Where(i => !i.IsSubType && i.Active))
                        {
                            var communicationMethods = appointmentType.GetAppointmentCommunicationMethods(allowedAppointmentCommunicationMethods);

                            if(communicationMethods.Count > 0)
                            {
                                appointmentTypeFilters.Add(new AppointmentTypeFilterViewModel(appointmentType));
                            }
                        }
                    }

                    appointmentTypeFilters = appointmentTypeFilters.OrderBy(atf => atf.AppointmentTypeName).ToList();

                    var all = new AppointmentTypeFilterViewModel(null);

                    appointmentTypeFilters.Insert(0, all);

                    _appointmentTypeFilters = new ObservableCollection<AppointmentTypeFilterViewModel>(appointmentTypeFilters);
                }
                return _appointmentTypeFilters;
            }
        }

        public AppointmentTypeFilterViewModel SelectedAppointmentTypeFilter
        {
            get => _selectedAppointmentTypeFilter;
            set
            {
                if (_selectedAppointmentTypeFilter == value) return;
                _selectedAppointmentTypeFilter = value;
                RaisePropertyChanged(() => SelectedAppointmentTypeFilter);

                // The dependent lists are cleared and rebuilt in this order because the
                // communication method list is derived from the selected subtype, or from the type
                // when no subtype is selected. Selecting the first entry of each resets the
                // narrower filters.
                _appointmentSubtypeFilters = null;
                RaisePropertyChanged(() => AppointmentSubtypeFilters);
                SelectedAppointmentSubtypeFilter = AppointmentSubtypeFilters.FirstOrDefault();

                _appointmentCommunicationMethodFilters = null;
                RaisePropertyChanged(() => AppointmentCommunicationMethodFilters);
                SelectedAppointmentCommunicationMethodFilter = AppointmentCommunicationMethodFilters.FirstOrDefault();

                RaisePropertyChanged(() => OccurrenceFilter);
                ApplyFilter();
            }
        }

        public ObservableCollection<AppointmentSubtypeFilterViewModel> AppointmentSubtypeFilters
        {
            get
            {
                if (_appointmentSubtypeFilters == null)
                {
                    var appointmentSubtypeFilters = new List<AppointmentSubtypeFilterViewModel>();

                    // The null entry has no AppointmentType, so with it selected only the leading
                    // null entry is produced. A non-null type can only be selected once
                    // _appointmentTypes has loaded, which is why the cache is read without a null
                    // check.
                    if (SelectedAppointmentTypeFilter?.AppointmentType != null)
                    {
                        foreach (var appointmentSubtype in _appointmentTypes.Where(at => at.AppointmentType == 
                        SelectedAppointmentTypeFilter.AppointmentType.AppointmentType && at.IsSubType && at.Active))
                        {
                            appointmentSubtypeFilters.Add(new AppointmentSubtypeFilterViewModel(appointmentSubtype));
                        }

                        appointmentSubtypeFilters = appointmentSubtypeFilters.OrderBy(asf => asf.AppointmentTypeName).ToList();
                    }
                    
                    var all = new AppointmentSubtypeFilterViewModel(null);

                    appointmentSubtypeFilters.Insert(0, all);

                    _appointmentSubtypeFilters = new ObservableCollection<AppointmentSubtypeFilterViewModel>(appointmentSubtypeFilters);
                }
                
                return _appointmentSubtypeFilters;
            }
        }

        public AppointmentSubtypeFilterViewModel SelectedAppointmentSubtypeFilter
        {
            get => _selectedAppointmentSubtypeFilter;
            set
            {
                if (_selectedAppointmentSubtypeFilter == value) return;

                _selectedAppointmentSubtypeFilter = value;
                RaisePropertyChanged(() => SelectedAppointmentSubtypeFilter);

                _appointmentCommunicationMethodFilters = null;
                RaisePropertyChanged(() => AppointmentCommunicationMethodFilters);
                SelectedAppointmentCommunicationMethodFilter = AppointmentCommunicationMethodFilters.FirstOrDefault();

                RaisePropertyChanged(() => OccurrenceFilter);
                ApplyFilter();
            }
        }

        public ObservableCollection<AppointmentCommunicationMethodFilterViewModel> AppointmentCommunicationMethodFilters
        {
            get
            {
                if(_appointmentCommunicationMethodFilters == null)
                {
                    var appointmentCommunicationMethodFilters = new List<AppointmentCommunicationMethodFilterViewModel>();

                    var allowedAppointmentCommunicationMethods = ViewModelFactory.ApplicationContext.GetConfiguration<AllowedAppointmentCommunicationMethods>(ConfigurationProperty.ContactMethodsAllowedForAppointments);
                    AppointmentCommunicationMethod[] communicationMethodValues = null;

                    // The source of methods is the selected subtype when it has a type, otherwise
                    // the selected type, otherwise every value of the enum.
                    if (SelectedAppointmentSubtypeFilter != null && SelectedAppointmentSubtypeFilter.AppointmentType != null)
                        communicationMethodValues = SelectedAppointmentSubtypeFilter.AppointmentType.GetAppointmentCommunicationMethods(allowedAppointmentCommunicationMethods).ToArray();                        
                    else if(SelectedAppointmentTypeFilter != null && SelectedAppointmentTypeFilter.AppointmentType != null)
                        communicationMethodValues = SelectedAppointmentTypeFilter.AppointmentType.GetAppointmentCommunicationMethods(allowedAppointmentCommunicationMethods).ToArray();
                    else
                        communicationMethodValues = EnumHelper<AppointmentCommunicationMethod>.GetValues();

                    if (communicationMethodValues != null)
                    {
                        foreach (var acm in communicationMethodValues)
                        {
                            // The configured allowed methods act as flags. A method that is not
                            // flagged is dropped even when the chosen type lists it.
                            if (allowedAppointmentCommunicationMethods.HasAppointmentCommunicationMethodsFlag(acm))
                                appointmentCommunicationMethodFilters.Add(new AppointmentCommunicationMethodFilterViewModel(acm));
                        }
                    }

                    appointmentCommunicationMethodFilters = appointmentCommunicationMethodFilters.OrderBy(asf => asf.AppointmentCommunicationMethodName).ToList();

                    var all = new AppointmentCommunicationMethodFilterViewModel(null);

                    appointmentCommunicationMethodFilters.Insert(0, all);

                    _appointmentCommunicationMethodFilters = new ObservableCollection<AppointmentCommunicationMethodFilterViewModel>(appointmentCommunicationMethodFilters);
                }
                
                return _appointmentCommunicationMethodFilters;
            }
        }

        public AppointmentCommunicationMethodFilterViewModel SelectedAppointmentCommunicationMethodFilter
        {
            get => _selectedAppointmentCommunicationMethodFilter;
            set
            {
                if (_selectedAppointmentCommunicationMethodFilter == value) return;

                _selectedAppointmentCommunicationMethodFilter = value;
                RaisePropertyChanged(() => SelectedAppointmentCommunicationMethodFilter);

                RaisePropertyChanged(() => OccurrenceFilter);
                ApplyFilter();
            }
        }

        public ObservableCollection<Status> AppointmentStatusFilters
        {
            get
            {
                if (_appointmentStatusFilters == null)
                {
                    // The status value 99 is inserted at index 0. The setter below stores null
                    // when it is chosen, so choosing that entry clears the status filter.
                    _appointmentStatusFilters = AppointmentStatusHelper.CollectionStatus(true);
                    _appointmentStatusFilters.Insert(0, AppointmentStatusHelper.GetStatus((AppointmentStatus)99));
                }

                return _appointmentStatusFilters;
            }
        }

        public Status SelectedAppointmentStatusFilter
        {
            get => _selectedAppointmentStatusFilter;
            set
            {
                if (_selectedAppointmentStatusFilter == value) return;
                // A null value or status 99 is stored as null, so after choosing the leading entry
                // the getter returns null rather than that entry.
                _selectedAppointmentStatusFilter = value == null || value.AppointmentStatus == (AppointmentStatus)99 ? null : value;
                RaisePropertyChanged(() => SelectedAppointmentStatusFilter);
                RaisePropertyChanged(() => OccurrenceFilter);
                ApplyFilter();
            }
        }
        
        /// <summary>
        /// Returns the FilterOccurrence method group on each read. Raising this property tells
        /// bound views to fetch the predicate again.
        /// </summary>
        public Predicate<IOccurrence> OccurrenceFilter => FilterOccurrence;

        public bool IsPrintAgendaVisible
        {
            get => _isPrintAgendaVisible;
            set
            {
                _isPrintAgendaVisible = value;
                // Each time the print panel is shown, its options are reset to their defaults.
                if (value) AgendaPrintViewModel.ResetValue();
                RaisePropertyChanged(() => IsPrintAgendaVisible);
            }
        }

        public bool IsBatchCreateTimeSlotVisible
        {
            get => _isBatchCreateTimeSlotVisible;
            set
            {
                _isBatchCreateTimeSlotVisible = value;
                // Showing either batch panel resets its values, so values from a previous opening
                // are not reused.
                if (value) BatchCreateTimeSlotViewModel.ResetValues();
                RaisePropertyChanged(() => IsBatchCreateTimeSlotVisible);
            }
        }

        public bool IsBatchDeleteTimeSlotVisible
        {
            get => _isBatchDeleteTimeSlotVisible;
            set
            {
                _isBatchDeleteTimeSlotVisible = value;
                if (value) BatchDeleteTimeSlotViewModel.ResetValues();
                RaisePropertyChanged(() => IsBatchDeleteTimeSlotVisible);
            }
        }

        public bool IsTimeSlotLockedPopupVisible
        {
            get => _isTimeSlotLockedPopupVisible;
            set
            {
                _isTimeSlotLockedPopupVisible = value;
                RaisePropertyChanged(() => IsTimeSlotLockedPopupVisible);
            }
        }
        #endregion

        #region Commands

        public ICommand CreateAppointmentCommand { get; private set; }
        public ICommand CreateVirtualVisitCommand { get; private set; }

        /// <summary>
        /// Backed by fields so that other members can call RaiseCanExecuteChanged on these two
        /// commands without casting.
        /// </summary>
        public ICommand AgendaDeleteAppointmentCommand => _agendaDeleteAppointmentCommand;

        public ICommand AgendaPrintCommand { get; private set; }
        public ICommand VirtualVisitPatientInvitationCommand => _virtualVisitPatientInvitationCommand;
        public ICommand CreateTimeSlotsCommand { get; private set; }
        public ICommand DeleteTimeSlotsCommand { get; private set; }

        public ICommand AppointmentSelectionChangedCommand { get; set; }
        public ICommand ViewOnlineCalendarDetailsCommand { get; private set; }

        /// <summary>
        /// Its can-execute is always false and its action is empty.
        /// </summary>
        public ICommand NullCommand { get; private set; }



        #endregion

        #region Public methods

        /// <summary>
        /// Rebuilds every list whose text depends on the culture. The user filters are rebuilt with
        /// localized "inactive" suffixes and the roles are read again asynchronously. The type
        /// filters are rebuilt from the cached types with the first entry selected again, and the
        /// status list is rebuilt on its next read.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            _assignedUserFilters = null;
            RaisePropertyChanged(() => AssignedUserFilters);
            RaisePropertyChanged(() => SelectedAssignedUserFilter);
            _roleFilters = null;
            // Until ReadAllRoleCallback runs, RoleFilters returns a fresh empty collection.
            // Because IsLoadingRoleFilters is not raised here, the callback's filter call takes
            // effect immediately.
            ReadRoleFilters();
            _appointmentTypeFilters = null;
            RaisePropertyChanged(() => AppointmentTypeFilters);
            // The type selection returns to the leading null entry, which also resets the subtype
            // and communication method selections.
            SelectedAppointmentTypeFilter = AppointmentTypeFilters.FirstOrDefault();
            _appointmentCommunicationMethodFilters = null;
            RaisePropertyChanged(() => AppointmentCommunicationMethodFilters);
            SelectedAppointmentCommunicationMethodFilter = AppointmentCommunicationMethodFilters.FirstOrDefault();
            _appointmentStatusFilters = null;
            RaisePropertyChanged(nameof(AppointmentStatusFilters));
        }

        public void Print()
        {
            IsPrintAgendaVisible = false;

            MemoryStream pdfMemoryStream = null;
            AppointmentsCollectionDataContract appointments = null;

            // The schedule view's current VisibleRange is read here, not the cached _visibleRange.
            IDateSpan range = ScheduleView.VisibleRange;

            // There are two print modes. Calendar sends a PDF of the rendered calendar and no
            // appointment list; the other mode sends the appointment list and no PDF.
            if (AgendaPrintViewModel.AgendaPrintMode == AgendaPrintModeEnum.Calendar)
            {
                var section = new Section();
                var paragraph = new Paragraph();

                ImageInline imageInline;

                BitmapImage bitmapImage = new BitmapImage();
                using (MemoryStream stream = new MemoryStream())
                {
                    // The schedule view is written to the stream as PNG and decoded into a
                    // WriteableBitmap while the stream is still open, inside the using block.
                    ScheduleView.ExportToImage(stream, new PngBitmapEncoder());
                    bitmapImage.BeginInit();
                    bitmapImage.StreamSource = stream;
                    bitmapImage.EndInit();
                    imageInline = new ImageInline(new WriteableBitmap(bitmapImage));
                }

                paragraph.Inlines.Add(new Span(AgendaViewModelResources.Appointments));

                // The "of" text is added only when GetInChargeFilterName returns a name, which
                // happens for the assigned-to-me filter or for a selected specific user.
                if (!string.IsNullOrWhiteSpace(GetInChargeFilterName()))
                    paragraph.Inlines.Add(new Span(string.Format(AgendaViewModelResources.Of, GetInChargeFilterName())));

                paragraph.Inlines.Add(new Break());
                // The printed end date is one day before the date part of range.End. For a range
                // ending at 00:00 on the 8th, the 7th is printed.
                paragraph.Inlines.Add(new Span(string.Format(AgendaViewModelResources.DateRange, DateTimeFormatter.GetLocalizedDate(range.Start, CultureInfo.CurrentUICulture, TimeZoneInfo.Local), DateTimeFormatter.GetLocalizedDate(range.End.Date.AddDays(-1), CultureInfo.CurrentUICulture, TimeZoneInfo.Local))));
                paragraph.Inlines.Add(imageInline);

                section.Blocks.Add(paragraph);

                RadDocument radDocument = new RadDocument();
                radDocument.Sections.Add(section);
                radDocument.LayoutMode = DocumentLayoutMode.Paged;
                // The document is measured and arranged before the page size, landscape
                // orientation and 20-unit margins are set on it.
                radDocument.Measure(RadDocument.MAX_DOCUMENT_SIZE);
                radDocument.Arrange(new RectangleF(PointF.Empty, radDocument.DesiredSize));
                radDocument.SectionDefaultPageSize = new System.Windows.Size(950, 1300);
                radDocument.SectionDefaultPageOrientation = PageOrientation.Landscape;
                radDocument.SectionDefaultPageMargin = new Telerik.Windows.Documents.Layout.Padding(20, 20, 20, 20);

                PdfFormatProvider pdfFormatProvider = new PdfFormatProvider();

                pdfMemoryStream = new MemoryStream();

                pdfFormatProvider.Export(radDocument, pdfMemoryStream);
            }
            else
            {
                appointments = new AppointmentsCollectionDataContract();

                //If you clicked directly on a specific date, only print the appointments of this date
                var appointmentsToPrint = Appointments.Where(i => Occurrence.GetOccurrences(i, range).Any() && FilterAppointment(i));

                foreach (var appointmentToPrint in appointmentsToPrint)
                {
                    foreach (Occurrence occurrence in Occurrence.GetOccurrences(appointmentToPrint, range))
                    {
                        // An occurrence is skipped when its start lies outside the range, bounds
                        // included, even if it overlaps the range.
                        if (occurrence.Start < range.Start || occurrence.Start > range.End)
                            continue;

                        // The full appointment is fetched per occurrence and its StartDate is
                        // overwritten with that occurrence's start. Unscheduled (UnscheduledAppointment)
                        // appointments are left out unless the print options ask for them.
                        var appointment = _appointmentController.GetAppointment(Guid.Parse(appointmentToPrint.UniqueId));

                        if (AgendaPrintViewModel.IsPrintingUnscheduledAppointment ||
                            appointment.Status != AppointmentStatus.UnscheduledAppointment)
                        {
                            // A daily appointment seen in a three-day range therefore adds three
                            // entries, each with its own start date.
                            appointment.StartDate = occurrence.Start;
                            appointments.Add(appointment);
                        }
                    }
                }
            }

            // Both modes send the same request, which carries either the PDF bytes or the
            // appointment list. The two boolean arguments are IsPrintPreview negated and
            // IsPrintPreview, so exactly one of them is true.
            _printingWithoutConsultationWorkflowProxy.ExecutePrintingWithoutConsultation(new PrintAgendaParamDataContract
            {
                TemplateType = PrintingTemplateType.AgendaList,
                NumberOfCopies = 1,
                RangeFrom = range.Start,
                RangeTo = range.End,
                AppointmentsFilter= GetInChargeFilterName(),
                Appointments = appointments,
                PdfDocument = pdfMemoryStream == null ? null : pdfMemoryStream.ToArray(),
                Culture = CultureInfo.CurrentUICulture,
                IsPrintingAnnotationSection = AgendaPrintViewModel.IsPrintingAnnotationSection,
                SelectedAppointmentType = SelectedAppointmentTypeFilter?.AppointmentType
            }, !AgendaPrintViewModel.IsPrintPreview, AgendaPrintViewModel.IsPrintPreview);
        }

        public void CancelPrint()
        {
            IsPrintAgendaVisible = false;
        }

        /// <summary>
        /// Returns a new list on each call. The list is empty before the types load, never null.
        /// </summary>
        public IEnumerable<AppointmentTypeDataContract> GetAppointmentTypes()
        {
            return _appointmentTypes != null ? _appointmentTypes.ToList() : new List<AppointmentTypeDataContract>();
        }
        #endregion

        #region IViewModelNavigationService
        public bool Loading { get; set; }
        /// <summary>
        /// Only ContextChanged is handled; any other request type returns false without loading.
        /// For ContextChanged a full load always starts. The result is true when the parameter
        /// collection has the "showAppointmentWindowParam" key, even if its value is not a
        /// ShowAppointmentWindowParamDataContract.
        /// </summary>
        public NavigationResult RequestNavigate(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            bool result = false;

            switch (requestType)
            {
                case NavigationRequestType.ContextChanged:
                    ShowAppointmentWindowParamDataContract showAppointmentWindowParam = null;

                    if (parameterCollection.ContainsKey("showAppointmentWindowParam"))
                    {
                        showAppointmentWindowParam = parameterCollection["showAppointmentWindowParam"] as ShowAppointmentWindowParamDataContract;
                        result = true;
                    }

                    LoadData(showAppointmentWindowParam, false);
                    break;
            }
            return new NavigationResult(result, null);
        }

        public void AsyncRequestNavigate(NavigationRequestType requestType, ViewParameterCollection parameterCollection, Action<NavigationResult> navigationResultCallback)
        {
            _navigationController.Enqueue<Tuple<NavigationRequestType, ViewParameterCollection>, NavigationResult>
                (new Tuple<NavigationRequestType, ViewParameterCollection>(requestType, parameterCollection),
                InternalRequestNavigate,
                navigationResultCallback);
        }

        NavigationResult InternalRequestNavigate(Tuple<NavigationRequestType, ViewParameterCollection> parameter)
        {
            return RequestNavigate(parameter.Item1, parameter.Item2);
        }
        #endregion

        #region Telerik events
        /// <summary>
        /// Records the range and reloads only appointments; appointment types are not read again.
        /// Roles are still read if they have never loaded. The reload is skipped while an
        /// externally requested edit is pending.
        /// </summary>
        public void VisibleRangeChangedEvent(IDateSpan visibleRange)
        {
            _visibleRange = visibleRange;

            // Only load if not editing to avoid crash on synchronization
            if (_tempSelectedAppointment == null)
                LoadData(null, true);
        }

        /// <summary>
        /// A slot picked directly in the schedule gets an end time equal to its start plus the
        /// default duration of the non-subtype Other type. For example, a 10:00 start with a
        /// 15-minute default ends at 10:15. A dialog opened with preset values keeps its slot and
        /// dialog values because _keepValues is true.
        /// </summary>
        public void AppointmentCreatingEvent(object obj, AppointmentCreatingEventArgs e)
        {
            if (!_keepValues)
            {
                var emptySubtype = _appointmentTypes?.FirstOrDefault(i => i.AppointmentType == AppointmentType.Other && !i.IsSubType);

                if (emptySubtype != null && emptySubtype.DefaultDuration.HasValue)
                    e.Appointment.End = e.Appointment.Start.AddMinutes(emptySubtype.DefaultDuration.Value);

                AppointmentDialogViewModel.Reset();
            }

            _keepValues = false;
        }

        /// <summary>
        /// Items that are not AppointmentSummaryViewModel are ignored. The created appointment is
        /// built from the dialog and added; an empty UniqueId gets a new Guid inside
        /// CreateAppointmentFromDialog.
        /// </summary>
        public void AppointmentCreatedEvent(object obj, AppointmentCreatedEventArgs e)
        {
            var appointmentSummaryDataContract = e.CreatedAppointment as AppointmentSummaryViewModel;
            if (appointmentSummaryDataContract == null) return;

            AppointmentDataContract appointment = CreateAppointmentFromDialog(appointmentSummaryDataContract);
            _appointmentController.AddAppointment(appointment);
        }

        public void AppointmentEditingEvent(object obj, AppointmentEditingEventArgs e)
        {
            var appointmentSummaryDataContract = e.Appointment as AppointmentSummaryViewModel;
            if (appointmentSummaryDataContract == null) return;

            // In occurrence mode the dialog is bound to the appointment of SelectedOccurrence
            // instead of the series appointment that the view passed in.
            AppointmentSummaryViewModel selectedAppointment = IsSeriesModeSelected ? appointmentSummaryDataContract : SelectedOccurrence.Appointment as AppointmentSummaryViewModel;
            AppointmentDialogViewModel.BindViewModelData(selectedAppointment);
        }

        /// <summary>
        /// In series mode the whole appointment is rebuilt and sent. In occurrence mode, an
        /// exception that is not an OverriddenExceptionOccurrence is sent as a new exception.
        /// Otherwise the exception dated at SelectedOccurrence.OriginalStart is sent as an edit.
        /// When neither exists, nothing is sent.
        /// </summary>
        public void AppointmentEditedEvent(object obj, AppointmentEditedEventArgs e)
        {
            var appointmentSummaryDataContract = e.Appointment as AppointmentSummaryViewModel;
            if (appointmentSummaryDataContract == null) return;

            if (IsSeriesModeSelected)
            {
                var appointment = CreateAppointmentFromDialog(appointmentSummaryDataContract);
                _appointmentController.EditAppointment(appointment);
            }
            else
            {
                var occurrenceException = GetNewOccurrenceException(appointmentSummaryDataContract);
                if (occurrenceException != null)
                    AddOccurrenceException(occurrenceException, appointmentSummaryDataContract);
                else
                {
                    occurrenceException = GetEditedOccurrenceException(appointmentSummaryDataContract);
                    if (occurrenceException != null)
                        EditOccurrenceException(occurrenceException, appointmentSummaryDataContract);
                }
            }

            // After any edit the view model returns to series mode with no occurrence selected.
            IsSeriesModeSelected = true;
            SelectedOccurrence = null;

        }

        public void AppointmentDeletedEvent(object obj, AppointmentDeletedEventArgs e) { }

        public void AppointmentDeletingEvent(object sender, AppointmentDeletingEventArgs e)
        {
            if ((e.Appointment as AppointmentSummaryViewModel) is AppointmentSummaryViewModel appointment)
            {
                // The whole appointment is deleted through the controller by its id before the
                // view removes it. A non-null return cancels the view's removal, so the
                // appointment stays on screen.
                var uneditableAppointment = _appointmentController.DeleteAppointment(Guid.Parse(appointment.UniqueId));

                IsSeriesModeSelected = true;
                SelectedOccurrence = null;

                if (uneditableAppointment != null)
                {
                    e.Cancel = true;
                }
            }
        }        

        public bool TryLockTimeSlot()
        {
            if (!(SelectedAppointment is AppointmentSummaryViewModel appointment))
                return true;

            // Only unscheduled (UnscheduledAppointment) appointments are locked. With no appointment
            // selected, or with any other status, the call returns true without contacting the
            // controller.
            if (appointment.Status == AppointmentStatus.UnscheduledAppointment)
            {
                // The lock is requested for 10 minutes from the current UTC time. The request
                // carries this instance's session id, an empty IP token and no remote user.
                var tryLockRequest = new TryLockTimeSlotRequestDataContract
                {
                    AppointmentUniqueId = Guid.Parse(appointment.UniqueId),
                    RemoteIpAddressToken = string.Empty,
                    RemoteSessionId = _sessionId.ToString(),
                    RemoteUserAccountGuid = null,
                    ReservedUntil = DateTime.UtcNow.AddMinutes(10)
                };
                return _appointmentController.TryLockTimeSlot(tryLockRequest);
            }
            return true;
        }

        /// <summary>
        /// Mirrors TryLockTimeSlot: it sends the same session id and appointment id but no
        /// ReservedUntil. It returns true without a call when no unscheduled appointment is
        /// selected.
        /// </summary>
        public bool TryReleaseTimeSlot()
        {
            if (!(SelectedAppointment is AppointmentSummaryViewModel appointment))
                return true;
            if (appointment.Status == AppointmentStatus.UnscheduledAppointment)
            {
                var tryLockRequest = new TryLockTimeSlotRequestDataContract
                {
                    AppointmentUniqueId = Guid.Parse(appointment.UniqueId),
                    RemoteIpAddressToken = string.Empty,
                    RemoteSessionId = _sessionId.ToString(),
                    RemoteUserAccountGuid = null
                };
                return _appointmentController.TryReleaseTimeSlot(tryLockRequest);
            }
            return true;
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Does nothing while the dialog is open. Otherwise it runs Telerik's
        /// CreateAppointmentWithDialog for SelectedSlot, with the schedule view as the command
        /// target.
        /// </summary>
        private void CreateAppointment()
        {
            if (IsDialogOpen) return;
            RadScheduleViewCommands.CreateAppointmentWithDialog.Execute(SelectedSlot, ScheduleView);
        }

        private bool CanCreateAppointment()
        {
            return !IsLoadingData;
        }

        /// <summary>
        /// Presets a general consultation with the VirtualVisit communication method and opens the
        /// dialog through the same path that navigation requests use.
        /// </summary>
        private void CreateVirtualVisit()
        {
            var showAppointmentWindowParamDataContract = new ShowAppointmentWindowParamDataContract()
            {
                AppointmentType = AppointmentType.GeneralConsultation,
                AppointmentCommunicationMethod = AppointmentCommunicationMethod.VirtualVisit
            };

            OpenAppointmentDialogWithValues(showAppointmentWindowParamDataContract);
        }
        private bool CanCreateVirtualVisit()
        {
            return !IsLoadingData;
        }

        private void ViewOnlineCalendarDetails()
        {
            // Publishes the popup event with no additional data, although its generic type is
            // Guid.
            ShowShellRibbonMenuSmartPopupEvent publishEventData = new ShowShellRibbonMenuSmartPopupEventWithData<Guid>()
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.ViewOnlineCalendarDetails
            };

            EventManager.Publish(publishEventData);
        }

        /// <summary>
        /// Resets the print options and then shows the panel. The IsPrintAgendaVisible setter
        /// resets them a second time.
        /// </summary>
        private void ShowPrintDialog()
        {
            AgendaPrintViewModel.ResetValue();
            IsPrintAgendaVisible = true;
        }

        private bool CanShowPrintDialog()
        {
            return !IsLoadingData;
        }

        private void VirtualVisitPatientInvitation()
        {
            if (!(SelectedAppointment is AppointmentSummaryViewModel appointment))
                return;

            ShowShellRibbonMenuSmartPopupEvent publishEventData = new ShowShellRibbonMenuSmartPopupEventWithData<Guid>()
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.VirtualVisitPatientInvitationConfirmation,
                AdditionalData = Guid.Parse(appointment.UniqueId)
            };

            EventManager.Publish(publishEventData);
        }

        /// <summary>
        /// Enabled only when no load is running and the selected appointment is an
        /// AppointmentSummaryViewModel whose communication method is VirtualVisit.
        /// </summary>
        private bool CanVirtualVisitPatientInvitation()
        {
            if (IsLoadingData) return false;

            if (!(SelectedAppointment is AppointmentSummaryViewModel appointment))
                return false;

            return appointment.CommunicationMethod == AppointmentCommunicationMethod.VirtualVisit;
        }

        private void CreateTimeSlots()
        {
            IsBatchCreateTimeSlotVisible = true;
        }

        private bool CanCreateTimeSlots()
        {
            // Gated on CreationTimeSlotAgenda role access, not on loading state.
            return ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessCyvivex.CreationTimeSlotAgenda);
        }

        private void DeleteTimeSlots()
        {
            IsBatchDeleteTimeSlotVisible = true;
        }

        /// <summary>
        /// Uses the same role-access check as CanCreateTimeSlots.
        /// </summary>
        private bool CanDeleteTimeSlots()
        {
            return ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessCyvivex.CreationTimeSlotAgenda);
        }

        /// <summary>
        /// Only shows the confirmation popup. The deletion runs later in
        /// OnPublishConfirmDeleteMessages, when a DeleteAgendaAppointment confirmation is
        /// published.
        /// </summary>
        private void DeleteAppointment()
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent() { Show = true, SmartPopupType = ShellRibbonMenuSmartPopupType.AgendaAppointmentConfirmDelete });
        }

        private bool CanDeleteAppointment()
        {
            // An empty selection disables delete, and so does any unscheduled (UnscheduledAppointment)
            // appointment in the selection.
            return !IsLoadingData && SelectedAppointments != null && SelectedAppointments.Any() && SelectedAppointments.All(appointment => appointment != null && appointment.Status != AppointmentStatus.UnscheduledAppointment);
        }

        /// <summary>
        /// Selection items can be AppointmentSummaryViewModel instances or Occurrence wrappers, and
        /// an Occurrence is unwrapped to its parent appointment. Two occurrences of one series
        /// therefore add that appointment twice, and removing one occurrence removes one copy.
        /// </summary>
        private void OnAppointmentSelectionChangedCommandExecute(object obj)
        {
            if (SelectedAppointments == null)
                SelectedAppointments = new ObservableCollection<AppointmentSummaryViewModel>();

            if (obj is SelectionChangedEventArgs e)
            {
                //Removed appointments
                var removedItems = new List<AppointmentSummaryViewModel>();
                removedItems.AddRange(e.RemovedItems.OfType<AppointmentSummaryViewModel>());
                removedItems.AddRange(e.RemovedItems.OfType<Occurrence>().Select(o => o.Appointment).OfType<AppointmentSummaryViewModel>());
                foreach (var removedAppointment in removedItems)
                    SelectedAppointments.Remove(removedAppointment);

                //Added appointments
                var addedItems = new List<AppointmentSummaryViewModel>();
                addedItems.AddRange(e.AddedItems.OfType<AppointmentSummaryViewModel>());
                addedItems.AddRange(e.AddedItems.OfType<Occurrence>().Select(o => o.Appointment).OfType<AppointmentSummaryViewModel>());
                foreach (var addedAppointment in addedItems)
                    SelectedAppointments.Add(addedAppointment);
            }
            // Runs for any argument, so the delete command is re-evaluated even when no
            // SelectionChangedEventArgs arrives.
            _agendaDeleteAppointmentCommand.RaiseCanExecuteChanged();
        }

        private void OnEditAppointment(EditAppointmentEvent e)
        {
            if (e == null)
                return;

            // The event is kept until the next completed load, when TryReSelectEditedAppointment
            // looks for the appointment and opens it for editing.
            _tempSelectedAppointment = e;

            if (ScheduleView != null)
                ScheduleView.CurrentDate = e.StartDate;
        }

        private void OnPublishConfirmDeleteMessages(PublishConfirmationEvent obj)
        {
            //Only proceed to call if the publish event type is of type DeleteAgendaAppointment
            if (obj.Type != ConfirmationType.DeleteAgendaAppointment)
                return;

            // Deletes every appointment in SelectedAppointments. The confirmation itself carries
            // no appointment data.
            DeleteSelectedAppointments();
        }

        #endregion

        #region Loading data
        private void LoadData(ShowAppointmentWindowParamDataContract showAppointmentWindowParam, bool onlyAppointments)
        {
            if (_visibleRange == null)
                return;

            _showAppointmentWindowParam = showAppointmentWindowParam;

            // All flags are set before any request starts. A callback that finishes early then
            // still sees the other flags true, and the post-load work waits for the last one.
            IsLoadingAppointmentTypes = !onlyAppointments;
            IsLoadingAppointments = true;
            IsLoadingRoleFilters = !_roleFiltersLoaded;
            // Every command that checks IsLoadingData becomes disabled for the length of the load.
            RaiseCanExecuteChangedToAllCommands();

            if (IsLoadingAppointmentTypes)
                _appointmentController.ReadAllAppointmentTypesAsync(ReadAllAppointmentTypesCallback);

            // The local visible range is converted to UTC for the request.
            var req = new GetAgendaAppointmentsRequestDataContract
            {
                VisibleRangeStart = _visibleRange.Start.ToUniversalTime(),
                VisibleRangeEnd = _visibleRange.End.ToUniversalTime()
            };

            _appointmentController.GetAgendaAppointmentsAsync(req, GetAgendaAppointmentsAsyncCallback);

            if (IsLoadingRoleFilters)
                ReadRoleFilters();
        }

        private void ReadAllAppointmentTypesCallback(IEnumerable<AppointmentTypeDataContract> appointmentTypes)
        {
            // Each full reload rebuilds the type filters and selects the leading null entry, so a
            // type chosen before the reload is not kept.
            _appointmentTypes = appointmentTypes;

            _appointmentTypeFilters = null;
            RaisePropertyChanged(() => AppointmentTypeFilters);
            SelectedAppointmentTypeFilter = AppointmentTypeFilters.FirstOrDefault();

            IsLoadingAppointmentTypes = false;
        }

        private void GetAgendaAppointmentsAsyncCallback(IEnumerable<AppointmentSummaryDataContract> appointments)
        {
            // The existing collection is cleared and refilled rather than replaced, so bindings
            // keep the same instance. Each summary is wrapped in a view model that receives the
            // controller.
            Appointments.Clear();
            Appointments.AddRange(appointments.Select(a => new AppointmentSummaryViewModel(_appointmentController, a)));
            IsLoadingAppointments = false;
        }

        private void ReadRoleFilters()
        {
            _appointmentController.ReadAllRoleAsync(ReadAllRoleCallback);
        }

        private void ReadAllRoleCallback(IEnumerable<RoleDataContract> roles)
        {
            // Roles at the Cdm tenant level are kept only when their id is one of these five.
            // Roles at any other tenant level are all kept.
            List<Guid> cdmLevelRoles = new List<Guid>
            {
                RolesUniqueIds.PharmacistAdministrator,
                RolesUniqueIds.StaffPharmacist,
                RolesUniqueIds.StaffTechnician,
                RolesUniqueIds.TechnicianAdministrator,
                RolesUniqueIds.Clinician
            };

            // A null result gives an empty list. Every kept role is converted with
            // ConvertToRoleViewModel, which attaches the change handler.
            RoleFilters = roles == null ? new ObservableCollection<RoleViewModel>() : new ObservableCollection<RoleViewModel>(roles.Where(r => r.TenantLevel != StandardTenantType.Cdm || cdmLevelRoles.Contains(r.UniqueId)).Select(ConvertToRoleViewModel));
            // This runs before IsLoadingRoleFilters clears. During a load, its ApplyFilter call
            // returns early and HandleLoadDataCallback applies the filter afterwards.
            IsAllRolesFilterChecked = true;

            _roleFiltersLoaded = true;
            IsLoadingRoleFilters = false;
        }

        private void TryReSelectEditedAppointment()
        {
            // Looks for the loaded appointment whose id matches the event. If found, it is
            // selected, the dialog is filled from the event and the edit command runs. The pending
            // event is cleared whether or not a match was found, so only one attempt is made.
            if (_tempSelectedAppointment != null)
            {
                var appointSelected = Appointments.FirstOrDefault(a => Guid.Parse(a.UniqueId) == _tempSelectedAppointment.AppointmentUniqueId);
                if (appointSelected != null)
                {
                    ScheduleView.SelectedAppointment = appointSelected;
                    this.AppointmentDialogViewModel.SetValuesForModification(appointSelected, _tempSelectedAppointment);
                    // Cleared before the edit command executes, so the command runs with no
                    // pending edit recorded.
                    _tempSelectedAppointment = null;
                    RadScheduleViewCommands.EditAppointment.Execute(appointSelected, ScheduleView);
                }
                _tempSelectedAppointment = null;
            }
        }

        /// <summary>
        /// Runs in this order once no load is pending: refresh commands, apply the filter, open a
        /// dialog requested through navigation, reselect an externally edited appointment, then
        /// open a creation dialog deferred by a date change.
        /// </summary>
        private void HandleLoadDataCallback()
        {
            if (IsLoadingData) return;

            RaiseCanExecuteChangedToAllCommands();

            ApplyFilter();

            if (_showAppointmentWindowParam != null)
            {
                OpenAppointmentDialogWithValues(_showAppointmentWindowParam);
                _showAppointmentWindowParam = null;
            }

            TryReSelectEditedAppointment();
            if (_createAppointmentSlotOnLoadDataCallback != null)
            {
                RadScheduleViewCommands.CreateAppointmentWithDialog.Execute(_createAppointmentSlotOnLoadDataCallback, ScheduleView);
                _createAppointmentSlotOnLoadDataCallback = null;
            }
        }

        private IEnumerable<UserViewModel> ReadUserFilters()
        {
            return ViewModelFactory.ApplicationContext.GetAllCurrentTenantUsers().Select(ConvertToUserViewModel);
        }

        private UserViewModel ConvertToUserViewModel(ApplicationUserDataContract applicationUser)
        {
            // A deactivated user's display name gets the localized Inactive text in parentheses
            // after the full name, for example "First Last (Inactive)".
            string fullUserName = applicationUser.FullName;

            if (applicationUser.IsDeactivated)
                fullUserName += string.Format(" ({0})", AgendaViewModelResources.Inactive);

            return new UserViewModel
            {
                ApplicationUser = applicationUser,
                DisplayName = fullUserName,
                AssignedUserUniqueId = applicationUser.UniqueId
            };
        }

        private RoleViewModel ConvertToRoleViewModel(RoleDataContract role)
        {
            RoleViewModel roleViewModel = new RoleViewModel(role);
            // The handler is attached to each role so that a checkbox change recomputes the
            // all-roles flag and the filter.
            roleViewModel.PropertyChanged += OnRoleViewModelPropertyChanged;
            return roleViewModel;
        }

        private void OnRoleViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The field is written directly because the IsAllRolesFilterChecked setter would push
            // its value into every role. For example, unchecking one of three roles turns the flag
            // off and leaves the other two checked.
            _isAllRolesFilterChecked = RoleFilters.All(r => r.IsChecked);
            RaisePropertyChanged(() => IsAllRolesFilterChecked);
            ApplyFilter();
        }
        #endregion

        #region ICompositeElement

        private void InitializeCommands()
        {
            CreateAppointmentCommand = new DelegateCommand(CreateAppointment, CanCreateAppointment);
            CreateVirtualVisitCommand = new DelegateCommand(CreateVirtualVisit, CanCreateVirtualVisit);
            AgendaPrintCommand = new DelegateCommand(ShowPrintDialog, CanShowPrintDialog);
            _virtualVisitPatientInvitationCommand = new DelegateCommand(VirtualVisitPatientInvitation, CanVirtualVisitPatientInvitation);
            _agendaDeleteAppointmentCommand = new DelegateCommand(DeleteAppointment, CanDeleteAppointment);
            CreateTimeSlotsCommand = new DelegateCommand(CreateTimeSlots, CanCreateTimeSlots);
            DeleteTimeSlotsCommand = new DelegateCommand(DeleteTimeSlots, CanDeleteTimeSlots);
            AppointmentSelectionChangedCommand = new DelegateCommand<object>(OnAppointmentSelectionChangedCommandExecute);
            ViewOnlineCalendarDetailsCommand = new DelegateCommand(ViewOnlineCalendarDetails);

            // A command that can never execute.
            NullCommand = new DelegateCommand(() => { }, () => false);



            // Registers the commands of this instance under the Agenda button context.
            RegisterCommands(this, ButtonCommandContext.Agenda);
        }

        /// <summary>
        /// The casts depend on these properties holding the command types created in
        /// InitializeCommands. AppointmentSelectionChangedCommand has a public setter, so a command
        /// of another type assigned there would fail this cast.
        /// </summary>
        private void RaiseCanExecuteChangedToAllCommands()
        {
            ((DelegateCommand)CreateAppointmentCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)CreateVirtualVisitCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)AgendaPrintCommand).RaiseCanExecuteChanged();
            _virtualVisitPatientInvitationCommand.RaiseCanExecuteChanged();
            _agendaDeleteAppointmentCommand.RaiseCanExecuteChanged();
            ((DelegateCommand)CreateTimeSlotsCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)DeleteTimeSlotsCommand).RaiseCanExecuteChanged();
            ((DelegateCommand<object>)AppointmentSelectionChangedCommand).RaiseCanExecuteChanged();
            ((DelegateCommand)ViewOnlineCalendarDetailsCommand).RaiseCanExecuteChanged();
        }

        #endregion

        #region Utils
        private void SubscribeEvents()
        {
            // Appointment-change and vaccination-assignment events trigger Refresh on the UI
            // thread. Edit events are recorded for later, and confirmations are handled by
            // OnPublishConfirmDeleteMessages.
            EventManager.Subscribe<AppointmentsChangedEvent>(e => Dispatcher.LaunchInUiThread(Refresh, DispatcherPriority.Normal));
            EventManager.Subscribe<AssignVaccinationToAppointmentEvent>(e => Dispatcher.LaunchInUiThread(Refresh, DispatcherPriority.Normal));
            EventManager.Subscribe<EditAppointmentEvent>(e => OnEditAppointment(e));
            EventManager.Subscribe<PublishConfirmationEvent>(OnPublishConfirmDeleteMessages);
        }
        /// <summary>
        /// Skips the reload when the view is hidden or the dialog is open. Otherwise it starts a
        /// full reload, including appointment types.
        /// </summary>
        private void Refresh()
        {
            if (!Visible || IsDialogOpen)
                return;

            LoadData(null, false);
        }

        /// <summary>
        /// Merges the timing, recurrence and origin fields of the schedule appointment with the
        /// dialog's current selections. Times are converted to UTC. It calls itself, through
        /// CreateOccurrenceExceptions, for each exception that carries a replacement appointment,
        /// and those exceptions are built with the same dialog values.
        /// </summary>
        private AppointmentDataContract CreateAppointmentFromDialog(AppointmentSummaryViewModel appointmentSummary)
        {
            // Reference ids taken from the dialog become null when their selection is missing or
            // has an empty Guid. TimeMarker is parsed by name, so the marker name must be a member
            // of TimeMarkerValues. The reminder status falls back to Active.
            var appointment = new AppointmentDataContract
            {
                UniqueId = !string.IsNullOrEmpty(appointmentSummary.UniqueId) ? new Guid(appointmentSummary.UniqueId) : Guid.NewGuid(),
                StartDate = appointmentSummary.Start.ToUniversalTime(),
                EndDate = appointmentSummary.End.ToUniversalTime(),
                Subject = AppointmentDialogViewModel.Subject,
                Body = AppointmentDialogViewModel.Body,
                RecurrencePattern = RecurrenceRuleToString(appointmentSummary.RecurrenceRule),
                IsFullDay = appointmentSummary.IsAllDayEvent,
                TimeMarker = appointmentSummary.TimeMarker != null ? (TimeMarkerValues)Enum.Parse(typeof(TimeMarkerValues), appointmentSummary.TimeMarker.TimeMarkerName) : TimeMarkerValues.None,
                Category = ColorCategoryHelper.Parse(AppointmentDialogViewModel.SelectedCategory),
                ApplicationUserUniqueId = AppointmentDialogViewModel.SelectedApplicationUser != null && AppointmentDialogViewModel.SelectedApplicationUser.UniqueId != Guid.Empty
                    ? AppointmentDialogViewModel.SelectedApplicationUser.UniqueId : (Guid?)null,
                Status = AppointmentDialogViewModel.SelectedStatus.AppointmentStatus,
                OccurrenceExceptions = CreateOccurrenceExceptions(appointmentSummary),
                PatientId = AppointmentDialogViewModel.SelectedPatient?.Id,
                PatientUniqueId = AppointmentDialogViewModel.SelectedPatient?.UniqueId,
                Patient = AppointmentDialogViewModel.SelectedFullPatientProfile,
                HealthProfessionalUniqueId = AppointmentDialogViewModel.SelectedHealthProfessional?.UniqueId,
                PrescriptionId = AppointmentDialogViewModel.SelectedPrescription?.Id,
                PrescriptionUniqueId = AppointmentDialogViewModel.SelectedPrescription?.UniqueId,
                ClinicalServiceId = AppointmentDialogViewModel.SelectedProfessionalService?.Id,
                ClinicalServiceUniqueId = AppointmentDialogViewModel.SelectedProfessionalService?.UniqueId,
                Reminder = ReminderToDateTime(appointmentSummary, AppointmentDialogViewModel.SelectedReminder),
                AppointmentReminderStatus = (AppointmentReminderStatus?)appointmentSummary.AppointmentValue?.AppointmentReminderStatus ?? AppointmentReminderStatus.Active,
                CarePlanNoteUniqueId = AppointmentDialogViewModel.SelectedCarePlanNote != null && AppointmentDialogViewModel.SelectedCarePlanNote.UniqueId != Guid.Empty
                    ? AppointmentDialogViewModel.SelectedCarePlanNote.UniqueId : (Guid?)null,
                VaccinationUniqueId = AppointmentDialogViewModel.SelectedVaccination != null && AppointmentDialogViewModel.SelectedVaccination.UniqueId != Guid.Empty
                    ? AppointmentDialogViewModel.SelectedVaccination.UniqueId : (Guid?)null,
                UsePatientEmailForCommunication = AppointmentDialogViewModel.AppointmentCommunications != null && !AppointmentDialogViewModel.IsInactivePharmacyLinkWarningVisible ? AppointmentDialogViewModel.AppointmentCommunications.Any(ac => ac.IsSaveable && ac.IsBindedToPatientEmail) : false,
                AppointmentCommunications = AppointmentDialogViewModel.AppointmentCommunications != null && !AppointmentDialogViewModel.IsInactivePharmacyLinkWarningVisible ? AppointmentDialogViewModel.AppointmentCommunications
                    .Where(ac => ac.IsSaveable && !ac.IsBindedToPatientEmail)
                    .Select(ac => ConvertAppointmentCommunication(ac)).ToList() : new List<AppointmentCommunicationDataContract>(),

                // Informations from AppointmentSummaryDataContract
                CreationUserUniqueId = appointmentSummary.CreationUserUniqueId,
                CreationDate = appointmentSummary.CreationDate,
                AppointmentType = AppointmentDialogViewModel.AppointmentSubtype != null && AppointmentDialogViewModel.AppointmentSubtype.UniqueId != Guid.Empty ? AppointmentDialogViewModel.AppointmentSubtype : AppointmentDialogViewModel.AppointmentType,
                CommunicationMethod = AppointmentDialogViewModel.AppointmentCommunicationMethod,
                IsTimeSlot = appointmentSummary.IsTimeSlot,
                IsOnline = appointmentSummary.IsOnline,
                AllowedAppointmentTypeCommunicationMethods = appointmentSummary.AllowedAppointmentTypes?.Select(i => i.ToAppointmentTypeCommunicationMethod(GetAppointmentTypes())).ToList()
            };

            // Not a summary data ==> Create informations from AppointmentValue
            appointment.PublicReferenceNumber = appointmentSummary.PublicReferenceNumber;
            appointment.OnlinePatientNote = appointmentSummary.AppointmentValue?.OnlinePatientNote;
            appointment.ReservationDate = appointmentSummary.AppointmentValue?.ReservationDate;
            appointment.PatientName = appointmentSummary.PatientName;
            appointment.GuestMeetingUrl = appointmentSummary.GuestMeetingUrl;
            appointment.GuestMeetingTestUrl = appointmentSummary.GuestMeetingTestUrl;
            appointment.OrganizerMeetingUrl = appointmentSummary.OrganizerMeetingUrl;
            appointment.OrganizerMeetingTestUrl = appointmentSummary.OrganizerMeetingTestUrl;
            appointment.ContactPhoneNumber = appointmentSummary.AppointmentValue?.ContactPhoneNumber;
            appointment.PatientLinkGuid = appointmentSummary.PatientLinkGuid;
            appointment.RemoteUserAccountGuid = appointmentSummary.AppointmentValue?.RemoteUserAccountGuid;

            return appointment;
        }

        private string RecurrenceRuleToString(IRecurrenceRule recurrenceRule)
        {
            // Returns null when there is no rule or no pattern.
            return recurrenceRule?.Pattern == null ? null : RecurrencePatternHelper.RecurrencePatternToString(recurrenceRule.Pattern);
        }

        /// <summary>
        /// The reminder enum's numeric value is used as minutes before the start. For example, a
        /// value of 15 with a 10:00 local start gives 09:45 local, which is then converted to UTC.
        /// None or a null reminder gives null.
        /// </summary>
        private DateTime? ReminderToDateTime(AppointmentSummaryViewModel appointmentSummary, Reminder reminder)
        {
            if (reminder == null || reminder.AppointmentReminders == AppointmentReminders.None)
                return null;

            var reminderValue = new TimeSpan(0, (int)reminder.AppointmentReminders, 0);

            return (appointmentSummary.Start - reminderValue).ToUniversalTime();
        }

        private AppointmentCommunicationDataContract ConvertAppointmentCommunication(AppointmentCommunicationViewModel appointmentCommunicationViewModel)
        {
            return new AppointmentCommunicationDataContract()
            {
                UniqueId = appointmentCommunicationViewModel.UniqueId,
                Category = appointmentCommunicationViewModel.Category,
                TypeValue = appointmentCommunicationViewModel.TypeValue
            };
        }

        private List<OccurrenceExceptionDataContract> CreateOccurrenceExceptions(AppointmentSummaryViewModel appointmentSummary)
        {
            // Returns null, not an empty list, when the rule or its exceptions are missing. Each
            // exception date is converted to UTC.
            if (appointmentSummary.RecurrenceRule?.Exceptions == null)
                return null;

            var occurrenceExceptions = new List<OccurrenceExceptionDataContract>();

            foreach (var exceptionOccurrence in appointmentSummary.RecurrenceRule.Exceptions)
            {
                var occurrenceException = new OccurrenceExceptionDataContract
                {
                    ExceptionDate = exceptionOccurrence.ExceptionDate.ToUniversalTime()
                };

                if (exceptionOccurrence.Appointment is AppointmentSummaryViewModel appointmentException)
                {
                    AppointmentDataContract appointment = CreateAppointmentFromDialog(appointmentException);
                    occurrenceException.AppointmentExceptionDataContracts = new List<AppointmentDataContract>() { appointment };
                }

                occurrenceExceptions.Add(occurrenceException);
            }

            return occurrenceExceptions;
        }

        private IExceptionOccurrence GetNewOccurrenceException(AppointmentSummaryViewModel appointmentSummary)
        {
            if (appointmentSummary.RecurrenceRule?.Exceptions == null)
                return null;

            // An exception that is not an OverriddenExceptionOccurrence is treated as newly added
            // by the view; the first such exception is used.
            return appointmentSummary.RecurrenceRule.Exceptions.FirstOrDefault(eo => !(eo is OverriddenExceptionOccurrence));
        }

        private IExceptionOccurrence GetEditedOccurrenceException(AppointmentSummaryViewModel appointmentSummary)
        {
            if (appointmentSummary.RecurrenceRule?.Exceptions == null)
                return null;

            // SelectedOccurrence must be set: the exception whose date equals that occurrence's
            // OriginalStart is the one being edited.
            return appointmentSummary.RecurrenceRule.Exceptions.FirstOrDefault(eo => eo.ExceptionDate == SelectedOccurrence.OriginalStart);
        }

        private void AddOccurrenceException(IExceptionOccurrence occurrenceException, AppointmentSummaryViewModel appointmentSummary)
        {
            var occurrenceAppointment = occurrenceException.Appointment as AppointmentSummaryViewModel;

            List<AppointmentDataContract> appointments = null;
            if (occurrenceAppointment != null)
            {
                var appointment = CreateAppointmentFromDialog(occurrenceAppointment);
                // The replacement appointment gets a new id instead of keeping the id built from
                // the summary. An exception with no appointment is sent with a null list.
                appointment.UniqueId = Guid.NewGuid();
                appointments = new List<AppointmentDataContract> { appointment };
            }

            var occurrenceExceptionDataContract = new OccurrenceExceptionDataContract
            {
                ParentAppointmentUniqueId = new Guid(appointmentSummary.UniqueId),
                ExceptionDate = occurrenceException.ExceptionDate.ToUniversalTime(),
                AppointmentExceptionDataContracts = appointments
            };

            _appointmentController.AddOccurrenceException(occurrenceExceptionDataContract);
        }

        private void EditOccurrenceException(IExceptionOccurrence occurrenceException, AppointmentSummaryViewModel appointmentSummary)
        {
            var appointments = new List<AppointmentDataContract>();
            if (occurrenceException.Appointment != null)
                appointments.Add(CreateAppointmentFromDialog(occurrenceException.Appointment as AppointmentSummaryViewModel));

            var occurrenceExceptionDataContract = new OccurrenceExceptionDataContract
            {
                UniqueId = (occurrenceException as OverriddenExceptionOccurrence).OccurrenceExceptionUniqueId,
                ParentAppointmentUniqueId = new Guid(appointmentSummary.UniqueId),
                ExceptionDate = occurrenceException.ExceptionDate.ToUniversalTime(),
                AppointmentExceptionDataContracts = appointments
            };

            _appointmentController.EditOccurrenceException(occurrenceExceptionDataContract);
        }

        private void OpenAppointmentDialogWithValues(ShowAppointmentWindowParamDataContract showAppointmentWindowParam)
        {
            AppointmentDialogViewModel.Reset();

            // Set after the reset so the AppointmentCreatingEvent raised by the coming dialog
            // keeps these preset values.
            _keepValues = true;

            if (showAppointmentWindowParam.FullAppointmentType == null)
            {
                // When no full type is given, the active non-subtype with the requested
                // AppointmentType is used. A missing AppointmentType becomes the enum default.
                var appointmentType = showAppointmentWindowParam.AppointmentType.GetValueOrDefault();

                showAppointmentWindowParam.FullAppointmentType = _appointmentTypes.FirstOrDefault(i => i.AppointmentType == appointmentType && i.Active && !i.IsSubType);

                if(showAppointmentWindowParam.FullAppointmentType == null)
                {
                    // We make sure to set the appointment as "Appointment" in the worst case scenario.
                    // Otherwise the default duration will be 0.
                    showAppointmentWindowParam.FullAppointmentType = _appointmentTypes.FirstOrDefault(i => i.AppointmentType == AppointmentType.Other && !i.IsSubType);
                }
            }

            // A vaccination booster date, when present, replaces this start time.
            var startDate = DateTime.Now.RoundUp(TimeSpan.FromMinutes(15));

            if (showAppointmentWindowParam != null && showAppointmentWindowParam.VaccinationBooster != null && showAppointmentWindowParam.VaccinationBooster.BoosterDate.HasValue)
                startDate = showAppointmentWindowParam.VaccinationBooster.BoosterDate.Value;

            // The end is the start plus the type's default duration, or 30 minutes when none is
            // set. For example, a 10:00 start with no default ends at 10:30.
            SelectedSlot = new Slot()
            {
                Start = startDate,
                End = startDate.AddMinutes(showAppointmentWindowParam.FullAppointmentType.DefaultDuration.GetValueOrDefault(30))
            };

            DisplayDate = startDate.Date;

            AppointmentDialogViewModel.SetValuesForCreation(showAppointmentWindowParam);
            
            // Queued on the UI thread. If the view already shows the start date, the dialog opens
            // now. Otherwise the slot is stored and the view moves to that date, and
            // HandleLoadDataCallback opens the dialog after the resulting load.
            Dispatcher.LaunchInUiThread(() =>
            {
                if (ScheduleView.CurrentDate.Date == startDate.Date)
                    CreateAppointment();
                else
                {
                    _createAppointmentSlotOnLoadDataCallback = new DateSpan(SelectedSlot);
                    ScheduleView.CurrentDate = startDate.Date;
                }
            }, DispatcherPriority.Normal);
        }

        /// <summary>
        /// Items that are not AppointmentSummaryViewModel always pass. An unassigned appointment
        /// depends only on IncludesUnassignedAppointments. An assigned appointment returns false at
        /// once when IsFilteredByInCharge is off, skipping the type and status checks.
        /// </summary>
        private bool FilterAppointment(Appointment appointment)
        {
            if (!(appointment is AppointmentSummaryViewModel appointmentSummaryViewModel))
                return true;

            bool match = true;
            if (appointmentSummaryViewModel.ApplicationUserUniqueId.IsNullOrEmpty())
                match &= IncludesUnassignedAppointments;
            else
            {
                if (IsFilteredByInCharge)
                {
                    if (IsAssignedToMeFilterChecked)
                        match &= appointmentSummaryViewModel.ApplicationUserUniqueId == ViewModelFactory.ApplicationContext.ActiveUser.UserUid;
                    else if (IsSpecificUserFilterChecked)
                        match &= SelectedAssignedUserFilter == null || SelectedAssignedUserFilter.AssignedUserUniqueId == appointmentSummaryViewModel.ApplicationUserUniqueId.Value;
                    else if(IsSpecificRoleFilterChecked)
                    {
                        // Matches when the assigned user's role is among the checked roles. A user
                        // with no role is compared as Guid.Empty.
                        IEnumerable<Guid> roleUniqueIds = RoleFilters.Where(r => r.IsChecked).Select(r => r.RoleUniqueId);

                        var users = ViewModelFactory.ApplicationContext.GetAllCurrentTenantUsers();
                        var matchingRoleUsers = users.Where(u => roleUniqueIds.Contains(u.RoleUniqueId.GetValueOrDefault()));
                        match &= matchingRoleUsers.Any(u => u.UniqueId == appointmentSummaryViewModel.ApplicationUserUniqueId.Value);
                    }
                }
                else
                {
                    return false;
                }
            }

            // The type, subtype and communication method check applies only when all three
            // selections are non-null, and it is delegated to the appointment view model.
            if (SelectedAppointmentTypeFilter != null && SelectedAppointmentSubtypeFilter != null &&
                SelectedAppointmentCommunicationMethodFilter != null)
                match &= appointmentSummaryViewModel.IsAppointmentTypeCommunicationMethodFiltered(
                    SelectedAppointmentTypeFilter.AppointmentType,
                    SelectedAppointmentSubtypeFilter.AppointmentType,
                    SelectedAppointmentCommunicationMethodFilter.AppointmentCommunicationMethod,
                    GetAppointmentTypes());

            // Also passes when the selected status is 99, although the setter normally stores null
            // for that entry.
            if (SelectedAppointmentStatusFilter != null)
                match &= SelectedAppointmentStatusFilter.AppointmentStatus == (AppointmentStatus)99 || appointmentSummaryViewModel.Status == SelectedAppointmentStatusFilter.AppointmentStatus;

            return match;
        }

        private bool FilterOccurrence(IOccurrence occurrence)
        {
            // Anything that is not an Occurrence is rejected here, unlike FilterAppointment, which
            // passes items that are not summaries.
            return occurrence is Occurrence occ && FilterAppointment(occ.Appointment as Appointment);
        }

        private void ApplyFilter()
        {
            // Skipped while loading. HandleLoadDataCallback calls it again once all loads have
            // finished.
            if (IsLoadingData) return;

            // Hack to refresh filteredAppointments (in order to apply the filter)
            var obs = _appointments;
            // Views bound to Appointments receive two notifications: the first sees null, the
            // second sees the same collection again.
            _appointments = null;
            RaisePropertyChanged(() => Appointments);
            _appointments = obs;

            RaisePropertyChanged(() => Appointments);
        }

        /// <summary>
        /// A name is returned only for the assigned-to-me filter or a selected specific user. In
        /// every other case the result is null, and Print then omits the "of" text.
        /// </summary>
        private string GetInChargeFilterName()
        {
            if (IsAssignedToMeFilterChecked)
                return ViewModelFactory.ApplicationContext.ActiveUser.FullName;
            else if (IsSpecificUserFilterChecked && SelectedAssignedUserFilter != null)
                return SelectedAssignedUserFilter.ApplicationUser.FullName;

            return null;
        }

        private void DeleteSelectedAppointments()
        {
            if (SelectedAppointments == null || !SelectedAppointments.Any()) return;
            // Each selected appointment is deleted by id and the controller's return value is not
            // checked. Series mode is reset inside the loop.
            foreach (var appointment in SelectedAppointments)
            {
                _appointmentController.DeleteAppointment(Guid.Parse(appointment.UniqueId));
                IsSeriesModeSelected = true;
                SelectedOccurrence = null;
            }
        }


        #endregion
    }
}
