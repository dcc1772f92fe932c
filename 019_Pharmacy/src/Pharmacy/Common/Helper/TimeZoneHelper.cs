/*
 * Converts a DateTime that is not marked Local from UTC to the given zone, and returns Local
 * values unchanged.
 */
using System;

namespace Pharmacy.Common.Helper
{
    public static class TimeZoneHelper
    {
        public static DateTime ConvertTimeFromUtc(DateTime datetime, TimeZoneInfo timeZoneInfo)
        {
            if (datetime.Kind != DateTimeKind.Local)
            {
                return TimeZoneInfo.ConvertTimeFromUtc(datetime, timeZoneInfo);
            }
            return datetime;
        }
    }
}
