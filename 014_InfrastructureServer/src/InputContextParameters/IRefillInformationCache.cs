/*
 * Exposes a get-only ConcurrentList of ReadPriceForDate data contracts named CurrentDatePrices.
 */
using Infrastructure.Common.Collection;
using Infrastructure.DataContract.CDM;

namespace Infrastructure.Server.InputContextParameters
{
    public interface IRefillInformationCache
    {
        ConcurrentList<ReadPriceForDateDataContract> CurrentDatePrices { get; }
    }
}
