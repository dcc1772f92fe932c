/*
 * Declares administration route searches that take criteria and hand back an aggregate result
 * through a callback instead of returning it.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Search;
using System;

namespace Pharmacy.Presentation.Controller
{
    public interface IAdministrationRouteController
    {
        void SearchAdministrationRoute(AdministrationRouteSearchCriteriaDataContract param, Action<AggregateSearchResultDataContract<AdministrationRouteDataContract>> callback, bool direct);

        /// <summary>
        /// Searches by list item criteria, so the callback receives list items, not administration
        /// route contracts.
        /// </summary>
        void SearchAdministrationRouteByListItem(ListItemSearchCriteriaDataContract param, Action<AggregateSearchResultDataContract<ListItemDataContract>> callback, bool direct);
    }
}
