using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Pharmacy.Common;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Controller
{
    /// <summary>
    /// Reads and writes CDM configuration values.
    /// </summary>
    public interface ICdmConfigurationController
    {
        /// <summary>
        /// Reads the configuration for the given config request.
        /// This will read the cached version if possible (not start a new transaction)
        /// </summary>
        /// <param name="parameterUniqueId">The configuration parameter Unique id.</param>
        ConfigurationDataContract ReadConfiguration(Guid parameterUniqueId);

        /// <summary>
        /// Reads the configurations for the given config request.
        /// This will read the cached version if possible (not start a new transaction)
        /// </summary>
        /// <param name="parameterUniqueId">The configuration parameter Unique id.</param>
        IEnumerable<ConfigurationDataContract> ReadConfigurations(IEnumerable<Guid> parameterUniqueId);

        /// <summary>
        /// This method will serve to create a new user level configuration with a custom value. This user configuration will be based on this configuration's parent (typically, workstation level configuration)
        /// </summary>
        /// <param name="applicationUserUniqueId">The application user unique id.</param>
        /// <param name="parameterUniqueId">The parameter unique id.</param>
        /// <param name="newValue">The value.</param>
        void CreateOrUpdateUserLevelConfiguration(Guid applicationUserUniqueId, Guid parameterUniqueId, string newValue);

        /// <summary>
        /// Reads the configuration for the given the configuration parameter Unique Id and Owner Cascade infos.
        /// Cascade scan : Employee to Workstation
        /// </summary>
        /// <param name="parameterUniqueId"></param>
        /// <param name="ownerUniqueId"></param>
        /// <param name="ownerCategory"></param>
        /// <returns></returns>
        ConfigurationDataContract ReadConfigurationCascade(Guid parameterUniqueId, ConfigurationCategory ownerCategory, Guid? ownerUniqueId);
    }
}
