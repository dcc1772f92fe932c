/*
 * Runs a caller-supplied search delegate on composite criteria, returning an empty result instead
 * when no criteria are given.
 */
using System.Collections.Generic;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CompositeSearch;

namespace Infrastructure.Server.Search
{
    public class CompositeSearch<TSearchResult, TSearchCriteria>
        where TSearchResult : DataContractBase
        where TSearchCriteria : ICompositeSearchEntity
    {
        #region GetResultsDele

        public delegate CompositeSearchResultDataContract<TSearchResult> GetResultsDelegate(CompositeSearchCriteriaDataContract<TSearchCriteria> search);

        #endregion

        public CompositeSearchResultDataContract<TSearchResult> Search(GetResultsDelegate getResultsDelegate,
                                                                       CompositeSearchCriteriaDataContract<TSearchCriteria>
                                                                           criteria)
        {
            // Null criteria skip the delegate entirely; callers get ResultCount 0 and an empty,
            // non-null Results list rather than null.
            if (criteria == null)
            {
                return new CompositeSearchResultDataContract<TSearchResult>()
                {
                    ResultCount = 0,
                    Results = new List<TSearchResult>()
                };
            }

            // Non-null criteria are handed to the delegate unchanged, and whatever it returns is
            // passed back as is.
            return getResultsDelegate(criteria);
        }
    }
}
