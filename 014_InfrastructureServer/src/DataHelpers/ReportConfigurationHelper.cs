/*
 * Supplies optional report limits. Each limit is off unless an appSettings flag enables it, and
 * when on, its integer value comes from ConfigurationHelper and is cached in the process-wide
 * MemoryCache for an hour. Both properties and both flag checks share one lock. A null result
 * means either that the limit is disabled or that its stored value is not an integer.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.Server.Configuration;
using System;
using System.Configuration;
using ConfigurationProperty = Infrastructure.DataContract.Enum.ConfigurationProperty;
using System.Runtime.Caching;

namespace Infrastructure.Server.DataHelpers
{
    public static class ReportConfigurationHelper
    {
        #region Fields

        private static readonly object Lock = new object();
        private static readonly ObjectCache ReportHelperCache = MemoryCache.Default;
        /// <summary>
        /// Null means the appSettings flag has not been read yet; once read, it is not read again
        /// for the life of the process.
        /// </summary>
        private static bool? _mustUseMaxRecordReportLimitation;
        private static bool? _mustUseTimeoutReportLimitation;

        #endregion

        #region Properties

        public static int? TimeoutReportLimitation
        {
            get
            {
                lock (Lock)
                {
                    // The flag check comes first, so a disabled limit never touches the cache or
                    // the configuration store.
                    if (!MustUseTimeoutReportLimitation())
                    {
                        return null;
                    }

                    object limit = ReportHelperCache.Get("TimeoutReportLimitation");
                    if (limit == null)
                    {
                        // A stored value of "30" yields 30; a non-numeric value such as "abc"
                        // yields null, which is not cached, so each later call queries the
                        // configuration again.
                        limit = int.TryParse(ConfigurationHelper.GetConfiguration(new ReadConfigurationDataContract { UniqueId = ConfigurationProperty.ReportTimeoutLimitation }).Value, out var timeout) ? (int?)timeout : null;

                        if (limit != null)
                        {
                            // Absolute expiry one hour from now; after it lapses, the next call
                            // reloads the value.
                            ReportHelperCache.Add("TimeoutReportLimitation", limit, DateTime.Now.AddHours(1));
                        }
                    }

                    return (int?)limit;
                }
            }
        }

        public static int? MaxRecordReportLimitation
        {
            get
            {
                lock (Lock)
                {
                    if (!MustUseMaxRecordReportLimitation())
                    {
                        return null;
                    }

                    object limit = ReportHelperCache.Get("MaxRecordReportLimitation");
                    if (limit == null)
                    {
                        limit = int.TryParse(ConfigurationHelper.GetConfiguration(new ReadConfigurationDataContract { UniqueId = ConfigurationProperty.ReportMaxRecordLimitation }).Value, out var maxRecord) ? (int?)maxRecord : null;

                        if (limit != null)
                        {
                            ReportHelperCache.Add("MaxRecordReportLimitation", limit, DateTime.Now.AddHours(1));
                        }
                    }

                    return (int?)limit;
                }
            }
        }

        #endregion

        #region MustUseReportLimitation

        private static bool MustUseMaxRecordReportLimitation()
        {
            if (_mustUseMaxRecordReportLimitation == null)
            {
                // Double-checked: the unlocked null test skips locking after the first read, and
                // taking Lock again from inside the property getter is allowed because Monitor
                // locks are reentrant on the same thread.
                lock (Lock)
                {
                    if (_mustUseMaxRecordReportLimitation == null)
                    {
                        string configuration = ConfigurationManager.AppSettings.Get("UseMaxRecordReportLimitation");
                        // "true" in any letter case enables the limit; a missing key, "yes" or any
                        // unparsable text leaves it disabled.
                        _mustUseMaxRecordReportLimitation = bool.TryParse(configuration, out bool mustUse) && mustUse;
                    }
                }
            }

            return _mustUseMaxRecordReportLimitation.GetValueOrDefault();
        }
        private static bool MustUseTimeoutReportLimitation()
        {
            if (_mustUseTimeoutReportLimitation == null)
            {
                lock (Lock)
                {
                    if (_mustUseTimeoutReportLimitation == null)
                    {
                        string configuration = ConfigurationManager.AppSettings.Get("UseTimeoutReportLimitation");
                        _mustUseTimeoutReportLimitation = bool.TryParse(configuration, out bool mustUse) && mustUse;
                    }
                }
            }

            return _mustUseTimeoutReportLimitation.GetValueOrDefault();
        }

        #endregion
    }
}
