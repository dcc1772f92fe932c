/*
 * Two reminder states: Active at 0, which is the default, and Dismiss at 1.
 */
using System;

namespace Infrastructure.DataContract.Enum
{
    public enum AppointmentReminderStatus
    {
        Active = 0,
        Dismiss = 1
    }
}
