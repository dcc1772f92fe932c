/*
 * Loads the unstructured storage base URL from configuration on demand and exposes it as BaseUrl,
 * which stays null until Load runs.
 */
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.Server.Configuration;
using Infrastructure.Server.Interface;

namespace Infrastructure.Server.Helper
{
    public class ExternalStorageConfigurationProvider : IExternalStorageConfigurationProvider
    {
        public string BaseUrl { get; private set; }

        public void Load()
        {
            ConfigurationsDataContract configurationsDataContract = ConfigurationHelper.GetConfigurations(new ReadConfigurationsDataContract(new List<ReadConfigurationDataContract>
            {
                new ReadConfigurationDataContract(){UniqueId = ConfigurationProperty.UnstructuredStorageBaseUrl},
            }));

            // First throws InvalidOperationException when no returned entry has a parameter with
            // this identifier.
            BaseUrl = configurationsDataContract.First(sc => sc.Parameter != null && sc.Parameter.UniqueId == ConfigurationProperty.UnstructuredStorageBaseUrl).Value;
        }
    }
}
