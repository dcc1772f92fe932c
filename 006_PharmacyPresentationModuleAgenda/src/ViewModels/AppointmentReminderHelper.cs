using System;
using System.Collections.ObjectModel;
using System.Linq;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;

namespace Pharmacy.Presentation.Module.Agenda.ViewModels
{
    /// <summary>
    /// The reminder choices of the agenda: each AppointmentReminders value (minutes before the
    /// start) with its localized text.
    /// </summary>
    public static class AppointmentReminderHelper
    {
        /// <summary>
        /// Every reminder, in increasing delay. A snooze (isDetails) needs a delay, so None is then
        /// left out.
        /// </summary>
        public static ObservableCollection<Reminder> CollectionReminder(bool isAgenda, bool isDetails)
        {
            var reminders = EnumHelper<AppointmentReminders>.GetValues()
                .Where(r => !isDetails || r != AppointmentReminders.None)
                .OrderBy(r => (int)r)
                .Select(CreateReminder);

            return new ObservableCollection<Reminder>(reminders);
        }

        /// <summary>
        /// The reminder whose delay is the time given, else the longest delay shorter than it.
        /// </summary>
        public static Reminder GetReminder(TimeSpan timeBeforeStart)
        {
            var reminder = EnumHelper<AppointmentReminders>.GetValues()
                .Where(r => (int)r <= timeBeforeStart.TotalMinutes)
                .OrderByDescending(r => (int)r)
                .DefaultIfEmpty(AppointmentReminders.EventDate)
                .First();

            return CreateReminder(reminder);
        }

        private static Reminder CreateReminder(AppointmentReminders appointmentReminders)
        {
            return new Reminder { AppointmentReminders = appointmentReminders, Description = appointmentReminders.GetLocalizedText() };
        }
    }
}
