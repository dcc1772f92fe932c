using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.Proxy;

namespace Pharmacy.Presentation.Controller
{
    /// <summary>
    /// Reads configuration parameters and writes user-level overrides through the CDM service.
    /// </summary>
    public class CdmConfigurationController : ICdmConfigurationController
    {
        protected readonly Func<IPharmacyCdmServiceSimpleClient> CdmClient;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="cdmClient"></param>
        public CdmConfigurationController(Func<IPharmacyCdmServiceSimpleClient> cdmClient)
        {
            CdmClient = cdmClient;
        }

        /// <summary>
        /// Request by ParameterUniqueId
        /// </summary>
        /// <param name="parameterUniqueId">ParameterUniqueId</param>
        /// <returns>ConfigurationDataContract</returns>
        public ConfigurationDataContract ReadConfiguration(Guid parameterUniqueId)
        {
             var readConfigurationDataContract = new ReadConfigurationDataContract { UniqueId = parameterUniqueId };

            var configurationDataContract = CdmClient.Invoke().ReadConfiguration(readConfigurationDataContract);
            return configurationDataContract;
        }

        /// <summary>
        /// The parameter list is copied into a list once and turned into one request entry per
        /// Guid, so all the values are fetched in a single service call. Duplicate Guids produce
        /// duplicate entries, and an empty input sends an empty request.
        /// </summary>
        public IEnumerable<ConfigurationDataContract> ReadConfigurations(IEnumerable<Guid> parameterUniqueId)
        {
            var readConfigurationsData = new ReadConfigurationsDataContract();
            parameterUniqueId.ToList().ForEach(paramGuid =>
            {
                readConfigurationsData.Add(new ReadConfigurationDataContract() { UniqueId = paramGuid });
            });
            var configurationsDataContract = CdmClient.Invoke().ReadConfigurations(readConfigurationsData);
            return configurationsDataContract;

        }

        /// <summary>
        /// Create or update a user level configuration deaContract
        /// </summary>
        /// <param name="applicationUserUniqueId">Id of the user</param>
        /// <param name="parameterUniqueId">Id of parameter to edit</param>
        /// <param name="newValue">new value for the parameter</param>
        public void CreateOrUpdateUserLevelConfiguration(Guid applicationUserUniqueId, Guid parameterUniqueId, string newValue)
        {
            // Takes the effective configuration for the parameter. If it is not already owned by
            // this user at user level, a new user-level row is created rather than overwriting a
            // shared one.
            var configuration = ReadConfiguration(parameterUniqueId);

            // Checked if configuration exist at user level.
            if (configuration.OwnerUniqueId == applicationUserUniqueId && configuration.OwnerCategory == ConfigurationCategory.User)
            {
                // Configuration exist at user level. Update the value (if required);
                if (configuration.Value != newValue)
                {
                    configuration.Value = newValue;
                    // Updates only when the value has changed, which avoids a needless service
                    // call.
                    CdmClient.Invoke().UpdateConfiguration(configuration);
                }
            }
            else
            {
                // Configuration does not configure at user leve. Add the configuration at user level
                var configurationDataContract = new ConfigurationDataContract
                {
                    Parameter = configuration.Parameter,
                    OwnerCategory = ConfigurationCategory.User,
                    OwnerUniqueId = applicationUserUniqueId,
                    Value = newValue
                };

                // A new row is created from the Parameter read above. If ReadConfiguration
                // returned null, the code fails before reaching this point.
                CdmClient.Invoke().CreateConfiguration(configurationDataContract);
            }
        }

        /// <summary>
        /// Read Cascade Configuration
        /// </summary>
        /// <param name="parameterUniqueId"></param>
        /// <param name="ownerCategory"></param>
        /// <param name="ownerUniqueId"></param>
        /// <returns></returns>
        public ConfigurationDataContract ReadConfigurationCascade(Guid parameterUniqueId, ConfigurationCategory ownerCategory, Guid? ownerUniqueId)
        {
            var getConfigurationsByParameterCritera = new ReadConfigurationCascadeDataContract { UniqueId = parameterUniqueId, OwnerCategory = ownerCategory, OwnerUniqueId = ownerUniqueId };
            // Only the first item of the cascade result is kept. Because of FirstOrDefault, an
            // empty result gives null.
            var configurationDataContract = CdmClient.Invoke().ReadConfigurationCascade(getConfigurationsByParameterCritera).FirstOrDefault();
            return configurationDataContract;
        }
    }
}
