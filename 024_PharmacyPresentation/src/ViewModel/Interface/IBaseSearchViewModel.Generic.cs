using Pharmacy.Presentation.Helpers;
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// IBaseSearchViewModel interface
    /// </summary>
    public interface IBaseSearchViewModel<TSearchResultDataContract> :
        IBaseSearchViewModel
    {
        /// <summary>
        /// PageSize
        /// </summary>
        short PageSize { get; }

        /// <summary>
        /// DetailedSearchViewModel
        /// </summary>
        IBaseSearchViewModel DetailedSearchViewModel { get; }

        /// <summary>
        /// SelectedSearchResult
        /// </summary>
        TSearchResultDataContract SelectedSearchResult { get; }

        /// <summary>
        /// SearchResults
        /// </summary>
        ObservableConcurrentCollection<TSearchResultDataContract> SearchResults { get; }

        /// <summary>
        /// SearchResultsDataGridColumns
        /// </summary>
        ObservableConcurrentCollection<DataGridColumn> SearchResultsDataGridColumns { get; }

        /// <summary>
        /// ChooseSearchResultCommand
        /// </summary>
        Microsoft.Practices.Prism.Commands.DelegateCommand<TSearchResultDataContract> ChooseSearchResultCommand { get; }

        /// <summary>
        /// SetSearchResults method
        /// </summary>
        /// <param name="searchResults">The list of search result items</param>
        void SetSearchResults(IEnumerable<TSearchResultDataContract> searchResults);

        /// <summary>
        /// The ClearSearchResults method
        /// </summary>
        /// <param name="forceCancel">Forces the cancellation of the query</param>
        void ClearSearchResults(bool forceCancel = false);

        /// <summary>
        /// IsSearchEnabled
        /// </summary>
        bool IsSearchEnabled { get; set; }

        /// <summary>
        /// HeaderName
        /// </summary>
        string HeaderName { get; }

        /// <summary>
        /// GroupList
        /// </summary>
        List<string> GroupList { get; }

        /// <summary>
        /// Filter
        /// </summary>
        Predicate<TSearchResultDataContract> Filter { get; }

        /// <summary>
        /// ShowOnlySelected
        /// </summary>
        bool ShowOnlySelected { get; set; }

        /// <summary>
        /// Tells apart a "see more" placeholder row from a real result, so it is not chosen as a
        /// search result.
        /// </summary>
        bool IsSeeMoreItem(TSearchResultDataContract item);
    }
}
