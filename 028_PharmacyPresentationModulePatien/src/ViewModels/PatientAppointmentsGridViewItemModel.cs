/*
 * Backs one row of a patient's appointment grid, wrapping an appointment summary held in Binding.
 * The display properties are computed from Binding on every read, so RefreshDataModel raises
 * notification for all of them, both after a new model is set and after a language change. Edit
 * publishes an edit event and then opens the agenda view through a lazily created workflow
 * controller. The invitation command publishes a popup request carrying the appointment id. The
 * tooltip view model and the full appointment detail are each built at most once per row, each
 * under its own lock, and then reused.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;
using Infrastructure.Common.Exception;
using static Infrastructure.Common.Helpers.LanguageHelper;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Microsoft.Practices.Prism.Commands;
using CommonServiceLocator;
using Pharmacy.DataContract.Agenda;
using Pharmacy.DataContract.Agenda.Enum;
using Pharmacy.DataContract.Common;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientAppointmentsGridViewItemModel : GridViewItemModel<AppointmentSummaryDataContract>, 
        IPatientAppointmentsGridViewItemModel
    {
        private readonly object _tooltipDataContextLock = new object();
        private readonly object _appointmentDetailLock = new object();
        /// <summary>
        /// Wrapped in Lazy so the factory runs only on the first Edit, and at most once.
        /// </summary>
        private Lazy<IWorkflowClientController> _workflowClientControllerFactory;
        private AgendaTooltipViewModel _tooltipDataContext;
        private AppointmentDataContract _appointmentDetail;

        public PatientAppointmentsGridViewItemModel(Func<IWorkflowClientController> workflowClientControllerFactory) :
            base(typeof (PatientAppointmentsGridViewItemModel).Name)
        {
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);

            EditCommand = new DelegateCommand(Edit, CanEdit);
            VirtualVisitPatientInvitationCommand = new DelegateCommand(VirtualVisitPatientInvitation, 
                CanVirtualVisitPatientInvitation);
        }

        /// <summary>
        /// Virtual so a derived row can report a different edit source in the published event; here
        /// it is always Patient.
        /// </summary>
        protected virtual EditAppointmentSource EditAppointmentSource
        {
            get { return EditAppointmentSource.Patient; }
        }

        /// <summary>
        /// Accepts every navigation request, but OnNavigatedTo then throws, so navigating to a row
        /// is not a working path.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType,
            ViewParameterCollection parameterCollection)
        {
            return true;
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType,
            ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        /// <summary>
        /// Overwrites the caller's variable with the current Binding, which may be null.
        /// </summary>
        public override void AssignDataContext(ref AppointmentSummaryDataContract dataContract)
        {
            dataContract = Binding;
        }

        #region Public Properties

        public string Subject
        {
            get { return Binding == null ? string.Empty : Binding.Subject; }
        }

        public DateTime? StartDate
        {
            get { return Binding == null ? (DateTime?) null : GetStartDate(Binding); }
        }

        public DateTime? EndDate
        {
            // Converted to local time even for full-day appointments, unlike StartDate.
            get { return Binding == null ? (DateTime?) null : Binding.EndDate.ToLocalTime(); }
        }

        public string Duration
        {
            get { return Binding == null ? string.Empty : GetDuration(Binding); }
        }

        public string AssignedApplicationUserFullName
        {
            get { return Binding == null ? string.Empty : GetAssignedApplicationUserFullName(Binding); }
        }

        public string LocalizedStatus
        {
            get
            {
                // Any active culture name beginning with "en-" selects English text; every other
                // culture, including a bare "en", selects French.
                return Binding == null
                    ? string.Empty
                    : EnumHelper.GetLocalizedText(Binding.Status,
                        ViewModelFactory.ApplicationContext.ActiveCultureName.StartsWith("en-") 
                        ? CultureConstant.CiEn 
                        : CultureConstant.CiFr);
            }
        }

        public AppointmentStatus? Status
        {
            get { return Binding == null ? (AppointmentStatus?) null : Binding.Status; }
        }

        public string EditCommandToolTip
        {
            // Follows CanEdit, so recurring appointments and rows without a Binding show the
            // disabled tooltip.
            get { return CanEdit() 
                ? Resources.PatientAppointmentsGridViewItemModel.EditCommandEnabledToolTip 
                : Resources.PatientAppointmentsGridViewItemModel.EditCommandDisabledToolTip; }
        }

        public bool IsVirtualVisit
        {
            get { return Binding == null ? false : Binding.CommunicationMethod == AppointmentCommunicationMethod.VirtualVisit; }
        }

        #endregion

        #region Commands

        public ICommand EditCommand { get; private set; }
        public ICommand VirtualVisitPatientInvitationCommand { get; private set; }

        #endregion

        public override void RefreshDataModel()
        {
            // Raise Property Changed for all information fields

            RaisePropertyChanged(() => Subject);
            RaisePropertyChanged(() => StartDate);
            RaisePropertyChanged(() => EndDate);
            RaisePropertyChanged(() => Duration);
            RaisePropertyChanged(() => AssignedApplicationUserFullName);
            RaisePropertyChanged(() => LocalizedStatus);
            RaisePropertyChanged(() => Status);
            RaisePropertyChanged(() => EditCommandToolTip);
            RaisePropertyChanged(() => IsVirtualVisit);
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            // Need to notify with certain Property Changed

            base.OnLanguageChange(culture);

            RefreshDataModel();
        }

        /// <summary>
        /// Left empty, so this row does no dirty-row marking.
        /// </summary>
        public override void SetDirtyRow()
        {

        }

        public void SetCurrentAppointmentDataContract(AppointmentSummaryDataContract appointmentDataContract)
        {
            // Binding is replaced while the row is marked inactive and loading, with dirty flags
            // cleared beforehand; afterwards the row is left active and not loading.
            Active = false;
            Loading = true;

            ClearDirtyFlags();

            Binding = appointmentDataContract;

            Active = true;
            Loading = false;
        }

        public override void SetCurrentModel(AppointmentSummaryDataContract model)
        {
            SetCurrentAppointmentDataContract(model);
        }

        #region Helpers

        /// <summary>
        /// Timed appointments are shown in local time. A full-day appointment keeps the calendar
        /// day of the stored value with no conversion and a midnight time, so its displayed day
        /// does not shift with the time zone.
        /// </summary>
        private DateTime GetStartDate(AppointmentSummaryDataContract appointment)
        {
            if (!appointment.IsFullDay)
                return appointment.StartDate.ToLocalTime();

            return new DateTime(appointment.StartDate.Year, appointment.StartDate.Month,
                                appointment.StartDate.Day);
        }

        /// <summary>
        /// Full-day appointments always show "24:00". Otherwise days are folded into hours and
        /// seconds are dropped: 90 minutes gives "01:30", and 26 hours 15 minutes gives "26:15".
        /// </summary>
        private string GetDuration(AppointmentSummaryDataContract appointment)
        {
            TimeSpan duration = TimeSpan.FromDays(1);

            if (!appointment.IsFullDay)
                duration = appointment.EndDate - appointment.StartDate;

            return string.Format("{0:D2}:{1:D2}", duration.Hours + duration.Days * 24, duration.Minutes);
        }

        /// <summary>
        /// Looks the user up among the current tenant's users. It returns an empty string when no
        /// user is assigned, but null when an id is set and no tenant user matches it.
        /// </summary>
        private string GetAssignedApplicationUserFullName(AppointmentSummaryDataContract appointment)
        {
            if (!appointment.ApplicationUserUniqueId.HasValue)
                return string.Empty;

            ApplicationUserDataContract[] users = ViewModelFactory.ApplicationContext.GetAllCurrentTenantUsers();
            ApplicationUserDataContract user =
                users.FirstOrDefault(u => u.UniqueId == appointment.ApplicationUserUniqueId);

            return user == null ? null : user.FullName;
        }

        #endregion

        /// <summary>
        /// The event is published before the agenda view is started, and StartAgendaView receives
        /// null.
        /// </summary>
        private void Edit()
        {
            if (Binding == null)
                return;

            var editEvent = new EditAppointmentEvent
            {
                AppointmentUniqueId = Binding.UniqueId,
                StartDate = GetStartDate(Binding),
                EditAppointmentSource = EditAppointmentSource
            };
            EventManager.Publish(editEvent);

            _workflowClientControllerFactory.Value.StartAgendaView(null);
        }

        private bool CanEdit()
        {
            // Recurring appointments cannot be edited from this row, nor can a row with no Binding.
            return Binding != null && string.IsNullOrWhiteSpace(Binding.RecurrencePattern);
        }

        /// <summary>
        /// The event-with-data subtype carries the appointment's UniqueId as AdditionalData, and
        /// the popup type asks for an invitation confirmation.
        /// </summary>
        private void VirtualVisitPatientInvitation()
        {
            if (Binding == null)
                return;

            ShowShellRibbonMenuSmartPopupEvent evt = new ShowShellRibbonMenuSmartPopupEventWithData<Guid>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.VirtualVisitPatientInvitationConfirmation,
                AdditionalData = Binding.UniqueId
            };
            EventManager.Publish(evt);
        }

        /// <summary>
        /// Uses the same test as IsVirtualVisit, so the command is enabled exactly when that
        /// property is true.
        /// </summary>
        private bool CanVirtualVisitPatientInvitation()
        {
            if (Binding == null)
                return false;

            return Binding.CommunicationMethod == AppointmentCommunicationMethod.VirtualVisit;
        }

        /// <summary>
        /// Returns null without a Binding. Otherwise it creates the tooltip once and hands it
        /// GetAppointmentDetail as a callback, so the full appointment is fetched only when the
        /// tooltip asks for it.
        /// </summary>
        public AgendaTooltipViewModel TooltipDataContext
        {
            get
            {
                if (Binding == null)
                    return null;

                lock (_tooltipDataContextLock)
                {
                    if (_tooltipDataContext == null)
                        _tooltipDataContext = new AgendaTooltipViewModel(Binding, GetAppointmentDetail);
                    return _tooltipDataContext;
                }
            }
        }

        /// <summary>
        /// Resolves IAppointmentController through the service locator and uses Binding's id when
        /// uniqueId is null. After a non-null result is cached, later calls return it whatever id
        /// they pass. If the fetch returns null, the next call fetches again.
        /// </summary>
        private AppointmentDataContract GetAppointmentDetail(Guid? uniqueId)
        {
            lock (_appointmentDetailLock)
            {
                if (_appointmentDetail == null)
                    _appointmentDetail = ServiceLocator.Current.GetInstance<IAppointmentController>()
                        .GetAppointment(uniqueId ?? Binding.UniqueId);
                return _appointmentDetail;
            }
        }
    }
}
