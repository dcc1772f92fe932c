namespace Infrastructure.DataContract.Common
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Extensions of the Hours of administration calendar definition.
    /// </summary>
    public static class HoaCalendarDefinitionDataContractExtensions
    {
        /// <summary>
        /// Extension method to return a List of TimeSpan from Hours of administration calendar definition.
        /// </summary>
        /// <param name="hoaCalendarDefinition">Hours of administration calendar definition to convert.</param>
        /// <returns>List of TimeSpan representing hours of administration calendar definition.</returns>
        public static List<TimeSpan> ToListOfTimeSpan(this HoaCalendarDefinitionDataContract hoaCalendarDefinition)
        {
            // A null definition gives an empty list instead of throwing, so callers can enumerate
            // it directly.
            if (hoaCalendarDefinition == null)
            {
                return new List<TimeSpan>();
            }

            // Order is fixed as morning, noon, dinner, night; callers may depend on these
            // positions.
            return new List<TimeSpan>
            {
                hoaCalendarDefinition.Morning,
                hoaCalendarDefinition.Noon,
                hoaCalendarDefinition.Dinner,
                hoaCalendarDefinition.Night
            };
        }
    }
}
