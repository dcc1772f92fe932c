/*
 * Combinable reminder channels: None is 0, Email 1 and Sms 2, so Email | Sms is 3 for both.
 */
using System;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [Flags]
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.InChargeAppointmentReminderMethod))]
    public enum InChargeAppointmentReminderMethod
    {
        None = 0x00,
        Email = 0x01,
        Sms = 0x02
    }
}
