/*
 * Reads integer app settings and turns configured "hours:minutes:seconds" export times into
 * timestamps on a given day. It then decides whether a moment falls inside a start/stop window.
 * The window check may move either bound by a day through its ref parameters, so callers see the
 * adjusted times afterward.
 */
using System;
using System.Configuration;
using ConfigurationProperty = Infrastructure.DataContract.Enum.ConfigurationProperty;
using Infrastructure.DataContract.Enum;
using Infrastructure.Server.Configuration;

namespace Infrastructure.Server.Helper
{
    public static class ConfigHelper
    {
        public static int GetIntValue(string key, int defaultValue)
        {
            var value = ConfigurationManager.AppSettings[key];
            int configVal;
            // A missing key, or text that does not parse as an int such as "abc", yields
            // defaultValue.
            return value != null && Int32.TryParse(value, out configVal) ? configVal : defaultValue;
        }

        public static DateTime? GetCdmExportStartTime(DateTime? currentDate = null)
        {
            return GetConfigurationPropertyDate(ConfigurationProperty.CdmExportStartTime,
                (currentDate == null) ? DateTime.UtcNow : currentDate.Value);
        }

        public static DateTime? GetCdmExportEndTime(DateTime? currentDate = null)
        {
            return GetConfigurationPropertyDate(ConfigurationProperty.CdmExportEndTime,
               (currentDate == null) ? DateTime.UtcNow : currentDate.Value);
        }

        /// <summary>
        /// Splits the stored value on ':' and adds it to midnight of dateNow, so "22:30:00" gives
        /// that day at 22:30. Any other part count returns null, and non-numeric parts make
        /// Int32.Parse throw.
        /// </summary>
        private static DateTime? GetConfigurationPropertyDate(Guid configurationProperty, DateTime dateNow)
        {
            var configVal = ConfigurationHelper.GetConfiguration<string>(configurationProperty);
            var configValItems = configVal.Split(':');
            if (configValItems.Length != 3)
            {
                return null;
            }
            return (dateNow.Date).Add(new TimeSpan(Int32.Parse(configValItems[0]), Int32.Parse(configValItems[1]),
                Int32.Parse(configValItems[2])));
        }

        /// <summary>
        /// A null bound means always open. For start 22:00 and stop 06:00, 03:00 passes the early
        /// check. At 23:00, stop moves to next day 06:00 and the final check holds, while 12:00
        /// fails it. For 08:00–17:00 at 18:00, start moves to the next day and the check fails.
        /// </summary>
        public static bool IsDateBetweenRange(DateTime dateNow, ref DateTime? startTime, ref DateTime? stopTime)
        {
            if (startTime == null || stopTime == null)
            {
                return true;
            }
            if (DateTime.Compare(startTime.Value, stopTime.Value) > 0 &&
                DateTime.Compare(dateNow, stopTime.Value) < 0)
            {
                return true;
            }
            if (DateTime.Compare(startTime.Value, stopTime.Value) > 0)
            {
                stopTime = stopTime.Value.AddDays(1);
            }
            if (DateTime.Compare(dateNow, stopTime.Value) > 0)
            {
                startTime = startTime.Value.AddDays(1);
            }
            return ((DateTime.Compare(dateNow, startTime.Value) >= 0) &&
                    (DateTime.Compare(dateNow, stopTime.Value) <= 0));
        }
    }
}
