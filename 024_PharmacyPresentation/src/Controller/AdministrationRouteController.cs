/*
 * Routes administration-route searches and list-item searches through one shared SearchController,
 * giving each search a private method that fetches results from the pharmacy CDM service client.
 * The public methods hand over the criteria, the fetch method, the caller's callback and the
 * direct flag. The private methods run the service call, getting a client from the injected
 * factory each time.
 */
using System;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Search;
using Infrastructure.Proxy;

namespace Pharmacy.Presentation.Controller
{
    public class AdministrationRouteController : IAdministrationRouteController
    {
        /// <summary>
        /// Static, so every instance of this controller sends its searches through the same
        /// SearchController.
        /// </summary>
        private static readonly SearchController SearchController = new SearchController();
        private readonly Func<IPharmacyCdmServiceSimpleClient> _pharmacyCdmClientFactory;

        public AdministrationRouteController(Func<IPharmacyCdmServiceSimpleClient> pharmacyCdmClientFactory)
        {
            _pharmacyCdmClientFactory = pharmacyCdmClientFactory;
        }

        public void SearchAdministrationRoute(AdministrationRouteSearchCriteriaDataContract param,
                                                       Action<AggregateSearchResultDataContract<AdministrationRouteDataContract>> callback, bool direct)
        {
            // The private one-parameter overload below is chosen by its criteria type and passed
            // as the fetch delegate.
            SearchController.Search(param, SearchAdministrationRoute, callback, direct);
        }

        private AggregateSearchResultDataContract<AdministrationRouteDataContract> SearchAdministrationRoute(AdministrationRouteSearchCriteriaDataContract searchCriteria)
        {
            return _pharmacyCdmClientFactory().SearchAdministrationRoute(searchCriteria);
        }

        public void SearchAdministrationRouteByListItem(ListItemSearchCriteriaDataContract param,
                                                       Action<AggregateSearchResultDataContract<ListItemDataContract>> callback, bool direct)
        {
            SearchController.Search(param, SearchAdministrationRouteByListItem, callback, direct);
        }

        private AggregateSearchResultDataContract<ListItemDataContract> SearchAdministrationRouteByListItem(ListItemSearchCriteriaDataContract searchCriteria)
        {
            return _pharmacyCdmClientFactory().SearchListItem(searchCriteria);
        }
    }
}
