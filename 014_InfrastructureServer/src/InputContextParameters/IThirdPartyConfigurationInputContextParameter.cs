/*
 * Exposes a get-only ConcurrentList of tenant third-party configuration data contracts as input
 * context data.
 */
using Infrastructure.Common.Collection;
using Infrastructure.DataContract.CDM;

namespace Infrastructure.Server.InputContextParameters
{
    public interface IThirdPartyConfigurationInputContextParameter
    {
        ConcurrentList<TenantThirdPartyConfigurationDataContract> ThirdPartyConfigurations { get; }
    }
}
