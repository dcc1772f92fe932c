/*
 * Backs the pharmacy agenda's appointment dialog. It wraps a Telerik appointment dialog view model
 * and adds the pharmacy's own fields on top: type, subtype, communication method, assignee, linked
 * patient, prescription, professional service, care plan note, vaccination, prescriber and
 * notification recipients. BindViewModelData calls Reset itself and then loads a stored
 * appointment. SetValuesForCreation presets the links and type for a new appointment, while
 * SetValuesForModification and ReturnToOriginalContext record and later restore the screen the
 * user came from. The type, subtype, method and patient setters cascade: they rebuild cached
 * lists, reapply the type's defaults and re-announce the many derived flags. Four search view
 * models report choices back through events, and IsSaveAppointmentEnabled combines every check to
 * gate SaveAppointmentCommand.
 */
using Infrastructure.Common.Converter;
using Infrastructure.Common.Extension;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Unity;
using Unity.Resolution;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract.Agenda;
using Pharmacy.DataContract.Agenda.Enum;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Converter;
using Pharmacy.DataContract.Notification.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.DataContract.Search;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Agenda.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Agenda.Model;
using Pharmacy.Presentation.Module.Agenda.Resources;
using Pharmacy.Presentation.Module.Agenda.ViewModels.Interfaces;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.Workflow;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Category = Telerik.Windows.Controls.Category;
using Status = Pharmacy.Presentation.ViewModel.Status;

namespace Pharmacy.Presentation.Module.Agenda.ViewModels
{
    /// <summary>
    /// Each public setter stores a value and also raises the notifications and command re-queries
    /// its dependents need. A property whose getter reads a new field must be added to the matching
    /// setter's notification list, or to RaisePropertiesChanged, or its binding will go stale.
    /// </summary>
    public class AppointmentDialogViewModel : ContainerViewModel
    {
        private readonly IWorkflowClientController _workflowClientController;
        private readonly IAppointmentPatientController _appointmentPatientController;
        private readonly ICdmConfigurationController _cdmConfigurationController;

        /// <summary>
        /// Supplies the full list of appointment types through GetAppointmentTypes.
        /// AppointmentTypes, AppointmentSubtypes, ValidateAndSetAppointmentType, the AllowedTypes
        /// text and the unscheduled-slot lookup all filter this one list rather than querying a
        /// service.
        /// </summary>
        private readonly IAgendaViewModel _agendaViewModel;
        /// <summary>
        /// Assigned from outside through TelerikAppointmentDialog. It supplies ActualStart,
        /// ActualEnd and IsNotRecurrent, and it may still be null when the flags and
        /// UpdateAgendaConfigurations read it, so those readers check for null first.
        /// </summary>
        private Telerik.Windows.Controls.AppointmentDialogViewModel _telerikAppointmentDialog;
        private ObservableCollection<Status> _statuses;
        private ObservableCollection<Reminder> _reminders;
        private ObservableCollection<ApplicationUserDataContract> _applicationUsers;
        private ObservableCollection<AppointmentTypeDataContract> _appointmentTypes;
        private ObservableCollection<AppointmentTypeDataContract> _appointmentSubtypes;
        private ObservableCollection<EnumViewModel<AppointmentCommunicationMethod>> _appointmentCommunicationMethods;
        private ObservableCollection<CarePlanNoteDataContract> _carePlanNotes;
        private ObservableCollection<VaccinationDataContract> _vaccinations;
        private ObservableCollection<AppointmentCommunicationViewModel> _appointmentCommunications;
        private string _subject;
        private string _body;
        private Category _selectedCategory;
        private Status _selectedStatus;
        private Reminder _selectedReminder;
        private ApplicationUserDataContract _selectedApplicationUser;
        private bool _isSelectedApplicationUserWarningVisible;
        private bool _isSelectedApplicationUserInformationVisible;
        private AppointmentTypeDataContract _appointmentType;
        private AppointmentTypeDataContract _appointmentSubtype;
        private AppointmentCommunicationMethod _appointmentCommunicationMethod;
        private string _allowedTypes;
        private bool _isOnlineAppointment;
        private string _onlineAppointmentInfo;
        private bool _isOnlineGuestAppointment;
        private string _onlinePatientNote;
        private string _contactPhoneNumber;
        private PatientSearchResultDataContract _selectedPatient;
        private RxNumberSearchResultDataContract _selectedPrescription;
        private ProfessionalServiceSearchResultDataContract _selectedProfessionalService;
        private CarePlanNoteDataContract _selectedCarePlanNote;
        private VaccinationDataContract _selectedVaccination;
        private HealthProfessionalDataContract _selectedHealthProfessional;
        private bool _isStartDateTimeEmpty;
        private bool _isEndDateTimeEmpty;
        private bool _isNavigateToPatientConfirmationOpen;
        private bool _isLinkToPatientFileConfirmationOpen;
        private bool _isNavigateToPrescriptionConfirmationOpen;
        private bool _isNavigateToProfessionalServiceConfirmationOpen;
        private bool _isNavigateToCarePlanConfirmationOpen;
        private bool _isNavigateToVaccinationConfirmationOpen;
        private bool _isNavigating;
        private bool _isEditing;
        private bool _isTimeSlot;
        private bool _isUnscheduledAppointment;
        /// <summary>
        /// Both lists are filled by ReadApplicationUsers and start with an unassigned entry whose
        /// UniqueId is Guid.Empty. The active list leaves out deactivated users and feeds the combo
        /// box. The full list lets ConvertApplicationUser resolve a stored assignee who has since
        /// been deactivated.
        /// </summary>
        private List<ApplicationUserDataContract> _activeApplicationUsers;
        private List<ApplicationUserDataContract> _allApplicationUsers;
        /// <summary>
        /// The start date and the two meeting URLs are copied from a loaded appointment without
        /// going through setters. Only the virtual visit warnings and link flags read them, and
        /// Reset sets them back to null.
        /// </summary>
        private DateTime? _startDate;
        private string _organizerMeetingUrl;
        private string _guestMeetingUrl;
        /// <summary>
        /// When this has a value, LinkToPatientFile sends it to the link popup in place of
        /// AppointmentUniqueId. It is loaded by BindViewModelData and cleared by Reset.
        /// </summary>
        public Guid? _patientLinkGuid;
        /// <summary>
        /// Records where the dialog was opened from. SetValuesForCreation or
        /// SetValuesForModification sets it, ReturnToOriginalContext consumes and clears it, and
        /// CloseDialogs also clears it, so a later return finds nothing to do.
        /// </summary>
        private ShowAppointmentWindowParamDataContract _originalContext;

        /// <summary>
        /// True only while BindViewModelData runs. UpdateAgendaConfigurations returns early on it,
        /// so assigning the stored type does not overwrite the stored end time, category and
        /// reminder with that type's defaults.
        /// </summary>
        private bool _isBindingViewModelData;

        /// <summary>
        /// Every injected search view model gets the same three handlers. A chosen result sets the
        /// matching selection, a change to the typed text clears it, and a change in search errors
        /// re-queries SaveAppointmentCommand, because IsSaveAppointmentEnabled reads each box's
        /// HasErrors.
        /// </summary>
        public AppointmentDialogViewModel(
            IWorkflowClientController workflowClientController,
            IAppointmentPatientController appointmentPatientController,
            ICdmConfigurationController cdmConfigurationController,
            IPatientSearchAutoCompleteBoxViewModel patientSearchAutoCompleteBoxViewModel,
            IRxNumberSearchAutoCompleteViewModel rxNumberSearchAutoCompleteViewModel,
            IProfessionalServiceSearchAutoCompleteViewModel professionalServiceSearchAutoCompleteViewModel,
            IPrescriberSearchViewModel prescriberSearchViewModel,
            IAgendaViewModel agendaViewModel) : base(typeof(AppointmentDialogViewModel).Name)
        {
            _workflowClientController = workflowClientController;
            _appointmentPatientController = appointmentPatientController;
            _cdmConfigurationController = cdmConfigurationController;
            _agendaViewModel = agendaViewModel;

            // Built once per instance. ConvertCategory and UpdateAgendaConfigurations look up
            // entries in it by CategoryName, so the categories this class assigns are elements of
            // this collection or null, which lets the combo box match them by reference.
            Categories = ColorCategoryHelper.CategoryCollection();

            PatientSearchAutoCompleteBoxViewModel = patientSearchAutoCompleteBoxViewModel;
            PatientSearchAutoCompleteBoxViewModel.SearchResultChosenEvent += OnPatientSearchResultChosen;
            PatientSearchAutoCompleteBoxViewModel.SearchStringChangingEvent += OnPatientSearchStringChanging;
            PatientSearchAutoCompleteBoxViewModel.SearchResultErrorsChangedEvent += OnAutoSearchErrorsChanged;

            RxNumberSearchAutoCompleteViewModel = rxNumberSearchAutoCompleteViewModel;
            RxNumberSearchAutoCompleteViewModel.SearchResultChosenEvent += OnRxNumberSearchResultChosen;
            RxNumberSearchAutoCompleteViewModel.SearchStringChangingEvent += OnRxNumberSearchStringChanging;
            RxNumberSearchAutoCompleteViewModel.SearchResultErrorsChangedEvent += OnAutoSearchErrorsChanged;

            ProfessionalServiceSearchAutoCompleteViewModel = professionalServiceSearchAutoCompleteViewModel;
            ProfessionalServiceSearchAutoCompleteViewModel.SearchResultChosenEvent += OnProfessionalServiceSearchResultChosen;
            ProfessionalServiceSearchAutoCompleteViewModel.SearchStringChangingEvent += OnProfessionalServiceSearchStringChanging;
            ProfessionalServiceSearchAutoCompleteViewModel.SearchResultErrorsChangedEvent += OnAutoSearchErrorsChanged;

            PrescriberSearchViewModel = prescriberSearchViewModel;
            PrescriberSearchViewModel.SearchResultChosenEvent += OnPrescriberSearchResultChosen;
            PrescriberSearchViewModel.SearchStringChangingEvent += OnPrescriberSearchStringChanging;
            PrescriberSearchViewModel.SearchResultErrorsChangedEvent += OnAutoSearchErrorsChanged;

            // Commands must exist before any setter runs, because setters such as SelectedPatient
            // and IsNavigating call RaiseCanExecuteChanged on them.
            InitializeCommands();

            // IsModalOpen has no backing field, so it is re-announced each time the modal overlay
            // helper reports a popup change.
            ModalOverlayHelper.ModalPopupChanged += (s, e) => RaisePropertyChanged(() => IsModalOpen);
        }

        /// <summary>
        /// Only the save command is re-queried here; the IsSaveAppointmentEnabled property itself
        /// is re-announced by other setters.
        /// </summary>
        private void OnAutoSearchErrorsChanged(object sender, SearchResultErrorsChangedEventArgs e)
        {
            SaveAppointmentCommand.RaiseCanExecuteChanged();
        }

        public Telerik.Windows.Controls.AppointmentDialogViewModel TelerikAppointmentDialog
        {
            get => _telerikAppointmentDialog;
            set
            {
                _telerikAppointmentDialog = value;
                // Subscribes only when the new value is non-null, so recurrence edits refresh the
                // periodic virtual visit and vaccination warnings; assigning null just clears the
                // field.
                if (TelerikAppointmentDialog != null)
                    TelerikAppointmentDialog.RecurrenceRuleEdited += OnTelerikAppointmentDialogRecurrenceRuleEdited;
            }
        }

        public ObservableCollection<Category> Categories { get; private set; }

        public ObservableCollection<Status> Statuses
        {
            get
            {
                if (_statuses == null)
                {
                    // Built on first read and cached. OnLanguageChange sets the field to null, so
                    // the next read rebuilds the statuses with texts in the new language.
                    _statuses = AppointmentStatusHelper.CollectionStatus(false);
                }

                return _statuses;
            }
        }

        public ObservableCollection<Reminder> Reminders
        {
            get
            {
                if (_reminders == null)
                {
                    // Cached the same way as the statuses and dropped by OnLanguageChange. Reset
                    // picks the fifteen-minute entry from it, and the type's default reminder is
                    // also looked up here.
                    _reminders = AppointmentReminderHelper.CollectionReminder(false, false);
                }

                return _reminders;
            }
        }

        public ObservableCollection<ApplicationUserDataContract> ApplicationUsers
        {
            get
            {
                if (_applicationUsers == null)
                {
                    // This lazy path only runs while _applicationUsers is null, that is before
                    // Reset or BindViewModelData has replaced the field, or after OnLanguageChange
                    // has cleared it.
                    ReadApplicationUsers();
                    _applicationUsers = new ObservableCollection<ApplicationUserDataContract>(_activeApplicationUsers);
                }

                return _applicationUsers;
            }
        }

        public ObservableCollection<AppointmentTypeDataContract> AppointmentTypes
        {
            get
            {
                if (_appointmentTypes == null)
                {
                    // Only top-level types are listed. A type must be active, must not be a
                    // subtype, and must offer at least one method allowed by the
                    // ContactMethodsAllowedForAppointments setting. For example, an active type
                    // whose only method is disallowed there is hidden. The list is sorted by
                    // current name, cleared by Reset, and ValidateAndSetAppointmentType may append
                    // a stored type that fails these filters.
                    var allowedAppointmentCommunicationMethods = ViewModelFactory.ApplicationContext.GetConfiguration<AllowedAppointmentCommunicationMethods>(ConfigurationProperty.ContactMethodsAllowedForAppointments);
                    _appointmentTypes = new ObservableCollection<AppointmentTypeDataContract>(_agendaViewModel.GetAppointmentTypes()
                        .Where(at => at.Active && at.GetAppointmentCommunicationMethods(allowedAppointmentCommunicationMethods).Any() && !at.IsSubType)
                        .OrderBy(at => at.Name.Current));
                }

                return _appointmentTypes;
            }
        }

        public ObservableCollection<AppointmentTypeDataContract> AppointmentSubtypes
        {
            get
            {
                if (_appointmentSubtypes == null)
                {
                    // The Guid.Empty entry is the empty choice. Reset and BindViewModelData fall
                    // back to it, and IsAppointmentSubtypeEnabled ignores it. With no type
                    // selected, the list holds only this entry.
                    var list = new List<AppointmentTypeDataContract>
                    {
                        new AppointmentTypeDataContract { UniqueId = Guid.Empty }
                    };

                    if (AppointmentType != null)
                    {
                        // Subtypes are matched to their parent through the shared AppointmentType
                        // enum value, not through a parent id, and only active ones are kept.
                        list.AddRange(_agendaViewModel.GetAppointmentTypes()
                                .Where(at => at.Active && at.IsSubType && at.AppointmentType == AppointmentType.AppointmentType)
                                .OrderBy(at => at.Name.Current));
                    }

                    _appointmentSubtypes = new ObservableCollection<AppointmentTypeDataContract>(list);
                }

                return _appointmentSubtypes;
            }
        }

        public ObservableCollection<EnumViewModel<AppointmentCommunicationMethod>> AppointmentCommunicationMethods
        {
            get
            {
                if (_appointmentCommunicationMethods == null)
                {
                    // Methods come from the subtype when one with a value is selected, otherwise
                    // from the type. With neither, the field stays null, the getter returns null
                    // and the next read tries again.
                    List<AppointmentCommunicationMethod> values = null;
                    if (AppointmentSubtype != null && AppointmentSubtype.HasValue)
                        values = AppointmentSubtype.GetAppointmentCommunicationMethods(ViewModelFactory.ApplicationContext.GetConfiguration<AllowedAppointmentCommunicationMethods>(ConfigurationProperty.ContactMethodsAllowedForAppointments));
                    else if (AppointmentType != null)
                        values = AppointmentType.GetAppointmentCommunicationMethods(ViewModelFactory.ApplicationContext.GetConfiguration<AllowedAppointmentCommunicationMethods>(ConfigurationProperty.ContactMethodsAllowedForAppointments));

                    // The enum items are filtered to the returned methods. VirtualVisit is then
                    // dropped unless both the virtual visit service and the third-party network
                    // configuration are present, and the result is sorted by display text. For
                    // example, a type allowing Phone and VirtualVisit shows only Phone when the
                    // service is off.
                    if (values != null)
                        _appointmentCommunicationMethods = new ObservableCollection<EnumViewModel<AppointmentCommunicationMethod>>(EnumViewModel<AppointmentCommunicationMethod>.GetItems()
                            .Where(acm => values.Contains(acm.Value))
                            // Do not show PharmacyLink appointment type if not configured OR if not active
                            .Where(acm => (IsVirtualVisitActive && HasPharmacyLinkPatientNetworkThirdPartyConfiguration) || acm.Value != AppointmentCommunicationMethod.VirtualVisit)
                            .OrderBy(acm => acm.Text));
                }

                return _appointmentCommunicationMethods;
            }
        }

        /// <summary>
        /// Replaced as a whole by the SelectedPatient setter. Both ConvertCarePlanNote overloads
        /// may append a note that is missing from it, so the combo box can still show the stored
        /// selection.
        /// </summary>
        public ObservableCollection<CarePlanNoteDataContract> CarePlanNotes
        {
            get { return _carePlanNotes; }
            set
            {
                _carePlanNotes = value;
                RaisePropertyChanged(() => CarePlanNotes);
            }
        }

        public ObservableCollection<VaccinationDataContract> Vaccinations
        {
            get { return _vaccinations; }
            set
            {
                _vaccinations = value;
                RaisePropertyChanged(() => Vaccinations);
            }
        }

        /// <summary>
        /// One row per notification recipient. When the list is built for a patient who can
        /// customize notifications, it ends with a blank insert line. Every row's PropertyChanged
        /// is wired to the handler that prunes blank rows and re-adds that trailing line. When the
        /// patient gives no rows, the list is set empty rather than null.
        /// </summary>
        public ObservableCollection<AppointmentCommunicationViewModel> AppointmentCommunications
        {
            get { return _appointmentCommunications; }
            set
            {
                _appointmentCommunications = value;
                RaisePropertyChanged(() => AppointmentCommunications);
            }
        }

        /// <summary>
        /// The patient can be changed only when no prescription or professional service is linked,
        /// since those two searches are scoped to the patient. The appointment must also be new or
        /// unscheduled, or its type must be Other.
        /// </summary>
        public bool IsPatientSearchEnabled => SelectedPrescription == null && SelectedProfessionalService == null && (IsUnscheduledAppointmentOrCreation || AppointmentType.IsOther());
        public IPatientSearchAutoCompleteBoxViewModel PatientSearchAutoCompleteBoxViewModel { get; private set; }
        /// <summary>
        /// Prescription and professional service searches need a linked, active patient. An
        /// unlinked patient carries UniqueId Guid.Empty.
        /// </summary>
        public bool IsRxNumberSearchEnabled => SelectedPatient != null && SelectedPatient.UniqueId != Guid.Empty && SelectedPatient.Status == TypeState.Active;
        public IRxNumberSearchAutoCompleteViewModel RxNumberSearchAutoCompleteViewModel { get; private set; }
        public bool IsProfessionalServiceSearchEnabled => SelectedPatient != null && SelectedPatient.UniqueId != Guid.Empty && SelectedPatient.Status == TypeState.Active;
        public IProfessionalServiceSearchAutoCompleteViewModel ProfessionalServiceSearchAutoCompleteViewModel { get; private set; }
        /// <summary>
        /// The care plan note and vaccination pickers need only a linked patient; a deceased or
        /// inactive one still enables them.
        /// </summary>
        public bool IsCarePlanNoteComboBoxEnabled => SelectedPatient != null && SelectedPatient.UniqueId != Guid.Empty;
        public bool IsVaccinationComboBoxEnabled => SelectedPatient != null && SelectedPatient.UniqueId != Guid.Empty;
        public IPrescriberSearchViewModel PrescriberSearchViewModel { get; private set; }

        /// <summary>
        /// These text and selection setters notify only on an actual change. Several flag setters
        /// further down notify on every assignment, even one that does not change the value.
        /// </summary>
        public string Subject
        {
            get => _subject;
            set
            {
                if (_subject != value)
                {
                    _subject = value;
                    RaisePropertyChanged(() => Subject);
                }
            }
        }

        public string Body
        {
            get => _body;
            set
            {
                if (_body != value)
                {
                    _body = value;
                    RaisePropertyChanged(() => Body);
                }
            }
        }

        public Category SelectedCategory
        {
            get => _selectedCategory;
            set
            {
                if (_selectedCategory != value)
                {
                    _selectedCategory = value;
                    RaisePropertyChanged(() => SelectedCategory);
                }
            }
        }

        public Status SelectedStatus
        {
            get => _selectedStatus;
            set
            {
                if (_selectedStatus != value)
                {
                    _selectedStatus = value;
                    RaisePropertyChanged(() => SelectedStatus);
                }
            }
        }

        public Reminder SelectedReminder
        {
            get => _selectedReminder;
            set
            {
                if (_selectedReminder != value)
                {
                    _selectedReminder = value;
                    RaisePropertyChanged(() => SelectedReminder);
                }
            }
        }

        public ApplicationUserDataContract SelectedApplicationUser
        {
            get => _selectedApplicationUser;
            set
            {
                if (_selectedApplicationUser != value)
                {
                    _selectedApplicationUser = value;
                    // The reminder indicators depend on the new user's email and mobile number, so
                    // they are recomputed before the selection is announced.
                    UpdateInChargeAppointmentReminderMethodIndicators();
                    RaisePropertyChanged(() => SelectedApplicationUser);
                }
            }
        }

        public bool IsSelectedApplicationUserWarningVisible
        {
            get => _isSelectedApplicationUserWarningVisible;
            set
            {
                if (_isSelectedApplicationUserWarningVisible != value)
                {
                    _isSelectedApplicationUserWarningVisible = value;
                    RaisePropertyChanged(() => IsSelectedApplicationUserWarningVisible);
                }
            }
        }

        public bool IsSelectedApplicationUserInformationVisible
        {
            get => _isSelectedApplicationUserInformationVisible;
            set
            {
                if (_isSelectedApplicationUserInformationVisible != value)
                {
                    _isSelectedApplicationUserInformationVisible = value;
                    RaisePropertyChanged(() => IsSelectedApplicationUserInformationVisible);
                }
            }
        }

        /// <summary>
        /// Guid.Empty after Reset, parsed from the summary in BindViewModelData. LinkToPatientFile
        /// sends it to the link popup when no patient link guid is known.
        /// </summary>
        public Guid AppointmentUniqueId { get; set; }

        public AppointmentTypeDataContract AppointmentType
        {
            get => _appointmentType;
            set
            {
                // The order matters here. The subtype cache is dropped before anything else, so
                // the subtype list and the method lookup see the new type. The agenda defaults are
                // applied next; they are skipped while binding.
                // UpdateAppointmentCommunicationMethod then assigns the type's default method.
                // There is no equality check, so assigning the same type runs all of this again.
                // The selected subtype object is left as it was, and Reset and BindViewModelData
                // assign AppointmentSubtype right after the type.
                _appointmentType = value;
                _appointmentSubtypes = null;
                RaisePropertyChanged(() => AppointmentSubtypes);
                RaisePropertyChanged(() => IsAppointmentSubtypeEnabled);

                UpdateInChargeAppointmentReminderMethodIndicators();
                UpdateAgendaConfigurations();
                UpdateAppointmentCommunicationMethod();

                RaisePropertiesChanged();
            }
        }

        public AppointmentTypeDataContract AppointmentSubtype
        {
            get => _appointmentSubtype;
            set
            {
                // A new subtype rebuilds the method list and switches to the subtype's default
                // method when it has a value, otherwise to the type's default. Any method the user
                // chose before is replaced.
                _appointmentSubtype = value;
                RaisePropertyChanged(() => AppointmentSubtype);

                UpdateAppointmentCommunicationMethod();
            }
        }

        public string AppointmentTypeText => AppointmentType?.Name?.Current;

        public string AppointmentSubtypeText => AppointmentSubtype?.Name?.Current;

        /// <summary>
        /// True when the type has at least one real subtype besides the placeholder. For example, a
        /// type with two active subtypes gives three entries and true; a type with none gives only
        /// the placeholder and false.
        /// </summary>
        public bool IsAppointmentSubtypeEnabled => AppointmentSubtypes.Any(at => at.UniqueId != Guid.Empty);

        public AppointmentCommunicationMethod AppointmentCommunicationMethod
        {
            get => _appointmentCommunicationMethod;
            set
            {
                // Switching to or from VirtualVisit changes IsVirtualVisit, which the assignee
                // reminder check and several warnings read. The type's defaults are applied again
                // unless binding is under way, so the end time, category and reminder follow the
                // type each time the method is set.
                _appointmentCommunicationMethod = value;
                UpdateInChargeAppointmentReminderMethodIndicators();
                UpdateAgendaConfigurations();
                RaisePropertiesChanged();
            }
        }

        /// <summary>
        /// This flag and AppointmentCommunicationMethodTextVisible split on
        /// IsUnscheduledAppointmentOrCreation for the same type. New or unscheduled appointments
        /// get an editable picker; an edited scheduled appointment gets read-only text.
        /// </summary>
        public bool AppointmentCommunicationMethodVisible => IsUnscheduledAppointmentOrCreation && AppointmentType.IsAppointmentCommunicationMethodVisible(ViewModelFactory.ApplicationContext.GetConfiguration<AllowedAppointmentCommunicationMethods>(ConfigurationProperty.ContactMethodsAllowedForAppointments));

        public string AppointmentCommunicationMethodText => AppointmentCommunicationMethod.GetLocalizedText();

        public bool AppointmentCommunicationMethodTextVisible => !IsUnscheduledAppointmentOrCreation && AppointmentType.IsAppointmentCommunicationMethodVisible(ViewModelFactory.ApplicationContext.GetConfiguration<AllowedAppointmentCommunicationMethods>(ConfigurationProperty.ContactMethodsAllowedForAppointments));

        public string AllowedTypes
        {
            get => _allowedTypes;
            set
            {
                _allowedTypes = value;
                RaisePropertyChanged(() => AllowedTypes);
            }
        }

        /// <summary>
        /// IsOnlineAppointment, the info text, the guest flag and the online patient note are
        /// computed from the summary in BindViewModelData and set back by Reset.
        /// </summary>
        public bool IsOnlineAppointment
        {
            get => _isOnlineAppointment;
            set
            {
                _isOnlineAppointment = value;
                RaisePropertyChanged(() => IsOnlineAppointment);
            }
        }

        public string OnlineAppointmentInfo
        {
            get => _onlineAppointmentInfo;
            set
            {
                _onlineAppointmentInfo = value;
                RaisePropertyChanged(() => OnlineAppointmentInfo);
            }
        }

        public bool IsOnlineGuestAppointment
        {
            get => _isOnlineGuestAppointment;
            set
            {
                _isOnlineGuestAppointment = value;
                RaisePropertyChanged(() => IsOnlineGuestAppointment);
            }
        }

        public string OnlinePatientNote
        {
            get => _onlinePatientNote;
            set
            {
                _onlinePatientNote = value;
                RaisePropertyChanged(() => OnlinePatientNote);
            }
        }

        public string ContactPhoneNumber
        {
            get => _contactPhoneNumber;
            set
            {
                _contactPhoneNumber = value;
                RaisePropertyChanged(() => ContactPhoneNumber);
                // IsContactPhoneNumberVisible reads this text, so it is re-announced along with
                // it.
                RaisePropertyChanged(() => IsContactPhoneNumberVisible);
            }
        }

        /// <summary>
        /// Virtual visits and vaccinations cannot be saved without a patient. The save check only
        /// tests SelectedPatient for null, so an unlinked patient with UniqueId Guid.Empty
        /// satisfies it.
        /// </summary>
        public bool IsPatientMandatory => IsVirtualVisit || IsVaccination;

        public bool IsVaccination => AppointmentType.IsVaccination();

        public bool IsVirtualVisit => AppointmentCommunicationMethod == AppointmentCommunicationMethod.VirtualVisit;


        public bool IsVirtualVisitActive
        {
            // This and the next two flags query the application context on every read instead of
            // caching, so the next binding refresh sees any change in service activation.
            get => ViewModelFactory.ApplicationContext.IsVirtualVisitActive();
        }

        public bool IsSMSAndEmailNotificationsActive
        {
            get => ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.SMSAndEmailNotifications);
        }

        public bool HasPharmacyLinkPatientNetworkThirdPartyConfiguration
        {
            get => ViewModelFactory.ApplicationContext.HasPharmacyLinkPatientNetworkThirdPartyConfiguration();
        }

        public bool IsAppointmentCommunicationSectionVisible
        {
            // The notification section appears for any type other than Other once a patient is
            // selected, linked or not.
            get => !AppointmentType.IsOther() && SelectedPatient != null;
        }

        public bool IsInactivePharmacyLinkWarningVisible
        {
            // The warning shows when the third-party patient network is not configured, or when
            // neither virtual visits nor SMS and email notifications are active. For example,
            // configured with virtual visits off and notifications on gives false.
            get => IsAppointmentCommunicationSectionVisible && (!HasPharmacyLinkPatientNetworkThirdPartyConfiguration || (!IsVirtualVisitActive && !IsSMSAndEmailNotificationsActive));
        }

        public bool IsPatientPortalNotificationPreferencesInformationVisible
        {
            // This and AreAppointmentCommunicationsVisible split the remaining case. A patient who
            // cannot customize notifications, and is not an online guest, gets the portal
            // information text. A patient who can, or an online guest booking, gets the editable
            // recipient list.
            get => IsAppointmentCommunicationSectionVisible && !IsInactivePharmacyLinkWarningVisible && !SelectedFullPatientProfile.CanCustomizeNotifications() && !IsOnlineGuestAppointment;
        }

        public bool AreAppointmentCommunicationsVisible
        {
            get => IsAppointmentCommunicationSectionVisible && !IsInactivePharmacyLinkWarningVisible && (SelectedFullPatientProfile.CanCustomizeNotifications() || IsOnlineGuestAppointment);
        }

        public bool IsAllDayEventSupported
        {
            // All-day events are offered only for the Other type.
            get => AppointmentType.IsOther();
        }

        public PatientSearchResultDataContract SelectedPatient
        {
            get => _selectedPatient;
            set
            {
                // Assigning the same patient again reuses the existing full profile.
                // BindViewModelData depends on this: it sets SelectedFullPatientProfile from the
                // appointment first, so no controller call is made. A patient with a different id
                // makes the profile be reloaded.
                _selectedPatient = value;

                // An unlinked patient (UniqueId Guid.Empty) has no profile to load, so it ends
                // with a null profile.
                if (SelectedPatient == null || SelectedPatient.UniqueId == Guid.Empty)
                    SelectedFullPatientProfile = null;
                else if (SelectedFullPatientProfile == null || SelectedFullPatientProfile.UniqueId != SelectedPatient.UniqueId)
                    SelectedFullPatientProfile = _appointmentPatientController.GetPatientFullProfile(SelectedPatient.UniqueId);

                // Null rather than Guid.Empty is passed to both searches when there is no linked
                // patient.
                RxNumberSearchAutoCompleteViewModel.PatientUniqueId = SelectedPatient == null || SelectedPatient.UniqueId == Guid.Empty ? (Guid?)null : SelectedPatient.UniqueId;
                ProfessionalServiceSearchAutoCompleteViewModel.PatientUniqueId = SelectedPatient == null || SelectedPatient.UniqueId == Guid.Empty ? (Guid?)null : SelectedPatient.UniqueId;

                // The three lists are rebuilt from the new patient on every assignment, which
                // drops any earlier note, vaccination or recipient choice. They are rebuilt before
                // the notifications below, so the flags that read them see the new contents.
                CarePlanNotes = new ObservableCollection<CarePlanNoteDataContract>(ReadCarePlanNotes());
                Vaccinations = new ObservableCollection<VaccinationDataContract>(ReadVaccinations());
                AppointmentCommunications = ReadAppointmentCommunications();

                RaisePropertyChanged(() => SelectedPatient);
                RaisePropertyChanged(() => IsPatientSearchEnabled);
                RaisePropertyChanged(() => IsRxNumberSearchEnabled);
                RaisePropertyChanged(() => IsProfessionalServiceSearchEnabled);
                RaisePropertyChanged(() => IsCarePlanNoteComboBoxEnabled);
                RaisePropertyChanged(() => IsVaccinationComboBoxEnabled);
                RaisePropertyChanged(() => IsSaveAppointmentEnabled);
                RaisePropertyChanged(() => IsOneCommunicationRequiredWarningVisible);
                RaisePropertyChanged(() => IsAppointmentCommunicationSectionVisible);
                RaisePropertyChanged(() => IsInactivePharmacyLinkWarningVisible);
                RaisePropertyChanged(() => IsPatientPortalNotificationPreferencesInformationVisible);
                RaisePropertyChanged(() => AreAppointmentCommunicationsVisible);
                RaisePropertyChanged(() => IsDeceasedPatientWarningVisible);
                RaisePropertyChanged(() => IsUnlinkedPatient);

                // Keeps the search box text in step with the selection that was just made.
                RefreshPatientSearchString();

                ShowPatientNavigationConfirmationCommand.RaiseCanExecuteChanged();
                ShowLinkToPatientFileConfirmationCommand.RaiseCanExecuteChanged();
                SaveAppointmentCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Assigned by the SelectedPatient setter and, directly, by BindViewModelData just before
        /// SelectedPatient, so that the appointment's own profile is reused.
        /// </summary>
        public PatientDataContract SelectedFullPatientProfile { get; private set; }

        /// <summary>
        /// A patient named on the appointment but not linked to a file. Such a patient enables the
        /// link-to-file command instead of the navigation command.
        /// </summary>
        public bool IsUnlinkedPatient => SelectedPatient != null && SelectedPatient.UniqueId == Guid.Empty;

        public RxNumberSearchResultDataContract SelectedPrescription
        {
            get => _selectedPrescription;
            set
            {
                _selectedPrescription = value;
                RaisePropertyChanged(() => SelectedPrescription);
                // A linked prescription locks the patient, so patient search availability changes
                // along with it.
                RaisePropertyChanged(() => IsPatientSearchEnabled);
                RefreshRxNumberSearchString();
                ShowPrescriptionNavigationConfirmationCommand.RaiseCanExecuteChanged();
            }
        }

        public ProfessionalServiceSearchResultDataContract SelectedProfessionalService
        {
            get => _selectedProfessionalService;
            set
            {
                _selectedProfessionalService = value;
                RaisePropertyChanged(() => SelectedProfessionalService);
                // Same locking rule as for a prescription.
                RaisePropertyChanged(() => IsPatientSearchEnabled);
                RefreshProfessionalServiceSearchString();
                ShowProfessionalServiceNavigationConfirmationCommand.RaiseCanExecuteChanged();
            }
        }

        public CarePlanNoteDataContract SelectedCarePlanNote
        {
            get => _selectedCarePlanNote;
            set
            {
                if (_selectedCarePlanNote != value)
                {
                    _selectedCarePlanNote = value;
                    RaisePropertyChanged(() => SelectedCarePlanNote);
                    ShowCarePlanNavigationConfirmationCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public VaccinationDataContract SelectedVaccination
        {
            get => _selectedVaccination;
            set
            {
                if (_selectedVaccination != value)
                {
                    _selectedVaccination = value;
                    RaisePropertyChanged(() => SelectedVaccination);
                    ShowVaccinationNavigationConfirmationCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// The prescriber is used only for display here; it affects saving only through the
        /// prescriber search box's HasErrors.
        /// </summary>
        public HealthProfessionalDataContract SelectedHealthProfessional
        {
            get => _selectedHealthProfessional;
            set
            {
                _selectedHealthProfessional = value;
                RaisePropertyChanged(() => SelectedHealthProfessional);
                RefreshHealthProfessionalSearchString();
            }
        }

        public bool IsStartDateTimeEmpty
        {
            get => _isStartDateTimeEmpty;
            // Pushed in from outside this class. Each change re-announces the save gate and
            // re-queries the save command.
            set
            {
                _isStartDateTimeEmpty = value;
                RaisePropertyChanged(() => IsStartDateTimeEmpty);
                RaisePropertyChanged(() => IsSaveAppointmentEnabled);
                SaveAppointmentCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsEndDateTimeEmpty
        {
            get => _isEndDateTimeEmpty;
            set
            {
                _isEndDateTimeEmpty = value;
                RaisePropertyChanged(() => IsEndDateTimeEmpty);
                RaisePropertyChanged(() => IsSaveAppointmentEnabled);
                SaveAppointmentCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// A virtual visit needs at least one saveable recipient whenever the recipient list is
        /// shown. For example, with the list visible and no row whose IsSaveable is true, the
        /// warning shows and saving is blocked.
        /// </summary>
        public bool IsOneCommunicationRequiredWarningVisible => IsVirtualVisit && (AppointmentCommunications == null || !AppointmentCommunications.Any(ac => ac.IsSaveable)) && AreAppointmentCommunicationsVisible;

        /// <summary>
        /// Virtual visits and vaccinations may not recur. These flags read IsNotRecurrent and are
        /// refreshed by the recurrence-edit handler.
        /// </summary>
        public bool IsPeriodicVirtualVisitWarningVisible => IsVirtualVisit && TelerikAppointmentDialog != null && !TelerikAppointmentDialog.IsNotRecurrent;
        public bool IsPeriodicVaccinationWarningVisible => IsVaccination && TelerikAppointmentDialog != null && !TelerikAppointmentDialog.IsNotRecurrent;

        public bool IsDeceasedPatientWarningVisible => SelectedPatient != null && SelectedPatient.UniqueId != Guid.Empty && SelectedPatient.Status == TypeState.Deceased;

        /// <summary>
        /// Only checked rows must be saveable, and a hidden or null list passes. For example, one
        /// checked saveable row and two unchecked rows with bad values gives true.
        /// </summary>
        public bool AreAppointmentCommunicationsSaveable => !AreAppointmentCommunicationsVisible || (AppointmentCommunications == null || AppointmentCommunications.Where(ac => ac.IsChecked).All(ac => ac.IsSaveable));

        public bool IsSaveAppointmentEnabled
        {
            get
            {
                // Every term must hold. CanSaveAppointment returns this value, and SaveAppointment
                // tests it again before acting. The last term requires that, when the method
                // picker is shown, the chosen method is among the configured allowed methods.
                var allowedAppointmentCommunicationMethods = ViewModelFactory.ApplicationContext.GetConfiguration<AllowedAppointmentCommunicationMethods>(ConfigurationProperty.ContactMethodsAllowedForAppointments);
                return !IsStartDateTimeEmpty
                       && !IsEndDateTimeEmpty
                       && (!IsPatientMandatory || SelectedPatient != null)
                       && !IsOneCommunicationRequiredWarningVisible
                       && !IsPeriodicVirtualVisitWarningVisible
                       && !IsPeriodicVaccinationWarningVisible
                       && !IsDeceasedPatientWarningVisible
                       && AreAppointmentCommunicationsSaveable
                       && !PatientSearchAutoCompleteBoxViewModel.HasErrors
                       && !RxNumberSearchAutoCompleteViewModel.HasErrors
                       && !ProfessionalServiceSearchAutoCompleteViewModel.HasErrors
                       && !PrescriberSearchViewModel.HasErrors
                       && AppointmentType != null
                       && (!AppointmentCommunicationMethodVisible || (AppointmentCommunicationMethodVisible && allowedAppointmentCommunicationMethods.HasAppointmentCommunicationMethodsFlag(AppointmentCommunicationMethod)));
            }
        }

        /// <summary>
        /// The confirmation-open flags are bound to confirmation popups. In this class only the
        /// Show, Hide and Navigate methods below write them.
        /// </summary>
        public bool IsNavigateToPatientConfirmationOpen
        {
            get => _isNavigateToPatientConfirmationOpen;
            set
            {
                _isNavigateToPatientConfirmationOpen = value;
                RaisePropertyChanged(() => IsNavigateToPatientConfirmationOpen);
            }
        }

        public bool IsLinkToPatientFileConfirmationOpen
        {
            get => _isLinkToPatientFileConfirmationOpen;
            set
            {
                _isLinkToPatientFileConfirmationOpen = value;
                RaisePropertyChanged(() => IsLinkToPatientFileConfirmationOpen);
            }
        }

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

        public bool IsNavigateToCarePlanConfirmationOpen
        {
            get => _isNavigateToCarePlanConfirmationOpen;
            set
            {
                _isNavigateToCarePlanConfirmationOpen = value;
                RaisePropertyChanged(() => IsNavigateToCarePlanConfirmationOpen);
            }
        }

        public bool IsNavigateToVaccinationConfirmationOpen
        {
            get => _isNavigateToVaccinationConfirmationOpen;
            set
            {
                _isNavigateToVaccinationConfirmationOpen = value;
                RaisePropertyChanged(() => IsNavigateToVaccinationConfirmationOpen);
            }
        }

        public bool IsNavigating
        {
            get => _isNavigating;
            set
            {
                // Set true at the start of each navigation or link action. Every Show…Confirmation
                // command's CanExecute tests it, so re-querying them here disables further clicks
                // while one navigation is under way. Reset and BindViewModelData set it back to
                // false.
                _isNavigating = value;
                RaisePropertyChanged(() => IsNavigating);

                ShowPatientNavigationConfirmationCommand.RaiseCanExecuteChanged();
                ShowLinkToPatientFileConfirmationCommand.RaiseCanExecuteChanged();
                ShowPrescriptionNavigationConfirmationCommand.RaiseCanExecuteChanged();
                ShowProfessionalServiceNavigationConfirmationCommand.RaiseCanExecuteChanged();
                ShowCarePlanNavigationConfirmationCommand.RaiseCanExecuteChanged();
                ShowVaccinationNavigationConfirmationCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsEditing
        {
            get => _isEditing;
            set
            {
                // True for a stored appointment and false after Reset. Together with
                // IsUnscheduledAppointment it decides IsUnscheduledAppointmentOrCreation, and
                // through that which fields can be edited.
                _isEditing = value;
                RaisePropertyChanged(() => IsEditing);
                RaisePropertyChanged(() => IsPatientSearchEnabled);
                RaisePropertyChanged(() => IsUnscheduledAppointmentOrCreation);
            }
        }

        /// <summary>
        /// Set by SaveAppointment just before the Telerik window is confirmed, and cleared by
        /// Reset. ReturnToOriginalContext reads it to tell a save from a cancel.
        /// </summary>
        private bool IsSaving { get; set; }

        public bool IsTimeSlot
        {
            get => _isTimeSlot;
            set
            {
                _isTimeSlot = value;
                RaisePropertyChanged(() => IsTimeSlot);
            }
        }

        public bool IsUnscheduledAppointment
        {
            get => _isUnscheduledAppointment;
            set
            {
                _isUnscheduledAppointment = value;
                RaisePropertyChanged(() => IsUnscheduledAppointment);
                RaisePropertyChanged(() => IsUnscheduledAppointmentOrCreation);
            }
        }

        /// <summary>
        /// An unscheduled slot is treated like a new appointment. For example, IsEditing true with
        /// IsUnscheduledAppointment false gives false; IsEditing false always gives true.
        /// </summary>
        public bool IsUnscheduledAppointmentOrCreation => IsUnscheduledAppointment || !IsEditing;

        /// <summary>
        /// This warning and the past-appointment warning exclude each other. Once a stored virtual
        /// visit that lacks either meeting URL starts before now, the past warning replaces this
        /// one.
        /// </summary>
        public bool IsVirtualVisitWarningVisible => !IsVirtualVisitPastAppointmentWarningVisible && IsVirtualVisit && !IsUnscheduledAppointmentOrCreation && (string.IsNullOrWhiteSpace(_organizerMeetingUrl) || string.IsNullOrWhiteSpace(_guestMeetingUrl));

        public bool IsVirtualVisitPastAppointmentWarningVisible => IsVirtualVisit && !IsUnscheduledAppointmentOrCreation && _startDate.HasValue && _startDate.Value < DateTime.Now && (string.IsNullOrWhiteSpace(_organizerMeetingUrl) || string.IsNullOrWhiteSpace(_guestMeetingUrl));

        /// <summary>
        /// The links need both URLs and an active virtual visit service. JoinVirtualVisit opens the
        /// organizer URL.
        /// </summary>
        public bool AreVirtualVisitLinksVisible => IsVirtualVisit && IsVirtualVisitActive && !string.IsNullOrWhiteSpace(_organizerMeetingUrl) && !string.IsNullOrWhiteSpace(_guestMeetingUrl);

        /// <summary>
        /// Needs both the Phone method and a non-blank formatted contact number.
        /// </summary>
        public bool IsContactPhoneNumberVisible => AppointmentCommunicationMethod == AppointmentCommunicationMethod.Phone && !string.IsNullOrWhiteSpace(_contactPhoneNumber);

        public bool IsModalOpen => ModalOverlayHelper.IsModalOverlayVisible(null);

        /// <summary>
        /// Each navigation target has a Show, Hide and Navigate command. Show opens a confirmation
        /// flag and Hide closes it. Navigate gets the user's answer as bool?, where true means save
        /// first and false or null means close without saving. Of these, only the Show commands
        /// have CanExecute predicates.
        /// </summary>
        public DelegateCommand ShowPatientNavigationConfirmationCommand { get; private set; }
        public DelegateCommand HidePatientNavigationConfirmationCommand { get; private set; }
        public DelegateCommand<bool?> NavigateToPatientCommand { get; private set; }
        public DelegateCommand ShowLinkToPatientFileConfirmationCommand { get; private set; }
        public DelegateCommand HideLinkToPatientFileConfirmationCommand { get; private set; }
        public DelegateCommand<bool?> LinkToPatientFileCommand { get; private set; }
        public DelegateCommand ShowPrescriptionNavigationConfirmationCommand { get; private set; }
        public DelegateCommand HidePrescriptionNavigationConfirmationCommand { get; private set; }
        public DelegateCommand<bool?> NavigateToPrescriptionCommand { get; private set; }
        public DelegateCommand ShowProfessionalServiceNavigationConfirmationCommand { get; private set; }
        public DelegateCommand HideProfessionalServiceNavigationConfirmationCommand { get; private set; }
        public DelegateCommand<bool?> NavigateToProfessionalServiceCommand { get; private set; }
        public DelegateCommand ShowCarePlanNavigationConfirmationCommand { get; private set; }
        public DelegateCommand HideCarePlanNavigationConfirmationCommand { get; private set; }
        public DelegateCommand<bool?> NavigateToCarePlanCommand { get; private set; }
        public DelegateCommand ShowVaccinationNavigationConfirmationCommand { get; private set; }
        public DelegateCommand HideVaccinationNavigationConfirmationCommand { get; private set; }
        public DelegateCommand<bool?> NavigateToVaccinationCommand { get; private set; }
        public DelegateCommand JoinVirtualVisitCommand { get; private set; }
        public DelegateCommand AssignToMeCommand { get; private set; }
        public DelegateCommand ShowReadOnlyScheduleCommand { get; private set; }
        public DelegateCommand<object> SaveAppointmentCommand { get; private set; }
        public override void OnLanguageChange(CultureInfo culture)
        {
            // Drops the cached lists whose entries carry localized text, so the next read rebuilds
            // them. The type lists are kept, and their order still follows the names from when
            // they were built.
            base.OnLanguageChange(culture);

            _statuses = null;
            RaisePropertyChanged(() => Statuses);
            _reminders = null;
            RaisePropertyChanged(() => Reminders);
            _applicationUsers = null;
            RaisePropertyChanged(() => ApplicationUsers);
            _appointmentCommunicationMethods = null;
            RaisePropertyChanged(() => AppointmentCommunicationMethods);
        }

        public void BindViewModelData(AppointmentSummaryViewModel appointment)
        {
            // The flag is raised before Reset, so the Other type's defaults that Reset would
            // normally apply are skipped as well as those of the stored type.
            _isBindingViewModelData = true;

            Reset();

            IsNavigating = false;
            IsEditing = true;
            Subject = appointment.Subject;
            Body = appointment.Body;
            SelectedCategory = ConvertCategory(appointment.Category);
            // A stored status that is not in the Statuses collection falls back to NotStarted.
            var status = Statuses.FirstOrDefault(s => s.AppointmentStatus == appointment.Status);
            if (status == null)
            {
                status = Statuses.FirstOrDefault(s => s.AppointmentStatus == AppointmentStatus.NotStarted);
            }

            SelectedStatus = status;
            // At this point AppointmentType still holds what Reset assigned, so for an unscheduled
            // appointment ConvertReminder takes its default reminder from that type.
            SelectedReminder = ConvertReminder(appointment);
            IsTimeSlot = appointment.IsTimeSlot;
            IsUnscheduledAppointment = appointment.Status == AppointmentStatus.UnscheduledAppointment;

            if (_applicationUsers == null)
                ReadApplicationUsers();
            // The list is rebuilt from the active users. A stored assignee who has been
            // deactivated is appended, found through the full list, so the combo box can still
            // show them.
            _applicationUsers = new ObservableCollection<ApplicationUserDataContract>(_activeApplicationUsers);
            var selectedApplicationUser = ConvertApplicationUser(appointment.ApplicationUserUniqueId);
            if (selectedApplicationUser.UniqueId != Guid.Empty && !ApplicationUsers.Any(au => au.UniqueId == selectedApplicationUser.UniqueId))
            {
                _applicationUsers.Add(selectedApplicationUser);
            }

            RaisePropertyChanged(() => ApplicationUsers);

            // Guid.Parse throws FormatException for a string that is not a GUID.
            AppointmentUniqueId = Guid.Parse(appointment.UniqueId);

            // Special treatment for Unscheduled appointment types
            if (appointment.Status == AppointmentStatus.UnscheduledAppointment && appointment.AllowedAppointmentTypes != null && appointment.AllowedAppointmentTypes.Count == 1)
            {
                // With exactly one allowed type, the slot takes that type. The allowed entry's id
                // may name a top-level type or a subtype. The type is therefore chosen by its enum
                // value, and the id is then matched among the subtypes, falling back to the
                // placeholder. For example, an entry pointing at a subtype selects its parent type
                // and that subtype.
                var uniqueAllowedAppointmentType = appointment.AllowedAppointmentTypes.First();
                var type = _agendaViewModel.GetAppointmentTypes().FirstOrDefault(at => at.UniqueId == uniqueAllowedAppointmentType.AppointmentTypeUniqueId);
                ValidateAndSetAppointmentType(type.AppointmentType);

                AppointmentSubtype = AppointmentSubtypes.FirstOrDefault(at => at.UniqueId == uniqueAllowedAppointmentType.AppointmentTypeUniqueId)
                    ?? AppointmentSubtypes.FirstOrDefault(at => at.UniqueId == Guid.Empty);

                // The method comes from the allowed entry, overriding the default that the type
                // and subtype setters just applied.
                AppointmentCommunicationMethod = uniqueAllowedAppointmentType.AppointmentCommunicationMethod;
            }
            else
            {
                // Restores the stored type, subtype and method. ValidateAndSetAppointmentType adds
                // back a stored type that is no longer offered.
                ValidateAndSetAppointmentType(appointment?.AppointmentType?.AppointmentType);
                AppointmentSubtype = AppointmentSubtypes.FirstOrDefault(at => at.UniqueId == appointment?.AppointmentType?.UniqueId)
                    ?? AppointmentSubtypes.FirstOrDefault(at => at.UniqueId == Guid.Empty);
                AppointmentCommunicationMethod = appointment.CommunicationMethod;
            }

            AllowedTypes = appointment.AllowedAppointmentTypes.ToDisplayText(_agendaViewModel.GetAppointmentTypes());
            // An appointment counts as online when it has a public reference number or a
            // reservation date; only a reference number makes it a guest booking. For example, a
            // reservation date without a reference gives online, not guest, and the date-only info
            // text.
            IsOnlineAppointment = !string.IsNullOrWhiteSpace(appointment.PublicReferenceNumber) || (appointment.AppointmentValue?.ReservationDate.HasValue == true);

            if (IsOnlineAppointment)
            {
                // The reservation date is converted to local time before formatting. With a
                // reference number, a missing date yields a null argument to string.Format.
                if (!string.IsNullOrWhiteSpace(appointment.PublicReferenceNumber))
                    OnlineAppointmentInfo = string.Format(Pharmacy.Presentation.Module.Agenda.ViewModels.Resources.AppointmentDialogViewModel.OnlineAppointmentInfo, appointment.PublicReferenceNumber.FormatPublicReferenceNumber(), appointment.AppointmentValue?.ReservationDate?.ToLocalTime().GetLocalizedDateTime());
                else
                    OnlineAppointmentInfo = string.Format(Pharmacy.Presentation.Module.Agenda.ViewModels.Resources.AppointmentDialogViewModel.OnlineAppointmentInfoDate, appointment.AppointmentValue.ReservationDate.Value.ToLocalTime().GetLocalizedDateTime());
            }
            else
                OnlineAppointmentInfo = null;

            IsOnlineGuestAppointment = !string.IsNullOrWhiteSpace(appointment.PublicReferenceNumber);

            OnlinePatientNote = IsOnlineAppointment ? appointment.AppointmentValue?.OnlinePatientNote : null;

            if (IsOnlineAppointment && !string.IsNullOrWhiteSpace(appointment.AppointmentValue?.ContactPhoneNumber))
                ContactPhoneNumber = string.Format(Pharmacy.Presentation.Module.Agenda.ViewModels.Resources.AppointmentDialogViewModel.ContactPhoneNumberInfo, appointment.AppointmentValue.ContactPhoneNumber);
            else
                ContactPhoneNumber = null;

            // Assigned again through the setter after the list was rebuilt, so the reminder
            // indicators are recomputed for the stored assignee.
            SelectedApplicationUser = ConvertApplicationUser(appointment.ApplicationUserUniqueId);
            // Must come before SelectedPatient, whose setter skips the controller lookup when this
            // profile's UniqueId already matches.
            SelectedFullPatientProfile = appointment.Patient;
            SelectedPatient = ConvertPatient(appointment);
            SelectedPrescription = ConvertPrescription(appointment);
            SelectedProfessionalService = ConvertProfessionalService(appointment);
            // These two conversions search the lists that the SelectedPatient setter has just
            // rebuilt, so they must follow it.
            SelectedCarePlanNote = ConvertCarePlanNote(appointment);
            SelectedVaccination = ConvertVaccination(appointment);
            SelectedHealthProfessional = ConvertHealthProfessional(appointment);
            // Runs after SelectedPatient has built the default recipient rows, which it then
            // checks and extends.
            BindAppointmentCommunications(appointment.AppointmentCommunications, appointment.UsePatientEmailForCommunication);

            // These fields bypass setters, so the flags that read them are announced explicitly
            // below.
            _startDate = appointment.Start;
            _organizerMeetingUrl = appointment.OrganizerMeetingUrl;
            _guestMeetingUrl = appointment.GuestMeetingUrl;
            _patientLinkGuid = appointment.PatientLinkGuid;

            RaisePropertyChanged(() => IsVirtualVisitWarningVisible);
            RaisePropertyChanged(() => IsVirtualVisitPastAppointmentWarningVisible);
            RaisePropertyChanged(() => AreVirtualVisitLinksVisible);
            RaisePropertyChanged(() => IsPatientSearchEnabled);
            RaisePropertyChanged(() => IsRxNumberSearchEnabled);
            RaisePropertyChanged(() => IsProfessionalServiceSearchEnabled);
            RaisePropertyChanged(() => IsCarePlanNoteComboBoxEnabled);
            RaisePropertyChanged(() => IsVaccinationComboBoxEnabled);

            _isBindingViewModelData = false;
        }

        /// <summary>
        /// Returns the dialog to the state of a new appointment: Other type, placeholder subtype,
        /// that type's default method, no links and no assignee. Type caches are cleared before the
        /// Other type is picked, so the choice is made from freshly filtered types.
        /// ContactPhoneNumber is not touched here.
        /// </summary>
        public void Reset()
        {
            IsNavigating = false;
            IsEditing = false;
            IsSaving = false;
            Subject = string.Empty;
            Body = string.Empty;
            SelectedCategory = null;
            // NotStarted and 15 minutes are the starting values. Setting a type below (outside
            // binding) replaces the reminder with the type's default.
            SelectedStatus = Statuses.FirstOrDefault(s => s.AppointmentStatus == AppointmentStatus.NotStarted);
            SelectedReminder = Reminders.FirstOrDefault(r => r.AppointmentReminders == AppointmentReminders.FifteenMinutes);
            IsTimeSlot = false;
            IsUnscheduledAppointment = false;
            if (_applicationUsers == null)
                ReadApplicationUsers();
            _applicationUsers = new ObservableCollection<ApplicationUserDataContract>(_activeApplicationUsers);
            RaisePropertyChanged(() => ApplicationUsers);
            // Selects the unassigned placeholder, which ReadApplicationUsers puts first in both
            // lists.
            SelectedApplicationUser = ApplicationUsers.FirstOrDefault(au => au.UniqueId == Guid.Empty);
            _appointmentTypes = null;
            _appointmentSubtypes = null;
            AppointmentUniqueId = Guid.Empty;
            // Outside binding, this setter applies the Other type's defaults, replacing the
            // category and reminder assigned above.
            AppointmentType = AppointmentTypes.FirstOrDefault(i => i.IsOther() && !i.IsSubType);
            AppointmentSubtype = AppointmentSubtypes.FirstOrDefault(i => i.UniqueId == Guid.Empty);
            // Assigned after the type and subtype setters have each picked a method, so this
            // explicit default is the final value.
            AppointmentCommunicationMethod = AppointmentType.GetDefaultAppointmentCommunicationMethod(ViewModelFactory.ApplicationContext.GetConfiguration<AllowedAppointmentCommunicationMethods>(ConfigurationProperty.ContactMethodsAllowedForAppointments));
            AllowedTypes = null;
            IsOnlineAppointment = false;
            OnlineAppointmentInfo = null;
            IsOnlineGuestAppointment = false;
            OnlinePatientNote = null;
            // Clearing the patient also reduces the note and vaccination lists to their
            // placeholders and empties the recipients through the setter.
            SelectedPatient = null;
            SelectedPrescription = null;
            SelectedProfessionalService = null;
            SelectedCarePlanNote = null;
            SelectedVaccination = null;
            SelectedHealthProfessional = null;

            // Virtual Visit
            _startDate = null;
            _organizerMeetingUrl = null;
            _guestMeetingUrl = null;
            _patientLinkGuid = null;

            RaisePropertyChanged(() => IsVirtualVisitWarningVisible);
            RaisePropertyChanged(() => IsVirtualVisitPastAppointmentWarningVisible);
            RaisePropertyChanged(() => AreVirtualVisitLinksVisible);
            // Search results are cleared first; the refresh calls then write empty texts because
            // every selection is now null.
            PatientSearchAutoCompleteBoxViewModel.ClearSearchResults();
            RxNumberSearchAutoCompleteViewModel.ClearSearchResults();
            ProfessionalServiceSearchAutoCompleteViewModel.ClearSearchResults();
            PrescriberSearchViewModel.ClearSearchResults();
            RefreshPatientSearchString();
            RefreshRxNumberSearchString();
            RefreshProfessionalServiceSearchString();
            RefreshHealthProfessionalSearchString();
        }

        /// <summary>
        /// Presets a new appointment from the caller's context, converting each supplied patient,
        /// prescription or clinical service into the search result shape the selectors use. The
        /// context is kept for ReturnToOriginalContext. The prescription and service are assigned
        /// after the patient, so IsPatientSearchEnabled ends false when either is present. Type and
        /// method change only when a full type is supplied; otherwise the current type stays.
        /// </summary>
        public void SetValuesForCreation(ShowAppointmentWindowParamDataContract showAppointmentWindowParam)
        {
            _originalContext = showAppointmentWindowParam;

            SelectedPatient = (showAppointmentWindowParam?.Patient != null ? new PatientSearchResultConverter().ConvertTo(showAppointmentWindowParam?.Patient, typeof(PatientSearchResultDataContract)) as PatientSearchResultDataContract : null);
            SelectedPrescription = (showAppointmentWindowParam?.Prescription != null ? new RxNumberSearchResultConverter().ConvertTo(showAppointmentWindowParam?.Prescription, typeof(RxNumberSearchResultDataContract)) as RxNumberSearchResultDataContract : null);
            SelectedProfessionalService = (showAppointmentWindowParam?.ClinicalService != null ? new ProfessionalServiceSearchResultConverter().ConvertTo(showAppointmentWindowParam?.ClinicalService, typeof(ProfessionalServiceSearchResultDataContract)) as ProfessionalServiceSearchResultDataContract : null);
            // Uses the overload that takes a note, which appends a note missing from the freshly
            // rebuilt list so it can be selected.
            SelectedCarePlanNote = ConvertCarePlanNote(showAppointmentWindowParam?.CarePlanNote);
            if (showAppointmentWindowParam?.FullAppointmentType != null)
            {
                AppointmentType = showAppointmentWindowParam.FullAppointmentType;
                // An explicit method from the caller wins over the type's default under the
                // allowed-method setting.
                AppointmentCommunicationMethod = showAppointmentWindowParam?.AppointmentCommunicationMethod ?? showAppointmentWindowParam.FullAppointmentType.GetDefaultAppointmentCommunicationMethod(ViewModelFactory.ApplicationContext.GetConfiguration<AllowedAppointmentCommunicationMethods>(ConfigurationProperty.ContactMethodsAllowedForAppointments));
            }
        }

        /// <summary>
        /// Sends the user back to where the dialog was opened from, checking in this order: a
        /// vaccination booster, then a patient file, then the dashboard. For a patient file it
        /// opens the linked prescription, professional service or care plan note, or else the file
        /// itself. With no context it does nothing, and the context is cleared afterwards, so a
        /// second call also does nothing.
        /// </summary>
        public void ReturnToOriginalContext()
        {
            if (_originalContext != null)
            {
                if (_originalContext.VaccinationBooster != null)
                {
                    // The booster is marked Planned only when the dialog closed through
                    // SaveAppointment, as IsSaving records.
                    if (IsSaving)
                    {
                        _originalContext.VaccinationBooster.BoosterStatus = VaccineBoosterStatus.Planned;
                        _appointmentPatientController.UpdateVaccinationBoosterStatus(_originalContext.VaccinationBooster);
                    }

                    // The vaccination workflow restarts whether or not the appointment was saved.
                    _workflowClientController.StartVaccination(1);
                }
                else if (_originalContext.Patient != null)
                {
                    ConsultationPatientFileParameter context = null;
                    // Uses the original prescription's identifiers. NavigateToPrescription
                    // differs: it sends the search result's id and Guid.Empty for the service.
                    if (_originalContext.Prescription != null)
                    {
                        context = new ConsultationPatientFileParameter(_originalContext.Patient.UniqueId)
                        {
                            ShowPatientFile = false,
                            ForceSelectionPrescription = true,
                            ShowPrescription = true,
                            PrescriptionIdentifier = _originalContext.Prescription.PrescriptionSpecific.PrescriptionIdentifier,
                            PrescriptionServiceUniqueId = _originalContext.Prescription.PrescriptionServiceSpecific.UniqueId
                        };
                    }
                    else if (_originalContext.ClinicalService != null)
                    {
                        context = new ConsultationPatientFileParameter(_originalContext.Patient.UniqueId)
                        {
                            ShowPatientFile = false,
                            ShowProfessionalService = true,
                            ProfessionalServiceUniqueId = _originalContext.ClinicalService.UniqueId
                        };
                    }
                    else if (_originalContext.CarePlanNote != null)
                    {
                        context = new ConsultationPatientFileParameter(_originalContext.Patient.UniqueId)
                        {
                            ShowPatientFile = false,
                            ShowCarePlanNote = true,
                            CarePlanNoteUniqueId = _originalContext.CarePlanNote.UniqueId,
                        };
                    }
                    else
                        context = new ConsultationPatientFileParameter(_originalContext.Patient.UniqueId, true);

                    _workflowClientController.StartConsultationPatientFile(context);
                }
                else if (_originalContext.EditAppointmentSource == EditAppointmentSource.Dashboard)
                    _workflowClientController.StartDashboard();

                ResetOriginalContext();
            }
        }

        private void ResetOriginalContext()
        {
            _originalContext = null;
        }

        public void SetValuesForModification(AppointmentSummaryViewModel appointment, EditAppointmentEvent e)
        {
            // A null appointment or a None source leaves any earlier context in place.
            if (appointment != null && e.EditAppointmentSource != EditAppointmentSource.None)
            {
                _originalContext = new ShowAppointmentWindowParamDataContract();

                _originalContext.EditAppointmentSource = e.EditAppointmentSource;

                // Dashboard edits remember the patient, and care plan edits remember the patient
                // and note. Any other source gets a context holding only the source;
                // ReturnToOriginalContext then just clears it.
                switch (e.EditAppointmentSource)
                {
                    case EditAppointmentSource.Dashboard:
                        if (appointment.PatientUniqueId.HasValue)
                            _originalContext.Patient = new PatientDataContract() { UniqueId = appointment.PatientUniqueId.Value };
                        break;

                    case EditAppointmentSource.CarePlan:
                        if (appointment.PatientUniqueId.HasValue)
                        {
                            _originalContext.Patient = new PatientDataContract() { UniqueId = appointment.PatientUniqueId.Value };
                            if (appointment.CarePlanNoteUniqueId.HasValue)
                                _originalContext.CarePlanNote = new CarePlanNoteDataContract() { UniqueId = appointment.CarePlanNoteUniqueId.Value };
                        }
                        break;

                    default:
                        break;
                }
            }
        }

        private void ShowPatientNavigationConfirmation()
        {
            IsNavigateToPatientConfirmationOpen = true;
        }

        private bool CanShowPatientNavigationConfirmation()
        {
            // Navigation needs a linked, active patient and no navigation already running; a
            // deceased or unlinked patient cannot be opened from here.
            return SelectedPatient != null && SelectedPatient.UniqueId != Guid.Empty && SelectedPatient.Status == TypeState.Active && !IsNavigating;
        }

        private void HidePatientNavigationConfirmation()
        {
            IsNavigateToPatientConfirmationOpen = false;
        }

        private void NavigateToPatient(bool? saveBefore)
        {
            // Marks navigation first so every Show command disables. It then either publishes the
            // confirm event, which saves, or closes the agenda dialogs before opening the patient
            // file. CloseDialogs also discards the return context; ConfirmDialog keeps it.
            IsNavigating = true;
            IsNavigateToPatientConfirmationOpen = false;

            if (saveBefore.GetValueOrDefault())
                ConfirmDialog();
            else
                CloseDialogs();

            _workflowClientController.StartConsultationPatientFile(new ConsultationPatientFileParameter(SelectedPatient.UniqueId, true));
        }

        private void ShowLinkToPatientFileConfirmation()
        {
            IsLinkToPatientFileConfirmationOpen = true;
        }

        private bool CanShowLinkToPatientFileConfirmation()
        {
            // Linking is offered only for an unlinked patient, that is UniqueId Guid.Empty.
            return SelectedPatient != null && SelectedPatient.UniqueId == Guid.Empty && !IsNavigating;
        }

        private void HideShowLinkToPatientFileConfirmation()
        {
            IsLinkToPatientFileConfirmationOpen = false;
        }

        private void LinkToPatientFile(bool? saveBefore)
        {
            IsNavigating = true;
            IsLinkToPatientFileConfirmationOpen = false;

            // Sends the online booking's patient link guid when it is known, otherwise this
            // appointment's id.
            var additionalData = new LinkPatientFileAdditionalData();
            if (_patientLinkGuid.HasValue)
                additionalData.PatientLinkGuid = _patientLinkGuid;
            else
                additionalData.AppointmentUniqueId = AppointmentUniqueId;

            // The dialog is confirmed or closed only inside the response callback, after the popup
            // answers. The navigate methods act at once instead. The response content is ignored.
            var showShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<LinkPatientFileAdditionalData, EmptyDataContract>() { Show = true, SmartPopupType = ShellRibbonMenuSmartPopupType.LinkPatientFile, AdditionalData = additionalData, ResponseCallback = (response => {
                if (saveBefore.GetValueOrDefault())
                    ConfirmDialog();
                else
                    CloseDialogs();
            }) };

            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(showShellRibbonMenuSmartPopupEvent);
        }

        private void ShowPrescriptionNavigationConfirmation()
        {
            IsNavigateToPrescriptionConfirmationOpen = true;
        }

        private bool CanShowPrescriptionNavigationConfirmation()
        {
            // Also requires the prescription itself to be Active, using the status converted from
            // the stored byte value in ConvertPrescription.
            return SelectedPatient != null && SelectedPatient.UniqueId != Guid.Empty && SelectedPatient.Status == TypeState.Active && SelectedPrescription != null && SelectedPrescription.Status == RecordStatus.Active && !IsNavigating;
        }

        private void HidePrescriptionNavigationConfirmation()
        {
            IsNavigateToPrescriptionConfirmationOpen = false;
        }

        private void NavigateToPrescription(bool? saveBefore)
        {
            IsNavigating = true;
            IsNavigateToPrescriptionConfirmationOpen = false;

            if (saveBefore.GetValueOrDefault())
                ConfirmDialog();
            else
                CloseDialogs();

            // Targets the prescription by the search result's UniqueId, with an empty service id.
            var context = new ConsultationPatientFileParameter(SelectedPatient.UniqueId)
            {
                ShowPatientFile = false,
                ForceSelectionPrescription = true,
                ShowPrescription = true,
                PrescriptionIdentifier = SelectedPrescription.UniqueId,
                PrescriptionServiceUniqueId = Guid.Empty,
            };
            _workflowClientController.StartConsultationPatientFile(context);
        }

        private void ShowProfessionalServiceNavigationConfirmation()
        {
            IsNavigateToProfessionalServiceConfirmationOpen = true;
        }

        private bool CanShowProfessionalServiceNavigationConfirmation()
        {
            // Mirrors the prescription rule for a professional service.
            return SelectedPatient != null && SelectedPatient.UniqueId != Guid.Empty && SelectedPatient.Status == TypeState.Active && SelectedProfessionalService != null && SelectedProfessionalService.Status == RecordStatus.Active && !IsNavigating;
        }

        private void HideProfessionalServiceNavigationConfirmation()
        {
            IsNavigateToProfessionalServiceConfirmationOpen = false;
        }

        private void NavigateToProfessionalService(bool? saveBefore)
        {
            IsNavigating = true;
            IsNavigateToProfessionalServiceConfirmationOpen = false;

            if (saveBefore.GetValueOrDefault())
                ConfirmDialog();
            else
                CloseDialogs();

            var context = new ConsultationPatientFileParameter(SelectedPatient.UniqueId)
            {
                ShowPatientFile = false,
                ShowProfessionalService = true,
                ProfessionalServiceUniqueId = SelectedProfessionalService.UniqueId
            };
            _workflowClientController.StartConsultationPatientFile(context);
        }

        private void ShowCarePlanNavigationConfirmation()
        {
            IsNavigateToCarePlanConfirmationOpen = true;
        }

        private bool CanShowCarePlanNavigationConfirmation()
        {
            // The placeholder note has UniqueId Guid.Empty, so choosing it disables navigation.
            return SelectedPatient != null && SelectedPatient.UniqueId != Guid.Empty && SelectedPatient.Status == TypeState.Active && SelectedCarePlanNote != null && SelectedCarePlanNote.UniqueId != Guid.Empty && !IsNavigating;
        }

        private void HideCarePlanNavigationConfirmation()
        {
            IsNavigateToCarePlanConfirmationOpen = false;
        }

        private void NavigateToCarePlan(bool? saveBefore)
        {
            IsNavigating = true;
            IsNavigateToCarePlanConfirmationOpen = false;

            if (saveBefore.GetValueOrDefault())
                ConfirmDialog();
            else
                CloseDialogs();

            var context = new ConsultationPatientFileParameter(SelectedPatient.UniqueId)
            {
                ShowPatientFile = false,
                ShowCarePlanNote = true,
                CarePlanNoteUniqueId = SelectedCarePlanNote.UniqueId
            };
            _workflowClientController.StartConsultationPatientFile(context);
        }

        private void ShowVaccinationNavigationConfirmation()
        {
            IsNavigateToVaccinationConfirmationOpen = true;
        }

        private bool CanShowVaccinationNavigationConfirmation()
        {
            return SelectedPatient != null && SelectedPatient.UniqueId != Guid.Empty && SelectedPatient.Status == TypeState.Active && SelectedVaccination != null && SelectedVaccination.UniqueId != Guid.Empty && !IsNavigating;
        }

        private void HideVaccinationNavigationConfirmation()
        {
            IsNavigateToVaccinationConfirmationOpen = false;
        }

        private void NavigateToVaccination(bool? saveBefore)
        {
            IsNavigating = true;
            IsNavigateToVaccinationConfirmationOpen = false;

            if (saveBefore.GetValueOrDefault())
                ConfirmDialog();
            else
                CloseDialogs();

            // Opens the patient file on a fixed tab rather than the chosen vaccination record;
            // SelectedVaccination only gates the command.
            var context = new ConsultationPatientFileParameter(SelectedPatient.UniqueId, true)
            {
                PatientTabIndex = 8,
            };
            _workflowClientController.StartConsultationPatientFile(context);
        }

        private void AssignToMe()
        {
            if (ViewModelFactory.ApplicationContext.ActiveUser != null && ViewModelFactory.ApplicationContext.ActiveUser.UserUid != Guid.Empty)
            {
                // The current user is selected only if present in ApplicationUsers; otherwise the
                // selection stays unchanged.
                var selectedApplicationUser = ApplicationUsers.FirstOrDefault(i => i.UniqueId == ViewModelFactory.ApplicationContext.ActiveUser.UserUid);
                if (selectedApplicationUser != null)
                {
                    SelectedApplicationUser = selectedApplicationUser;
                }
            }
        }

        private void JoinVirtualVisit()
        {
            // The join link is shown only when AreVirtualVisitLinksVisible holds, which requires
            // this URL to be non-blank.
            Process.Start(_organizerMeetingUrl);
        }

        private void ShowReadOnlySchedule()
        {
            // Seeds the availability popup with the current start. A response that is not
            // cancelled and has a value moves both the start and end of the Telerik dialog to the
            // chosen slot.
            var showShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<DateTime?, AgendaAvailabilitySearchResponse> { Show = true, SmartPopupType = ShellRibbonMenuSmartPopupType.AgendaAvailabilitySearch, AdditionalData = TelerikAppointmentDialog?.ActualStart, ResponseCallback = response =>
            {
                if (!response.IsCancelled && response.Value != null)
                {
                    TelerikAppointmentDialog.ActualStart = response.Value.Start;
                    TelerikAppointmentDialog.ActualEnd = response.Value.End;
                }
            } };

            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(showShellRibbonMenuSmartPopupEvent);
        }

        private bool CanSaveAppointment(object arg)
        {
            return IsSaveAppointmentEnabled;
        }

        private void SaveAppointment(object obj)
        {
            // Checked again here, because the command can be executed without the view first
            // consulting CanExecute.
            if (!IsSaveAppointmentEnabled)
                return;

            // The parameter must be the dialog's Button, which is the target of Telerik's Confirm
            // window command; any other parameter does nothing. IsSaving is set first, so a later
            // ReturnToOriginalContext sees a save.
            if (obj is Button button)
            {
                IsSaving = true;
                Telerik.Windows.Controls.WindowCommands.Confirm.Execute(null, button);
            }
        }

        private void OnTelerikAppointmentDialogRecurrenceRuleEdited(object sender, EventArgs e)
        {
            // Adding or removing a recurrence rule flips the periodic warnings and therefore the
            // save gate.
            RaisePropertyChanged(() => IsPeriodicVirtualVisitWarningVisible);
            RaisePropertyChanged(() => IsPeriodicVaccinationWarningVisible);
            RaisePropertyChanged(() => IsSaveAppointmentEnabled);

            SaveAppointmentCommand.RaiseCanExecuteChanged();
        }

        private void OnPatientSearchResultChosen(object sender, SearchResultChosenEventArgs e)
        {
            // Empty choices and results of another type are ignored. A matching patient goes
            // through the setter, which loads the profile and the dependent lists.
            if (e.Choice == null || e.Choice.Value == null)
                return;

            if (e.Choice.Value is PatientSearchResultDataContract patient)
                SelectedPatient = patient;
        }

        private void OnPatientSearchStringChanging(object sender, SearchStringChangedEventArgs searchStringChangedEventArgs)
        {
            // Editing the text drops the current patient, which also removes the patient scope
            // from the prescription and service searches.
            if (SelectedPatient != null)
                SelectedPatient = null;
        }

        private void OnRxNumberSearchResultChosen(object sender, SearchResultChosenEventArgs e)
        {
            if (e.Choice == null || e.Choice.Value == null)
                return;

            if (e.Choice.Value is RxNumberSearchResultDataContract prescription)
                SelectedPrescription = prescription;
        }

        private void OnRxNumberSearchStringChanging(object sender, SearchStringChangedEventArgs e)
        {
            // Editing the text drops the prescription, which re-enables patient search once no
            // service is linked either.
            if (SelectedPrescription != null)
                SelectedPrescription = null;
        }

        private void OnProfessionalServiceSearchResultChosen(object sender, SearchResultChosenEventArgs e)
        {
            if (e.Choice == null || e.Choice.Value == null)
                return;

            if (e.Choice.Value is ProfessionalServiceSearchResultDataContract professionalService)
                SelectedProfessionalService = professionalService;
        }

        private void OnProfessionalServiceSearchStringChanging(object sender, SearchStringChangedEventArgs e)
        {
            // Same rule as for the prescription search.
            if (SelectedProfessionalService != null)
                SelectedProfessionalService = null;
        }

        private void OnPrescriberSearchResultChosen(object sender, SearchResultChosenEventArgs e)
        {
            if (e.Choice == null || e.Choice.Value == null)
                return;

            if (e.Choice.Value is HealthProfessionalDataContract prescriber)
                SelectedHealthProfessional = prescriber;
        }

        private void OnPrescriberSearchStringChanging(object sender, SearchStringChangedEventArgs e)
        {
            // Editing the prescriber text drops the current prescriber.
            if (SelectedHealthProfessional != null)
                SelectedHealthProfessional = null;
        }

        private void InitializeCommands()
        {
            ShowPatientNavigationConfirmationCommand = new DelegateCommand(ShowPatientNavigationConfirmation, CanShowPatientNavigationConfirmation);
            HidePatientNavigationConfirmationCommand = new DelegateCommand(HidePatientNavigationConfirmation);
            NavigateToPatientCommand = new DelegateCommand<bool?>(NavigateToPatient);
            ShowLinkToPatientFileConfirmationCommand = new DelegateCommand(ShowLinkToPatientFileConfirmation, CanShowLinkToPatientFileConfirmation);
            HideLinkToPatientFileConfirmationCommand = new DelegateCommand(HideShowLinkToPatientFileConfirmation);
            LinkToPatientFileCommand = new DelegateCommand<bool?>(LinkToPatientFile);
            ShowPrescriptionNavigationConfirmationCommand = new DelegateCommand(ShowPrescriptionNavigationConfirmation, CanShowPrescriptionNavigationConfirmation);
            HidePrescriptionNavigationConfirmationCommand = new DelegateCommand(HidePrescriptionNavigationConfirmation);
            NavigateToPrescriptionCommand = new DelegateCommand<bool?>(NavigateToPrescription);
            ShowProfessionalServiceNavigationConfirmationCommand = new DelegateCommand(ShowProfessionalServiceNavigationConfirmation, CanShowProfessionalServiceNavigationConfirmation);
            HideProfessionalServiceNavigationConfirmationCommand = new DelegateCommand(HideProfessionalServiceNavigationConfirmation);
            NavigateToProfessionalServiceCommand = new DelegateCommand<bool?>(NavigateToProfessionalService);
            ShowCarePlanNavigationConfirmationCommand = new DelegateCommand(ShowCarePlanNavigationConfirmation, CanShowCarePlanNavigationConfirmation);
            HideCarePlanNavigationConfirmationCommand = new DelegateCommand(HideCarePlanNavigationConfirmation);
            NavigateToCarePlanCommand = new DelegateCommand<bool?>(NavigateToCarePlan);
            ShowVaccinationNavigationConfirmationCommand = new DelegateCommand(ShowVaccinationNavigationConfirmation, CanShowVaccinationNavigationConfirmation);
            HideVaccinationNavigationConfirmationCommand = new DelegateCommand(HideVaccinationNavigationConfirmation);
            NavigateToVaccinationCommand = new DelegateCommand<bool?>(NavigateToVaccination);
            JoinVirtualVisitCommand = new DelegateCommand(JoinVirtualVisit);
            AssignToMeCommand = new DelegateCommand(AssignToMe);
            ShowReadOnlyScheduleCommand = new DelegateCommand(ShowReadOnlySchedule);
            SaveAppointmentCommand = new DelegateCommand<object>(SaveAppointment, CanSaveAppointment);
        }

        private void RaisePropertiesChanged()
        {
            // Announces every flag that depends on the type or method. Both setters call it after
            // their side effects, so bindings read final values. A new property that depends on
            // the type or method must be added here.
            RaisePropertyChanged(() => AppointmentType);
            RaisePropertyChanged(() => AppointmentTypeText);
            RaisePropertyChanged(() => AppointmentSubtypeText);
            RaisePropertyChanged(() => AppointmentCommunicationMethod);
            RaisePropertyChanged(() => AppointmentCommunicationMethodVisible);
            RaisePropertyChanged(() => AppointmentCommunicationMethodText);
            RaisePropertyChanged(() => AppointmentCommunicationMethodTextVisible);
            RaisePropertyChanged(() => IsPatientMandatory);
            RaisePropertyChanged(() => IsVaccination);
            RaisePropertyChanged(() => IsVirtualVisit);
            RaisePropertyChanged(() => IsVirtualVisitWarningVisible);
            RaisePropertyChanged(() => IsVirtualVisitPastAppointmentWarningVisible);
            RaisePropertyChanged(() => AreVirtualVisitLinksVisible);
            RaisePropertyChanged(() => IsOneCommunicationRequiredWarningVisible);
            RaisePropertyChanged(() => IsPeriodicVirtualVisitWarningVisible);
            RaisePropertyChanged(() => IsPeriodicVaccinationWarningVisible);
            RaisePropertyChanged(() => IsSaveAppointmentEnabled);
            RaisePropertyChanged(() => IsAppointmentCommunicationSectionVisible);
            RaisePropertyChanged(() => IsInactivePharmacyLinkWarningVisible);
            RaisePropertyChanged(() => IsPatientPortalNotificationPreferencesInformationVisible);
            RaisePropertyChanged(() => AreAppointmentCommunicationsVisible);
            RaisePropertyChanged(() => IsAllDayEventSupported);
            RaisePropertyChanged(() => IsPatientSearchEnabled);
            RaisePropertyChanged(() => IsUnlinkedPatient);

            SaveAppointmentCommand.RaiseCanExecuteChanged();
        }

        private void ReadApplicationUsers()
        {
            // Reads the tenant users once per call and builds two lists, each with its own
            // unassigned placeholder instance.
            var tenantUsers = ViewModelFactory.ApplicationContext.GetAllCurrentTenantUsers();

            // string to express unassigned
            var allApplicationUsers = new List<ApplicationUserDataContract>
            {
                new ApplicationUserDataContract { UniqueId = Guid.Empty, FirstName = Global.ClearAssigned },
            };

            allApplicationUsers.AddRange(tenantUsers);
            _allApplicationUsers = allApplicationUsers;

            // string to express unassigned
            var activeApplicationUsers = new List<ApplicationUserDataContract>
            {
                new ApplicationUserDataContract { UniqueId = Guid.Empty, FirstName = Global.ClearAssigned },
            };
            // Only users who are not deactivated go into the active list shown in the combo box.
            activeApplicationUsers.AddRange(tenantUsers.Where(u => !u.IsDeactivated).ToArray());
            _activeApplicationUsers = activeApplicationUsers;

        }

        private IEnumerable<CarePlanNoteDataContract> ReadCarePlanNotes()
        {
            var carePlanNotes = new List<CarePlanNoteDataContract>
            {
                new CarePlanNoteDataContract { UniqueId = Guid.Empty },
            };

            // The placeholder comes first, followed by the patient's latest notes whose plan is
            // neither on hold nor completed, newest first. An unlinked patient is queried with
            // Guid.Empty.
            if (SelectedPatient != null)
                carePlanNotes.AddRange(_appointmentPatientController.GetPatientLastestCarePlanNotes(SelectedPatient.UniqueId).Where(cpn => cpn.CarePlan.Status != CarePlanStatus.OnHold && cpn.CarePlan.Status != CarePlanStatus.Completed).OrderByDescending(cpn => cpn.CreationDate));

            return carePlanNotes;
        }

        private IEnumerable<VaccinationDataContract> ReadVaccinations()
        {
            var vaccinations = new List<VaccinationDataContract>
            {
                new VaccinationDataContract { UniqueId = Guid.Empty },
            };

            // Reads the full profile rather than calling a controller, so an unlinked patient gets
            // only the placeholder. Entries are ordered newest administration first.
            if (SelectedFullPatientProfile != null && SelectedFullPatientProfile.Vaccinations != null && SelectedFullPatientProfile.Vaccinations.Any())
                vaccinations.AddRange(SelectedFullPatientProfile.Vaccinations.OrderByDescending(i => i.AdministrationDate));

            return vaccinations;
        }

        private ObservableCollection<AppointmentCommunicationViewModel> ReadAppointmentCommunications()
        {
            var appointmentCommunications = new ObservableCollection<AppointmentCommunicationViewModel>();
            // Rows are built only when the profile allows custom notifications and the third-party
            // network is configured. The email row is read-only, bound to the patient email and
            // checked when email consent was received. Each mobile phone gets a read-only row
            // checked by its own consent. A blank, editable insert line comes last.
            if (SelectedFullPatientProfile != null && HasPharmacyLinkPatientNetworkThirdPartyConfiguration && SelectedFullPatientProfile.CanCustomizeNotifications())
            {
                if (SelectedFullPatientProfile.HasEmail(true))
                {
                    var emailCorrespondance = CreateAppointmentCommunicationViewModel(Guid.Empty, SelectedFullPatientProfile.HasReceivedEmailConsent(), NotificationRecipientType.Email, SelectedFullPatientProfile.Email(), true, true);
                    appointmentCommunications.Add(emailCorrespondance);
                }

                foreach (var phone in SelectedFullPatientProfile.MobilePhones(true))
                {
                    var mobilePhoneCorrespondance = CreateAppointmentCommunicationViewModel(Guid.Empty, phone.HasReceivedNotificationConsent, NotificationRecipientType.Sms, phone.TypeValue, true, false);
                    appointmentCommunications.Add(mobilePhoneCorrespondance);
                }

                var appointmentCommunicationInsertLine = CreateAppointmentCommunicationInsertLine();
                appointmentCommunications.Add(appointmentCommunicationInsertLine);
            }

            return appointmentCommunications;
        }

        private AppointmentCommunicationViewModel CreateAppointmentCommunicationViewModel(Guid uniqueId, bool isChecked, NotificationRecipientType category, string typeValue, bool isReadOnly, bool isBindedToPatientEmail)
        {
            // Unity's ParameterOverride matches by parameter name, so these names must match the
            // row view model's constructor. Every row is wired to the handler that maintains the
            // insert line.
            var appointmentCommunicationViewModel = GetViewModelFactory<AppointmentCommunicationViewModel>(true, new ParameterOverride("uniqueId", uniqueId), new ParameterOverride("isChecked", isChecked), new ParameterOverride("category", category), new ParameterOverride("typeValue", typeValue), new ParameterOverride("isReadOnly", isReadOnly), new ParameterOverride("isBindedToPatientEmail", isBindedToPatientEmail)).Value;
            appointmentCommunicationViewModel.PropertyChanged += OnAppointmentCommunicationViewModelPropertyChanged;
            return appointmentCommunicationViewModel;
        }

        private AppointmentCommunicationViewModel CreateAppointmentCommunicationInsertLine()
        {
            // The insert line: empty id, unchecked, Unknown category, empty value, editable, and
            // not tied to the patient email.
            return CreateAppointmentCommunicationViewModel(Guid.Empty, false, NotificationRecipientType.Unknown, "", false, false);
        }

        private void RemoveEmptyAppointmentCommunicationLines()
        {
            if (AppointmentCommunications == null)
                return;

            // Removes the first blank row again and again unless it is the last row, so at most
            // one blank survives, and only at the end. For example, [email, blank, sms, blank]
            // becomes [email, sms, blank], while [email, blank] stays as it is.
            var removeEmptyAppointmentCommunication = true;
            do
            {
                var appointmentCommunication = AppointmentCommunications.FirstOrDefault(ac => string.IsNullOrWhiteSpace(ac.TypeValue));
                if (appointmentCommunication != null && appointmentCommunication != AppointmentCommunications.LastOrDefault())
                    AppointmentCommunications.Remove(appointmentCommunication);
                else
                    removeEmptyAppointmentCommunication = false;
            } while (removeEmptyAppointmentCommunication);
        }

        private void AddAppointmentCommunicationInsertLine(bool isFocused)
        {
            if (AppointmentCommunications == null)
                return;

            var lastAppointmentCommunication = AppointmentCommunications.LastOrDefault();
            // Adds a blank only when the list is empty or its last row has a value, so no second
            // trailing blank appears. Focus is requested after user edits and not after binding.
            if (lastAppointmentCommunication == null || !string.IsNullOrWhiteSpace(lastAppointmentCommunication.TypeValue))
            {
                var appointmentCommunicationInsertLine = CreateAppointmentCommunicationInsertLine();
                AppointmentCommunications.Add(appointmentCommunicationInsertLine);
                if (isFocused)
                    appointmentCommunicationInsertLine.IsFocused = true;
            }
        }

        private void OnAppointmentCommunicationViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any property change on any row, such as checking it or typing a value, reshapes the
            // list. Blanks are pruned, and a fresh insert line appears once the previous one has
            // been filled. A change this code makes to a row re-enters here, finds the blank row
            // already last and adds nothing.
            RemoveEmptyAppointmentCommunicationLines();
            AddAppointmentCommunicationInsertLine(true);

            RaisePropertyChanged(() => IsOneCommunicationRequiredWarningVisible);
            RaisePropertyChanged(() => IsDeceasedPatientWarningVisible);
            RaisePropertyChanged(() => IsSaveAppointmentEnabled);

            SaveAppointmentCommand.RaiseCanExecuteChanged();
        }

        private void CloseDialogs()
        {
            // Clearing the context first means a later ReturnToOriginalContext call does nothing
            // after a discard.
            ResetOriginalContext();
            EventManager.Publish(new CloseAgendaDialogsEvent());
        }

        private void ConfirmDialog()
        {
            // Leaves the return context in place, unlike CloseDialogs.
            EventManager.Publish(new ConfirmAgendaDialogEvent());
        }

        private void RefreshPatientSearchString()
        {
            // Shows first name and last name, followed by the formatted phone in parentheses when
            // the patient has one. The unique id is passed with the text to identify the item.
            if (SelectedPatient == null)
                PatientSearchAutoCompleteBoxViewModel.SetSearchStringValue(string.Empty, false);
            else if (!string.IsNullOrEmpty(SelectedPatient.PhoneNumber))
                PatientSearchAutoCompleteBoxViewModel.SetSearchStringValue($"{SelectedPatient.FirstName} {SelectedPatient.LastName} ({PhoneNumberFormatter.GetFormattedPhoneNumber(SelectedPatient.PhoneNumber, false)})", false, searchItemUniqueId: SelectedPatient.UniqueId);
            else
                PatientSearchAutoCompleteBoxViewModel.SetSearchStringValue($"{SelectedPatient.FirstName} {SelectedPatient.LastName}", false, searchItemUniqueId: SelectedPatient.UniqueId);
        }

        private void RefreshRxNumberSearchString()
        {
            if (SelectedPrescription == null)
                RxNumberSearchAutoCompleteViewModel.SetSearchStringValue(string.Empty, false);
            else
            {
                // For example, RxNumber 1234 gives "#1234 ", then the culture's short written
                // date, product name, strength and form, each separated by a space.
                var searchString = $"#{SelectedPrescription.RxNumber} {SelectedPrescription.WrittenDate:d} {SelectedPrescription.ProductName} {SelectedPrescription.Strength} {SelectedPrescription.Form}";
                RxNumberSearchAutoCompleteViewModel.SetSearchStringValue(searchString, false, searchItemUniqueId: SelectedPrescription.UniqueId);
            }
        }

        private void RefreshProfessionalServiceSearchString()
        {
            if (SelectedProfessionalService == null)
                ProfessionalServiceSearchAutoCompleteViewModel.SetSearchStringValue(string.Empty, false);
            else
            {
                // The same layout for a service: number with "#", short service date, then title.
                var searchString = $"#{SelectedProfessionalService.ServiceNumber} {SelectedProfessionalService.ServiceDate:d} {SelectedProfessionalService.Title}";
                ProfessionalServiceSearchAutoCompleteViewModel.SetSearchStringValue(searchString, false, searchItemUniqueId: SelectedProfessionalService.UniqueId);
            }
        }

        private void RefreshHealthProfessionalSearchString()
        {
            // Shows the formatted name and licence, followed by the formatted phone in parentheses
            // when present.
            if (SelectedHealthProfessional == null)
                PrescriberSearchViewModel.SetSearchStringValue(string.Empty, false);
            else if (!string.IsNullOrEmpty(SelectedHealthProfessional.PhoneNumber))
                PrescriberSearchViewModel.SetSearchStringValue($"{PrescriptionFormatter.GetStringFormattedPrescriberNameAndLicence(SelectedHealthProfessional)} ({PhoneNumberFormatter.GetFormattedPhoneNumber(SelectedHealthProfessional.PhoneNumber, false)})", false, searchItemUniqueId: SelectedHealthProfessional.UniqueId);
            else
                PrescriberSearchViewModel.SetSearchStringValue($"{PrescriptionFormatter.GetStringFormattedPrescriberNameAndLicence(SelectedHealthProfessional)}", false, searchItemUniqueId: SelectedHealthProfessional.UniqueId);
        }

        private void UpdateInChargeAppointmentReminderMethodIndicators()
        {
            ConfigurationDataContract config = null;
            // Only checked for virtual visits with an assigned user, using the user's reminder
            // method setting read through the configuration cascade. When no setting is found, or
            // the case does not apply, both indicators are hidden.
            if (SelectedApplicationUser != null && SelectedApplicationUser.UniqueId != Guid.Empty && IsVirtualVisit)
                config = _cdmConfigurationController.ReadConfigurationCascade(ConfigurationProperty.InChargeAppointmentReminderMethod, ConfigurationCategory.User, SelectedApplicationUser.UniqueId);

            if (config != null)
            {
                // The stored value is converted according to its parameter's format type and then
                // cast to the flags enum.
                var inChargeAppointmentReminderMethod = (InChargeAppointmentReminderMethod)FormatTypeConverter.Convert(config.Parameter.FormatType, config.Value);

                var configurationValid = true;
                // The setting is valid unless it is None or names a channel the user cannot
                // receive. For example, Email and Sms together with an email but no mobile number
                // makes it invalid, which shows the warning and hides the information text.
                if (inChargeAppointmentReminderMethod == InChargeAppointmentReminderMethod.None)
                    configurationValid = false;

                if (inChargeAppointmentReminderMethod.HasFlag(InChargeAppointmentReminderMethod.Email) &&
                    string.IsNullOrWhiteSpace(SelectedApplicationUser.Email))
                    configurationValid = false;

                if (inChargeAppointmentReminderMethod.HasFlag(InChargeAppointmentReminderMethod.Sms) &&
                    string.IsNullOrWhiteSpace(SelectedApplicationUser.MobilePhoneNumber))
                    configurationValid = false;

                IsSelectedApplicationUserWarningVisible = !configurationValid;
                IsSelectedApplicationUserInformationVisible = configurationValid;
            }
            else
            {
                IsSelectedApplicationUserWarningVisible = false;
                IsSelectedApplicationUserInformationVisible = false;
            }
        }

        private void UpdateAgendaConfigurations()
        {
            // Applies the type's defaults except while stored values are being bound.
            if (_isBindingViewModelData || AppointmentType == null)
                return;

            // Default Duration
            if (AppointmentType.DefaultDuration.HasValue && TelerikAppointmentDialog != null && !IsUnscheduledAppointment)
            {
                // For example, a start of 9:00 with a 30-minute default gives an end of 9:30.
                // Unscheduled slots keep their end time.
                TelerikAppointmentDialog.ActualEnd = TelerikAppointmentDialog.ActualStart.AddMinutes(AppointmentType.DefaultDuration.Value);
            }

            // Default Color
            if (!string.IsNullOrWhiteSpace(AppointmentType.DefaultColor))
            {
                // A default color with no matching category leaves the current category unchanged;
                // a type with no color clears it.
                var colorCategory = ColorCategoryHelper.GetColorCategory(AppointmentType.DefaultColor);
                if (colorCategory != null)
                    SelectedCategory = Categories.FirstOrDefault(c => c.CategoryName == colorCategory.Value.ToString());
            }
            else
                SelectedCategory = null;

            // Default Reminder
            SelectedReminder = Reminders.FirstOrDefault(r => r.AppointmentReminders == AppointmentType.GetDefaultReminder());
        }

        private void UpdateAppointmentCommunicationMethod()
        {
            // The method list depends on the type and subtype, so it is dropped before a new
            // default is picked. The resulting setter call applies the agenda defaults again and
            // raises all dependent notifications.
            _appointmentCommunicationMethods = null;
            RaisePropertyChanged(() => AppointmentCommunicationMethods);

            if (AppointmentSubtype != null && AppointmentSubtype.HasValue)
                AppointmentCommunicationMethod = AppointmentSubtype.GetDefaultAppointmentCommunicationMethod(ViewModelFactory.ApplicationContext.GetConfiguration<AllowedAppointmentCommunicationMethods>(ConfigurationProperty.ContactMethodsAllowedForAppointments));
            else if (AppointmentType != null)
                AppointmentCommunicationMethod = AppointmentType.GetDefaultAppointmentCommunicationMethod(ViewModelFactory.ApplicationContext.GetConfiguration<AllowedAppointmentCommunicationMethods>(ConfigurationProperty.ContactMethodsAllowedForAppointments));
        }

        private void ValidateAndSetAppointmentType(AppointmentType? appointmentType)
        {
            // Add the loaded appointment type when it is not among the available ones
            if (appointmentType.HasValue && !AppointmentTypes.Any(at => at.AppointmentType == appointmentType))
                AppointmentTypes.AddRange(_agendaViewModel.GetAppointmentTypes().Where(at => at.AppointmentType == appointmentType && !at.IsSubType));
            // Selects by enum value, so for a stored type the first top-level type with that value
            // is chosen, whether it was already listed or just appended.
            AppointmentType = AppointmentTypes.FirstOrDefault(at => at.AppointmentType == appointmentType);
        }

        private Category ConvertCategory(ICategory category)
        {
            if (category == null)
                return null;

            // Maps by name onto this instance's own category objects; an unknown name gives null.
            return  Categories.FirstOrDefault(c => c.CategoryName == category.CategoryName);
        }

        private Reminder ConvertReminder(AppointmentSummaryViewModel appointment)
        {
            // An unscheduled slot takes the current type's default reminder. Otherwise a missing
            // reminder gives the None entry, and a stored one is mapped through
            // AppointmentReminderHelper.GetReminder using start minus the stored reminder value.
            if (appointment.Status == AppointmentStatus.UnscheduledAppointment && AppointmentType != null)
            {
                return Reminders.FirstOrDefault(r => r.AppointmentReminders == AppointmentType.GetDefaultReminder());
            }
            else
            {
                if (!appointment.Reminder.HasValue)
                    return Reminders.FirstOrDefault(r => r.AppointmentReminders == AppointmentReminders.None);
                var ts = appointment.Start.Subtract(appointment.Reminder.Value);
                return Reminders.FirstOrDefault(r => r.AppointmentReminders == AppointmentReminderHelper.GetReminder(ts).AppointmentReminders);
            }
        }

        private ApplicationUserDataContract ConvertApplicationUser(Guid? applicationUserUniqueId)
        {
            // No id gives the unassigned placeholder. An id is looked up in the full list,
            // including deactivated users, and an unknown id gives null.
            if (!applicationUserUniqueId.HasValue)
                return ApplicationUsers.FirstOrDefault(au => au.UniqueId == Guid.Empty);
            return _allApplicationUsers.FirstOrDefault(au => au.UniqueId == applicationUserUniqueId.Value);
        }

        private PatientSearchResultDataContract ConvertPatient(AppointmentSummaryViewModel appointment)
        {
            // Without a patient id, a result is still built, as an unlinked patient with UniqueId
            // Guid.Empty, only for a time slot that is not unscheduled, has a GUID id and carries
            // a Patient object. Every other case without an id gives null. The status falls back
            // to Unknown.
            if (appointment.PatientUniqueId == null && (!(appointment.Status != AppointmentStatus.UnscheduledAppointment && appointment.IsTimeSlot && Guid.TryParse(appointment.UniqueId, out _)) || appointment.Patient == null))
                return null;

            return new PatientSearchResultDataContract
            {
                UniqueId = appointment.PatientUniqueId ?? Guid.Empty,
                FirstName = appointment.PatientFirstName,
                LastName = appointment.PatientLastName,
                DateOfBirth = appointment.Patient?.BirthDate,
                PhoneNumber = appointment.PatientPhoneNumber,
                Status = appointment.Patient?.Status?.State ?? TypeState.Unknown,
            };
        }

        private RxNumberSearchResultDataContract ConvertPrescription(AppointmentSummaryViewModel appointment)
        {
            if (!appointment.PrescriptionUniqueId.HasValue)
                return null;

            // A missing number becomes 0 and a missing written date becomes DateTime.MinValue. The
            // byte cast carries the stored status's numeric value into RecordStatus.
            return new RxNumberSearchResultDataContract
            {
                UniqueId = appointment.PrescriptionUniqueId.Value,
                RxNumber = appointment.PrescriptionRxNumber.GetValueOrDefault(),
                ProductName = appointment.PrescriptionProductName,
                Strength = appointment.PrescriptionProductStrength,
                Form = appointment.PrescriptionProductForm,
                WrittenDate = appointment.PrescriptionWrittenDate.GetValueOrDefault(DateTime.MinValue),
                Status = (RecordStatus)(byte)appointment.PrescriptionStatus,
            };
        }

        private ProfessionalServiceSearchResultDataContract ConvertProfessionalService(AppointmentSummaryViewModel appointment)
        {
            if (!appointment.ClinicalServiceUniqueId.HasValue)
                return null;

            // Same defaults and status cast as for a prescription.
            return new ProfessionalServiceSearchResultDataContract
            {
                UniqueId = appointment.ClinicalServiceUniqueId.Value,
                ServiceDate = appointment.ClinicalServiceDate.GetValueOrDefault(DateTime.MinValue),
                Title = appointment.ClinicalServiceTitle,
                ServiceNumber = appointment.ClinicalServiceNumber.GetValueOrDefault(),
                Status = (RecordStatus)(byte)appointment.ClinicalServiceStatus,
            };
        }

        private CarePlanNoteDataContract ConvertCarePlanNote(AppointmentSummaryViewModel appointment)
        {
            // Gives the placeholder when no note or plan name is stored, and reuses a list entry
            // with the same id. Otherwise it builds a minimal note from the stored plan name,
            // status and creation date and appends it; a note on a completed plan, which
            // ReadCarePlanNotes filters out, is one such case.
            if (appointment.CarePlanNoteUniqueId == null || string.IsNullOrWhiteSpace(appointment.CarePlanName))
                return CarePlanNotes.FirstOrDefault(cpn => cpn.UniqueId == Guid.Empty);
            if (CarePlanNotes.Any(cpn => cpn.UniqueId == appointment.CarePlanNoteUniqueId))
                return CarePlanNotes.FirstOrDefault(cpn => cpn.UniqueId == appointment.CarePlanNoteUniqueId);
            var carePlanNote = new CarePlanNoteDataContract
            {
                UniqueId = appointment.CarePlanNoteUniqueId.Value,
                CarePlan = new CarePlanDataContract { Name = appointment.CarePlanName, Status = appointment.CarePlanStatus.Value },
                CreationDate = appointment.CarePlanNoteCreationDate.Value
            };
            CarePlanNotes.Add(carePlanNote);

            return carePlanNote;
        }

        private CarePlanNoteDataContract ConvertCarePlanNote(CarePlanNoteDataContract carePlanNote)
        {
            // Same lookup for a note passed in by the caller; when it is missing from the list,
            // the caller's own object is appended.
            if (carePlanNote == null)
                return CarePlanNotes.FirstOrDefault(cpn => cpn.UniqueId == Guid.Empty);
            if (CarePlanNotes.Any(cpn => cpn.UniqueId == carePlanNote.UniqueId))
                return CarePlanNotes.FirstOrDefault(cpn => cpn.UniqueId == carePlanNote.UniqueId);
            CarePlanNotes.Add(carePlanNote);

            return carePlanNote;
        }

        private VaccinationDataContract ConvertVaccination(AppointmentSummaryViewModel appointment)
        {
            // A stored vaccination missing from the profile list is appended as a bare entry that
            // carries only its id.
            if (appointment.VaccinationUniqueId == null)
                return Vaccinations.FirstOrDefault(v => v.UniqueId == Guid.Empty);
            if (Vaccinations.Any(v => v.UniqueId == appointment.VaccinationUniqueId))
                return Vaccinations.FirstOrDefault(v => v.UniqueId == appointment.VaccinationUniqueId);

            var vaccination = new VaccinationDataContract
            {
                UniqueId = appointment.VaccinationUniqueId.Value
            };
            Vaccinations.Add(vaccination);

            return vaccination;
        }

        private HealthProfessionalDataContract ConvertHealthProfessional(AppointmentSummaryViewModel appointment)
        {
            // No id gives no prescriber; otherwise the stored name, licence and phone are copied.
            if (appointment.HealthProfessionalUniqueId == null)
                return null;

            return new HealthProfessionalDataContract
            {
                UniqueId = appointment.HealthProfessionalUniqueId.Value,
                FirstName = appointment.HealthProfessionalFirstName,
                LastName = appointment.HealthProfessionalLastName,
                ProfessionalLicense = appointment.HealthProfessionalLicence,
                PhoneNumber = appointment.HealthProfessionalPhoneNumber
            };
        }

        private void BindAppointmentCommunications(List<Pharmacy.DataContract.Agenda.AppointmentCommunicationDataContract> appointmentCommunications, bool usePatientEmailForCommunication)
        {
            // Overlays stored recipients onto the default rows built from the patient profile.
            if (appointmentCommunications == null || AppointmentCommunications == null)
                return;

            // First unchecks every row except the patient-email row, which follows
            // usePatientEmailForCommunication.
            foreach (var appointmentCommunicationViewModel in AppointmentCommunications)
                appointmentCommunicationViewModel.IsChecked = appointmentCommunicationViewModel.IsBindedToPatientEmail ? usePatientEmailForCommunication : false;

            // Each stored recipient checks the row with the same category and value and takes its
            // id, or is added as a new editable, checked row. For example, defaults [email, sms A,
            // blank] with stored [sms A, sms B] end as [email, sms A, sms B, blank], with both sms
            // rows checked.
            foreach (var appointmentCommunication in appointmentCommunications)
            {
                var appointmentCommunicationViewModel = AppointmentCommunications.FirstOrDefault(ac => ac.Category == appointmentCommunication.Category && ac.TypeValue == appointmentCommunication.TypeValue);
                if (appointmentCommunicationViewModel != null)
                {
                    appointmentCommunicationViewModel.UniqueId = appointmentCommunication.UniqueId;
                    appointmentCommunicationViewModel.IsChecked = true;
                }
                else
                    AppointmentCommunications.Add(CreateAppointmentCommunicationViewModel(appointmentCommunication.UniqueId, true, appointmentCommunication.Category, appointmentCommunication.TypeValue, false, false));
            }

            RemoveEmptyAppointmentCommunicationLines();
            AddAppointmentCommunicationInsertLine(false);
        }
    }
}
