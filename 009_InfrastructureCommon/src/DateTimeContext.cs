/*
 * Gives the current local and UTC time through a replaceable static engine. Callers can assign
 * DateTimeEngine to control the clock. Otherwise the real system clock is created on first use.
 */
using System;

namespace Infrastructure.Common
{
    public class RealDateTimeEngine : IDateTimeEngine
    {
        public DateTime GetTime()
        {
            return DateTime.Now;
        }

        public DateTime GetUtcTime()
        {
            return DateTime.UtcNow;
        }
    }

    public class DateTimeContext
    {
        /// <summary>
        /// Public and static, so assigning it changes the clock for every caller in the process.
        /// </summary>
        public static IDateTimeEngine DateTimeEngine;

        public static DateTime Now
        {
            get
            {
                // The real clock is created lazily on first access when no engine has been
                // assigned.
                if (DateTimeEngine == null)
                {
                    DateTimeEngine = new RealDateTimeEngine();
                }

                return DateTimeEngine.GetTime();
            }
        }

        public static DateTime UtcNow
        {
            get
            {
                if (DateTimeEngine == null)
                {
                    DateTimeEngine = new RealDateTimeEngine();
                }

                return DateTimeEngine.GetUtcTime();
            }
        }
    }
}
