/*
 * Builds a 20-character event id: "TR", the UTC time to the millisecond, then "X". Ids made in the
 * same millisecond are equal.
 */
using System;
using Syrafen.Shared.Common;

namespace Syrafen.Shared.DSQ.MessageHelper
{
    public class EventId
    {

        public static string New()
        {
            return "TR" + DateExtension.Format(DateTime.UtcNow, "yyyyMMddHHmmssfff") + "X";
        }
    }
}
