/*
 * Exposes a get-only ConcurrentList of pack data contracts as input context data.
 */
using Infrastructure.Common.Collection;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Search;

namespace Infrastructure.Server.InputContextParameters
{
    public interface IPackInputContextParameter
    {
        ConcurrentList<PackDataContract> Packs { get; }
    }
}
