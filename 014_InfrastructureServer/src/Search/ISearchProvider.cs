/*
 * Returns a SearchResult array for a criteria string and a parameter object. It also exposes
 * weight, keyword, filter, strategy and cleanup settings, plus a settable user context.
 */
using Infrastructure.DataContract.Search;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract;

namespace Infrastructure.Server.Search
{
    public interface ISearchProvider
    {
        SearchResult[] Search(string criteria, object param);

        SearchFilter Filter { get; }

        int Weight { get; }

        string Keyword { get; }

        bool CleanUpSearchCriterias { get; }

        ProviderSearchStrategy SearchStrategy { get; }

        SearchProvider SearchProvider { get; }

        IUserContext UserContext { get; set; }
    }
}
