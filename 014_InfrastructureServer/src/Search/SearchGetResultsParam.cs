using System.Collections.Generic;
using Infrastructure.DataContract;

namespace Infrastructure.Server.Search
{
    /// <summary>
    /// What a search's results delegate loads: the ids of one page and the search criteria.
    /// </summary>
    public class SearchGetResultsParam
    {
        public IEnumerable<DataContractBase> Ids { get; set; }

        public object Criteria { get; set; }
    }
}
