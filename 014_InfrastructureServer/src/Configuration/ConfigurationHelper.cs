/*
 * Server entry point for reading configuration. Each GetConfiguration or GetConfigurations
 * overload forwards to ConfigurationHelperBase and passes in a read function. That function
 * resolves the CDM service client from the global Unity container on every call. The base class
 * serves entries from the request context first and calls these readers only for entries it does
 * not find. The class also reads boolean and integer appSettings, falling back to a default value.
 */
using System;
using System.Configuration;
using System.Web;
using Infrastructure.Common;
using Infrastructure.Common.Collection;
using Infrastructure.Common.Converter;
using Infrastructure.DataContract.CDM;
using Infrastructure.Server.Context;
using Unity;

namespace Infrastructure.Server.Configuration
{
    public static class ConfigurationHelper
    {
        public static T GetConfiguration<T>(Guid parameterUniqueId)
        {
            return ConfigurationHelperBase.GetConfiguration<T>(parameterUniqueId, ReadConfiguration);
        }

        public static ConfigurationDataContract GetConfiguration(ReadConfigurationDataContract input)
        {
            return ConfigurationHelperBase.GetConfiguration(input, ReadConfiguration);
        }

        public static ConfigurationsDataContract GetConfigurations(ReadConfigurationsDataContract input)
        {
            return ConfigurationHelperBase.GetConfigurations(input, ReadConfigurations);
        }

        /// <summary>
        /// The client is resolved at call time, so whatever the container holds when the call is
        /// made is used.
        /// </summary>
        private static ConfigurationDataContract ReadConfiguration(ReadConfigurationDataContract input)
        {
            return GlobalContainer.Unity.Resolve<Proxy.IPharmacyCdmServiceSimpleClient>().ReadConfiguration(input);
        }

        private static ConfigurationsDataContract ReadConfigurations(ReadConfigurationsDataContract input)
        {
            return GlobalContainer.Unity.Resolve<Proxy.IPharmacyCdmServiceSimpleClient>().ReadConfigurations(input);
        }

        public static bool GetLocalSettingValue(string paramName, bool defaultValue = false)
        {
            // A missing key gives null and TryParse fails, so defaultValue is returned. "True" or
            // "false" parse in any letter case, but "1" or "yes" fall back to the default.
            if (bool.TryParse(ConfigurationManager.AppSettings[paramName], out var value))
            {
                return value;
            }

            return defaultValue;
        }

        public static int GetLocalSettingIntValue(string paramName, int defaultValue = 0)
        {
            // The setting "12" gives 12, while "abc", an empty value or an overflowing
            // "99999999999" gives defaultValue.
            if (int.TryParse(ConfigurationManager.AppSettings[paramName], out var value))
            {
                return value;
            }

            return defaultValue;
        }

        public static T GetConfiguration<T>(ConfigurationsDataContract configs, Guid configationUniqueId)
        {
            return ConfigurationHelperBase.GetConfiguration<T>(configs, configationUniqueId);
        }

    }
}
