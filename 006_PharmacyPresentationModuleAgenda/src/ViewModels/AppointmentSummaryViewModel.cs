/*
 * Adapts an appointment summary contract into a Telerik ScheduleView appointment so the agenda can
 * show it, filter it and clone it. The summary constructor copies the cheap fields up front and
 * converts dates, recurrence, time marker and colour category into their scheduler forms. Fields
 * that are not in the summary are read through GetAppointmentDetail, which calls
 * IAppointmentController.GetAppointment on first use and caches any non-null result. The tooltip
 * view model is built lazily from AppointmentValue and reuses that same loader. Copy and CopyFrom
 * carry the extra fields when the scheduler clones an appointment, and
 * OverriddenExceptionOccurrence holds the per-occurrence exceptions of a recurring series.
 */
using Infrastructure.DataContract.Enum;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract.Agenda;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls.ScheduleView;
using CommonServiceLocator;
using Infrastructure.DataContract.CDM;
using Telerik.Windows.Controls;

namespace Pharmacy.Presentation.Module.Agenda.ViewModels
{
    /// <summary>
    /// A scheduler appointment that adds the agenda's own fields on top of the Telerik Appointment,
    /// half copied eagerly and half loaded on demand.
    /// </summary>
    public class AppointmentSummaryViewModel : Appointment
    {
        /// <summary>
        /// Resolves the controller from the global service locator, so an instance built this way
        /// has no summary data and no UniqueId until CopyFrom or the setters fill it.
        /// </summary>
        public AppointmentSummaryViewModel() : this(ServiceLocator.Current.GetInstance<IAppointmentController>())
        {
        }

        /// <summary>
        /// Created on the first read of TooltipDataContext and then reused; guarded by
        /// _tooltipDataContextLock.
        /// </summary>
        private AgendaTooltipViewModel _tooltipDataContext;
        private readonly object _tooltipDataContextLock = new object();
        private readonly IAppointmentController _appointmentController;
        /// <summary>
        /// Stays null until the first detail-backed property is read; every such property then
        /// shares this one contract.
        /// </summary>
        private AppointmentDataContract _appointmentDetail;
        private readonly object _appointmentDetailLock = new object();

        public AppointmentSummaryViewModel(IAppointmentController appointmentController)
        {
            _appointmentController = appointmentController;
        }

        /// <summary>
        /// Dates are stored in local time through ToLocalTime, and UniqueId is kept as the Guid's
        /// string form so GetAppointmentDetail can parse it back.
        /// </summary>
        public AppointmentSummaryViewModel(IAppointmentController appointmentController, AppointmentSummaryDataContract appointment)
            : this(appointmentController)
        {
            this.UniqueId = appointment.UniqueId.ToString();
            this.Start = appointment.StartDate.ToLocalTime();
            this.End = appointment.EndDate.ToLocalTime();
            this.Subject = appointment.Subject;
            this.Body = appointment.Body;
            // Yields null when the pattern is blank or unparsable, so the appointment is then
            // shown as a single occurrence.
            this.RecurrenceRule = ConvertRecurrenceRule(appointment.RecurrencePattern, appointment.Exceptions);
            this.IsAllDayEvent = appointment.IsFullDay;
            this.TimeMarker = ConvertTimeMarker(appointment.TimeMarker);
            // An unscheduled slot gets the unreserved-slot brush whatever its Category value is;
            // every other status maps its category through ColorCategoryHelper.
            this.Category = appointment.Status == AppointmentStatus.UnscheduledAppointment ? ColorCategoryHelper.CreateUnreservedSlotCategoryBrush() : ColorCategoryHelper.GetCategory(appointment.Category);

            this.ApplicationUserUniqueId = appointment.ApplicationUserUniqueId;
            Status = appointment.Status;
            CarePlanNoteUniqueId = appointment.CarePlanNoteUniqueId;
            VaccinationUniqueId = appointment.VaccinationUniqueId;
            CreationDate = appointment.CreationDate;
            CreationUserUniqueId = appointment.CreationUserUniqueId;
            ModificationDate = appointment.ModificationDate;
            ModificationUserUniqueId = appointment.ModificationUserUniqueId;
            HasPatientLink = appointment.HasPatientLink;
            // Only whether a note exists is kept; the note text itself is not stored on the view
            // model.
            HasOnlinePatientNote = !string.IsNullOrEmpty(appointment.OnlinePatientNote);
            AppointmentType = appointment.AppointmentType;
            CommunicationMethod = appointment.CommunicationMethod;
            IsTimeSlot = appointment.IsTimeSlot;
            IsOnline = appointment.IsOnline;
            AllowedAppointmentTypes = appointment.AllowedAppointmentTypes;
            PublicReferenceNumber = appointment.PublicReferenceNumber;
            PatientName = appointment.PatientName;
            GuestMeetingUrl = appointment.GuestMeetingUrl;
            GuestMeetingTestUrl = appointment.GuestMeetingTestUrl;
            OrganizerMeetingUrl = appointment.OrganizerMeetingUrl;
            OrganizerMeetingTestUrl = appointment.OrganizerMeetingTestUrl;
            PatientLinkGuid = appointment.PatientLinkGuid;
            // Keeps the source contract; TooltipDataContext can only be built while this is
            // non-null.
            AppointmentValue = appointment;
        }

        public Guid? ApplicationUserUniqueId { get; set; }
        public AppointmentStatus Status { get; set; }

        public string StatusImageSource
        {
            get { return AppointmentStatusHelper.GetImageSource(Status); }
        }

        /// <summary>
        /// Joins patient and subject when both are present: PatientName "A" and Subject "B" give "A
        /// - B". A blank PatientName returns Subject as-is, even when Subject is blank too.
        /// </summary>
        public string FullSubject
        {
            get
            {
                if (string.IsNullOrWhiteSpace(PatientName))
                    return Subject;
                else if (string.IsNullOrWhiteSpace(Subject))
                    return PatientName;
                else
                    return $"{PatientName} - {Subject}";
            }
        }

        public bool IsUnscheduledAppointmentStatus => Status == AppointmentStatus.UnscheduledAppointment;

        /// <summary>
        /// The role is checked through the service locator on every read, so a change in the
        /// current user's rights shows up without rebuilding the view model.
        /// </summary>
        public bool IsUnscheduledAppointmentStatusWithPermission =>
            IsUnscheduledAppointmentStatus && ServiceLocator.Current.GetInstance<IViewModelFactoryService>().UserContextManager.HasCurrentUserRoleAccess(RoleAccessCyvivex.CreationTimeSlotAgenda);

        public bool IsUnscheduledAppointmentStatusWithoutPermission =>
            IsUnscheduledAppointmentStatus && !ServiceLocator.Current.GetInstance<IViewModelFactoryService>().UserContextManager.HasCurrentUserRoleAccess(RoleAccessCyvivex.CreationTimeSlotAgenda);

        /// <summary>
        /// True when the appointment is not yet linked to a patient but carries a public reference
        /// number or a link guid that still has to be matched.
        /// </summary>
        public bool HasUnverifiedInformation =>
            !HasPatientLink && (!string.IsNullOrWhiteSpace(PublicReferenceNumber) || PatientLinkGuid.HasValue);

        /// <summary>
        /// Regular appointments can always be deleted; unscheduled slots only when the user holds
        /// the time-slot creation role.
        /// </summary>
        public bool CanDelete => !IsUnscheduledAppointmentStatus || IsUnscheduledAppointmentStatusWithPermission;

        /// <summary>
        /// The first read of any detail-backed property like this one triggers the controller call;
        /// later reads use the cached contract.
        /// </summary>
        public Guid? PatientUniqueId => GetAppointmentDetail().PatientUniqueId;

        public PatientDataContract Patient => GetAppointmentDetail().Patient;

        /// <summary>
        /// Null when the detail has no patient, because of the null-conditional access.
        /// </summary>
        public string PatientFirstName => Patient?.FirstName;

        public string PatientLastName => Patient?.LastName;

        public string PatientPhoneNumber => Patient?.DefaultPhoneNumber();

        public long? PrescriptionId => GetAppointmentDetail().PrescriptionId;

        public Guid? PrescriptionUniqueId => GetAppointmentDetail().PrescriptionUniqueId;

        public long? PrescriptionRxNumber => GetAppointmentDetail().PrescriptionRxNumber;

        public string PrescriptionProductName => GetAppointmentDetail().PrescriptionProductName;

        public string PrescriptionProductStrength => GetAppointmentDetail().PrescriptionProductStrength;

        public string PrescriptionProductForm => GetAppointmentDetail().PrescriptionProductForm;

        public DateTime? PrescriptionWrittenDate => GetAppointmentDetail().PrescriptionWrittenDate;

        public short PrescriptionStatus => GetAppointmentDetail().PrescriptionStatus;

        public long? ClinicalServiceId => GetAppointmentDetail().ClinicalServiceId;

        public Guid? ClinicalServiceUniqueId => GetAppointmentDetail().ClinicalServiceUniqueId;

        public long? ClinicalServiceNumber => GetAppointmentDetail().ClinicalServiceNumber;

        public DateTime? ClinicalServiceDate => GetAppointmentDetail().ClinicalServiceDate;

        /// <summary>
        /// The title is localised, so Current picks the text for the active language; this is null
        /// when there is no title.
        /// </summary>
        public string ClinicalServiceTitle => GetAppointmentDetail().ClinicalServiceTitle?.Current;

        public short ClinicalServiceStatus => GetAppointmentDetail().ClinicalServiceStatus;

        public Guid? HealthProfessionalUniqueId => GetAppointmentDetail().HealthProfessionalUniqueId;

        public string HealthProfessionalFirstName => GetAppointmentDetail().HealthProfessionalFirstName;

        public string HealthProfessionalLastName => GetAppointmentDetail().HealthProfessionalLastName;

        public string HealthProfessionalLicence => GetAppointmentDetail().HealthProfessionalLicence;

        public string HealthProfessionalPhoneNumber => GetAppointmentDetail().HealthProfessionalPhoneNumber;

        public string ApplicationUserFullName => GetAppointmentDetail().ApplicationUserFullName;

        public Guid? CarePlanNoteUniqueId { get; set; }

        public string CarePlanName => GetAppointmentDetail().CarePlanName;

        public CarePlanStatus? CarePlanStatus => GetAppointmentDetail().CarePlanStatus;

        public DateTime? CarePlanNoteCreationDate => GetAppointmentDetail().CarePlanNoteCreationDate;

        public Guid? VaccinationUniqueId { get; set; }

        /// <summary>
        /// Converted to local time like Start and End.
        /// </summary>
        public DateTime? Reminder => GetAppointmentDetail().Reminder?.ToLocalTime();

        public bool UsePatientEmailForCommunication => GetAppointmentDetail().UsePatientEmailForCommunication;

        public List<AppointmentCommunicationDataContract> AppointmentCommunications => GetAppointmentDetail().AppointmentCommunications;

        public bool IsVirtualVisit => CommunicationMethod == AppointmentCommunicationMethod.VirtualVisit;

        public string GuestMeetingUrl { get; set; }

        public string GuestMeetingTestUrl { get; set; }

        public string OrganizerMeetingUrl { get; set; }

        public string OrganizerMeetingTestUrl { get; set; }

        public Guid? PatientLinkGuid { get; set; }

        public string ContactPhoneNumber { get; set; }

        public Guid CreationUserUniqueId { get; set; }

        public string CreationUserFullName => GetAppointmentDetail().CreationUserFullName;

        public DateTime CreationDate { get; set; }

        public Guid? ModificationUserUniqueId { get; set; }

        public string ModificationUserFullName => GetAppointmentDetail().ModificationUserFullName;

        public DateTime? ModificationDate { get; set; }

        public bool HasPatientLink { get; set; }

        public bool HasOnlinePatientNote { get; set; }

        public AppointmentTypeDataContract AppointmentType { get; set; }

        public AppointmentCommunicationMethod CommunicationMethod { get; set; }

        public bool IsTimeSlot { get; set; }

        public bool IsOnline { get; set; }

        public List<AllowedAppointmentTypeDataContract> AllowedAppointmentTypes { get; set; }

        public string PublicReferenceNumber { get; set; }

        public string PatientName { get; set; }

        public AppointmentSummaryDataContract AppointmentValue { get; set; }

        /// <summary>
        /// Built once under the lock so concurrent readers share one instance. GetAppointmentDetail
        /// is handed over as a delegate, so the tooltip loads the detail through the same cache as
        /// this class. Returns null while AppointmentValue is null.
        /// </summary>
        public AgendaTooltipViewModel TooltipDataContext
        {
            get
            {
                lock (_tooltipDataContextLock)
                {
                    if (_tooltipDataContext == null && AppointmentValue != null)
                        _tooltipDataContext = new AgendaTooltipViewModel(AppointmentValue, GetAppointmentDetail);
                    return _tooltipDataContext;
                }
            }
        }

        /// <summary>
        /// Returns true when the appointment passes the agenda filter. A null type list rejects
        /// everything, and no type, subtype or method accepts everything. A subtype filter matches
        /// its own id only. A type filter expands to every active type that shares its
        /// AppointmentType value.
        /// </summary>
        public bool IsAppointmentTypeCommunicationMethodFiltered(AppointmentTypeDataContract appointmentType, AppointmentTypeDataContract appointmentSubtype, AppointmentCommunicationMethod? appointmentCommunicationMethod, IEnumerable<AppointmentTypeDataContract> allAppointmentTypes)
        {
            if (allAppointmentTypes == null)
                return false;

            if (appointmentType == null && appointmentSubtype == null && !appointmentCommunicationMethod.HasValue)
                return true;

            var appointmentTypeUniqueIds = new List<Guid>();

            // Example: with no subtype and a type whose AppointmentType value is shared by two
            // active entries, both of their UniqueIds are collected; inactive entries are left
            // out.
            if (appointmentSubtype != null)
                appointmentTypeUniqueIds.Add(appointmentSubtype.UniqueId);
            else if (appointmentType != null)
                appointmentTypeUniqueIds.AddRange(allAppointmentTypes.Where(a => a.Active && a.AppointmentType == appointmentType.AppointmentType).Select(a => a.UniqueId));

            // Unscheduled slots are matched against what they allow rather than what they are
            // booked as.
            if (IsUnscheduledAppointmentStatus)
            {
                if (AllowedAppointmentTypes == null)
                    return false;

                // An empty id list, such as a type with no active entries, skips the type check
                // instead of rejecting the slot.
                if (appointmentTypeUniqueIds.Any() && !AllowedAppointmentTypes.Any(i => appointmentTypeUniqueIds.Contains(i.AppointmentTypeUniqueId)))
                    return false;

                // This check runs on its own, so one allowed entry can satisfy the type filter and
                // a different entry the method filter.
                if (appointmentCommunicationMethod.HasValue && !AllowedAppointmentTypes.Any(i => i.AppointmentCommunicationMethod == appointmentCommunicationMethod))
                    return false;

                return true;
            }
            else
            {
                // A booked appointment without a type can never pass, even when only a
                // communication method is being filtered.
                if (AppointmentType == null)
                    return false;

                if (appointmentTypeUniqueIds.Any() && !appointmentTypeUniqueIds.Contains(AppointmentType.UniqueId))
                    return false;

                if (appointmentCommunicationMethod.HasValue && CommunicationMethod != appointmentCommunicationMethod)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// The copy shares the controller but starts with empty detail and tooltip caches, so it
        /// calls the controller again on its own first detail read.
        /// </summary>
        public override IAppointment Copy()
        {
            IAppointment copy = new AppointmentSummaryViewModel(_appointmentController);
            copy.CopyFrom(this);
            return copy;
        }

        public override void CopyFrom(IAppointment other)
        {
            // The base call copies the standard scheduler fields; the agenda fields follow only
            // when the source is this same view model type.
            base.CopyFrom(other);

            var appointment = other as AppointmentSummaryViewModel;

            if (appointment == null)
                return;

            this.UniqueId = appointment.UniqueId;
            ApplicationUserUniqueId = appointment.ApplicationUserUniqueId;
            Status = appointment.Status;
            CarePlanNoteUniqueId = appointment.CarePlanNoteUniqueId;
            VaccinationUniqueId = appointment.VaccinationUniqueId;
            CreationUserUniqueId = appointment.CreationUserUniqueId;
            CreationDate = appointment.CreationDate;
            ModificationUserUniqueId = appointment.ModificationUserUniqueId;
            ModificationDate = appointment.ModificationDate;
            HasPatientLink = appointment.HasPatientLink;
            HasOnlinePatientNote = appointment.HasOnlinePatientNote;
            // The type goes through Clone, while AllowedAppointmentTypes and AppointmentValue are
            // assigned by reference and stay shared with the source.
            AppointmentType = (AppointmentTypeDataContract)appointment.AppointmentType?.Clone();
            CommunicationMethod = appointment.CommunicationMethod;
            IsTimeSlot = appointment.IsTimeSlot;
            IsOnline = appointment.IsOnline;
            AllowedAppointmentTypes = appointment.AllowedAppointmentTypes;
            PublicReferenceNumber = appointment.PublicReferenceNumber;
            PatientName = appointment.PatientName;
            AppointmentValue = appointment.AppointmentValue;
            GuestMeetingUrl = appointment.GuestMeetingUrl;
            GuestMeetingTestUrl = appointment.GuestMeetingTestUrl;
            OrganizerMeetingUrl = appointment.OrganizerMeetingUrl;
            OrganizerMeetingTestUrl = appointment.OrganizerMeetingTestUrl;
            PatientLinkGuid = appointment.PatientLinkGuid;
        }

        /// <summary>
        /// Parses the pattern string with Telerik's iCalendar helper and attaches every exception
        /// to the resulting rule. Returns null when the string is blank or fails to parse, and the
        /// exceptions are then never read.
        /// </summary>
        private RecurrenceRule ConvertRecurrenceRule(string recurrencePatternStr, IEnumerable<OccurrenceExceptionSummaryDataContract> exceptions)
        {
            RecurrencePattern recurrencePattern;

            if (!string.IsNullOrWhiteSpace(recurrencePatternStr) && Telerik.Windows.Controls.ScheduleView.ICalendar.RecurrencePatternHelper.TryParseRecurrencePattern(recurrencePatternStr, out recurrencePattern))
            {
                var recurrenceRule = new RecurrenceRule(recurrencePattern);

                foreach (var exception in exceptions)
                {
                    OverriddenExceptionOccurrence exceptionOccurrence = null;

                    // An exception that carries its own appointment becomes an occurrence with a
                    // nested view model, built recursively through the summary constructor; one
                    // without an appointment keeps only its id and local date.
                    if (exception.Appointment != null)
                        exceptionOccurrence = new OverriddenExceptionOccurrence(exception.UniqueId, exception.ExceptionDate.ToLocalTime(), new AppointmentSummaryViewModel(_appointmentController, exception.Appointment));
                    else
                        exceptionOccurrence = new OverriddenExceptionOccurrence(exception.UniqueId, exception.ExceptionDate.ToLocalTime());

                    recurrenceRule.Exceptions.Add(exceptionOccurrence);
                }

                return recurrenceRule;
            }

            return null;
        }

        /// <summary>
        /// Maps the four known marker values to Telerik's shared marker instances; any other value
        /// gives null, so no marker is shown.
        /// </summary>
        private ITimeMarker ConvertTimeMarker(TimeMarkerValues timeMarker)
        {
            switch (timeMarker)
            {
                case TimeMarkerValues.Busy:
                    return Telerik.Windows.Controls.TimeMarker.Busy;

                case TimeMarkerValues.Free:
                    return Telerik.Windows.Controls.TimeMarker.Free;

                case TimeMarkerValues.OutOfOffice:
                    return Telerik.Windows.Controls.TimeMarker.OutOfOffice;

                case TimeMarkerValues.Tentative:
                    return Telerik.Windows.Controls.TimeMarker.Tentative;
            }

            return null;
        }

        /// <summary>
        /// The lock makes concurrent first reads, for example from bindings and the tooltip, wait
        /// on a single controller call. uniqueId overrides the parsed UniqueId only on that first
        /// load; once a detail is cached, the argument is ignored. A null result is not cached, so
        /// the next read calls the controller again.
        /// </summary>
        private AppointmentDataContract GetAppointmentDetail(Guid? uniqueId = null)
        {
            lock (_appointmentDetailLock)
            {
                if (_appointmentDetail != null)
                    return _appointmentDetail;

                _appointmentDetail = _appointmentController.GetAppointment(uniqueId ?? Guid.Parse(UniqueId));
            }
            return _appointmentDetail;
        }
    }
        

    /// <summary>
    /// One exception in a recurring series: the date of the affected occurrence, the id of the
    /// stored exception and, when the occurrence was overridden, its replacement appointment.
    /// </summary>
    public class OverriddenExceptionOccurrence : IExceptionOccurrence, ICopyable<IExceptionOccurrence>
    {
        /// <summary>
        /// Used by Copy, which then fills every field through CopyFrom.
        /// </summary>
        public OverriddenExceptionOccurrence()
        {

        }

        public OverriddenExceptionOccurrence(Guid occurrenceExceptionUniqueId, DateTime exceptionDate)
        {
            OccurrenceExceptionUniqueId = occurrenceExceptionUniqueId;
            ExceptionDate = exceptionDate;
        }

        public OverriddenExceptionOccurrence(Guid occurrenceExceptionUniqueId, DateTime exceptionDate, IAppointment appointment)
            : this(occurrenceExceptionUniqueId, exceptionDate)
        {
            Appointment = appointment;
        }

        public IAppointment Appointment { get; set; }

        public DateTime ExceptionDate { get; set; }

        public Guid OccurrenceExceptionUniqueId { get; set; }

        public IExceptionOccurrence Copy()
        {
            var copy = new OverriddenExceptionOccurrence();
            copy.CopyFrom(this);
            return copy;
        }

        /// <summary>
        /// Throws ArgumentException unless other has exactly the same runtime type, so even
        /// subclasses are rejected.
        /// </summary>
        public void CopyFrom(IExceptionOccurrence other)
        {
            if (this.GetType().FullName != other.GetType().FullName)
            {
                throw new ArgumentException("Invalid type");
            }

            this.ExceptionDate = other.ExceptionDate;

            // The appointment is deep-copied only for this module's view model; any other
            // appointment type leaves this instance's Appointment as it was.
            if (other.Appointment != null && other.Appointment is AppointmentSummaryViewModel)
            {
                Appointment = (other.Appointment as AppointmentSummaryViewModel).Copy();
            }

            if (other is OverriddenExceptionOccurrence)
                OccurrenceExceptionUniqueId = (other as OverriddenExceptionOccurrence).OccurrenceExceptionUniqueId;
        }
    }
}
