/*
 * Numbers the search strategies, from 0 to 5, that a provider reports through
 * ISearchProvider.SearchStrategy.
 */
namespace Infrastructure.Server.Search
{
    public enum ProviderSearchStrategy
    {
        Generic = 0,

        SingleSearchWithoutKeyword = 1,

        AggregateSearchWithoutKeyword = 2,

        UniqueExactMatch = 3,

        KeywordOnly = 4,

        GenericAllCriteria = 5
    }
}
