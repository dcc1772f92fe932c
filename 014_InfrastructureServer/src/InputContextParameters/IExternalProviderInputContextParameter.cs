/*
 * Declares that implementers expose their external provider data contracts as a read-only
 * concurrent list.
 */
using Infrastructure.Common.Collection;
using Infrastructure.DataContract.USS;

namespace Infrastructure.Server.InputContextParameters
{
    public interface IExternalProviderInputContextParameter
    {
        ConcurrentList<ExternalProviderDataContract> ExternalProviders { get; }
    }
}
