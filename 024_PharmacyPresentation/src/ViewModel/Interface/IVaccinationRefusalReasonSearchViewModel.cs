namespace Pharmacy.Presentation.ViewModel.Interface
{
    #region using

    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.Search;
    using Microsoft.Practices.Prism.ViewModel;

    #endregion using

    /// <summary>
    /// Interface for the view model capable of doing autocomplete search for as list item vaccination refusal reason model.
    /// </summary>
    /// <seealso cref="Pharmacy.Presentation.ViewModel.Interface.IAutoCompleteSearchViewModel&lt;Infrastructure.DataContract.CDM.ListItemDataContract&gt;" />
    public interface IVaccinationRefusalReasonSearchViewModel : IAutoCompleteSearchViewModel<ListItemDataContract>
    {
        #region Methods

        /// <summary>
        /// Processes the result of the search providers.
        /// </summary>
        /// <param name="result">The result of the search providers.</param>
        void SearchCallback(AggregateSearchResultDataContract<ListItemDataContract> result);

        #endregion Methods
    }
}
