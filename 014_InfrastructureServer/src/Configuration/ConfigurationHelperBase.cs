/*
 * Resolves configuration entries through a per-request cache, the Configurations list on
 * GlobalContext.CurrentInputContextParameter. It searches that list first and fetches only the
 * missing entries through the read delegate the caller supplies, then appends the fetched entries
 * to the list so later lookups in the same context find them. One static lock guards every access
 * to that list, but the read delegate runs outside the lock, so a slow service call does not block
 * other threads. The typed overloads turn a contract into a value through ConfigurationConverter
 * and a cast.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Common.Collection;
using Infrastructure.Common.Converter;
using Infrastructure.DataContract.CDM;
using Infrastructure.Server.Context;

namespace Infrastructure.Server.Configuration
{
    public static class ConfigurationHelperBase
    {
        /// <summary>
        /// This lock is shared by every method here and guards the context's configuration list.
        /// </summary>
        private static readonly object LockData = new object();

        /// <summary>
        /// Returns the cached entry when there is one. Otherwise it calls read outside the lock and
        /// appends the result only when both the list and the result are non-null. A null result is
        /// returned but not cached, so the next lookup calls read again.
        /// </summary>
        private static T ReturnData<TR, T>(T requestedData, ConcurrentList<T> list, Func<TR, T> read, TR dataToRead)
        {
            if (requestedData != null)
            {
                return requestedData;
            }
            T data = read(dataToRead);
            
            lock (LockData)
            {
                if (list != null && data != null)
                {
                    list.Add(data);
                }
            }
            return data;
        }

        /// <summary>
        /// Get configuration data for configuration unique id from current cache or from service
        /// </summary>
        public static T GetConfiguration<T>(Guid parameterUniqueId, Func<ReadConfigurationDataContract, ConfigurationDataContract> read)
        {
            var contract = GetConfiguration(new ReadConfigurationDataContract()
            {
                UniqueId = parameterUniqueId
            }, read);

            // The cast requires T to match the runtime type that the converter produces for this
            // parameter.
            return (T)new ConfigurationConverter()
                .Convert(contract, null, null, null);
        }

        /// <summary>
        /// Get configuration data from configurations
        /// </summary>
        public static T GetConfiguration<T>(ConfigurationsDataContract configs, Guid configationUniqueId)
        {
            // FirstOrDefault passes null on to the converter when no entry matches the id. Each
            // entry must have a non-null Parameter.
            return GetConfiguration<T>(configs.FirstOrDefault(i => i.Parameter.UniqueId == configationUniqueId));
        }

        public static T GetConfiguration<T>(ConfigurationDataContract config)
        {
            return (T)new ConfigurationConverter().Convert(config, null, null, null);
        }

        public static ConfigurationsDataContract GetConfigurations(ReadConfigurationsDataContract input, Func<ReadConfigurationsDataContract, ConfigurationsDataContract> read)
        {
            // This is a lazy query over input, so it is evaluated again each time it is used.
            IEnumerable<Guid> properties = input.Select(t => t.UniqueId);
            List<ConfigurationDataContract> configs;
            var newInput = new ReadConfigurationsDataContract();
            lock (LockData)
            {
                configs = GlobalContext.CurrentInputContextParameter != null && GlobalContext.CurrentInputContextParameter.Configurations != null
                    ? GlobalContext.CurrentInputContextParameter.Configurations.Where(i => properties.Contains(i.Parameter.UniqueId)).ToList()
                    : new List<ConfigurationDataContract>();

                // This compares the requested ids with each cached entry's own UniqueId. The new
                // request, however, keeps only the inputs whose id is not among the cached
                // entries' Parameter ids.
                if (properties.Except(configs.Select(i => i.UniqueId)).Any())
                {
                    IEnumerable<Guid> itemRead = configs.Select(i => i.Parameter.UniqueId);
                    newInput.AddRange(input.Where(i => !itemRead.Contains(i.UniqueId)).ToList());
                }
            }

            // Example: a request for A, B and C while the context holds only A sends B and C to
            // read, and the result lists A first, then B and C.
            if (newInput.Any())
            {
                // The service call runs outside the lock, so two threads can fetch the same
                // missing entries at the same time.
                var callConfigs = read(newInput);
                lock (LockData)
                {
                    if (callConfigs != null && callConfigs.Any())
                    {
                        configs.AddRange(callConfigs);
                    }

                    if (GlobalContext.CurrentInputContextParameter != null && GlobalContext.CurrentInputContextParameter.Configurations != null && callConfigs!=null)
                    {
                        foreach (var data in callConfigs)
                        {
                            // Skips entries that another thread added between the two locked
                            // sections, so the context holds each parameter only once.
                            if (GlobalContext.CurrentInputContextParameter.Configurations.Any(i => i.Parameter.UniqueId == data.Parameter.UniqueId))
                                continue;
                            GlobalContext.CurrentInputContextParameter.Configurations.Add(data);
                        }
                    }
                }
            }
            return new ConfigurationsDataContract(configs);
        }
        /// <summary>
        /// Get configuration data from configuration unique id from current cache or from service
        /// </summary>
        public static ConfigurationDataContract GetConfiguration(ReadConfigurationDataContract input, Func<ReadConfigurationDataContract, ConfigurationDataContract> read)
        {
            ConcurrentList<ConfigurationDataContract> configs;
            ConfigurationDataContract data;
            lock (LockData)
            {
                // Without a request context, configs is null, so ReturnData still calls read but
                // caches nothing.
                configs = GlobalContext.CurrentInputContextParameter != null ? GlobalContext.CurrentInputContextParameter.Configurations : null;
                data = configs != null ? GlobalContext.CurrentInputContextParameter.Configurations.FirstOrDefault(i => i.Parameter.UniqueId == input.UniqueId) : null;
            }

            return ReturnData(data, configs, read, input);
        }

    }
}
