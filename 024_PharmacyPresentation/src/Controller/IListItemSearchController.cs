/*
 * Declares a single list item search that returns nothing and hands its aggregate result of list
 * items to the callback.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Search;
using System;

namespace Pharmacy.Presentation.Controller
{
    public interface IListItemSearchController
    {
        void SearchListItem(ListItemSearchCriteriaDataContract param, Action<AggregateSearchResultDataContract<ListItemDataContract>> callback, bool direct);
    }
}
