/*
 * Gives search product results a numeric product strength for sorting, returning null for a null
 * result.
 */
using Infrastructure.Common.Extension;
using Infrastructure.DataContract.CDM;

namespace Pharmacy.Presentation.Extension
{
    public static class SearchProductResultDataContractExtension
    {
        public static double? SortableProductStrength(this SearchProductResultDataContract value)
        {
            return value == null ? null : value.ProductStrength.ExtractDoubleValue();
        }
    }
}
