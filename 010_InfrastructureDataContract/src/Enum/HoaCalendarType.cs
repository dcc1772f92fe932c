/*
 * Calendar kinds stored as short. Daily through EvenOddDay take 0 to 5 implicitly, and from
 * TimeWindow at 6 to Template at 17 each value is explicit, so the run has no gaps.
 */
using Infrastructure.DataContract.Resources.Enum;
using Infrastructure.DataContract.Attributes;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(global::Infrastructure.DataContract.Resources.Enum.HoaCalendarType))]
    public enum HoaCalendarType : short
    {
        Daily = 0,
        Weekly,
        Monthly,
        Advanced,
        Cyclic,
        EvenOddDay,
        TimeWindow = 6,
        Variable = 7,
        FixedDay = 8,
        FromPickup = 9,
        Stockpile = 10,
        FirstDayOfMonth = 11,
        Month = 12,
        Week = 13,
        DailyQuantity = 14,
        HoaCalendar = 15,
        ListOfQuantityPerHour = 16,
        Template = 17
    }
}
