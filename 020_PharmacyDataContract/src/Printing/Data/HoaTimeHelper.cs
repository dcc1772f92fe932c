/*
 * Resolves four daily reference times (morning, noon, dinner and night) and tests which of the
 * four periods a time of day falls in. Every public method first resolves the times through one
 * three-level fallback. The group's own four times come first, then the supplied calendar
 * definition, then fixed defaults of 07:00, 12:00, 17:00 and 22:00. Each period runs from its own
 * time up to the next one, and night wraps past midnight back to morning. No state is kept between
 * calls, so each accessor resolves the times anew.
 */
using System;
using Infrastructure.DataContract.Common;
using Pharmacy.DataContract.Group;

namespace Pharmacy.DataContract.Printing.Data
{
    public static class HoaTimeHelper
    {
        /// <summary>
        /// The group's values are used only when all four are set. If any one is missing, none of
        /// the group's times are used, and the calendar definition or the defaults apply in full.
        /// </summary>
        private static HoaCalendarDefinitionDataContract GetTimeSpan(HoaCalendarDefinitionDataContract hoaCalendarDefinition, GroupDataContract group)
        {
            if (group != null && group.HoaMorning.HasValue && group.HoaNoon.HasValue && group.HoaDinner.HasValue && group.HoaNight.HasValue)
            {
                 return new HoaCalendarDefinitionDataContract
                {
                    Morning = group.HoaMorning.Value,
                    Noon = group.HoaNoon.Value,
                    Dinner = group.HoaDinner.Value,
                    Night = group.HoaNight.Value
                };
            }

            if (hoaCalendarDefinition != null)
            {
                return hoaCalendarDefinition;
            }

            // Defaults used when neither source is given. A new instance is built on each call.
            return new HoaCalendarDefinitionDataContract
            {
                Morning = new TimeSpan(7, 0, 0),
                Noon = new TimeSpan(12, 0, 0),
                Dinner = new TimeSpan(17, 0, 0),
                Night = new TimeSpan(22, 0, 0)
            };
        }

        public static TimeSpan Morning(HoaCalendarDefinitionDataContract hoaCalendarDefinition, GroupDataContract group)
        {
            var hoaCalendarDefinitionDataContract = GetTimeSpan(hoaCalendarDefinition, group);
            return hoaCalendarDefinitionDataContract.Morning;
        }

        public static TimeSpan Noon(HoaCalendarDefinitionDataContract hoaCalendarDefinition, GroupDataContract group)
        {
            var hoaCalendarDefinitionDataContract = GetTimeSpan(hoaCalendarDefinition, group);
            return hoaCalendarDefinitionDataContract.Noon;
        }

        public static TimeSpan Dinner(HoaCalendarDefinitionDataContract hoaCalendarDefinition, GroupDataContract group)
        {
            var hoaCalendarDefinitionDataContract = GetTimeSpan(hoaCalendarDefinition, group);
            return hoaCalendarDefinitionDataContract.Dinner;
        }

        public static TimeSpan Night(HoaCalendarDefinitionDataContract hoaCalendarDefinition, GroupDataContract group)
        {
            var hoaCalendarDefinitionDataContract = GetTimeSpan(hoaCalendarDefinition, group);
            return hoaCalendarDefinitionDataContract.Night;
        }

        /// <summary>
        /// Treats the range as half-open: the start is included and the end is excluded. When the
        /// end is not after the start, the range is taken to cross midnight. Example with 22:00 to
        /// 07:00: 23:00 passes the first test, 03:00 passes the second, and 12:00 fails both. Equal
        /// bounds make every time match.
        /// </summary>
        private static bool IsHourBetween(TimeSpan timeSpan, TimeSpan inclusiveStartTime, TimeSpan exclusiveEndTime)
        {
            if (exclusiveEndTime > inclusiveStartTime)
            {
                return timeSpan >= inclusiveStartTime && timeSpan < exclusiveEndTime;
            }

            return timeSpan >= inclusiveStartTime || timeSpan < exclusiveEndTime;
        }

        public static bool IsHourDuringMorning(HoaCalendarDefinitionDataContract hoaCalendarDefinition, GroupDataContract group, TimeSpan timeSpan)
        {
            return IsHourBetween(timeSpan, Morning(hoaCalendarDefinition, group), Noon(hoaCalendarDefinition, group));
        }

        public static bool IsHourDuringNoon(HoaCalendarDefinitionDataContract hoaCalendarDefinition, GroupDataContract group, TimeSpan timeSpan)
        {
            return IsHourBetween(timeSpan, Noon(hoaCalendarDefinition, group), Dinner(hoaCalendarDefinition, group));
        }

        public static bool IsHourDuringDinner(HoaCalendarDefinitionDataContract hoaCalendarDefinition, GroupDataContract group, TimeSpan timeSpan)
        {
            return IsHourBetween(timeSpan, Dinner(hoaCalendarDefinition, group), Night(hoaCalendarDefinition, group));
        }

        public static bool IsHourDuringNight(HoaCalendarDefinitionDataContract hoaCalendarDefinition, GroupDataContract group, TimeSpan timeSpan)
        {
            // Night's end, the morning time, normally comes before its start, so this period
            // depends on the wrapping branch of IsHourBetween.
            return IsHourBetween(timeSpan, Night(hoaCalendarDefinition, group), Morning(hoaCalendarDefinition, group));
        }
    }
}
