/*
 * Wraps one search hit: the found detail of type TSearchResult, its weight, extra custom values,
 * the providers that reported it and the tenant it was searched in.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Search
{
    [DataContract]
    public class SearchProviderResultDataContract<TSearchResult>
        : IDataContract where TSearchResult : DataContractBase
    {
        [DataMember]
        public int Weight { get; set; }

        [DataMember]
        public TSearchResult Detail { get; set; }

        [DataMember]
        public CustomValuesDataContract CustomValues { get; set; }

        [DataMember]
        public SearchProvider[] SearchProviders { get; set; }

        [DataMember]
        public int? SearchTenantId { get; set; }
    }
}
