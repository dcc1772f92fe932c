// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls.ScheduleView): appointments, occurrences, date spans,
// time markers and categories, written from the callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;

namespace Telerik.Windows.Controls.ScheduleView
{
    /// <summary>
    /// An object that copies itself and takes the values of another.
    /// </summary>
    public interface ICopyable<T>
    {
        T Copy();

        void CopyFrom(T other);
    }

    /// <summary>
    /// A span of time from Start to End.
    /// </summary>
    public interface IDateSpan
    {
        DateTime Start { get; }

        DateTime End { get; }
    }

    public class DateSpan : IDateSpan
    {
        public DateSpan(DateTime start, DateTime end)
        {
            Start = start;
            End = end;
        }

        public DateSpan(IDateSpan other)
            : this(other.Start, other.End)
        {
        }

        public DateTime Start { get; protected set; }

        public DateTime End { get; protected set; }

        public bool Contains(DateTime dateTime)
        {
            return dateTime >= Start && dateTime < End;
        }
    }

    /// <summary>
    /// A slot of the schedule: a span that may be read-only or all-day.
    /// </summary>
    public class Slot : DateSpan
    {
        public Slot()
            : base(default(DateTime), default(DateTime))
        {
        }

        public Slot(DateTime start, DateTime end)
            : base(start, end)
        {
        }

        public Slot(IDateSpan other)
            : base(other)
        {
        }

        public new DateTime Start
        {
            get { return base.Start; }
            set { base.Start = value; }
        }

        public new DateTime End
        {
            get { return base.End; }
            set { base.End = value; }
        }

        public bool IsReadOnly { get; set; }

        public bool IsAllDay { get; set; }

        public Slot Copy()
        {
            return new Slot(Start, End) { IsReadOnly = IsReadOnly, IsAllDay = IsAllDay };
        }
    }

    /// <summary>
    /// An appointment of the schedule; a single appointment is its own occurrence (what the selection holds).
    /// </summary>
    public interface IAppointment : IOccurrence, ICopyable<IAppointment>, IEditableObject
    {
        new DateTime Start { get; set; }

        new DateTime End { get; set; }

        string Subject { get; set; }

        string Body { get; set; }

        bool IsAllDayEvent { get; set; }

        IRecurrenceRule RecurrenceRule { get; set; }

        TimeZoneInfo TimeZone { get; set; }
    }

    /// <summary>
    /// The standard fields of an appointment, with change notification.
    /// </summary>
    public abstract class AppointmentBase : IAppointment, INotifyPropertyChanged
    {
        private DateTime _start;
        private DateTime _end;
        private string _subject;
        private string _body;
        private bool _isAllDayEvent;
        private IRecurrenceRule _recurrenceRule;
        private ITimeMarker _timeMarker;
        private ICategory _category;
        private TimeZoneInfo _timeZone = TimeZoneInfo.Local;

        public event PropertyChangedEventHandler PropertyChanged;

        IAppointment IOccurrence.Appointment => this;

        IAppointment IOccurrence.Master => this;

        DateTime? IOccurrence.ExceptionDate => null;

        public DateTime Start
        {
            get { return _start; }
            set { SetValue(ref _start, value, nameof(Start)); }
        }

        public DateTime End
        {
            get { return _end; }
            set { SetValue(ref _end, value, nameof(End)); }
        }

        public string Subject
        {
            get { return _subject; }
            set { SetValue(ref _subject, value, nameof(Subject)); }
        }

        public string Body
        {
            get { return _body; }
            set { SetValue(ref _body, value, nameof(Body)); }
        }

        public bool IsAllDayEvent
        {
            get { return _isAllDayEvent; }
            set { SetValue(ref _isAllDayEvent, value, nameof(IsAllDayEvent)); }
        }

        public IRecurrenceRule RecurrenceRule
        {
            get { return _recurrenceRule; }
            set { SetValue(ref _recurrenceRule, value, nameof(RecurrenceRule)); }
        }

        public ITimeMarker TimeMarker
        {
            get { return _timeMarker; }
            set { SetValue(ref _timeMarker, value, nameof(TimeMarker)); }
        }

        public ICategory Category
        {
            get { return _category; }
            set { SetValue(ref _category, value, nameof(Category)); }
        }

        public TimeZoneInfo TimeZone
        {
            get { return _timeZone; }
            set { SetValue(ref _timeZone, value, nameof(TimeZone)); }
        }

        public abstract IAppointment Copy();

        /// <summary>
        /// Takes the standard fields of the other appointment (the recurrence rule as a copy).
        /// </summary>
        public virtual void CopyFrom(IAppointment other)
        {
            if (other == null)
                throw new ArgumentNullException(nameof(other));

            Start = other.Start;
            End = other.End;
            Subject = other.Subject;
            Body = other.Body;
            IsAllDayEvent = other.IsAllDayEvent;
            TimeZone = other.TimeZone;
            RecurrenceRule = other.RecurrenceRule?.Copy();
            if (other is AppointmentBase otherBase)
            {
                TimeMarker = otherBase.TimeMarker;
                Category = otherBase.Category;
            }
        }

        public virtual void BeginEdit()
        {
        }

        public virtual void CancelEdit()
        {
        }

        public virtual void EndEdit()
        {
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetValue<T>(ref T field, T value, string propertyName)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }

    /// <summary>
    /// An appointment with its resources and its unique id.
    /// </summary>
    public class Appointment : AppointmentBase
    {
        private string _uniqueId = Guid.NewGuid().ToString();
        private string _location;

        public string UniqueId
        {
            get { return _uniqueId; }
            set { SetValue(ref _uniqueId, value, nameof(UniqueId)); }
        }

        public string Location
        {
            get { return _location; }
            set { SetValue(ref _location, value, nameof(Location)); }
        }

        public IList<object> Resources { get; } = new List<object>();

        public override IAppointment Copy()
        {
            var copy = new Appointment();
            copy.CopyFrom(this);
            return copy;
        }

        public override void CopyFrom(IAppointment other)
        {
            base.CopyFrom(other);
            if (other is Appointment appointment)
            {
                UniqueId = appointment.UniqueId;
                Location = appointment.Location;
            }
        }
    }

    /// <summary>
    /// One occurrence of an appointment (the appointment itself when it does not recur).
    /// </summary>
    public interface IOccurrence : IDateSpan
    {
        IAppointment Appointment { get; }

        IAppointment Master { get; }

        DateTime? ExceptionDate { get; }
    }

    public class Occurrence : IOccurrence
    {
        public Occurrence(IAppointment master, DateTime start, DateTime end, DateTime? exceptionDate = null, IAppointment appointment = null)
        {
            Master = master;
            Start = start;
            End = end;
            ExceptionDate = exceptionDate;
            Appointment = appointment ?? master;
        }

        public IAppointment Appointment { get; private set; }

        public IAppointment Master { get; private set; }

        public DateTime Start { get; private set; }

        public DateTime End { get; private set; }

        public DateTime? ExceptionDate { get; private set; }

        /// <summary>The date of the occurrence that this exception replaces; the start where it is no exception.</summary>
        public DateTime OriginalStart
        {
            get { return ExceptionDate ?? Start; }
        }

        /// <summary>
        /// The occurrences of the appointment that fall in the range: its recurrence expanded, its removed
        /// occurrences left out and its changed ones replaced by their own appointment.
        /// </summary>
        public static IEnumerable<IOccurrence> GetOccurrences(IAppointment appointment, IDateSpan range)
        {
            var duration = appointment.End - appointment.Start;
            var pattern = appointment.RecurrenceRule?.Pattern;
            if (pattern == null)
            {
                if (appointment.Start < range.End && range.Start < appointment.End)
                    yield return new Occurrence(appointment, appointment.Start, appointment.End);
                yield break;
            }

            var exceptions = appointment.RecurrenceRule.Exceptions;
            foreach (var start in pattern.GetOccurrences(appointment.Start, range.Start - duration, range.End))
            {
                var exception = exceptions.FirstOrDefault(e => e.ExceptionDate == start);
                if (exception == null)
                    yield return new Occurrence(appointment, start, start + duration);
                else if (exception.Appointment != null)
                    yield return new Occurrence(appointment, exception.Appointment.Start, exception.Appointment.End, start, exception.Appointment);
            }
        }
    }

    public enum DialogType
    {
        AppointmentDialog,
        RecurrenceDialog,
        RecurrenceChoiceDeleteDialog,
        RecurrenceChoiceEditDialog,
        ConfirmationDialog,
        EditRecurrenceDialog
    }

    /// <summary>
    /// The window that hosts a dialog of the schedule view.
    /// </summary>
    public interface IScheduleViewDialogHost
    {
        ScheduleViewBase ScheduleView { get; }

        object DataContext { get; set; }

        System.Windows.Style Style { get; set; }

        event EventHandler<WindowClosedEventArgs> Closed;

        void Show(bool isModal);

        void Close();
    }

    /// <summary>
    /// Creates the hosts of the schedule view's dialogs.
    /// </summary>
    public class ScheduleViewDialogHostFactory
    {
        public IScheduleViewDialogHost CreateNew(ScheduleViewBase scheduleView, DialogType dialogType, bool isModal)
        {
            return CreateNew(scheduleView, dialogType);
        }

        protected virtual IScheduleViewDialogHost CreateNew(ScheduleViewBase scheduleView, DialogType dialogType)
        {
            return new SchedulerWindow { ScheduleView = scheduleView };
        }
    }
}
