/*
 * Returns the list of external providers together with a flag for a missing third-party
 * configuration.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.USS
{
    [DataContract]
    public class GetExternalProvidersResultDataContract : DataContractBase
    {
        [DataMember]
        public ExternalProviderDataContract[] ExternalProviders { get; set; }

        /// <summary>
        /// This is reported as a flag rather than as a fault, so callers must check it in addition
        /// to ExternalProviders.
        /// </summary>
        [DataMember]
        public bool USSThirdPartyConfigurationNotFound { get; set; }
    }
}
