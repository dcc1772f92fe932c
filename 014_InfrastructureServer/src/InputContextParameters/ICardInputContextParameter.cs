/*
 * Exposes a get-only ConcurrentList of card data contracts for an input context.
 */
using Infrastructure.Common.Collection;
using Infrastructure.DataContract.CDM;

namespace Infrastructure.Server.InputContextParameters
{
    public interface ICardInputContextParameter
    {
        ConcurrentList<CardDataContract> Cards { get; }
    }
}
