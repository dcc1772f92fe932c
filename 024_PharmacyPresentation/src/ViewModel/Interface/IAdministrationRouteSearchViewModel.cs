/*
 * Declares an autocomplete search over administration routes held as list items, with a callback
 * that receives the aggregated search result.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Search;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    public interface IAdministrationRouteSearchViewModel :
        IAutoCompleteSearchViewModel<ListItemDataContract>
    {
        void SearchCallback(
            AggregateSearchResultDataContract<ListItemDataContract> result);
    }
}
