/*
 * Runs a multi-provider search over a keyword string and returns one page of weighted, merged
 * results. Search splits the keyword into parts and picks providers once through
 * GetSearchProviders. For each part it runs the providers serially or in parallel and merges their
 * hits by id through AggregatedResults. Across parts, only ids found for every part survive. The
 * survivors are sorted by weight and paged, then handed to a caller-supplied delegate that loads
 * their details; its output is put back in page order and given the aggregated weight, tenant id,
 * custom values and provider list. Subclasses supply how an id is read from a contract and may
 * replace how providers are resolved.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using Infrastructure.Common;
using Infrastructure.Server.Context;
using Infrastructure.Common.Search;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Search;
using Infrastructure.DataContract.Enum;
using Unity;

namespace Infrastructure.Server.Search
{
    /// <summary>
    /// TTypeOfId is the key used to merge hits, so its equality decides which hits count as the
    /// same result.
    /// </summary>
    public abstract class AggregateSearch<TSearchProvider, TSearchDetail, TTypeOfId>
    where TSearchProvider : class, ISearchProvider
    where TSearchDetail : DataContractBase
    {
        /// <summary>
        /// Loads full detail records for one page of hits: Ids holds the page's contracts in weight
        /// order and Criteria the caller's param. Each returned Detail is matched back to its
        /// aggregated entry by id, so it must map to an id among the aggregated results.
        /// </summary>
        public delegate List<SearchProviderResultDataContract<TSearchDetail>> GetResultsDelegate(SearchGetResultsParam param);

        /// <summary>
        /// Maps a contract to the key used in every aggregation dictionary, in the exclusion check
        /// and in reordering; two contracts for the same entity must yield equal keys or their hits
        /// count as separate results.
        /// </summary>
        protected abstract TTypeOfId GetIdFromDataContractBase(DataContractBase dataContractBase);

        /// <summary>
        /// Returns an empty result with ResultCount 0 when the delegate is null or the trimmed
        /// keyword is empty. The trimmed keyword and corrected paging are written back into the
        /// caller's searchCriteria as well as into the returned copy.
        /// </summary>
        public AggregateSearchResultDataContract<TSearchDetail> Search(GetResultsDelegate getResultsDelegate, ISearchCriteriaDataContract searchCriteria, object param)
        {
            // TRIM THE STRING
            searchCriteria.Keywords = !string.IsNullOrEmpty(searchCriteria.Keywords) ? searchCriteria.Keywords.Trim() : null;

            // The copy echoes the criteria back to the caller; Exceptions is not copied into it.
            AggregateSearchResultDataContract<TSearchDetail> aggregateSearchResult = new AggregateSearchResultDataContract<TSearchDetail>
            {
                ResultCount = 0,
                SearchCriteria = new SearchCriteriaDataContract
                {
                    Keywords = searchCriteria.Keywords,
                    PageNumber = searchCriteria.PageNumber,
                    PageSize = searchCriteria.PageSize,
                    SerialSearchTest = searchCriteria.SerialSearchTest,
                    SeparateWeightFromSearchProviders = searchCriteria.SeparateWeightFromSearchProviders
                }
            };

            string keyword = searchCriteria.Keywords;

            if (getResultsDelegate == null || string.IsNullOrEmpty(keyword))
            {
                return aggregateSearchResult;
            }

            // Out-of-range paging is corrected so the skip arithmetic below never goes negative,
            // e.g. PageNumber 0 becomes 1 and PageSize 0 becomes 10.
            if (searchCriteria.PageNumber < 1)
            {
                searchCriteria.PageNumber = 1;
                aggregateSearchResult.SearchCriteria.PageNumber = 1;
            }

            if (searchCriteria.PageSize < 1)
            {
                searchCriteria.PageSize = 10;
                aggregateSearchResult.SearchCriteria.PageSize = 10;
            }

            // STEP1 : SPLIT THE SEARCH CRITERIA
            Dictionary<int, string> keywordCriteria;
            string[] criterias;
            // criterias holds the parts of the keyword in order; keywordCriteria maps a part's
            // index to the keyword attached to it, which later decides which providers may run on
            // that part.
            SearchStringManager.ExtractCriterias(keyword, out criterias, out keywordCriteria);

            // STEP2 : AGGREGATE RESULTS
            Dictionary<TTypeOfId, SearchProviderResultDataContract<DataContractBase>> finalResults = new Dictionary<TTypeOfId, SearchProviderResultDataContract<DataContractBase>>();
            // tempResults starts as the same dictionary as finalResults, so the first processed
            // part writes straight into the final set; after that it is replaced by a fresh
            // dictionary each round and intersected into finalResults.
            Dictionary<TTypeOfId, SearchProviderResultDataContract<DataContractBase>> tempResults = finalResults;

            // Provider selection depends only on how many parts and keyword parts there are, so it
            // happens once for all parts.
            List<ISearchProvider> searchProviders = GetSearchProviders(criterias.Length, keywordCriteria.Count);
            // All is true on an empty list, so with no selected providers the loop also collapses
            // to a single pass over the full keyword, which then finds nothing. After collapsing,
            // index 0 of keywordCriteria still decides hasKeyword for that single pass.
            if (searchProviders.All(p => p.SearchStrategy == ProviderSearchStrategy.AggregateSearchWithoutKeyword)
                || searchProviders.All(p => p.SearchStrategy == ProviderSearchStrategy.GenericAllCriteria))
            {
                // if all searchProviders have a SearchStrategy equal to AggregateSearchWithoutKeyword,
                // everything should be executed on the full keyword
                criterias = new string[] { keyword };
            }

            // Parts are combined with AND: a result survives only if some provider finds it for
            // every part that is not skipped.
            for (int i = 0; i < criterias.Length; i++)
            {
                // eliminate empty search criteria & ignore wildcards with no search criteria other than the ther wild card
                if (criterias[i].Length == 0 || criterias[i] == "%" || criterias[i] == "_")
                {
                    continue;
                }

                string crit;
                // crit stays null when the part has no keyword; otherwise it is compared against
                // each provider's Keyword alternatives in IsBreakOrReturn.
                bool hasKeyword = keywordCriteria.TryGetValue(i, out crit);

                long tempIsNumeric;
                // isNumeric needs a value that parses as a long, e.g. "123" but not "12%";
                // isNumericWithWildCard also accepts "12%" and "1_3". Both flags only gate
                // providers with a numeric filter.
                bool isNumeric = long.TryParse(criterias[i], out tempIsNumeric);
                bool isNumericWithWildCard = criterias[i].All(ch => char.IsDigit(ch) || ch == '%' || ch == '_');

                if (searchCriteria.SerialSearchTest)
                {
                    SerialSearch(searchProviders, searchCriteria, aggregateSearchResult, tempResults, criterias[i], param, hasKeyword, crit, isNumeric, isNumericWithWildCard);
                }
                else
                {
                    ParallelSearch(searchProviders, searchCriteria, aggregateSearchResult, tempResults, criterias[i], param, hasKeyword, crit, isNumeric, isNumericWithWildCard);
                }

                // A part with no hits empties the whole result, since no id can then match every
                // part.
                if (tempResults.Count == 0)
                {
                    finalResults.Clear();
                    break;
                }
                else
                {
                    // False only for the first processed part, whose hits are already in
                    // finalResults and need no merging.
                    if (!ReferenceEquals(tempResults, finalResults))
                    {
                        // ids is the intersection of this part's hits with the survivors so far.
                        var ids =
                                tempResults.Keys
                                .Join(finalResults.Keys, id => id, gid => gid, (id, gid) => id)
                                .ToArray();

                        if (ids.Length == 0)
                        {
                            finalResults = new Dictionary<TTypeOfId, SearchProviderResultDataContract<DataContractBase>>();
                            break;
                        }


                        // Keys are copied with ToArray before removal because a Dictionary cannot
                        // be modified while it is enumerated.
                        foreach (var id in finalResults.Keys.Where(id => !ids.Contains(id)).ToArray())
                        {
                            finalResults.Remove(id);
                        }

                        // Weights add up across parts, e.g. an id with weight 3 for the first part
                        // and 5 for the second ends at 8. Custom values from later parts are added
                        // only for names not already present, so the first value per name wins.
                        if (!searchCriteria.SeparateWeightFromSearchProviders)
                        {
                            foreach (
                                var id in
                                    tempResults.Keys.Where(id => ids.Contains(id)).ToArray())
                            {
                                finalResults[id].Weight += tempResults[id].Weight;

                                if (tempResults[id].CustomValues != null)
                                {
                                    if (finalResults[id].CustomValues == null)
                                    {
                                        finalResults[id].CustomValues = new CustomValuesDataContract();
                                    }

                                    foreach (var search in tempResults[id].CustomValues)
                                    {
                                        if (!finalResults[id].CustomValues.ContainsKey(search.Key))
                                        {
                                            finalResults[id].CustomValues.Add(search.Key, search.Value);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Clean temporary results
                    tempResults = new Dictionary<TTypeOfId, SearchProviderResultDataContract<DataContractBase>>();
                }
            }

            // ResultCount is the total number of matching ids before paging, not the size of the
            // returned page.
            aggregateSearchResult.ResultCount = finalResults.Count;

            if (aggregateSearchResult.ResultCount > 0)
            {
                // Pages by weight: with PageSize 10 and PageNumber 3 the first 20 ids are skipped
                // and the next 10 taken. A page past the end yields an empty list that is still
                // passed to the delegate.
                var results =
                    finalResults
                        .OrderByDescending(a => a.Value.Weight)
                        .Skip(searchCriteria.PageSize * (searchCriteria.PageNumber - 1))
                        .Take(searchCriteria.PageSize)
                        .Select(r => r.Value.Detail)
                        .ToList();

                SearchGetResultsParam resultParam = GetSearchGetResultsParam(results, param);

                List<SearchProviderResultDataContract<TSearchDetail>> foundedDataAggragate = getResultsDelegate(resultParam);

                // The delegate may return items in any order; they are put back in page order
                // before the final sort.
                foundedDataAggragate = ReorderResults(foundedDataAggragate, results);

                foreach (var resultData in foundedDataAggragate)
                {
                    // Looks up by id in finalResults; an item whose id is not among the aggregated
                    // results makes this indexer throw KeyNotFoundException.
                    var searchProviderResultDataContract = finalResults[GetIdFromDataContractBase(resultData.Detail)];

                    resultData.Weight = searchProviderResultDataContract.Weight;
                    resultData.SearchTenantId = searchProviderResultDataContract.SearchTenantId;

                    // Custom values from the delegate take precedence; aggregated ones are used
                    // only when the delegate left them null.
                    if (resultData.CustomValues == null)
                    {
                        resultData.CustomValues = searchProviderResultDataContract.CustomValues;
                    }

                    resultData.SearchProviders = searchProviderResultDataContract.SearchProviders;
                }

                // OrderByDescending is stable, so items with equal weight keep the page order
                // restored by ReorderResults.
                aggregateSearchResult.Results = foundedDataAggragate.OrderByDescending(a => a.Weight).ToList();
            }

            return aggregateSearchResult;
        }

        /// <summary>
        /// Tags every hit with the provider that returned it, rebuilding the SearchProviders array
        /// so this provider appears at most once per hit; a null result list is ignored.
        /// </summary>
        private void AddSearchProviderTypeToSearchResult(IEnumerable<SearchResult> results, ISearchProvider provider)
        {
            if (results != null)
            {
                foreach (var searchResult in results)
                {
                    List<Infrastructure.DataContract.Enum.SearchProvider> searchProviders = new List<Infrastructure.DataContract.Enum.SearchProvider>();

                    if (searchResult.SearchProviders != null)
                    {
                        searchProviders.AddRange(searchResult.SearchProviders);
                    }

                    if (searchProviders.All(i => i != provider.SearchProvider))
                    {
                        searchProviders.Add(provider.SearchProvider);
                    }

                    searchResult.SearchProviders = searchProviders.ToArray();
                }
            }
        }

        /// <summary>
        /// Runs every selected provider concurrently on one part, then merges the collected hits
        /// one provider at a time.
        /// </summary>
        private void ParallelSearch(List<ISearchProvider> searchProviders, ISearchCriteriaDataContract searchCriteria, AggregateSearchResultDataContract<TSearchDetail> aggregateSearchResult, Dictionary<TTypeOfId, SearchProviderResultDataContract<DataContractBase>> aggregatedResults,
            string criteria, object param, bool hasKeyword, string keyword, bool isNumeric, bool isNumericWithWildCard)
        {
            // Tenant and UI culture are read on the calling thread and reapplied inside each
            // worker through CurrentContext, so each provider runs with the caller's tenant and
            // culture.
            ITenant tenant = GlobalContext.CurrentTenant;
            CultureInfo currentCulture = Thread.CurrentThread.CurrentUICulture;
            // STEP 1 : Search (parallel)
            ConcurrentDictionary<int, SearchResult[]> searchResults = new ConcurrentDictionary<int, SearchResult[]>();

            // Ordering by weight only sets the order in which providers are handed out; completion
            // order is not fixed, which is why merging happens afterwards in step 2.
            Parallel.ForEach(searchProviders.OrderByDescending(s => s.Weight), searchProvider =>
            {
                // The context is disposed when each provider's work ends, including when the
                // provider is skipped.
                using (CurrentContext cc = new CurrentContext(tenant: tenant))
                {
                    cc.SetCulture(currentCulture);

                    if (IsBreakOrReturn(searchProvider, hasKeyword, keyword, isNumeric, isNumericWithWildCard))
                    {
                        return;
                    }

                    string providerCriteria = criteria;

                    // For providers that ask for cleanup, the part is normalized and then every
                    // run of spaces is removed, e.g. a normalized "12 34" becomes "1234". Only
                    // this provider's copy changes; other providers get the part as given.
                    if (searchProvider.CleanUpSearchCriterias)
                    {
                        providerCriteria = SearchStringHelper.NormalizeStringForSearch(providerCriteria);

                        Regex regex = new Regex(@"[ ]{1,}", RegexOptions.None);
                        providerCriteria = regex.Replace(providerCriteria, string.Empty);
                    }

                    var providerSearch = searchProvider.Search(providerCriteria, param);

                    AddSearchProviderTypeToSearchResult(providerSearch, searchProvider);

                    // Hits are keyed by provider weight, so two providers with the same weight
                    // make TryAdd fail and throw; Parallel.ForEach surfaces that as an
                    // AggregateException.
                    if (!searchResults.TryAdd(searchProvider.Weight, providerSearch))
                    {
                        throw new Exception(string.Format("Each search provider must have a distinct Weight. '{0}'", searchProvider.SearchProvider.ToString()));
                    }
                }
            });

            // STEP 2 : Aggregate
            foreach (var item in searchResults.OrderByDescending(s => s.Key))
            {
                // Merging by descending weight makes the outcome independent of which provider
                // finished first. For example, the SearchTenantId kept for an id comes from the
                // lowest-weight provider that found it.
                AggregatedResults(item.Value, searchCriteria, aggregateSearchResult, aggregatedResults);
            }
        }

        /// <summary>
        /// Runs the providers one after another on the calling thread in list order, merging each
        /// provider's hits as soon as it returns. Unlike ParallelSearch, it passes the part as is
        /// without the cleanup step and does not require distinct provider weights.
        /// </summary>
        private void SerialSearch(List<ISearchProvider> searchProviders, ISearchCriteriaDataContract searchCriteria, AggregateSearchResultDataContract<TSearchDetail> aggregateSearchResult, Dictionary<TTypeOfId, SearchProviderResultDataContract<DataContractBase>> aggregatedResults,
            string criteria, object param, bool hasKeyword, string keyword, bool isNumeric, bool isNumericWithWildCard)
        {
            // STEP 1 : Search (serial)
            foreach (var searchProvider in searchProviders)
            {
                if (IsBreakOrReturn(searchProvider, hasKeyword, keyword, isNumeric, isNumericWithWildCard))
                {
                    continue;
                }

                var providerSearch = searchProvider.Search(criteria, param);

                AddSearchProviderTypeToSearchResult(providerSearch, searchProvider);

                // STEP 2 : Aggregate
                AggregatedResults(providerSearch, searchCriteria, aggregateSearchResult, aggregatedResults);
            }
        }

        /// <summary>
        /// Returns true when the provider must be skipped for this part; each check below is a
        /// separate reason to skip, and false means the provider runs.
        /// </summary>
        private bool IsBreakOrReturn(ISearchProvider searchProvider, bool hasKeyword, string keyword, bool isNumeric, bool isNumericWithWildCard)
        {
            string[] spKeyword = new string[0];

            if (!string.IsNullOrEmpty(searchProvider.Keyword))
            {
                // A provider keyword such as "(ref|id)" becomes the alternatives "ref" and "id".
                spKeyword = searchProvider.Keyword.Replace("(", string.Empty).Replace(")", string.Empty).Split('|');
            }

            // analyze if the criteria has keyword it's the same that the search provider's keyword
            if (  hasKeyword &&
                 !string.IsNullOrEmpty(keyword) &&
                 !string.IsNullOrEmpty(searchProvider.Keyword) &&
                  spKeyword.All(i => !i.Equals(keyword, StringComparison.InvariantCultureIgnoreCase)))
            {
                // Skipped when the part's keyword matches none of the alternatives, ignoring case;
                // e.g. keyword "REF" matches "(ref|id)" and lets the provider run.
                return true;
            }

            // analyze if the criteria has keyword and the search provider has no keyword
            if (hasKeyword && string.IsNullOrEmpty(searchProvider.Keyword))
            {
                return true;
            }

            // analyze if the criteria hasn't keyword and the search provider only works with a keyword
            if (!hasKeyword && searchProvider.SearchStrategy == ProviderSearchStrategy.KeywordOnly)
            {
                return true;
            }

            // analyze if the criteria isn't numeric and the search provider filter needs a numeric criteria
            if (!isNumeric && searchProvider.Filter == SearchFilter.Numeric)
            {
                // A part like "12%" fails isNumeric and so skips Numeric-filter providers, while
                // NumericWithWildcard providers still accept it.
                return true;
            }

            // analyze if the criteria isn't made of digits and wildcards like '%' or '_' and the search provider filter needs a numeric criteria that may contain wildcards
            if (!isNumericWithWildCard && searchProvider.Filter == SearchFilter.NumericWithWildcard)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Merges one provider's hits into the dictionary for the current part, keyed by id and
        /// skipping excluded ids; the lock on the shared result object serializes concurrent merges
        /// into that dictionary.
        /// </summary>
        private void AggregatedResults(SearchResult[] searchResults, ISearchCriteriaDataContract searchCriteria, AggregateSearchResultDataContract<TSearchDetail> aggregateSearchResult, Dictionary<TTypeOfId, SearchProviderResultDataContract<DataContractBase>> aggregatedResults)
        {
            lock (aggregateSearchResult)
            {
                foreach (var result in searchResults)
                {
                    // Check exclusions
                    if (searchCriteria.Exceptions != null && searchCriteria.Exceptions.Select(GetIdFromDataContractBase).Contains(GetIdFromDataContractBase(result.Id)))
                    {
                        // Exclusions are compared by id, so any contract in Exceptions that maps
                        // to the same key drops the hit.
                        continue;
                    }

                    SearchProviderResultDataContract<DataContractBase> partialResults;
                    if (aggregatedResults.TryGetValue(GetIdFromDataContractBase(result.Id), out partialResults))
                    {
                        // When an id is already present, weights add up unless
                        // SeparateWeightFromSearchProviders is set, in which case the first weight
                        // seen is kept.
                        if (!searchCriteria.SeparateWeightFromSearchProviders)
                        {
                            partialResults.Weight += result.Weight;
                        }
                        // Provider lists are concatenated without removing duplicates, and the
                        // tenant id is overwritten by the latest hit.
                        List<Infrastructure.DataContract.Enum.SearchProvider> searchProviders = new List<Infrastructure.DataContract.Enum.SearchProvider>();

                        if (partialResults.SearchProviders != null)
                        {
                            searchProviders.AddRange(partialResults.SearchProviders);
                        }

                        if (result.SearchProviders != null)
                        {
                            searchProviders.AddRange(result.SearchProviders);
                        }

                        partialResults.SearchProviders = searchProviders.ToArray();
                        partialResults.SearchTenantId = result.SearchTenantId;
                    }
                    else
                    {
                        partialResults = new SearchProviderResultDataContract<DataContractBase>()
                        {
                            Detail = result.Id,
                            Weight = result.Weight,
                            SearchProviders = result.SearchProviders,
                            SearchTenantId = result.SearchTenantId
                        };

                        aggregatedResults.Add(GetIdFromDataContractBase(result.Id), partialResults);
                    }

                    // Only hits that carry both a custom name and a custom value contribute custom
                    // values.
                    if (!string.IsNullOrEmpty(result.CustomName) && !string.IsNullOrEmpty(result.CustomValue))
                    {
                        if (partialResults.CustomValues == null)
                        {
                            partialResults.CustomValues = new CustomValuesDataContract();
                        }

                        if (partialResults.CustomValues.ContainsKey(result.CustomName))
                        {
                            // A second value under the same name is appended, e.g. "A" then "B"
                            // gives "A, B"; because one entry now stands for several hits, its
                            // Key, Tag and ContextualTag are cleared.
                            CustomValueDataContract retVal = partialResults.CustomValues[result.CustomName];
                            retVal.ContextualTag = null;
                            retVal.Key = null;
                            retVal.Tag = null;
                            retVal.Value += string.Format(", {0}", result.CustomValue);
                        }
                        else
                        {
                            partialResults.CustomValues.Add(result.CustomName, new CustomValueDataContract(result.CustomValue, result.Key, result.Tag, result.ContextualTag));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Packs the page's contracts and the caller's param for the details delegate; protected so
        /// subclasses can build the same object.
        /// </summary>
        protected SearchGetResultsParam GetSearchGetResultsParam(IEnumerable<DataContractBase> ids, object param)
        {
            SearchGetResultsParam searchGetResultsParam = new SearchGetResultsParam
            {
                Ids = ids,
                Criteria = param
            };
            return searchGetResultsParam;
        }

        /// <summary>
        /// Sorts delegate output by each item's position in the page list; IndexOf returns -1 for
        /// an id not in the page, so such items come first.
        /// </summary>
        private List<SearchProviderResultDataContract<TSearchDetail>> ReorderResults(IEnumerable<SearchProviderResultDataContract<TSearchDetail>> results, IEnumerable<DataContractBase> ids)
        {
            List<TTypeOfId> idsList = ids.Select(GetIdFromDataContractBase).ToList();

            return results.OrderBy(p => idsList.IndexOf(GetIdFromDataContractBase(p.Detail))).ToList();
        }

        /// <summary>
        /// Resolves every registration of TSearchProvider from the Unity container and hands each
        /// provider the current user context; virtual so a subclass can supply its own providers.
        /// </summary>
        protected virtual List<ISearchProvider> GetAvailableProviders()
        {
            List<ISearchProvider> searchProviders = null;

            searchProviders = GlobalContainer.Unity.ResolveAll(typeof(TSearchProvider)).Cast<ISearchProvider>().ToList();

            if (searchProviders != null)
            {
                foreach (ISearchProvider searchProvider in searchProviders)
                {
                    // Set user context
                    searchProvider.UserContext = GlobalContext.CurrentUserContext;
                }
            }

            return searchProviders;
        }

        /// <summary>
        /// Chooses providers by search strategy from the number of parts and the number of parts
        /// with a keyword; the presence of any SingleSearchWithoutKeyword provider switches to a
        /// separate rule set.
        /// </summary>
        private List<ISearchProvider> GetSearchProviders(int criteriaCount, int keywordCount)
        {
            // STEP 1 : Instanciate providers, by default only the compatible criterias by the criteria count and keywordCount
            List<ISearchProvider> searchProviders = GetAvailableProviders();

            // For example, with a SingleSearchWithoutKeyword provider present, two parts and no
            // keyword, AggregateSearchWithoutKeyword providers win if any exist, and Search then
            // runs them once on the whole keyword.
            if (searchProviders.Any(p => p.SearchStrategy == ProviderSearchStrategy.SingleSearchWithoutKeyword))
            {
                // STEP 2 : Select only some provider depend on a certain series of business rules
                // business rules:
                // if there isn't any keywords
                if (keywordCount == 0)
                {
                    // if criteria count (provider's search count) is 1
                    if (criteriaCount == 1)
                    {
                        //Select UniqueExactMatch/SingleSearchWithoutKeyword providers
                        return searchProviders.Where(p => p.SearchStrategy == ProviderSearchStrategy.UniqueExactMatch || p.SearchStrategy == ProviderSearchStrategy.SingleSearchWithoutKeyword).ToList();
                    }

                    if (searchProviders.Any(p => p.SearchStrategy == ProviderSearchStrategy.AggregateSearchWithoutKeyword))
                    {
                        //Select AggregateSearchWithoutKeyword providers
                        return searchProviders.Where(p => p.SearchStrategy == ProviderSearchStrategy.AggregateSearchWithoutKeyword).ToList();
                    }

                    // criteria count (provider's search count) it's a multiple search
                    // select SearchWithoutKeyword providers
                    return searchProviders.Where(p => p.SearchStrategy == ProviderSearchStrategy.SingleSearchWithoutKeyword).ToList();
                }
                else // if there are any keywords
                {
                    // if criteria count (provider's search count) is 1
                    if (criteriaCount == 1)
                    {
                        //Select UniqueExactMatch/KeywordOnly providers
                        return searchProviders.Where(p => p.SearchStrategy == ProviderSearchStrategy.UniqueExactMatch || p.SearchStrategy == ProviderSearchStrategy.KeywordOnly).ToList();
                    }

                    // if criteria count (provider's search count) is equal to keywordCount
                    if (criteriaCount == keywordCount)
                    {
                        // Every part carries a keyword here, so only KeywordOnly providers are
                        // chosen.
                        return searchProviders.Where(p => p.SearchStrategy == ProviderSearchStrategy.KeywordOnly).ToList();
                    }

                    // criteria count (provider's search count) it's a multiple search
                    return searchProviders.Where(p => p.SearchStrategy == ProviderSearchStrategy.KeywordOnly || p.SearchStrategy == ProviderSearchStrategy.SingleSearchWithoutKeyword).ToList();
                }
            }

            // default
            {
                // Without SingleSearchWithoutKeyword providers keywordCount is not used;
                // UniqueExactMatch providers join only when there is a single part.
                if (criteriaCount == 1)
                {
                    return searchProviders.Where(p => p.SearchStrategy == ProviderSearchStrategy.UniqueExactMatch
                    || p.SearchStrategy == ProviderSearchStrategy.KeywordOnly
                    || p.SearchStrategy == ProviderSearchStrategy.Generic
                    || p.SearchStrategy == ProviderSearchStrategy.GenericAllCriteria).ToList();
                }
                else
                {
                    return searchProviders.Where(p => p.SearchStrategy == ProviderSearchStrategy.KeywordOnly
                        || p.SearchStrategy == ProviderSearchStrategy.Generic
                        || p.SearchStrategy == ProviderSearchStrategy.GenericAllCriteria).ToList();
                }
            }
        }
    }
}
