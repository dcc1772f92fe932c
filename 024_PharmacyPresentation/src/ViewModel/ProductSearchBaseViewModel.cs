/*
 * Runs product lookup for an autocomplete search box and turns the raw hits into display rows
 * grouped by generic row number. Search builds criteria from the search text, the service date and
 * the third parties, then sends them through the lazily created controller; SearchCallback and
 * LoadNextPage both pass results through AfterRetrieveData. That method decides which items are
 * visible and orders them. It also turns the first hidden item of a row into a see-more entry,
 * which ChooseSearchResult expands instead of selecting. Subclasses adjust visibility, favourites
 * and stock display through the virtual hooks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Search;
using Infrastructure.Proxy;
using Infrastructure.WPF.Extension;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using static Pharmacy.Presentation.Container.Event.Prescription.ProductSearchViewModelEvent;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Extension;
using Pharmacy.Presentation.Helpers.Interface;
using Pharmacy.Presentation.Log.OperationLogger;
using Pharmacy.Presentation.ViewModel.Interface;
using Telerik.Windows.Controls;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism.ViewModel;
using Unity;

namespace Pharmacy.Presentation.ViewModel
{
    public class ProductSearchBaseViewModel : AutoCompleteSearchViewModel<SearchProductResultItemDataContract>, IProductSearchBaseViewModel
    {
        #region DI

        /// <summary>
        /// Built from the factory passed to the constructor, so the controller is only created when
        /// Controller is first read.
        /// </summary>
        private Lazy<IProductSearchController> _controller;

        protected IProductSearchController Controller
        {
            get { return _controller.Value; }
        }

        private Lazy<ICoverageImageHelper> _coverageImageHelper;

        protected ICoverageImageHelper CoverageImageHelper
        {
            get { return _coverageImageHelper.Value; }
        }

        public DelegateCommand<SearchProductResultItemDataContract> ChangeFavoriteStatusCommand { get; set; }

        /// <summary>
        /// Shared by both constructors. It wraps the factories in Lazy, groups the grid by
        /// ItemGenericRowNo, and filters out null or invisible items so hidden rows stay out of
        /// view until revealed.
        /// </summary>
        private void InitializeProductSearchViewModel(Func<IProductSearchController> controllerFactory, Func<ICoverageImageHelper> coverageImageHelper)
        {
            _controller = new Lazy<IProductSearchController>(controllerFactory);
            _coverageImageHelper = new Lazy<ICoverageImageHelper>(coverageImageHelper);
            //set default grouping
            GroupList = new List<string> { PropertySupport.ExtractPropertyName(() => new SearchProductResultItemDataContract().ItemGenericRowNo) };
            Filter = (item => item != null && item.IsVisible);
            InitializeProductDataGridColumns();
            ChangeFavoriteStatusCommand = new DelegateCommand<SearchProductResultItemDataContract>(ChangeFavoriteStatusCommandExecute);
        }
        #endregion

        /// <summary>
        /// Maps a generic row number to the position of the expanded see-more item within that
        /// row's items. It is cleared at the start of each new search.
        /// </summary>
        private readonly Dictionary<int, int> _seeMoreDictionary = new Dictionary<int, int>();

        protected ProductSearchBaseViewModel(string name, Func<IProductSearchController> controllerFactory, Func<ICoverageImageHelper> coverageImageHelper) : base(name)
        {
            InitializeProductSearchViewModel(controllerFactory, coverageImageHelper);
        }

        public ProductSearchBaseViewModel(Func<IProductSearchController> controllerFactory, Func<ICoverageImageHelper> coverageImageHelper) : base(typeof(ProductSearchBaseViewModel).Name)
        {
            InitializeProductSearchViewModel(controllerFactory, coverageImageHelper);
        }
        public bool IsCreatingPrescription { get; set; }

        #region CancelAllProductSearch

        protected override void CancelAllSearch()
        {
            Controller.CancelProductSearch();
        }
        #endregion

        protected List<Guid> ThirdParties { get; set; }
        private CdmProductSearchCriteriaDataContract GetCriteria(int pageNumber)
        {
            // The service date is filled in by whichever handler answers GetServiceDateEvent. If
            // none sets it, today's date is used below.
            var getServiceDateArgument = new GetServiceDateArgument();
            Raise(new GetServiceDateEvent(this, getServiceDateArgument));

            var searchString = SearchString;

            // Both the Contains test and IndexOf run on the lower-cased text, so the prefix
            // matches in any case. Everything up to and including it is dropped, for example "abc
            // DIN:0223" becomes "0223".
            if (!string.IsNullOrEmpty(searchString) && searchString.ToLower().Contains("din:"))
            {
                searchString = searchString.Remove(0, searchString.ToLower().IndexOf("din:", StringComparison.Ordinal) + 4);
            }

            var criteria = new CdmProductSearchCriteriaDataContract
            {
                Keywords = searchString,
                PageSize = (int)PageSize,
                PageNumber = pageNumber,
                Date = getServiceDateArgument.ServiceDate.GetValueOrDefault(DateTime.Today),
                ThirdPartyUniqueIdList = ThirdParties,
                SearchType = (byte)ProductSearchType.Generic,
                ExcludePack = IsExcludePack
            };

            return criteria;
        }

        public virtual bool IsExcludePack { get { return true; } }

        protected override void Search(bool direct = false)
        {
            // A new search starts over at page 1, so see-more positions recorded for earlier
            // results are discarded.
            _seeMoreDictionary.Clear();
            Controller.ProductSearch(GetCriteria(1), SearchCallback, direct);
        }

        /// <summary>
        /// Picks the first detail whose SearchTypeUsed is 3 and whose UPC contains the trimmed
        /// search text. A null list gives null through the null-conditional chain.
        /// </summary>
        private SearchProductResultDataContract ResultIsUpcSearch(List<SearchProviderResultDataContract<SearchProductResultDataContract>> productSearchResults)
        {
            return productSearchResults?.Where(searchProviderResult => searchProviderResult.Detail != null && searchProviderResult.Detail.SearchTypeUsed == 3 &&
                                                                       !string.IsNullOrWhiteSpace(searchProviderResult.Detail.UPC) && searchProviderResult.Detail.UPC.Contains(SearchString.Trim()))
                     .Select(searchProviderResult => searchProviderResult.Detail).FirstOrDefault();
        }

        protected void SearchCallback(AggregateSearchResultDataContract<SearchProductResultDataContract> result)
        {
            MetricsLogger.CompleteMetricsLog(MetricsType.ProductSearch, MetricsExitPoint.ProductSearchStoredProcLoaded);
            // Results are converted and displayed first, so a single UPC match below is chosen
            // from a list that is already shown.
            SetSearchResults(AfterRetrieveData(result.Results), result.ResultCount);
            // Auto-selection happens only when the search returned exactly one result and that
            // result matched by UPC. Even then it still goes through ChooseSearchResultCanExecute.
            if (result.ResultCount == 1 && result.Results != null)
            {
                var resultIsUpcSearch = ResultIsUpcSearch(result.Results);

                if (resultIsUpcSearch != null)
                {
                    if (ChooseSearchResultCanExecute(new SearchProductResultItemDataContract { SearchProductResult = resultIsUpcSearch }))
                    {
                        ChooseSearchResult(new SearchProductResultItemDataContract { SearchProductResult = resultIsUpcSearch });
                    }
                }
            }
            MetricsLogger.CompleteMetricsLog(MetricsType.ProductSearch, MetricsExitPoint.ProductSearchAutoCompleteDone);
        }

        /// <summary>
        /// With page 2, a page size of 25 and 60 results in total, 50 &lt; 60, so another page
        /// exists. With 50 results in total, 50 &lt; 50 is false and paging stops.
        /// </summary>
        protected override bool HasMoreResults { get { return CurrentPageNumber * PageSize < TotalResultCount; } }

        protected override void LoadNextPage(short pageNumber)
        {
            // Unlike Search, this calls the resolved service client directly and synchronously
            // rather than going through the controller. The converted page is then appended to the
            // existing results.
            var aggregateSearchResult = ViewModelFactory.ViewModelContainer.Resolve<IPharmacyCdmServiceSimpleClient>().ProductSearch(GetCriteria(pageNumber));
            var result = AfterRetrieveData(aggregateSearchResult.Results);
            AddToSearchResults(result);
        }


        protected IEnumerable<SearchProductResultItemDataContract> AfterRetrieveData(List<SearchProviderResultDataContract<SearchProductResultDataContract>> result)
        {
            // An empty provider list is treated like null, so callers get null rather than an
            // empty sequence.
            if (result == null || !result.Any()) return null;
            return AfterRetrieveData(result.Select(i => i.Detail).ToList());
        }

        protected IEnumerable<SearchProductResultItemDataContract> AfterRetrieveData(List<SearchProductResultDataContract> result)
        {
            if (result == null) return null;
            // Read once and copied onto every item, so all rows of one conversion share the same
            // ordering flag.
            var activeOrdering = ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.OrderingActive);
            var itemNumber = 0;
            var convertedResult = result.Select(i => new SearchProductResultItemDataContract
            {
                SearchProductResult = i,
                UniqueId = i.UniqueId,
                Id = i.Id,
            }).ToList();
            // Numbers items 0 to n-1 in the order received. Afterwards itemNumber equals the item
            // count n, which the offset below relies on.
            foreach (var item in convertedResult)
            {
                item.IsOrderingActive = activeOrdering;
                item.ItemNumber = itemNumber++;
            }

            // Hook for subclasses to mark items visible. The base does nothing, so every item is
            // still hidden here unless an override sets IsVisible.
            ManageItemVisibility(convertedResult);
            // A row where nothing is visible yet falls back to showing its items that carry a
            // FoundWeight. A row with at least one visible item is left as is.
            foreach (var rowNo in convertedResult.Select(i => i.SearchProductResult.GenericRowNo).Distinct())
            {
                if (!convertedResult.Where(i => i.SearchProductResult.GenericRowNo == rowNo).All(i => !i.IsVisible))
                {
                    continue;
                }
                var no = rowNo;
                convertedResult.Where(i => i.SearchProductResult.GenericRowNo == no && i.SearchProductResult.FoundWeight != null).ForEach(i => i.IsVisible = true);
            }

            // Items flagged as original are always shown, whatever the steps above decided.
            convertedResult.ForEach(i =>
            {
                if (i.SearchProductResult.IsOriginal != null)
                {
                    if (i.SearchProductResult.IsOriginal.Value)
                    {
                        i.IsVisible = true;
                    }
                }
            });

            // Subtracting n moves every visible item below every hidden one. With 5 items, a
            // visible item numbered 2 becomes -3, while hidden items keep 0 to 4.
            foreach (var item in convertedResult)
            {
                if (item.IsVisible)
                {
                    item.ItemNumber -= itemNumber;
                }
            }

            // Takes the first item of each generic row and orders the rows by generic name, then
            // sortable strength, then form name. The resulting list of row numbers is handed to
            // the comparer.
            var rowNoOrder =
                convertedResult.Select(
                        i =>
                            new Tuple<int, string, double?, string>(i.SearchProductResult.GenericRowNo, i.SearchProductResult.GenericName,
                                i.SearchProductResult.SortableProductStrength(), i.SearchProductResult.FormName))
                    .GroupBy(i => i.Item1).Select(i => i.First()).OrderBy(i => i.Item2).ThenBy(i => i.Item3).ThenBy(i => i.Item4).Select(i => i.Item1).ToList();

            convertedResult = convertedResult.OrderBy(i => i, new SearchProductResultItemComparer(rowNoOrder)).ToList();

            // Starts at -1 so the first hidden item met is always eligible.
            var genericRowNo = -1;
            foreach (var item in convertedResult)
            {
                // A hidden item becomes its row's see-more entry when its row differs from the
                // last row given one. Hidden items of a row that sort together therefore produce a
                // single entry shown in their place.
                if (!item.IsVisible && genericRowNo != item.SearchProductResult.GenericRowNo)
                {
                    item.IsSeeMore = true;
                    item.IsVisible = true;
                    genericRowNo = item.SearchProductResult.GenericRowNo;
                }
            }
            return convertedResult;
        }

        /// <summary>
        /// Default keeps every item's visibility untouched; overrides decide which items show
        /// before the row fallback runs.
        /// </summary>
        protected virtual void ManageItemVisibility(List<SearchProductResultItemDataContract> searchProductResultItems)
        {
        }

        /// <summary>
        /// Copies the generic fields of the last current result onto the next-page entry. It
        /// therefore carries that item's GenericRowNo and falls into the same group.
        /// </summary>
        protected override SearchProductResultItemDataContract GetMoreResultDataContract()
        {
            var more = base.GetMoreResultDataContract();
            more.IsNextPage = true;
            more.IsVisible = true;
            var product = SearchResults.Last();
            more.SearchProductResult = new SearchProductResultDataContract
            {
                GenericCode = product.SearchProductResult.GenericCode,
                GenericName = product.SearchProductResult.GenericName,
                ProductStrength = product.SearchProductResult.ProductStrength,
                FormName = product.SearchProductResult.FormName,
                GenericRowNo = product.SearchProductResult.GenericRowNo
            };
            return more;
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            InitializeProductDataGridColumns();
        }

        protected void InitializeProductDataGridColumns()
        {
            HeaderName = Resources.ProductSearchBaseViewModel.BrandNameColumn_Header;
        }

        /// <summary>
        /// A see-more entry is not a real choice. Clicking it reveals all items of its generic row
        /// and clears their see-more flags. The index of the clicked item within that row is then
        /// recorded, and the method returns without raising a selection.
        /// </summary>
        protected override void ChooseSearchResult(SearchProductResultItemDataContract searchResult, SearchResultChoice childSearchResultChoice = null)
        {
            if (searchResult.IsSeeMore)
            {
                var seeMoreItems = SearchResults.Where(i => i.SearchProductResult.GenericRowNo == searchResult.SearchProductResult.GenericRowNo).ToList();
                seeMoreItems.ForEach(i =>
                {
                    i.IsSeeMore = false;
                    i.IsVisible = true;
                });
                ShowOnlySelected = false;
                // Assigns the current selection to itself so its setter runs again after the
                // visible rows change.
                SelectedSearchResult = SelectedSearchResult;
                _seeMoreDictionary[searchResult.SearchProductResult.GenericRowNo] = seeMoreItems.IndexOf(searchResult);
                return;
            }
            base.ChooseSearchResult(searchResult, childSearchResultChoice);
        }

        protected override void RaiseSearchResultChosenEvent(SearchResultChoice searchResultChoice)
        {
            // Listeners receive the underlying product result rather than the display wrapper;
            // other values pass through unchanged.
            if (searchResultChoice.Value is SearchProductResultItemDataContract)
            {
                searchResultChoice.Value = ((SearchProductResultItemDataContract)searchResultChoice.Value).SearchProductResult;
            }
            base.RaiseSearchResultChosenEvent(searchResultChoice);
        }
        protected override string Validate(string propertyName)
        {
            // An empty or whitespace search text is reported as no product selected. All other
            // cases defer to the base validation.
            if (propertyName == PropertySupport.ExtractPropertyName(() => SearchString) && string.IsNullOrWhiteSpace(SearchString))
            {
                return Resources.ProductSearchBaseViewModel.ProductNotSelectedErrorMsg;
            }
            return base.Validate(propertyName);
        }

        public virtual bool IsDisplayStock { get { return false; } }
        public virtual bool HasActiveDevices { get { return false; } }
        /// <summary>
        /// No-op in the base class; the command exists for all instances, but only subclasses give
        /// it behaviour.
        /// </summary>
        protected virtual void ChangeFavoriteStatusCommandExecute(SearchProductResultItemDataContract param)
        {
        }
        public override bool IsSeeMoreItem(SearchProductResultItemDataContract item)
        {
            return item.IsSeeMore;
        }

        public string InventoryInfoColumnHeader
        {
            get
            {
                // Re-reads the ordering configuration on every get, so the header follows the
                // current setting rather than a cached one.
                return !ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.OrderingActive)
                    ? Resources.ProductSearchBaseViewModel.InventoryInfoColumn_Header
                    : Resources.ProductSearchBaseViewModel.InventoryInfoColumnWithActiveOrdering_Header;
            }
        }
    }
}
