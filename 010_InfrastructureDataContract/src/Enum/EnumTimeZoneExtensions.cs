/*
 * Resolves a time-zone enum to the system zone whose id is the member's description.
 * FindSystemTimeZoneById throws for unknown ids. A null nullable value gives null.
 */
using System;
using Infrastructure.DataContract.Helper;

namespace Infrastructure.DataContract.Enum
{
    public static class EnumTimeZoneExtensions
    {
        public static TimeZoneInfo GetTimeZoneInfo(this EnumTimeZone? timeZone)
        {
            return timeZone?.GetTimeZoneInfo();
        }

        public static TimeZoneInfo GetTimeZoneInfo(this EnumTimeZone timeZone)
        {
            return TimeZoneInfo.FindSystemTimeZoneById(EnumHelper<EnumTimeZone>.GetEnumDescription(timeZone));
        }
    }
}
