/*
 * Looks up prescription numbers as the user types. Each change to the search string runs a search
 * that raises a GetPrescriptionNumbersEvent, reads the result placed on that event, sorts it,
 * publishes it as the result list and preselects the first entry. While an Rx profile is loading,
 * searches are skipped. When loading ends, the current text is searched again. Choosing a result
 * through the command first clears the search string, which empties the results, and then raises
 * SearchResultChosenEvent with the chosen number. Both navigation overrides throw, so this view
 * model can't be reached through navigation requests.
 */
namespace Pharmacy.Presentation.Module.Prescription.ViewModels.RxList
{
    #region Usings

    using System;
    using System.Collections.Generic;
    using System.Windows.Controls;
    using System.Windows.Data;
    using Container;
    using Helpers;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.Prescription;
    using Infrastructure.WPF.ViewModelService.Event;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.ViewModel;
    using Pharmacy.Presentation.Container.Event.Prescription;
    using Pharmacy.Presentation.ViewModel;
    using Pharmacy.Presentation.ViewModel.Interface;
    using Interface.RxList;
    using ViewModelService.Navigation;
    using ViewportManager;

    #endregion


	public class PrescriptionNumberSearchViewModel :
        ContainerViewModel,
        IPrescriptionNumberSearchViewModel
    {
        #region Fields

        private bool _isSearchEnabled;
        private string _searchString;
        private DataContractBase _parentSearchResultDataContract;
        /// <summary>
        /// Replaced as a whole by InitializeColumns rather than edited, so bindings only see a new
        /// set after a property-changed notification.
        /// </summary>
        private ObservableConcurrentCollection<DataGridColumn> _searchResultsDataGridColumns;
        /// <summary>
        /// Null until the first search or clear runs; DoSearch checks for null before reading it.
        /// </summary>
        private ObservableConcurrentCollection<PrescriptionNumberDataContract> _searchResults;
        private PrescriptionNumberDataContract _selectedSearchResult;
        private readonly DelegateCommand<PrescriptionNumberDataContract> _chooseSearchResultCommand;
        
        #endregion
        
        #region Events
        
        public event EventHandler<SearchResultChosenEventArgs> SearchResultChosenEvent;
        public event EventHandler<SearchResultClearedEventArgs> SearchResultClearedEvent;
        public event EventHandler<SearchResultErrorsChangedEventArgs> SearchResultErrorsChangedEvent;
        
        #endregion
        
        #region Constructors

        public PrescriptionNumberSearchViewModel() : base(typeof(PrescriptionNumberSearchViewModel).Name)
        {
            _isSearchEnabled = true;
            // Columns are built before any view binds to them, so SearchResultsDataGridColumns is
            // never null.
            InitializeColumns();
            
            _chooseSearchResultCommand = new DelegateCommand<PrescriptionNumberDataContract>(OnChooseSearchResult);
        }
        
        /// <summary>
        /// Set only through OnRxProfileLoadingEvent; while true, DoSearch returns at once, so
        /// SearchString still stores typed text but nothing is searched.
        /// </summary>
        private bool _isLoading;
        
		private void OnRxProfileLoadingEvent(bool loading)
		{
			_isLoading = loading;
			// Searching again when loading ends catches up on any text entered during the load.
			if (!_isLoading)
			{
				DoSearch();
			}
		}

		public void ClearSearchString()
		{
			SearchString = string.Empty;
		}
		
        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // A new collection instance is created, so the notification below is what makes the
            // grid rebind to it.
            InitializeColumns();

            RaisePropertyChanged(() => SearchResultsDataGridColumns);
        }

        private void InitializeColumns()
        {
            _searchResultsDataGridColumns = new ObservableConcurrentCollection<DataGridColumn>
            {
                new DataGridTextColumn
	            {
		            // The binding path comes from the Number property through an expression, so
		            // renaming Number also updates the path.
		            Binding = new System.Windows.Data.Binding(PropertySupport.ExtractPropertyName(() => new PrescriptionNumberDataContract().Number))
	            }	         
            };
        }
        #endregion
        
        #region IPrescriptionNumberSearchViewModel Members

        public bool IsSearchEnabled
        {
            get { return _isSearchEnabled; }
            set
            {
                if (_isSearchEnabled != value)
                {
                    _isSearchEnabled = value;
                    RaisePropertyChanged(() => IsSearchEnabled);
                }
            }
        }

		public void OnLostFocus(bool acceptFreeText)
		{
			
		}

		public string HeaderName { get; set; }

		public List<string> GroupList { get; private set; }

		public Predicate<PrescriptionNumberDataContract> Filter { get; private set; }

		public bool ShowOnlySelected { get; set; }
       
        public string SearchString
        {
            get { return _searchString; }
            set
            {
                // Assigning the same text doesn't rerun the search; DoPrescriptionNumberSearch
                // exists to force one.
                if (_searchString != value)
                {
                    _searchString = value;
                    RaisePropertyChanged(() => SearchString);
                    DoSearch();
                }
            }
        }

        /// <summary>
        /// Without a handler-supplied result, the event yields an empty list, so an unanswered
        /// search shows no rows rather than failing.
        /// </summary>
        private void DoSearch()
        {
			if (_isLoading)
				return;

            // Null, empty or whitespace-only text such as "   " clears the results without raising
            // the lookup event.
            if (string.IsNullOrWhiteSpace(SearchString))
            {
                ClearSearchResults();
            }
            else
            {
                PrescriptionNumberSearchViewModelEvent.GetPrescriptionNumbersEvent ev = new PrescriptionNumberSearchViewModelEvent.GetPrescriptionNumbersEvent(this, SearchString);

                Raise(ev);

                // A null result is treated as an empty list, and the list is sorted with the
                // element type's default ordering before being published.
                var results = ev.Argument.Result ?? new List<PrescriptionNumberDataContract>();
                results.Sort();

                SetSearchResults(results);
            }

            // Runs after either branch: the first sorted result is preselected, or the selection
            // becomes null when there are no results. The early return while loading leaves the
            // selection unchanged.
            SelectedSearchResult = SearchResults != null && SearchResults.Count > 0 ? SearchResults[0] : null;
        }

        public DataContractBase ParentSearchResultDataContract
        {
            get { return _parentSearchResultDataContract; }
            set
            {
                if (_parentSearchResultDataContract != value)
                {
                    _parentSearchResultDataContract = value;
                    RaisePropertyChanged(() => ParentSearchResultDataContract);
                }
            }
        }

        public IBaseSearchViewModel DetailedSearchViewModel
        {
            get { return null; }
        }

        public short PageSize
        {
            // Fixed at 10; nothing in this class changes it.
            get { return 10; }
        }
        
        public ObservableConcurrentCollection<DataGridColumn> SearchResultsDataGridColumns
        {
            get { return _searchResultsDataGridColumns; }
        }

        public ObservableConcurrentCollection<PrescriptionNumberDataContract> SearchResults
        {
            get { return _searchResults; }
        }

        public void SetSearchResults(IEnumerable<PrescriptionNumberDataContract> searchResults)
        {
            // The incoming sequence is copied into a new collection, and SearchResults then points
            // to that collection.
            _searchResults = new ObservableConcurrentCollection<PrescriptionNumberDataContract>(searchResults);
            RaisePropertyChanged(() => SearchResults);
        }

        public void ClearSearchResults(bool forceCancel = false)
        {
            // A new empty collection replaces the old one instead of clearing it, so anything
            // holding the previous instance keeps its items.
            _searchResults = new ObservableConcurrentCollection<PrescriptionNumberDataContract>();
            RaisePropertyChanged(() => SearchResults);
        }

        public PrescriptionNumberDataContract SelectedSearchResult
        {
            get { return _selectedSearchResult; }
            set
            {
                if (_selectedSearchResult != value)
                {
                    _selectedSearchResult = value;
                    RaisePropertyChanged(() => SelectedSearchResult);
                }
            }                                                                                                                    
        }
                                                          
        public DelegateCommand LaunchSearch
        {
            get { return null; }
        }
        
        #endregion
        
        #region IBaseSearchViewModel Members

        public DelegateCommand<PrescriptionNumberDataContract> ChooseSearchResultCommand
        {
            get { return _chooseSearchResultCommand; }
        }

        private void OnChooseSearchResult(PrescriptionNumberDataContract prescriptionNumber)
        {
            // Null differs from any non-null text, so this runs DoSearch, which clears the results
            // and sets the selection to null before the chosen event fires. It has no effect while
            // a profile is loading, and if SearchString is already null nothing is re-searched.
            SearchString = null;

            if (SearchResultChosenEvent != null)
            {
                // The chosen number is passed on as the Value of a SearchResultChoice.
                SearchResultChosenEvent(this, new SearchResultChosenEventArgs { Choice = new SearchResultChoice { Value = prescriptionNumber } });
            }
        }

        private void OnSearchResultClearedEvent()
        {
            if (SearchResultClearedEvent != null)
            {
                SearchResultClearedEvent(this, new SearchResultClearedEventArgs());
            }
        }

        private void OnSearchResultErrorsChangedEvent()
        {
            if (SearchResultErrorsChangedEvent != null)
            {
                SearchResultErrorsChangedEvent(this, new SearchResultErrorsChangedEventArgs());
            }
        }

        #endregion


		/// <summary>
		/// Calls DoSearch directly, skipping the equality check in the SearchString setter; it is
		/// still skipped while a profile is loading.
		/// </summary>
		public void DoPrescriptionNumberSearch()
        {
            DoSearch();
        }

		/// <summary>
		/// Passes the loading flag to OnRxProfileLoadingEvent: true suppresses searches, and false
		/// searches the current text at once.
		/// </summary>
		public void DoPrescriptionNumberSearchOnRxProfileLoading(bool loading)
		{
			OnRxProfileLoadingEvent(loading);
		}

        #region ContainerNavigationViewModel Overrides

		protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
		{
			// Throws for every request type, with the type and request name in the exception.
			throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(GetType(), requestType.ToString());
		}

		protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
		{
			throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(GetType(), requestType.ToString());
		}

		#endregion

		public bool IsSeeMoreItem(PrescriptionNumberDataContract item)
		{
			// No item is ever treated as a see-more entry.
			return false;
		}
	}
}
