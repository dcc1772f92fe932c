/*
 * Exposes a settable ConcurrentList of PackCoverageRecord entries.
 */
using Infrastructure.Common.Collection;

namespace Infrastructure.Server.InputContextParameters
{
    public interface IPackCoverageParameter
    {
        ConcurrentList<PackCoverageRecord> CoverageData { get; set; }
    }
}
