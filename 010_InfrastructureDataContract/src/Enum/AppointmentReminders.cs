/*
 * Each value reads as a lead time in minutes, so TwoHours is 120. None is 1440, which equals 24 ×
 * 60.
 */
using System;

namespace Infrastructure.DataContract.Enum
{
    public enum AppointmentReminders
    {
        EventDate = 0,
        FiveMinutes = 5,
        TenMinutes = 10,
        FifteenMinutes = 15,
        TwentyMinutes = 20,
        ThirthyMinutes = 30,
        OneHour = 60,
        TwoHours = 120,
        None = 1440
    }
}
