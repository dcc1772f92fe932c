/*
 * Runs a search from criteria derived from SearchCriteriaDataContract and returns an aggregate of
 * results derived from DataContractBase. The contravariant criteria parameter lets a general
 * searcher serve narrower criteria types.
 */
using Infrastructure.DataContract.Search;
using Infrastructure.DataContract;

namespace Infrastructure.Server.Interface.Component
{
    public interface ISearchable<in TSearchCriteriaDataContract, TSearchResultDataContract>
        where TSearchCriteriaDataContract : SearchCriteriaDataContract
        where TSearchResultDataContract : DataContractBase
    {
        AggregateSearchResultDataContract<TSearchResultDataContract> Search(TSearchCriteriaDataContract criteria);
    }
}
