/*
 * Drug schedule levels with resource text. Unscheduled = 0 is the default, and each ScheduleN has
 * the value N, from 1 to 5.
 */
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof (Infrastructure.DataContract.Resources.Enum.StandardSchedule))]
    public enum StandardSchedule
    {
        Unscheduled = 0,
        Schedule1 = 1,
        Schedule2 = 2,
        Schedule3 = 3,
        Schedule4 = 4,
        Schedule5 = 5
    }
}
