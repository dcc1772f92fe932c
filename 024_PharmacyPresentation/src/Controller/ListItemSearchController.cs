/*
 * Searches list items by passing the criteria and a private service call to a SearchController
 * shared by all instances, which delivers the aggregate result to the callback. The direct flag is
 * passed through unchanged.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Search;
using Infrastructure.Proxy;
using System;

namespace Pharmacy.Presentation.Controller
{
    public class ListItemSearchController : IListItemSearchController
    {
        private readonly Func<IPharmacyCdmServiceSimpleClient> _pharmacyCdmClientFactory;

        static readonly SearchController SearchController = new SearchController();

        public ListItemSearchController(Func<IPharmacyCdmServiceSimpleClient> pharmacyCdmClientFactory)
        {
            _pharmacyCdmClientFactory = pharmacyCdmClientFactory;
        }

        public void SearchListItem(ListItemSearchCriteriaDataContract param, Action<AggregateSearchResultDataContract<ListItemDataContract>> callback, bool direct)
        {
            SearchController.Search(param, SearchListItem, callback, direct);
        }

        /// <summary>
        /// Calls the client factory on each search, so no service client is held beyond a single
        /// call.
        /// </summary>
        private AggregateSearchResultDataContract<ListItemDataContract> SearchListItem(ListItemSearchCriteriaDataContract searchCriteria)
        {
            return _pharmacyCdmClientFactory().SearchListItem(searchCriteria);
        }
    }
}
