/*
 * Exposes a settable ConcurrentList of product coverage data contracts as input context data.
 */
using Infrastructure.Common.Collection;
using Infrastructure.DataContract.CDM;

namespace Infrastructure.Server.InputContextParameters
{
    public interface IProductCoverageParameter
    {
        ConcurrentList<ProductCoverageDataContract> ProductCoverages { get; set; }
    }
}
