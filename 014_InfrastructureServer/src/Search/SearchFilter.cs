/*
 * Numbers the filter kinds, from 0 to 2, that a provider reports through ISearchProvider.Filter.
 */
namespace Infrastructure.Server.Search
{
    public enum SearchFilter
    {
        None = 0,

        Numeric = 1,

        NumericWithWildcard = 2
    }
}
