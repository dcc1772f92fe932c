/*
 * Builds the list of incident events for one of two uses, chosen by whether each member carries
 * ConfidentialityBreachAttribute.
 */
using Infrastructure.DataContract.Helper;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Infrastructure.DataContract.Enum
{
    public static class IncidentEventExtensions 
     {
        /// <summary>
        /// Undefined is included in both lists whatever its attribute. Results come in
        /// Enum.GetValues order.
        /// </summary>
        public static List<IncidentEvent> GetIncidentEventList(bool forConfidentialityBreach)
        {
            return System.Enum.GetValues(typeof(IncidentEvent))
                .OfType<IncidentEvent>()
                .Where(t => EnumHelper.AttributeIsDefined<ConfidentialityBreachAttribute>(t) == forConfidentialityBreach || t == IncidentEvent.Undefined)
                .ToList();
        }
    }
}
