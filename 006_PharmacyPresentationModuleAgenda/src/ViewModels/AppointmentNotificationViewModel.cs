/*
 * Shows one appointment reminder and lets the user snooze it, dismiss it or open related records.
 * A forward or backward navigation carrying an "AppointmentNotified" parameter stores the
 * notification, reads its health professional through the appointment controller, preselects a
 * reminder and raises change notifications for every display property and navigation command.
 * Display properties are computed on each read from the stored notification and professional, and
 * give empty text or false when nothing is loaded. Navigation commands raise Minimize and ask the
 * workflow controller to open a section of the patient file; Snooze, Dismiss and the
 * application-inactive event raise Close.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Infrastructure.Common.Extension;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Interface;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Agenda;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Agenda.ViewModels.Resources;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Agenda.ViewModels
{
    public class AppointmentNotificationViewModel : ContainerViewModel
    {
        #region Members
        /// <summary>
        /// Used only by the navigation commands to start the patient-file workflow.
        /// </summary>
        private readonly IWorkflowClientController _workflowClientController;
        /// <summary>
        /// Reads the health professional during navigation and receives the snooze and dismiss
        /// requests.
        /// </summary>
        private readonly IAppointmentController _appointmentController;

        /// <summary>
        /// Built on the first read of Reminders and kept afterwards, so the preselected reminder is
        /// an element of the bound list.
        /// </summary>
        private ObservableCollection<Reminder> _reminders;
        private Reminder _selectedReminder;
        /// <summary>
        /// Set only in OnNavigatedTo. Until then, display properties return empty text or false and
        /// every navigation guard returns false.
        /// </summary>
        private AppointmentNotificationDataContract _appointmentNotification;
        /// <summary>
        /// Cleared on every navigation so that a professional from an earlier notification is never
        /// shown with a new one.
        /// </summary>
        private HealthProfessionalDataContract _healthProfessional;
        #endregion

        #region Constructor
        public AppointmentNotificationViewModel(IWorkflowClientController workflowClientController, IAppointmentController appointmentController) :
            base(typeof(AppointmentNotificationViewModel).Name)
        {
            _workflowClientController = workflowClientController;
            _appointmentController = appointmentController;

            // The commands must exist before any navigation, because RefreshBindings calls
            // RaiseCanExecuteChanged on each of them.
            InitializeCommands();
            // Uses the same Close event that Snooze and Dismiss raise, but sends nothing to the
            // appointment controller.
            EventManager.Subscribe<ApplicationInactiveEvent>(e => Close?.Invoke());
        }
        #endregion

        #region Properties
        public string Subject => _appointmentNotification?.Subject;
        public string Body => _appointmentNotification?.Body;
        public string ApplicationUser => _appointmentNotification?.ApplicationUserFullName;
        public bool IsApplicationUserOffline => _appointmentNotification is not null && _appointmentNotification.IsApplicationUserOffline;
        /// <summary>
        /// Joins the appointment type and the communication method into one value and shows its
        /// display text; empty when no notification is loaded.
        /// </summary>
        public string AppointmentTypeCommunicationMethod => _appointmentNotification is not null ? AppointmentTypeCommunicationMethodDataContractExtensions.CreateAppointmentTypeCommunicationMethod(_appointmentNotification.AppointmentType, _appointmentNotification.CommunicationMethod).ToDisplayText(true) : string.Empty;
        public bool IsVirtualVisit => _appointmentNotification is not null && _appointmentNotification.CommunicationMethod is AppointmentCommunicationMethod.VirtualVisit;

        /// <summary>
        /// Converted to the local time zone and formatted with the current UI culture of the
        /// calling thread.
        /// </summary>
        public string StartDate => _appointmentNotification is not null ? _appointmentNotification.StartDate.GetLocalizedDateTime(Thread.CurrentThread.CurrentUICulture, TimeZoneInfo.Local, false) : string.Empty;
        public string EndDate => _appointmentNotification is not null ? _appointmentNotification.EndDate.GetLocalizedDateTime(Thread.CurrentThread.CurrentUICulture, TimeZoneInfo.Local, false) : string.Empty;

        /// <summary>
        /// Empty unless the notification has a patient id. A non-empty phone number is formatted
        /// and added in parentheses, for example "first last (formatted phone)"; otherwise only the
        /// first and last names are shown.
        /// </summary>
        public string Patient
        {
            get
            {
                if (_appointmentNotification?.PatientUniqueId == null)
                {
                    return string.Empty;
                }
                if (!string.IsNullOrEmpty(_appointmentNotification.PatientPhoneNumber))
                {
                    return $"{_appointmentNotification.PatientFirstName} {_appointmentNotification.PatientLastName} ({PhoneNumberFormatter.GetFormattedPhoneNumber(_appointmentNotification.PatientPhoneNumber)})";
                }
                return $"{_appointmentNotification.PatientFirstName} {_appointmentNotification.PatientLastName}";
            }
        }
        /// <summary>
        /// Each of these four lines is empty unless its own id is set. The ":d" dates use the short
        /// date pattern of the current culture, while the care plan and vaccination dates use the
        /// UI culture and the local time zone.
        /// </summary>
        public string Prescription => _appointmentNotification?.PrescriptionUniqueId == null ? string.Empty : $"#{_appointmentNotification.PrescriptionRxNumber} {_appointmentNotification.PrescriptionWrittenDate:d} {_appointmentNotification.PrescriptionProductName} {_appointmentNotification.PrescriptionProductStrength} {_appointmentNotification.PrescriptionProductForm}";
        public string ClinicalService => _appointmentNotification?.ClinicalServiceUniqueId == null ? string.Empty : $"#{_appointmentNotification.ClinicalServiceNumber} {_appointmentNotification.ClinicalServiceDate:d} {_appointmentNotification.ClinicalServiceSubType.GetLocalizedText()} ({_appointmentNotification.ClinicalServiceType.GetLocalizedText()})";
        public string CarePlan => _appointmentNotification?.CarePlanNoteUniqueId == null ? string.Empty : $"{_appointmentNotification.CarePlanNoteCreationDate.GetLocalizedDate(Thread.CurrentThread.CurrentUICulture, TimeZoneInfo.Local)} - {_appointmentNotification.CarePlanName} - {_appointmentNotification.CarePlanStatus.GetLocalizedText()}";
        public string Vaccination => _appointmentNotification?.VaccinationUniqueId == null ? string.Empty : $"{_appointmentNotification.VaccinationCreationDate.GetLocalizedDate(Thread.CurrentThread.CurrentUICulture, TimeZoneInfo.Local)} - {_appointmentNotification.VaccinationName}";

        /// <summary>
        /// Empty until a professional has been read; the phone number is added in parentheses only
        /// when it is non-empty.
        /// </summary>
        public string HealthProfessional
        {
            get
            {
                if (_healthProfessional is null) return string.Empty;

                if (!string.IsNullOrEmpty(_healthProfessional.PhoneNumber))
                {
                    return $"{_healthProfessional.FullNameWithLicense()} ({PhoneNumberFormatter.GetFormattedPhoneNumber(_healthProfessional.PhoneNumber)})";
                }

                return _healthProfessional.FullNameWithLicense();
            }
        }

        /// <summary>
        /// Built with the agenda and details options.
        /// </summary>
        public ObservableCollection<Reminder> Reminders
        {
            get
            {
                if (_reminders is null)
                {
                    _reminders = AppointmentReminderHelper.CollectionReminder(isAgenda: true, isDetails: true);
                }

                return _reminders;
            }
        }
        
        /// <summary>
        /// Reminder defines no equality operator, so this compares references and raises a change
        /// only for a different instance.
        /// </summary>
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

        /// <summary>
        /// Never true while the past-appointment warning shows, so at most one of the two warnings
        /// is visible. Both warnings need a virtual visit that lacks either URL. For example, a
        /// visit that started an hour ago without a guest URL sets only the past-appointment
        /// warning, and the same visit starting tomorrow sets only this one.
        /// </summary>
        public bool IsVirtualVisitWarningVisible => !IsVirtualVisitPastAppointmentWarningVisible && IsVirtualVisit && (string.IsNullOrWhiteSpace(_appointmentNotification?.OrganizerMeetingUrl) || string.IsNullOrWhiteSpace(_appointmentNotification?.GuestMeetingUrl));
        /// <summary>
        /// IsVirtualVisit is evaluated first and is false when no notification is loaded, so
        /// StartDate is read only when the notification exists. The start is converted to local
        /// time before it is compared with the local clock.
        /// </summary>
        public bool IsVirtualVisitPastAppointmentWarningVisible => IsVirtualVisit && _appointmentNotification.StartDate.ToLocalTime() < DateTime.Now && (string.IsNullOrWhiteSpace(_appointmentNotification?.OrganizerMeetingUrl) || string.IsNullOrWhiteSpace(_appointmentNotification?.GuestMeetingUrl));
        /// <summary>
        /// Links appear only when the feature is active and both the organizer and guest URLs are
        /// present; when a URL is missing, one of the two warnings shows instead.
        /// </summary>
        public bool AreVirtualVisitLinksVisible => IsVirtualVisit && IsVirtualVisitActive && !string.IsNullOrWhiteSpace(_appointmentNotification?.OrganizerMeetingUrl) && !string.IsNullOrWhiteSpace(_appointmentNotification?.GuestMeetingUrl);
        /// <summary>
        /// Read from the application context on every access; RefreshBindings sends no change
        /// notification for it.
        /// </summary>
        public bool IsVirtualVisitActive => ViewModelFactory.ApplicationContext.IsVirtualVisitActive();
        #endregion

        #region Commands
        public DelegateCommand NavigateToPatientCommand { get; private set; }
        public DelegateCommand NavigateToPrescriptionCommand { get; private set; }
        public DelegateCommand NavigateToProfessionalServiceCommand { get; private set; }
        public DelegateCommand NavigateToCarePlanCommand { get; private set; }
        public DelegateCommand NavigateToVaccinationCommand { get; private set; }
        public DelegateCommand SnoozeCommand { get; private set; }
        public DelegateCommand DismissCommand { get; private set; }
        public DelegateCommand JoinVirtualVisitCommand { get; private set; }
        #endregion

        #region Events
        public event Action Close;
        public event Action Minimize;
        #endregion

        /// <summary>
        /// Forward and backward requests are accepted only when they carry the
        /// "AppointmentNotified" key. Other request types fall through to the base class.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            switch (requestType)
            {
                case NavigationRequestType.Forward:
                case NavigationRequestType.Backward:
                {
                    return parameterCollection.Any() && parameterCollection.ContainsKey("AppointmentNotified");
                }
            }

            return base.IsNavigationTarget(requestType, parameterCollection);
        }

        /// <summary>
        /// Forward and backward requests succeed even without the key, in which case nothing is
        /// loaded and the previous notification stays. Other request types return a failed result.
        /// </summary>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            var result = false;
            switch (requestType)
            {
                case NavigationRequestType.Forward:
                case NavigationRequestType.Backward:
                {
                    if (parameterCollection.ContainsKey("AppointmentNotified"))
                    {
                        _appointmentNotification = parameterCollection["AppointmentNotified"] as AppointmentNotificationDataContract;

                        _healthProfessional = null;
                        // The professional is read only when the notification carries an id for
                        // one; otherwise HealthProfessional shows empty text.
                        if (!_appointmentNotification.HealthProfessionalUniqueId.IsNullOrEmpty())
                        {
                            _healthProfessional = _appointmentController.ReadHealthProfessional(_appointmentNotification.HealthProfessionalUniqueId.GetValueOrDefault());
                        }

                        // FiveMinutes is preselected. If the list has no such entry,
                        // SelectedReminder is null and Snooze does nothing.
                        SelectedReminder = Reminders.FirstOrDefault(r => r.AppointmentReminders is AppointmentReminders.FiveMinutes);

                        // Computed properties have no setters, so the view sees the new
                        // notification only through these explicit notifications.
                        RefreshBindings();
                    }
                    result = true;
                    break;
                }
            }
            return new NavigationResult(result);
        }


        /// <summary>
        /// Minimize is raised before the workflow starts. Reading PatientUniqueId.Value relies on
        /// CanNavigateToPatient, which requires the id.
        /// </summary>
        private void NavigateToPatient()
        {
            Minimize?.Invoke();

            var consultationPatientFileParameter = new ConsultationPatientFileParameter(_appointmentNotification.PatientUniqueId.Value, true);
            _workflowClientController.StartConsultationPatientFile(consultationPatientFileParameter);
        }

        /// <summary>
        /// Needs a patient id and a patient status equal to TypeState.Active. Every other
        /// navigation guard starts with this check, so no section opens for an inactive or missing
        /// patient.
        /// </summary>
        private bool CanNavigateToPatient()
        {
            return _appointmentNotification?.PatientUniqueId != null && _appointmentNotification.PatientStatus == (short)TypeState.Active;
        }


        /// <summary>
        /// Hides the patient file and forces the prescription to be selected and shown. The service
        /// id is passed as Guid.Empty.
        /// </summary>
        private void NavigateToPrescription()
        {
            Minimize?.Invoke();

            var consultationPatientFileParameter = new ConsultationPatientFileParameter(_appointmentNotification.PatientUniqueId.Value)
            {
                ShowPatientFile = false,
                ForceSelectionPrescription = true,
                ShowPrescription = true,
                PrescriptionIdentifier = _appointmentNotification.PrescriptionUniqueId,
                PrescriptionServiceUniqueId = Guid.Empty
            };
            _workflowClientController.StartConsultationPatientFile(consultationPatientFileParameter);
        }

        private bool CanNavigateToPrescription()
        {
            // Also needs the prescription's status to equal RecordStatus.Active.
            return CanNavigateToPatient() && _appointmentNotification?.PrescriptionUniqueId != null && _appointmentNotification.PrescriptionStatus == (short)RecordStatus.Active;
        }

        /// <summary>
        /// Hides the patient file and opens the clinical service. Reading
        /// ClinicalServiceUniqueId.Value relies on the guard below.
        /// </summary>
        private void NavigateToProfessionalService()
        {
            Minimize?.Invoke();

            var consultationPatientFileParameter = new ConsultationPatientFileParameter(_appointmentNotification.PatientUniqueId.Value)
            {
                ShowPatientFile = false,
                ShowProfessionalService = true,
                ProfessionalServiceUniqueId = _appointmentNotification.ClinicalServiceUniqueId.Value
            };
            _workflowClientController.StartConsultationPatientFile(consultationPatientFileParameter);
        }

        private bool CanNavigateToProfessionalService()
        {
            // Needs a clinical service id and an active RecordStatus, the same rule as
            // prescriptions.
            return CanNavigateToPatient() && _appointmentNotification?.ClinicalServiceUniqueId != null && _appointmentNotification.ClinicalServiceStatus is (short)RecordStatus.Active;
        }

        /// <summary>
        /// Hides the patient file and opens the care plan note. Reading CarePlanNoteUniqueId.Value
        /// relies on the guard below.
        /// </summary>
        private void NavigateToCarePlan()
        {
            Minimize?.Invoke();

            var consultationPatientFileParameter = new ConsultationPatientFileParameter(_appointmentNotification.PatientUniqueId.Value)
            {
                ShowPatientFile = false,
                ShowCarePlanNote = true,
                CarePlanNoteUniqueId = _appointmentNotification.CarePlanNoteUniqueId.Value
            };
            _workflowClientController.StartConsultationPatientFile(consultationPatientFileParameter);
        }

        private bool CanNavigateToCarePlan()
        {
            // Needs only a care plan note id; unlike prescriptions and clinical services, its
            // status is not checked.
            return CanNavigateToPatient() && _appointmentNotification?.CarePlanNoteUniqueId != null;
        }

        /// <summary>
        /// Opens the patient file at a fixed tab index and does not pass the vaccination id.
        /// </summary>
        private void NavigateToVaccination()
        {
            Minimize?.Invoke();

            var consultationPatientFileParameter = new ConsultationPatientFileParameter(_appointmentNotification.PatientUniqueId.Value, true)
            {
                PatientTabIndex = 8
            };
            _workflowClientController.StartConsultationPatientFile(consultationPatientFileParameter);
        }

        private bool CanNavigateToVaccination()
        {
            return CanNavigateToPatient() && _appointmentNotification?.VaccinationUniqueId != null;
        }

        /// <summary>
        /// Does nothing when no notification is loaded or no reminder is selected. Otherwise it
        /// sends the notification together with the selected reminder's AppointmentReminders value,
        /// and raises Close only after the controller call returns.
        /// </summary>
        void Snooze()
        {
            if (_appointmentNotification == null || SelectedReminder == null) return;

            var snoozeReminderDataContract = new SnoozeReminderDataContract {AppointmentNotification = _appointmentNotification, Reminder = SelectedReminder.AppointmentReminders};
            _appointmentController.SnoozeReminder(snoozeReminderDataContract);

            Close?.Invoke();
        }

        /// <summary>
        /// Does nothing when no notification is loaded. Close is raised only after the controller
        /// call returns.
        /// </summary>
        void Dismiss()
        {
            if (_appointmentNotification == null) return;
            _appointmentController.DismissReminder(_appointmentNotification);

            Close?.Invoke();
        }

        /// <summary>
        /// Passes the organizer URL to Process.Start. The guest URL is not used here.
        /// </summary>
        void JoinVirtualVisit()
        {
            Process.Start(_appointmentNotification.OrganizerMeetingUrl);
        }

        /// <summary>
        /// Lowercases the UI culture name and checks whether it starts with the two-letter ISO name
        /// of CultureConstant.CiFr. For example, "fr-CA" becomes "fr-ca" and matches when that name
        /// is "fr".
        /// </summary>
        bool IsCurrentCultureFrench()
        {
            return Thread.CurrentThread.CurrentUICulture.Name.ToLower().StartsWith(Infrastructure.Common.Helpers.LanguageHelper.CultureConstant.CiFr.TwoLetterISOLanguageName);
        }

        /// <summary>
        /// Notifies every computed display property and every guarded navigation command, so one
        /// call updates the view for a newly loaded notification.
        /// </summary>
        void RefreshBindings()
        {
            RaisePropertyChanged(() => Subject);
            RaisePropertyChanged(() => Body);
            RaisePropertyChanged(() => ApplicationUser);
            RaisePropertyChanged(() => IsApplicationUserOffline);
            RaisePropertyChanged(() => AppointmentTypeCommunicationMethod);
            RaisePropertyChanged(() => IsVirtualVisit);
            RaisePropertyChanged(() => StartDate);
            RaisePropertyChanged(() => EndDate);
            RaisePropertyChanged(() => Patient);
            RaisePropertyChanged(() => Prescription);
            RaisePropertyChanged(() => ClinicalService);
            RaisePropertyChanged(() => CarePlan);
            RaisePropertyChanged(() => Vaccination);
            RaisePropertyChanged(() => HealthProfessional);
            RaisePropertyChanged(() => IsVirtualVisitWarningVisible);
            RaisePropertyChanged(() => IsVirtualVisitPastAppointmentWarningVisible);
            RaisePropertyChanged(() => AreVirtualVisitLinksVisible);
            NavigateToPatientCommand.RaiseCanExecuteChanged();
            NavigateToPrescriptionCommand.RaiseCanExecuteChanged();
            NavigateToProfessionalServiceCommand.RaiseCanExecuteChanged();
            NavigateToCarePlanCommand.RaiseCanExecuteChanged();
            NavigateToVaccinationCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Snooze, Dismiss and JoinVirtualVisit are created without a can-execute predicate and
        /// stay enabled at all times; Snooze and Dismiss check for a loaded notification inside
        /// their own methods.
        /// </summary>
        void InitializeCommands()
        {
            SnoozeCommand = new DelegateCommand(Snooze);
            DismissCommand = new DelegateCommand(Dismiss);
            NavigateToPatientCommand = new DelegateCommand(NavigateToPatient, CanNavigateToPatient);
            NavigateToPrescriptionCommand = new DelegateCommand(NavigateToPrescription, CanNavigateToPrescription);
            NavigateToProfessionalServiceCommand = new DelegateCommand(NavigateToProfessionalService, CanNavigateToProfessionalService);
            NavigateToCarePlanCommand = new DelegateCommand(NavigateToCarePlan, CanNavigateToCarePlan);
            NavigateToVaccinationCommand = new DelegateCommand(NavigateToVaccination, CanNavigateToVaccination);
            JoinVirtualVisitCommand = new DelegateCommand(JoinVirtualVisit);
        }
    }

    /// <summary>
    /// Pairs a reminder value with its display text. The Reminders list is made of these, and
    /// Snooze sends the selected item's AppointmentReminders value.
    /// </summary>
    public class Reminder : Interfaces.IReminder
    {
        public AppointmentReminders AppointmentReminders { get; set; }
        public string Description { get; set; }
        public bool Equals(Interfaces.IReminder other) => true;
    }
}
