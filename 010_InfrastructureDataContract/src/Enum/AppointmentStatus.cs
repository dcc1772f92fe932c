/*
 * Numbers statuses 0–6, with All at 99. Cancel (6) is declared after All, but every value is
 * explicit, so line order does not matter.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(AppointmentStatusRes))]
    public enum AppointmentStatus
    {
        NotStarted = 0,
        InProgress = 1,
        Deferred = 2,
        NotExecuted = 3,
        Completed = 4,
        UnscheduledAppointment = 5,
        All = 99,

        Cancel = 6
    }
}
