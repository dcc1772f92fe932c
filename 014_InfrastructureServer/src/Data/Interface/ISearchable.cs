using System.Collections.Generic;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Search;
using Infrastructure.Server.Search;

namespace Infrastructure.Server.Data.Interface
{
    public interface ISearchable<TSearchResultDataContract> where TSearchResultDataContract : DataContractBase
    {
        List<SearchProviderResultDataContract<TSearchResultDataContract>> GetResults(SearchGetResultsParam param);
    }
}
