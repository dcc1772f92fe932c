/*
 * Maps a reminder offset in minutes to a reminder bucket and keeps localized display text for each
 * bucket. GetReminderEnum rounds a positive offset up through the steps 5, 10, 15, 20, 30, 60 and
 * 120. RemindersString is keyed by the same enum values, so the bucket it returns can be used to
 * look up its label.
 */
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Resources.Enum;
using System.Collections.Generic;

namespace Infrastructure.DataContract.Enum
{
    public static class AppointmentRemindersExtensions
    {
        /// <summary>
        /// The tests run in ascending order and the first match wins, so a value lands in the
        /// smallest bucket not below it. For example, 7 fails &lt;= 5 and passes &lt;= 10, giving
        /// TenMinutes, and 45 gives OneHour. Zero gives EventDate, any negative value falls into
        /// FiveMinutes, and anything above 120 keeps the initial None.
        /// </summary>
        public static AppointmentReminders GetReminderEnum(this int reminderMinute)
        {
            var reminderType = AppointmentReminders.None;

            if (reminderMinute == 0)
                reminderType = AppointmentReminders.EventDate;
            else if (reminderMinute <= 5)
                reminderType = AppointmentReminders.FiveMinutes;
            else if (reminderMinute <= 10)
                reminderType = AppointmentReminders.TenMinutes;
            else if (reminderMinute <= 15)
                reminderType = AppointmentReminders.FifteenMinutes;
            else if (reminderMinute <= 20)
                reminderType = AppointmentReminders.TwentyMinutes;
            else if (reminderMinute <= 30)
                reminderType = AppointmentReminders.ThirthyMinutes;
            else if (reminderMinute <= 60)
                reminderType = AppointmentReminders.OneHour;
            else if (reminderMinute <= 120)
                reminderType = AppointmentReminders.TwoHours;

            return reminderType;
        }

        /// <summary>
        /// Has an entry for every value GetReminderEnum can return, None included, so its results
        /// can always be looked up here. Each label is produced once, when the type is first
        /// initialized, by calling GetLocalizedMessage with the resource key shown.
        /// </summary>
        public static Dictionary<AppointmentReminders, StringDataContract> RemindersString = new Dictionary<AppointmentReminders, StringDataContract>()
        {
            {AppointmentReminders.None, StringDataContractHelper.GetLocalizedMessage(AppointmentRemindersEntensions.ResourceManager, "None_Reminder")},
            {AppointmentReminders.FiveMinutes, StringDataContractHelper.GetLocalizedMessage(AppointmentRemindersEntensions.ResourceManager, "FiveMin_Reminder")},
            {AppointmentReminders.TenMinutes, StringDataContractHelper.GetLocalizedMessage(AppointmentRemindersEntensions.ResourceManager, "TenMin_Reminder")},
            {AppointmentReminders.FifteenMinutes, StringDataContractHelper.GetLocalizedMessage(AppointmentRemindersEntensions.ResourceManager, "FifteenMin_Reminder")},
            {AppointmentReminders.TwentyMinutes, StringDataContractHelper.GetLocalizedMessage(AppointmentRemindersEntensions.ResourceManager, "TwentyMin_Reminder")},
            {AppointmentReminders.ThirthyMinutes, StringDataContractHelper.GetLocalizedMessage(AppointmentRemindersEntensions.ResourceManager, "ThirthyMin_Reminder")},
            {AppointmentReminders.OneHour, StringDataContractHelper.GetLocalizedMessage(AppointmentRemindersEntensions.ResourceManager, "OneHour_Reminder")},
            {AppointmentReminders.TwoHours, StringDataContractHelper.GetLocalizedMessage(AppointmentRemindersEntensions.ResourceManager, "TwoHours_Reminder")},
            {AppointmentReminders.EventDate, StringDataContractHelper.GetLocalizedMessage(AppointmentRemindersEntensions.ResourceManager, "EventDate_Reminder")},
        };
    }
}
