/*
 * Exposes a get-only ConcurrentList of establishment data contracts as input context data.
 */
using Infrastructure.Common.Collection;
using Infrastructure.DataContract.CDM;

namespace Infrastructure.Server.InputContextParameters
{
    public interface IEstablishmentInputContextParameter
    {
        ConcurrentList<EstablishmentDataContract> Establishments { get; }     
    }
}
