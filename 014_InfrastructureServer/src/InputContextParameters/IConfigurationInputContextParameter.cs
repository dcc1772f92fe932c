/*
 * Exposes a get-only ConcurrentList of configuration data contracts as input context data.
 */
using Infrastructure.Common.Collection;
using Infrastructure.DataContract.CDM;

namespace Infrastructure.Server.InputContextParameters
{
    public interface IConfigurationInputContextParameter
    {
        ConcurrentList<ConfigurationDataContract> Configurations { get; }
    }
}
