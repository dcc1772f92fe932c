/*
 * Bundles a paged search response: the criteria that produced it, a total count stored apart from
 * Results, and one provider-tagged entry per found TSearchDetail item.
 */
using Infrastructure.DataContract.Interface;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Search
{
    [DataContract]
    public class AggregateSearchResultDataContract<TSearchDetail>
        where TSearchDetail : DataContractBase
    {
        [DataMember]
        public int ResultCount { get; set; }

        [DataMember]
        public SearchCriteriaDataContract SearchCriteria { get; set; }

        [DataMember]
        public List<SearchProviderResultDataContract<TSearchDetail>> Results { get; set; }
    }
}
