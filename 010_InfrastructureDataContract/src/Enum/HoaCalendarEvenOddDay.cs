/*
 * Even or odd day choice, stored as short: EvenDay is 0 and OddDay 1.
 */
using Infrastructure.DataContract.Resources.Enum;
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.HoaCalendarEvenOddDay))]
    public enum HoaCalendarEvenOddDay : short
    {
        EvenDay = 0,
        OddDay
    }
}
