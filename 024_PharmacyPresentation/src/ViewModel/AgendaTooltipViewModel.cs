/*
 * Builds the text shown in an agenda appointment tooltip. The constructor copies the summary
 * fields and converts their times to local time. The detail fields come from a detail record that
 * is loaded lazily. The first read of a detail property while no detail is cached starts a
 * BackgroundWorker, which calls the injected GetAppointmentDetail delegate with the appointment's
 * id. Until the load finishes, those properties return an empty string or null. When a non-null
 * result arrives, it is stored under a lock and a change is raised for each detail property so
 * bindings read them again.
 */
using Infrastructure.Common.Extension;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Interface;
using Pharmacy.DataContract.Agenda;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.Resources;
using System;
using System.ComponentModel;
using System.Threading;

namespace Pharmacy.Presentation.ViewModel
{
	public class AgendaTooltipViewModel : ContainerViewModel
	{
		/// <summary>
		/// Null until a worker run completes with a result. It is read and written only inside
		/// _appointmentDetailLock, because the worker's completion and the getters may run at
		/// different times.
		/// </summary>
		private AppointmentDataContract _appointmentDetail;
		/// <summary>
		/// Assigned on the first cache miss and never reset except in Dispose. A failed, cancelled
		/// or null load therefore leaves the detail empty for the life of this object, with no
		/// second attempt.
		/// </summary>
		private BackgroundWorker _toolTipWorker;
		private readonly object _appointmentDetailLock = new object();

		/// <summary>
		/// appointment must not be null, since its members are read directly. getAppointmentDetail
		/// is only stored here and is called later on a background thread.
		/// </summary>
		public AgendaTooltipViewModel(AppointmentSummaryDataContract appointment, Func<Guid?, AppointmentDataContract> getAppointmentDetail)
			: base(nameof(AgendaTooltipViewModel))
		{
			GetAppointmentDetail = getAppointmentDetail;

			UniqueId = appointment.UniqueId.ToString();
			// ToLocalTime treats a value of Utc or Unspecified kind as UTC, and gives the result
			// Local kind.
			Start = appointment.StartDate.ToLocalTime();
			End = appointment.EndDate.ToLocalTime();
			Subject = appointment.Subject;
			Body = appointment.Body;
			Status = appointment.Status;
			AppointmentType = appointment.AppointmentType;
			CommunicationMethod = appointment.CommunicationMethod;
			AppointmentTypeCommunicationMethod = AppointmentTypeCommunicationMethodDataContractExtensions.CreateAppointmentTypeCommunicationMethod(appointment.AppointmentType, appointment.CommunicationMethod);
			IsTimeSlot = appointment.IsTimeSlot;
			IsOnlineText = appointment.IsOnline ? Resources.AgendaTooltipViewModel.Yes : Resources.AgendaTooltipViewModel.No;
			// Worked out once, at construction. It is true only if the OnlineCalendar on-demand
			// service is active and the appointment is unscheduled.
			IsOnlineCalendarActive = ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(OnDemandService.OnlineCalendar) && appointment.Status == AppointmentStatus.UnscheduledAppointment;
			PublicReferenceNumber = appointment.PublicReferenceNumber.FormatPublicReferenceNumber();
			ReservationDate = appointment.ReservationDate?.ToLocalTime();
			OnlinePatientNote = appointment.OnlinePatientNote;
			ContactPhoneNumber = appointment.ContactPhoneNumber;
			// Shown only for online appointments whose communication method is Phone and that have
			// a non-empty number.
			IsContactPhoneNumberVisible = appointment.IsOnline && appointment.CommunicationMethod == AppointmentCommunicationMethod.Phone && !string.IsNullOrEmpty(appointment.ContactPhoneNumber);
		}

		public AppointmentStatus Status { get; }
		public bool IsUnscheduledAppointmentStatus => Status == AppointmentStatus.UnscheduledAppointment;

		public string UniqueId { get; }
		public DateTime Start { get; }
		/// <summary>
		/// "D" is the long date pattern of the current UI culture.
		/// </summary>
		public string StartDateString => Start.ToString("D", System.Threading.Thread.CurrentThread.CurrentUICulture);
		/// <summary>
		/// Start already has Local kind from the constructor, so this second ToLocalTime leaves it
		/// unchanged.
		/// </summary>
		public string StartTimeString => Start.ToLocalTime().GetLocalizedTime(System.Threading.Thread.CurrentThread.CurrentUICulture, TimeZoneInfo.Local);
		public DateTime End { get; }
		public string EndTimeString => End.ToLocalTime().GetLocalizedTime(System.Threading.Thread.CurrentThread.CurrentUICulture, TimeZoneInfo.Local);
		public string Subject { get; }
		public string Body { get; }
		public string StatusImageSource => AppointmentStatusHelper.GetImageSource(Status);

		public string AppointmentTypeCommunicationMethodString => AppointmentTypeCommunicationMethod.ToDisplayText(true);
		public AppointmentTypeDataContract AppointmentType { get; set; }
		public AppointmentCommunicationMethod CommunicationMethod { get; set; }
		public AppointmentTypeCommunicationMethodDataContract AppointmentTypeCommunicationMethod { get; set; }
		public bool IsTimeSlot { get; set; }
		public string IsOnlineText { get; set; }
		public bool IsOnlineCalendarActive { get; set; }
		public bool IsContactPhoneNumberVisible { get; set; }
		public string PublicReferenceNumber { get; set; }
		public DateTime? ReservationDate { get; }
		public string ReservationDateTimeString
		{
			get
			{
				if (!ReservationDate.HasValue)
					return null;

				return DateTimeFormatter.ToLongDateTimeString(ReservationDate, System.Threading.Thread.CurrentThread.CurrentUICulture);
			}
		}
		public string OnlinePatientNote { get; set; }
		public string ContactPhoneNumber { get; set; }

		/// <summary>
		/// Pattern shared by the detail properties below. The lock covers only the read of the
		/// cached detail, and the worker launch happens outside it. A missing Patient on a loaded
		/// detail yields null rather than the empty placeholder.
		/// </summary>
		public string PatientFullName
		{
			get
			{
				lock (_appointmentDetailLock)
				{
					if (_appointmentDetail != null)
						return _appointmentDetail.Patient?.FullName();
				}
				// Safe to reach on every miss: after the first call, LaunchToolTipWorkerThread
				// returns at once.
				LaunchToolTipWorkerThread();
				return string.Empty;
			}
		}

		public long? PrescriptionRxNumber
		{
			get
			{
				lock (_appointmentDetailLock)
				{
					if (_appointmentDetail != null)
						return _appointmentDetail.PrescriptionRxNumber;
				}
				LaunchToolTipWorkerThread();
				return null;
			}
		}
		public long? ClinicalServiceNumber
		{
			get
			{
				lock (_appointmentDetailLock)
				{
					if (_appointmentDetail != null)
						return _appointmentDetail.ClinicalServiceNumber;
				}
				LaunchToolTipWorkerThread();
				return null;
			}
		}

		public string CarePlanName
		{
			get
			{
				lock (_appointmentDetailLock)
				{
					if (_appointmentDetail != null)
						return _appointmentDetail.CarePlanName;
				}
				LaunchToolTipWorkerThread();
				return string.Empty;
			}
		}

		public string Vaccination
		{
			get
			{
				lock (_appointmentDetailLock)
				{
					if (_appointmentDetail != null)
						return _appointmentDetail.VaccinationName;
				}
				LaunchToolTipWorkerThread();
				return string.Empty;
			}
		}

		public string HealthProfessionalFullName
		{
			get
			{
				lock (_appointmentDetailLock)
				{
					if (_appointmentDetail != null)
						return (_appointmentDetail.HealthProfessionalFirstName + " " + _appointmentDetail.HealthProfessionalLastName).Trim();
				}
				LaunchToolTipWorkerThread();
				return string.Empty;
			}
		}

		public string ApplicationUserFullName
		{
			get
			{
				lock (_appointmentDetailLock)
				{
					if (_appointmentDetail != null)
						return _appointmentDetail.ApplicationUserFullName;
				}
				LaunchToolTipWorkerThread();
				return string.Empty;
			}
		}

		public string AllowedTypes
		{
			get
			{
				lock (_appointmentDetailLock)
				{
					if (_appointmentDetail != null)
					{
						return _appointmentDetail.AllowedAppointmentTypeCommunicationMethods.ToDisplayText();
					}
				}

				LaunchToolTipWorkerThread();
				return string.Empty;
			}
		}

		public string CreationUserFullText
		{
			get
			{
				lock (_appointmentDetailLock)
				{
					if (_appointmentDetail != null)
					{
						return UserDateTimeString(_appointmentDetail.CreationUserFullName, _appointmentDetail.CreationDate, Resources.AgendaTooltipViewModel.CreatedByLabel);
					}
				}
				LaunchToolTipWorkerThread();
				return string.Empty;
			}
		}
		public string ModificationUserFullText
		{
			get
			{
				lock (_appointmentDetailLock)
				{
					if (_appointmentDetail != null)
					{
						return UserDateTimeString(_appointmentDetail.ModificationUserFullName, _appointmentDetail.ModificationDate, Resources.AgendaTooltipViewModel.ModifiedByLabel);
					}
				}
				LaunchToolTipWorkerThread();
				return string.Empty;
			}
		}

		/// <summary>
		/// Returns null when there is no user name. Without a date it returns the label and the
		/// name. With a date it returns six space-separated parts: label, name, "on" label, local
		/// date, "at" label, local time.
		/// </summary>
		private string UserDateTimeString(string userFullName, DateTime? date, string firstLabel)
		{
			if (userFullName == null)
				return null;

			if (date != null)
			{
				return string.Format("{0} {1} {2} {3} {4} {5}",
					firstLabel,
					userFullName,
					Resources.AgendaTooltipViewModel.OnLabel,
					date.Value.ToLocalTime().GetLocalizedDate(System.Threading.Thread.CurrentThread.CurrentUICulture, TimeZoneInfo.Local),
					Resources.AgendaTooltipViewModel.AtLabel,
					date.Value.ToLocalTime().GetLocalizedTime(System.Threading.Thread.CurrentThread.CurrentUICulture, TimeZoneInfo.Local));
			}

			return string.Format("{0} {1}", firstLabel, userFullName);
		}

		/// <summary>
		/// Invoked from DoWork, on a thread-pool thread rather than the thread that created the
		/// view model.
		/// </summary>
		public Func<Guid?, AppointmentDataContract> GetAppointmentDetail { get; }

		protected override void Dispose(bool disposing)
		{
			// Worker handlers are removed before disposal, so a load still in progress no longer
			// writes the detail or raises changes on a disposed view model.
			base.Dispose(disposing);
			if (disposing && _toolTipWorker != null)
			{
				_toolTipWorker.DoWork -= OnToolTipWorkerDoWork;
				_toolTipWorker.RunWorkerCompleted -= OnToolTipWorkerRunWorkerCompleted;
				_toolTipWorker.Dispose();
				_toolTipWorker = null;
			}
		}

		private void LaunchToolTipWorkerThread()
		{
			if (_toolTipWorker != null)
				return;

			_toolTipWorker = new BackgroundWorker();
			_toolTipWorker.DoWork += OnToolTipWorkerDoWork;
			_toolTipWorker.RunWorkerCompleted += OnToolTipWorkerRunWorkerCompleted;
			// UniqueId holds the string form of the appointment id and is parsed back into a Guid
			// for the delegate.
			var argument = new ToolTipWorkerArgument(Guid.Parse(UniqueId));
			_toolTipWorker.RunWorkerAsync(argument);
		}

		private void OnToolTipWorkerDoWork(object sender, DoWorkEventArgs e)
		{
			var toolTipWorkerArgument = e.Argument as ToolTipWorkerArgument;
			// An exception thrown by the delegate is caught by BackgroundWorker and reported
			// through RunWorkerCompletedEventArgs.Error.
			e.Result = GetAppointmentDetail(toolTipWorkerArgument.AppointmentUniqueId);
		}

		private void OnToolTipWorkerRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Errors and cancellation are dropped silently, and the properties keep returning
			// their placeholders.
			if (e.Cancelled || e.Error != null)
				return;

			var appointment = e.Result as AppointmentDataContract;
			if (appointment == null)
				return;

			// Uses the same lock as the getters, so a getter never sees a partly published detail.
			lock (_appointmentDetailLock)
			{
				_appointmentDetail = appointment;
			}

			// Each detail getter now returns real data instead of its placeholder, so bindings
			// must be told to re-read them.
			RaisePropertyChanged(() => PatientFullName);
			RaisePropertyChanged(() => PrescriptionRxNumber);
			RaisePropertyChanged(() => ClinicalServiceNumber);
			RaisePropertyChanged(() => CarePlanName);
			RaisePropertyChanged(() => Vaccination);
			RaisePropertyChanged(() => HealthProfessionalFullName);
			RaisePropertyChanged(() => ApplicationUserFullName);
			RaisePropertyChanged(() => AllowedTypes);
			RaisePropertyChanged(() => CreationUserFullText);
			RaisePropertyChanged(() => ModificationUserFullText);
		}
	}

	/// <summary>
	/// Carries the appointment id into DoWork through the argument of RunWorkerAsync.
	/// </summary>
	public class ToolTipWorkerArgument
	{
		public ToolTipWorkerArgument(Guid appointmentUniqueId)
		{
			AppointmentUniqueId = appointmentUniqueId;
		}

		public Guid AppointmentUniqueId { get; private set; }
	}
}
