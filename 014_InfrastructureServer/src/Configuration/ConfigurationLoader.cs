/*
 * Keeps a registered set of configuration values in a dictionary keyed by parameter id, each
 * seeded with its default value. Get refreshes all of them from the CDM service lazily, at most
 * once an hour. Registering new parameters resets the next read time so that the next Get
 * refreshes. Service results pass through ConfigurationConverter, and Get casts the stored object
 * to the type the caller asks for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Common;
using Infrastructure.Common.Converter;
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Parameter;
using Infrastructure.Proxy;

namespace Infrastructure.Server.Configuration
{
    public class ConfigurationLoader : IConfigurationLoader
    {
        /// <summary>
        /// DateTime.MinValue means a refresh is due on the next Get.
        /// </summary>
        protected DateTime NextConfigReadDateTime;
        protected readonly Dictionary<Guid, object> Configurations = new Dictionary<Guid, object>();
        protected object _configurationLock = new object();
        private readonly IPharmacyCdmServiceSimpleClient _pharmacyCdmService;
        public ConfigurationLoader(IPharmacyCdmServiceSimpleClient pharmacyCdmService)
        {
            _pharmacyCdmService = pharmacyCdmService;
            NextConfigReadDateTime = DateTime.MinValue;
        }

        /// <summary>
        /// A parameter that is already registered has its current value overwritten by the new
        /// default until the forced refresh replaces it.
        /// </summary>
        public void AddTenantConfigToReadCycle(params GetConfigurationParam[] configurationParams)
        {
            lock (_configurationLock)
            {
                foreach (var configurationParam in configurationParams)
                    Configurations[configurationParam.ParameterUniqueId] = configurationParam.DefaultValue;
                NextConfigReadDateTime = DateTime.MinValue; // this will force the config refresh.
            }
        }

        public void RemoveConfigFromReadCycle(params Guid[] configurationProperties)
        {
            lock (_configurationLock)
            {
                foreach (var guid in configurationProperties)
                    Configurations.Remove(guid);
            }
        }

        /// <summary>
        /// Get can block on a service call when a refresh is due. It throws
        /// InvalidOperationException for an unregistered id, and the cast fails if TValueType does
        /// not match the stored value.
        /// </summary>
        public TValueType Get<TValueType>(Guid configurationProperty)
        {
            // we cannot protect this section as we try to take the lock
            RefreshConfigurations();

            if (Configurations.ContainsKey(configurationProperty))
            {
                return (TValueType)Configurations[configurationProperty];
            }

            throw new InvalidOperationException(string.Format("Configuration '{0}' in not present in read cycle dictionary.", configurationProperty));
        }

        protected void RefreshConfigurations()
        {
            // This time check runs outside the lock, so concurrent callers after the time expires
            // may each call the service.
            if (NextConfigReadDateTime > DateTimeContext.UtcNow)
                return;
            // With nothing registered, no call is made but the timer still moves forward an hour;
            // a registration resets it.
            if (Configurations.Keys.Count > 0)
            {
                var configurations = new ReadConfigurationsDataContract();
                lock (_configurationLock)
                {
                    configurations.AddRange(Configurations.Keys.Select(property => new ReadConfigurationDataContract() { UniqueId = property }));
                }

                var configs = _pharmacyCdmService.ReadConfigurations(configurations);
                if (configs != null)
                {
                    lock (_configurationLock)
                    {
                        foreach (var data in configs)
                        {
                            // Only ids the service returns are overwritten. Other ids keep their
                            // default or previous value, and a returned id that is not registered
                            // is added to the dictionary.
                            Configurations[data.Parameter.UniqueId] = new ConfigurationConverter().Convert(data, null, null, null);
                        }
                    }
                }
            }

            // A refresh at 10:00 UTC schedules the next one for 11:00. If ReadConfigurations
            // throws, this line is not reached, so the next Get tries again.
            NextConfigReadDateTime = DateTimeContext.UtcNow.AddHours(1);
        }

        /// <summary>
        /// True from construction, and again whenever the scheduled read time has passed.
        /// </summary>
        public bool RefreshRequired => NextConfigReadDateTime < DateTimeContext.UtcNow;

    }
}
