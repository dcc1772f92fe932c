/*
 * Filters and reshapes product search results for the main product search screen, and keeps each
 * pack's favorite flag in sync through the controller. ManageItemVisibility sets each result row's
 * IsVisible from its stock figures, its favorite flag and whether the search was a DIN/GTIN
 * search, then makes sure every prioritized or exactly matching product keeps at least one visible
 * row. Results can also be pushed in from outside through a Refresh navigation carrying
 * "SetResults", which goes through SetResults to AfterRetrieveData and SetSearchResults. Choosing
 * a result, or running the favorite command, sends an UpdateInventoryIsFavoriteDataContract to the
 * controller before the base class handles the action.
 */
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.Helpers.Interface;
using Infrastructure.DataContract.CDM;
using Infrastructure.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using Pharmacy.DataContract.Printing;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract;
using System.Text.RegularExpressions;
using Pharmacy.DataContract.Patient;
using Infrastructure.Printing;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Infrastructure.WPF.ViewModelService.Validation;
using Infrastructure.Workflow.Client;
using System.Collections;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Workflow;
using System.Windows.Controls;
using Microsoft.Practices.ObjectBuilder2;

namespace Pharmacy.Presentation.ViewModel
{
    public class ProductSearchViewModel : ProductSearchBaseViewModel, IProductSearchViewModel
    {
        #region Constructor
        public ProductSearchViewModel(Func<IProductSearchController> controller, Func<ICoverageImageHelper> coverageImageHelper) : base(typeof(ProductSearchViewModel).Name, controller, coverageImageHelper)
        {
        }

        protected override bool NotifySearchStringChanging(string newValue)
        {
            // A search-string edit counts as a text change only when the view model is
            // workflow-context sensitive and the view is in Update or Add state. The same flag is
            // stored in CanForceSearch before the base notification runs and is also returned.
            bool isTextChange = IsWorkflowContextSensitive && (ViewState == ViewState.Update || ViewState == ViewState.Add);
            base.CanForceSearch = isTextChange;
            base.NotifySearchStringChanging(newValue);
            return isTextChange;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Set whether Packs under Compliance Packs will be included in the search.
        /// E.g. IsExcludePack = true means the search results will not contain any Packs under Compliance Pack given that the search string entered used any of the listed search options (active substance, description & pack name, product name or GTIN).
        /// </summary>
        public override bool IsExcludePack { get { return false; } }

        /// <summary>
        /// Get if the quantity on Search list should be shown.
        /// </summary>
        public override bool IsDisplayStock
        {
            get { return this.ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.DisplayStocks); }
        }
        #endregion
        protected override void ManageItemVisibility(List<SearchProductResultItemDataContract> searchProductResultItems)
        {
            // Whether the search was by DIN/GTIN is read from the first item only, so an empty
            // list counts as not a DIN search.
            var searchByDin = (searchProductResultItems.Any() && searchProductResultItems.First().SearchProductResult.SearchTypeUsed == (byte?)ProductSearchType.DINGTIN) ? true : false;

            foreach (SearchProductResultItemDataContract searchProductResultItem in searchProductResultItems)
            {
                // Any stock information counts as stock, not only a positive on-hand quantity. For
                // example, QtyOnHand 0 with QtyMin 2 still gives hasStock true, and all three
                // values null or zero gives false.
                var hasStock = (searchProductResultItem.SearchProductResult.QtyOnHand.HasValue && searchProductResultItem.SearchProductResult.QtyOnHand.Value > 0) ||
                        (searchProductResultItem.SearchProductResult.QtyMin.HasValue && searchProductResultItem.SearchProductResult.QtyMin.Value != 0) ||
                        (searchProductResultItem.SearchProductResult.QtyMax.HasValue && searchProductResultItem.SearchProductResult.QtyMax.Value != 0);

                // For search by DIN recall, the items which has no stock is displayed as well to avoid returning empty list.
                var isVisible = (hasStock && (!searchByDin || searchProductResultItem.SearchProductResult.Identifier == this.SearchString)) || searchProductResultItem.SearchProductResult.IsFavorite;

                // Favorites are visible whatever their stock. In a DIN search a stocked row must
                // also have an Identifier exactly equal to the raw search string, with no padding
                // applied at this point.
                searchProductResultItem.IsVisible = isVisible;
            }

            // extractedDin stays null unless the search string contains "DIN:" followed by digits,
            // matched case-insensitively; "din:1234 x" yields "1234".
            string extractedDin = null;
            if (!string.IsNullOrEmpty(this.SearchString))
            {
                var regexDin = new System.Text.RegularExpressions.Regex(@"DIN:(?<din>\d+)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                var extractedDinMatch = regexDin.Match(this.SearchString);
                if (extractedDinMatch != null && extractedDinMatch.Groups != null && extractedDinMatch.Groups["din"] != null && !string.IsNullOrEmpty(extractedDinMatch.Groups["din"].Value))
                {
                    extractedDin = extractedDinMatch.Groups["din"].Value;
                }
            }

            // Rows that must not vanish entirely are chosen here. In a normal search these are
            // rows with a Priority value. In a DIN search they are rows whose Identifier equals
            // the trimmed search string or the extracted DIN, left-padded with zeros to 8
            // characters; "1234" is compared as "00001234".
            var results = searchProductResultItems.Where(i => (!searchByDin && i.SearchProductResult.Priority.HasValue) ||
                (searchByDin && ((this.SearchString != null && i.SearchProductResult.Identifier == (this.SearchString.Trim().PadLeft(8, '0'))) ||
                (extractedDin != null && i.SearchProductResult.Identifier == extractedDin.Trim().PadLeft(8, '0')))));

            // For each such product, grouped by UniqueId, if the first pass hid every one of its
            // rows, all of them are shown again. A product that already has one visible row keeps
            // its other rows hidden.
            foreach (var productUniqueId in results.Select(i => i.SearchProductResult.UniqueId).Distinct())
            {
                if (searchProductResultItems.Where(i => i.SearchProductResult.UniqueId == productUniqueId).All(i => !i.IsVisible))
                {
                    searchProductResultItems.Where(i => i.SearchProductResult.UniqueId == productUniqueId).ForEach(i => i.IsVisible = true);
                }
            }
        }

        /// <summary>
        /// The list must not be empty, because Last() throws on an empty sequence. The total row
        /// count is taken from the last row's GenericRowNo, so the rows are expected to arrive
        /// ordered by that number.
        /// </summary>
        public void SetResults(List<SearchProductResultDataContract> generics)
        {
            var lastRowGenericItem = generics.Last();
            int totalRowCount = lastRowGenericItem.GenericRowNo;
            var searchResults = AfterRetrieveData(generics.ToList());
            SetSearchResults(searchResults, totalRowCount);
        }
        /// <summary>
        /// Plain navigation is never accepted. A Refresh is accepted only when it carries a
        /// "ThirdParties" or "SetResults" parameter, which are exactly the keys OnNavigatedTo
        /// handles.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            switch (requestType)
            {
                case NavigationRequestType.Navigate:
                    return false;
                case NavigationRequestType.Refresh:
                    return parameterCollection.Any() && (parameterCollection.ContainsKey("ThirdParties") || parameterCollection.ContainsKey("SetResults"));

                default:
                    return false;
            }
        }

        /// <summary>
        /// Both parameters can be handled in one Refresh. The result reports handled if either key
        /// was present.
        /// </summary>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            bool isHandled = false;
            switch (requestType)
            {
                case NavigationRequestType.Refresh:
                    if (parameterCollection.ContainsKey("ThirdParties"))
                    {
                        // The parameter must be a Dictionary<StandardThirdParty, Guid>, otherwise
                        // the cast throws; only its Guid values are kept in ThirdParties.
                        var thirdParties = (Dictionary<StandardThirdParty, Guid>)parameterCollection["ThirdParties"];
                        ThirdParties = thirdParties.Values.ToList();
                        isHandled = true;
                    }

                    if (parameterCollection.ContainsKey("SetResults"))
                    {
                        // "SetResults" holds a nested ViewParameterCollection whose "Generics"
                        // entry must be an IEnumerable<SearchProductResultDataContract>.
                        var results = (ViewParameterCollection)parameterCollection["SetResults"];
                        SetResults(((IEnumerable<SearchProductResultDataContract>)results["Generics"]).ToList());
                        isHandled = true;
                    }
                    break;
                case NavigationRequestType.Focus:
                    break;
                case NavigationRequestType.Navigate:
                    break;
                default:
                    break;
            }
            return new NavigationResult(isHandled, null);
        }

        /// <summary>
        /// Marks the generic group of the chosen search result as favorite when none of it is favorite yet.
        /// </summary>
        /// <param name="searchResult">Chosen search result</param>
        protected override void ChooseSearchResult(SearchProductResultItemDataContract searchResult, SearchResultChoice childSearchResultChoice = null)
        {
            // Only a real result row that is not yet a favorite can trigger this; group headers
            // and existing favorites skip straight to the base handling. Within the current
            // SearchResults, a generic group is every row sharing the chosen row's GenericRowNo.
            if (searchResult.ItemIsSearchResult && !searchResult.SearchProductResult.IsFavorite)
            {
                // If no products among generic group is already favorite, the chosen one is marked as favorite.
                if (SearchResults.Where(i => i.SearchProductResult.GenericRowNo == searchResult.SearchProductResult.GenericRowNo).All(i => !i.SearchProductResult.IsFavorite))
                {
                    // Only the controller call is made here; the chosen row's local IsFavorite is
                    // not changed.
                    CallUpdateIsFavorite(searchResult.SearchProductResult.PackUniqueId, searchResult.SearchProductResult.Source, true);
                }
            }

            base.ChooseSearchResult(searchResult, childSearchResultChoice);
        }

        /// <summary>
        /// Wraps the pack id, inventory source and new flag into one update contract and passes it
        /// to the controller.
        /// </summary>
        private void CallUpdateIsFavorite(Guid packUniqueId, InventorySource inventorySource, bool isFavorite)
        {
            this.Controller.UpdateIsFavorite(
                new UpdateInventoryIsFavoriteDataContract
                {
                    PackUniqueId = packUniqueId,
                    Source = inventorySource,
                    IsFavorite = isFavorite
                }
            );
        }

        protected override void ChangeFavoriteStatusCommandExecute(SearchProductResultItemDataContract param)
        {
            // The action cannot be executed on the group header, nor with no result selected.
            if (param == null || !param.ItemIsSearchResult)
            {
                return;
            }
            // The local flag is flipped first, so the value sent to the controller is the new
            // state; a favorite becomes non-favorite and the reverse.
            param.SearchProductResult.IsFavorite = !param.SearchProductResult.IsFavorite;

            CallUpdateIsFavorite(param.SearchProductResult.PackUniqueId, param.SearchProductResult.Source, param.SearchProductResult.IsFavorite);

            base.ChangeFavoriteStatusCommandExecute(param);
        }
    }
}
