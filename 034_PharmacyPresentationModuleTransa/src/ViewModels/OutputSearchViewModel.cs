/*
 * Backs an autocomplete search over outputs, which are shown as patient rows. Each search or page
 * request builds criteria from the current search string and the status filter, and passes them to
 * a lazily created transaction controller. Results from the initial search arrive through a
 * callback and replace the result list. Later pages are fetched directly and appended. The grid
 * columns are built at construction and rebuilt on each language change.
 */
using System.Linq;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Transaction.ViewModels.Interface;
using Pharmacy.Presentation.ViewModel;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Prescription;
using Infrastructure.DataContract.Search;
using Microsoft.Practices.Prism.ViewModel;
using System;
using System.Windows.Controls;
using System.Windows.Data;
using System.Globalization;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public class OutputSearchViewModel : AutoCompleteSearchViewModel<SearchResultOutputDataContract>, IOutputSearchViewModel
    {
        /// <summary>
        /// The factory runs only on the first read of Controller, so constructing the view model
        /// does not create a controller.
        /// </summary>
        private readonly Lazy<ITransactionController> _controller;

        protected ITransactionController Controller => _controller.Value;

        public OutputSearchViewModel(Func<ITransactionController> controllerFactory)
            : base(typeof(GroupSearchViewModel).Name)
        {
            _controller = new Lazy<ITransactionController>(controllerFactory);

            CanAutoSelect = true;

            InitializeOutputDataGridColumns();
        }
        /// <summary>
        /// Both Search and LoadNextPage copy this filter into their criteria unchanged, so later
        /// pages use the same statuses as the first search.
        /// </summary>
        public OutputStatus[] SearchedOutputStatuses { get; set; }

        protected override void CancelAllSearch()
        {
            // Sends no criteria, no callback and direct set to false.
            Controller.SearchOutput(null, null, false);
        }

        protected override void Search(bool direct = false)
        {
            var outputSearchCriteria = new OutputSearchCriteriaDataContract
            {
                Keywords = SearchString,
                OutputStatuses = SearchedOutputStatuses
            };

            Controller.SearchOutput(outputSearchCriteria, SearchCallback, direct);
        }

        private void SearchCallback(AggregateSearchResultDataContract<SearchResultOutputDataContract> result)
        {
            // Each aggregate result is unwrapped to its Detail. If Results is null, null is passed
            // along together with ResultCount.
            SetSearchResults
            (
                result.Results?.Select(p => p.Detail),
                result.ResultCount
            );
        }

        /// <summary>
        /// Only this path sets PageNumber. The first search leaves it at its default.
        /// </summary>
        protected override void LoadNextPage(short pageNumber)
        {
            var outputSearchCriteria = new OutputSearchCriteriaDataContract
            {
                Keywords = SearchString,
                PageNumber = pageNumber,
                OutputStatuses = SearchedOutputStatuses
            };

            // Unlike Search, this call returns results directly rather than through a callback,
            // and they are added to the existing list.
            var viewSearchResult = Controller.SearchGroupLoadNextPage(outputSearchCriteria);

            AddToSearchResults
            (
                viewSearchResult.Results?.Select(p => p.Detail)
            );
        }

        protected override SearchResultOutputDataContract GetMoreResultDataContract()
        {
            var searchResult = base.GetMoreResultDataContract();

            // The "..." placeholder goes into PatientLastName because the first grid column binds
            // that property.
            searchResult.PatientLastName = "...";

            return searchResult;
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // Headers are read from the resources again after the base class handles the change.
            InitializeOutputDataGridColumns();
        }

        private void InitializeOutputDataGridColumns()
        {
            // Binding paths come from property expressions rather than literal strings, so
            // renaming a property surfaces at compile time.
            var outputSearchResultsDataGridColumns = new ObservableConcurrentCollection<DataGridColumn>
            {

                new DataGridTextColumn
                {
                    Header  = Resources.OutputSearchViewModel.PatientLastNameColumn_Header,
                    Binding = new Binding(PropertySupport.ExtractPropertyName(() =>new SearchResultOutputDataContract().PatientLastName))
                },
                new DataGridTextColumn
                {
                    Header  = Resources.OutputSearchViewModel.PatientFirstNameColumn_Header,
                    Binding = new Binding(PropertySupport.ExtractPropertyName(() =>new SearchResultOutputDataContract().PatientFirstName))
                },
                new DataGridTextColumn
                {
                    Header  = Resources.OutputSearchViewModel.BirthDateColumn_Header,
                    Binding = new Binding(PropertySupport.ExtractPropertyName(() =>new SearchResultOutputDataContract().BirthDateDisplay))
                }
            };

            // The whole collection is replaced rather than edited in place.
            SearchResultsDataGridColumns = outputSearchResultsDataGridColumns;
        }
    }
}
