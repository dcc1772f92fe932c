using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Search;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// IIndicationCodeSearchViewModel Interface.
    /// </summary>
    public interface IIndicationCodeSearchViewModel : IAutoCompleteSearchViewModel<ListItemDataContract>
    {
        /// <summary>
        /// Call back for when a search is entered, that will filter the IndicationCodes
        /// </summary>
        /// <param name="result">Search Result</param>
        void SearchCallback(AggregateSearchResultDataContract<ListItemDataContract> result);
    }
}
