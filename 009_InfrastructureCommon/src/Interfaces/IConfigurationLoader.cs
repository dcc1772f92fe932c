using System;
using Infrastructure.DataContract.Parameter;

namespace Infrastructure.Common.Interfaces
{
    public interface IConfigurationLoader
    {
        /// <summary>
        /// Adds the tenant configuration to read cycle.
        /// </summary>
        /// <param name="configurationParams">The configuration uniqueIds.</param>
        void AddTenantConfigToReadCycle(params GetConfigurationParam[] configurationParams);

        /// <summary>
        /// Removes the configuration from read cycle.
        /// </summary>
        /// <param name="configurationProperties">The configuration uniqueIds.</param>
        void RemoveConfigFromReadCycle(params Guid[] configurationProperties);
        
        /// <summary>
        /// Reads a configuration value by its unique id, typed as the caller asks.
        /// </summary>
        TValueType Get<TValueType>(Guid configurationProperty);

        bool RefreshRequired { get; }
    }
}
