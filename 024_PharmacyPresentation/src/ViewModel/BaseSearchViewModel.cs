/*
 * A generic search list view model: it holds the result collection, the selected row, paging and
 * the choice of a result, with an optional second search view model for detailed results.
 * Subclasses fill SearchResults through SetSearchResults and append further pages through
 * AddToSearchResults from the Search and LoadNextPage hooks. When more results exist than are
 * loaded, a placeholder row with an empty UniqueId is appended; selecting it bumps
 * CurrentPageNumber and calls LoadNextPage. Choosing a result either finishes the search, raising
 * SearchResultChosenEvent, or, when a detailed view model is set, passes the result to it as
 * parent and finishes only when the detailed view model reports its own choice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Infrastructure.DataContract;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModel.Resources;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Variant for searches whose detailed results have the same type as the main results.
    /// </summary>
    public class BaseSearchViewModel<TSearchResultDataContract> : BaseSearchViewModel<TSearchResultDataContract, TSearchResultDataContract>
        where TSearchResultDataContract : DataContractBase, new()
    {
        protected BaseSearchViewModel(string name)
            : base(name)
        {
        }
    }
    public class BaseSearchViewModel<TSearchResultDataContract, TDetailedSearchResultDataContract> :
        ContainerViewModel, IBaseSearchViewModel<TSearchResultDataContract>
        where TSearchResultDataContract : DataContractBase, new()
        where TDetailedSearchResultDataContract : DataContractBase
    {
        #region Member

        #region Detailed Search
        /// <summary>
        /// When set, choosing a result first starts this view model's search instead of completing
        /// the choice.
        /// </summary>
        private IBaseSearchViewModel<TDetailedSearchResultDataContract> _detailedSearchViewModel;
        #endregion


        /// <summary>
        /// With this set, a result list of exactly one entry is chosen automatically; that count
        /// includes the default item and the placeholder row.
        /// </summary>
        public bool CanAutoSelect;
        /// <summary>
        /// Total number of matches, compared with the loaded count to decide whether a placeholder
        /// row is needed.
        /// </summary>
        protected int TotalResultCount;
        private TSearchResultDataContract _selectedSearchResult;
        private List<string> _groupList;
        private Predicate<TSearchResultDataContract> _filter;
        private bool _showOnlySelected;
        private ObservableConcurrentCollection<DataGridColumn> _searchResultsDataGridColumns;
        private bool _isSearchStringFocused;
        private bool _isSearchEnabled;
        private string _headerName;
        private DataContractBase _parentSearchResultDataContract;
        /// <summary>
        /// True once a result has been chosen; cleared by ClearSearchResults and by new typing.
        /// </summary>
        protected bool _searchChoosed;
        private short _pageSize = 10;
        /// <summary>
        /// Page last loaded; reset to 1 by SetSearchResults and incremented when the placeholder
        /// row is selected.
        /// </summary>
        protected short CurrentPageNumber = 1;
        #endregion

        public event EventHandler<SearchResultChosenEventArgs> SearchResultChosenEvent;
        public event EventHandler<SearchResultClearedEventArgs> SearchResultClearedEvent;
        public event EventHandler<SearchResultErrorsChangedEventArgs> SearchResultErrorsChangedEvent;

        protected BaseSearchViewModel(string name)
            : base(name)

        {
            ChooseSearchResultCommand = new DelegateCommand<TSearchResultDataContract>(ChooseSearchResultExecute, ChooseSearchResultCanExecute);
        }

        #region Properties

        public ObservableConcurrentCollection<TSearchResultDataContract> SearchResults { get; protected set; }


        public TSearchResultDataContract SelectedSearchResult
        {
            get { return _selectedSearchResult; }
            set
            {
                _selectedSearchResult = value;
                RaisePropertyChanged(() => SelectedSearchResult);
                ChooseSearchResultCommand.RaiseCanExecuteChanged();
                // Selecting a row with an empty UniqueId (the placeholder from
                // GetMoreResultDataContract) loads the next page: from page 1 this calls
                // LoadNextPage(2). The default item is excluded so selecting it never pages.
                if (_selectedSearchResult != null && _selectedSearchResult.UniqueId == Guid.Empty)
                {

                    if (DefaultItem == null
                        || _selectedSearchResult != DefaultItem)
                    {
                        CurrentPageNumber++;
                        LoadNextPage(CurrentPageNumber);
                    }
                }
            }
        }

        /// <summary>
        /// Null here means no pinned item; an override that returns an item gets it inserted first
        /// in every new result list, and it is left out of paging counts.
        /// </summary>
        protected virtual TSearchResultDataContract DefaultItem
        {
            get
            {
                return default(TSearchResultDataContract);
            }
        }

        public virtual void OnLostFocus(bool acceptFreeText) { }

        public List<string> GroupList
        {
            get { return _groupList; }
            protected set
            {
                _groupList = value;
                RaisePropertyChanged(() => GroupList);
            }
        }

        public Predicate<TSearchResultDataContract> Filter
        {
            get { return _filter; }
            protected set
            {
                _filter = value;
                RaisePropertyChanged(() => Filter);
            }
        }

        public bool ShowOnlySelected
        {
            get { return _showOnlySelected; }
            set
            {
                _showOnlySelected = value;
                RaisePropertyChanged(() => ShowOnlySelected);
            }
        }

        public ObservableConcurrentCollection<DataGridColumn> SearchResultsDataGridColumns
        {
            get { return _searchResultsDataGridColumns; }
            protected set
            {
                _searchResultsDataGridColumns = value;
                RaisePropertyChanged(() => SearchResultsDataGridColumns);
            }
        }

        public bool IsSearchStringFocused
        {
            get { return _isSearchStringFocused; }
            set
            {
                if (_isSearchStringFocused == value)
                {
                    return;
                }
                _isSearchStringFocused = value;
                RaisePropertyChanged(() => IsSearchStringFocused);
            }
        }

        public short PageSize
        {
            get { return _pageSize; }
            protected set { _pageSize = value; }
        }

        /// <summary>
        /// Counts loaded rows minus the default item: with a default item, 11 rows and
        /// TotalResultCount 25, 10 &lt; 25 gives true. AddResults checks this before adding the
        /// placeholder, so the placeholder is not counted.
        /// </summary>
        protected virtual bool HasMoreResults
        {
            get
            {
                return SearchResults != null
                       && SearchResults.Count - (DefaultItem != null ? 1 : 0) < TotalResultCount;
            }
        }


        public bool IsSearchEnabled
        {
            get { return _isSearchEnabled; }
            set
            {
                _isSearchEnabled = value;
                RaisePropertyChanged(() => IsSearchEnabled);
            }
        }

        public string HeaderName
        {
            get { return _headerName; }
            protected set
            {
                _headerName = value;
                RaisePropertyChanged(() => HeaderName);
            }
        }

        /// <summary>
        /// Setting a parent always starts a new search; ChooseSearchResult uses this to feed the
        /// detailed view model.
        /// </summary>
        public DataContractBase ParentSearchResultDataContract
        {
            get { return _parentSearchResultDataContract; }
            set
            {
                _parentSearchResultDataContract = value;
                Search();
            }
        }


        /// <summary>
        /// Values that are not an IBaseSearchViewModel of the detailed type are stored as null, and
        /// no chosen-result handler is attached.
        /// </summary>
        public IBaseSearchViewModel DetailedSearchViewModel
        {
            get
            {
                return _detailedSearchViewModel;
            }
            protected set
            {
                _detailedSearchViewModel = value as IBaseSearchViewModel<TDetailedSearchResultDataContract>;
                if (_detailedSearchViewModel != null)
                {
                    _detailedSearchViewModel.SearchResultChosenEvent += OnDetailedSearchResultChosen;
                }
            }
        }
        #endregion



        /// <summary>
        /// Hooks for subclasses; the base versions do nothing.
        /// </summary>
        protected virtual void Search(bool direct = false)
        {
        }



        protected virtual void CancelAllSearch()
        {
        }

        protected virtual void LoadNextPage(short pageNumber)
        {
        }

        protected virtual void Cache(TSearchResultDataContract searchResult)
        {
        }

        /// <summary>
        /// The total equals the number of items given, so no placeholder row is added; null gives
        /// an empty list with total 0.
        /// </summary>
        public void SetSearchResults(IEnumerable<TSearchResultDataContract> searchResults)
        {
            TSearchResultDataContract[] resultsArray = searchResults != null ? searchResults.ToArray() : null;
            SetSearchResults(resultsArray, searchResults != null ? resultsArray.Length : 0);
        }

        protected void SetSearchResults(IEnumerable<TSearchResultDataContract> searchResults, int totalCount)
        {
            // A new collection replaces the old one, and paging restarts at page 1.
            SearchResults = new ObservableConcurrentCollection<TSearchResultDataContract>();
            CurrentPageNumber = 1;
            TotalResultCount = totalCount;
            if (searchResults != null)
            {
                List<TSearchResultDataContract> resultsList = new List<TSearchResultDataContract>();

                if (DefaultItem != null)
                {
                    resultsList.Add(DefaultItem);
                }

                resultsList.AddRange(searchResults);
                AddResults(resultsList);
            }
            RaisePropertyChanged(() => SearchResults);
            // The first row is selected, which is the default item when there is one; an empty
            // list selects null.
            SelectedSearchResult = SearchResults.FirstOrDefault();

            // Example: one match, no default item, no placeholder, CanAutoSelect on and the
            // can-execute check passing, so the match is chosen at once.
            if (CanAutoSelect && SearchResults.Count == 1 && ChooseSearchResultCanExecute(SelectedSearchResult))
            {
                ChooseSearchResult(SelectedSearchResult);
            }
        }

        protected void AddToSearchResults(IEnumerable<TSearchResultDataContract> searchResults)
        {
            if (searchResults != null)
            {
                // Expects the last row to be the placeholder added by the previous page and
                // removes it before adding the new page; SearchResults must not be null here.
                SearchResults.RemoveAt(SearchResults.Count - 1);
                // The first row of the new page becomes selected; an empty page selects null.
                SelectedSearchResult = AddResults(searchResults);
            }
        }

        /// <summary>
        /// Appends the rows, adds a placeholder if HasMoreResults, and returns the first appended
        /// row, or null for an empty sequence.
        /// </summary>
        private TSearchResultDataContract AddResults(IEnumerable<TSearchResultDataContract> searchResults)
        {
            TSearchResultDataContract firstItem = null;

            foreach (TSearchResultDataContract searchResult in searchResults)
            {
                if (firstItem == null)
                {
                    firstItem = searchResult;
                }
                SearchResults.Add(searchResult);
            }

            if (HasMoreResults)
            {
                SearchResults.Add(GetMoreResultDataContract());
            }

            return firstItem;
        }

        protected virtual TSearchResultDataContract GetMoreResultDataContract()
        {
            // Placeholder row marked by an empty UniqueId, which the SelectedSearchResult setter
            // treats as a request for the next page.
            var moreResultDataContract = new TSearchResultDataContract() { UniqueId = Guid.Empty };

            return moreResultDataContract;
        }

        public void ClearSearchResults(bool forceCancel = false)
        {
            // Clearing also clears the detailed view model's results, so both levels stay in step.
            _searchChoosed = false;
            if (_detailedSearchViewModel != null)
                _detailedSearchViewModel.ClearSearchResults();

            // Either operand starts the dispatcher work: existing results, or a forced cancel with
            // no results. The clear and CancelAllSearch run through Dispatcher.Invoke at Loaded
            // priority.
            if (SearchResults != null | forceCancel)
            {
                Dispatcher.Invoke(DispatcherPriority.Loaded, new Action(() =>
                {
                    if (SearchResults != null)
                    {
                        SearchResults.Clear();
                    }
                    CancelAllSearch();
                }));
            }
            RaisePropertyChanged( () => SearchResults);
            // Setting null does not trigger paging, since the setter's paging check needs a
            // non-null row.
            SelectedSearchResult = null;
            SearchResults = null;
            RaiseSearchResultsClearedEVent();
        }

        public DelegateCommand<TSearchResultDataContract> ChooseSearchResultCommand { get; private set; }

        internal void ChooseSearchResultExecute(TSearchResultDataContract searchResult)
        {
            ChooseSearchResult(searchResult);
        }

        protected virtual bool ChooseSearchResultCanExecute(TSearchResultDataContract searchResult)
        {
            return true;
        }

        /// <summary>
        /// Completes the choice when there is no detailed view model or when a child choice came
        /// back from it; otherwise hands the result to the detailed view model and waits for its
        /// chosen event.
        /// </summary>
        protected virtual void ChooseSearchResult(TSearchResultDataContract searchResult, SearchResultChoice childSearchResultChoice = null)
        {
            if (_detailedSearchViewModel == null
                || childSearchResultChoice != null)
            {
                // Clearing first resets _searchChoosed, so the flag is set again at the end; the
                // local searchResult is unaffected by SelectedSearchResult being nulled here.
                ClearSearchResults();
                // Subclasses may replace both the result and the child choice before the event is
                // raised.
                RefreshCachedSearchResult(ref searchResult, ref childSearchResultChoice);
                var searchResultChoice = new SearchResultChoice { Value = searchResult, ChildChoice = childSearchResultChoice };
                RaiseSearchResultChosenEvent(searchResultChoice);
                Cache(searchResult);
                _searchChoosed = true;
            }
            else
            {
                _detailedSearchViewModel.ParentSearchResultDataContract = searchResult;
            }
        }

        /// <summary>
        /// Hook that can swap in refreshed objects through the ref parameters; the base leaves them
        /// unchanged.
        /// </summary>
        protected virtual void RefreshCachedSearchResult(ref TSearchResultDataContract searchResult, ref SearchResultChoice childSearchResultChoice)
        {
        }
        #region Event Handler

        protected virtual void RaiseSearchResultsErrorsChangedEvent()
        {
            if (SearchResultErrorsChangedEvent != null)
                SearchResultErrorsChangedEvent(this, new SearchResultErrorsChangedEventArgs());
        }

        protected virtual void RaiseSearchResultChosenEvent(SearchResultChoice searchResultChoice)
        {
            if (SearchResultChosenEvent != null)
                SearchResultChosenEvent(this, new SearchResultChosenEventArgs { Choice = searchResultChoice });
        }

        protected virtual void RaiseSearchResultsClearedEVent()
        {
            if (SearchResultClearedEvent != null)
                SearchResultClearedEvent(this, new SearchResultClearedEventArgs());
        }
        /// <summary>
        /// The detailed view model's choice is combined with this view model's still-selected row,
        /// which is left in place on the delegating path, and the choice is completed.
        /// </summary>
        protected void OnDetailedSearchResultChosen(object sender, SearchResultChosenEventArgs e)
        {
            ChooseSearchResult(SelectedSearchResult, e.Choice);
        }
        #endregion

        /// <summary>
        /// Never a navigation target; navigating to it reports a false result with no data.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            return false;
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            return new NavigationResult(false, null);
        }

        /// <summary>
        /// Base treats no row as a see-more item; subclasses may override.
        /// </summary>
        public virtual bool IsSeeMoreItem(TSearchResultDataContract item)
        {
            return false;
        }
    }

    public class SearchResultChosenEventArgs : EventArgs
    {

        /// <summary>
        /// The chosen value, with ChildChoice holding the detailed choice when there is one.
        /// </summary>
        public SearchResultChoice Choice;

        public bool Handled;
    }

    public class SearchResultClearedEventArgs : EventArgs
    {
    }

    public class SearchResultErrorsChangedEventArgs : EventArgs
    {
    }

    /// <summary>
    /// A chosen value linked to an optional child choice from a detailed search, forming a
    /// parent-to-child chain.
    /// </summary>
    public class SearchResultChoice
    {
        public DataContractBase Value;

        public SearchResultChoice ChildChoice;
    }
}
