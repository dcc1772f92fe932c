/*
 * Runs an autocomplete search for special considerations, optionally narrowed to the third party
 * of the current insurance. Search sends page-one criteria to a lazily created controller with
 * SearchCallback as the callback, and the callback flattens each result to its
 * SpecialConsiderationDataContract. LoadNextPage fetches later pages synchronously and appends
 * them to the results. The grid columns are rebuilt on the UI thread at construction and again on
 * every language change, so the headers pick up the current localized resources. A Refresh
 * navigation that carries the search-string parameter sets SearchString and raises its change
 * notification.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Patient;
using Infrastructure.DataContract.Search;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.ViewModel
{
    public class SpecialConsiderationSearchViewModel :
        AutoCompleteSearchViewModel<SpecialConsiderationDataContract>,
        ISpecialConsiderationSearchViewModel
    {
        /// <summary>
        /// Lazy defers calling the controller factory until Controller is first read; the
        /// constructor itself never reads it.
        /// </summary>
        private readonly Lazy<ISpecialConsiderationSearchController> _controller;

        private ISpecialConsiderationSearchController Controller => _controller.Value;

        public SpecialConsiderationSearchViewModel(Func<ISpecialConsiderationSearchController> controller) :
            base(typeof(SpecialConsiderationSearchViewModel).Name)
        {
            _controller = new Lazy<ISpecialConsiderationSearchController>(controller);
            // Columns, templates and bindings are WPF objects, so they are created through the
            // UI-thread dispatcher.
            Dispatcher_LaunchInUiThread(InitializeDataGridColumns);
        }

        public InsuranceDataContract CurrentInsurance { get; set; }

        protected override void Search(bool direct = false)
        {
            // A null or empty string clears the results and raises EmptySearchStringEvent instead
            // of querying the controller.
            if (string.IsNullOrEmpty(SearchString))
            {
                ClearSearchResults(false);
                this.Raise(new SpecialConsiderationSearchViewModelEvent.EmptySearchStringEvent(this));
                return;
            }
            // Without a current insurance, Guid.Empty is sent as the third-party id.
            var searchCriteria = new ThirdPartySpecialConsiderationSearchCriteriaDataContract
            {
                Keywords = SearchString,
                FilterByThirdPartyUniqueId = CurrentInsurance != null ? CurrentInsurance.ThirdPartyUniqueId : Guid.Empty,
                PageSize = PageSize,
                PageNumber = 1,
                SeparateWeightFromSearchProviders = true
            };

            Controller.SearchSpecialCondition(searchCriteria, SearchCallback, direct);
        }

        public void SearchCallback(AggregateSearchResultDataContract<ThirdPartySpecialConsiderationDataContract> result)
        {
            // If Results is null, null is passed on with the count; otherwise each aggregate item
            // is reduced to Detail.SpecialConsideration.
            SetSearchResults(result.Results?.Select(p => p.Detail.SpecialConsideration), result.ResultCount);
        }

        protected override void CancelAllSearch()
        {
            // Cancellation is expressed as a search call with null criteria and a null callback.
            Controller.SearchSpecialCondition(null, null, false);
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            Dispatcher_LaunchInUiThread(InitializeDataGridColumns);
        }

        private void InitializeDataGridColumns()
        {
            var textBlockFactoryForDescription = new FrameworkElementFactory(typeof(TextBlock));

            // The path is built from the property names, giving a nested path of the form
            // Description.Current, so renaming either property keeps the binding in step.
            var descBinding = new Binding($"{ExtractPropertyName(() => new SpecialConsiderationDataContract().Description)}.{ExtractPropertyName(() => new StringDataContract().Current)}");

            textBlockFactoryForDescription.SetValue(TextBlock.TextProperty, descBinding);
            textBlockFactoryForDescription.SetValue(TextBlock.TextWrappingProperty, TextWrapping.Wrap);
            // A NaN height lets the wrapped text size the cell instead of a fixed height.
            textBlockFactoryForDescription.SetValue(FrameworkElement.HeightProperty, double.NaN);
            // A new collection replaces the old one on each rebuild rather than the old columns
            // being edited in place.
            SearchResultsDataGridColumns = new ObservableConcurrentCollection<DataGridColumn>
            {
                new DataGridTemplateColumn
                {
                    Header = Resources.SpecialConsiderationSearchViewModel.SpecialConsiderationDescription_Header,
                    Width = new DataGridLength(1, DataGridLengthUnitType.SizeToCells),
                    MaxWidth= 800,
                    CellTemplate = new DataTemplate { VisualTree = textBlockFactoryForDescription }
                },
                new DataGridTextColumn
                {
                    Header = Resources.SpecialConsiderationSearchViewModel.SpecialConsiderationCode_Header,
                    Width = new DataGridLength(1, DataGridLengthUnitType.Auto),
                    Binding = new Binding(ExtractPropertyName(() => new SpecialConsiderationDataContract().Code))
                },
            };
        }

        protected override void LoadNextPage(short pageNumber)
        {
            var searchCriteria = new ThirdPartySpecialConsiderationSearchCriteriaDataContract
            {
                Keywords = SearchString,
                FilterByThirdPartyUniqueId = CurrentInsurance != null ? CurrentInsurance.ThirdPartyUniqueId : Guid.Empty,
                PageSize = PageSize,
                PageNumber = pageNumber,
                SeparateWeightFromSearchProviders = true
            };

            // This page fetch is synchronous, unlike Search, and its items are appended to the
            // existing results.
            var result = Controller.SearchThirdPartySpecialConsideration(searchCriteria);
            AddToSearchResults(result.Results.Select(p => p.Detail.SpecialConsideration));
        }

        protected override SpecialConsiderationDataContract GetMoreResultDataContract()
        {
            var moreResult = base.GetMoreResultDataContract();
            // The placeholder row for more results shows "..." in both values of its description.
            moreResult.Description = new StringDataContract("...", "...");
            return moreResult;
        }

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            switch (requestType)
            {
                case NavigationRequestType.Refresh:
                    // Only a Refresh request that carries the search-string key targets this view
                    // model; Focus, Navigate and any other type are refused.
                    return parameterCollection.ContainsKey("ParameterSetSpecialConsiderationSearchString");
                case NavigationRequestType.Focus:
                case NavigationRequestType.Navigate:
                default:
                    return false;
            }
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            var handled = false;
            switch (requestType)
            {
                case NavigationRequestType.Refresh:
                    if (parameterCollection.ContainsKey("ParameterSetSpecialConsiderationSearchString"))
                    {
                        // The value is cast to string, so anything other than a string or null
                        // would throw InvalidCastException.
                        SearchString = (string)parameterCollection["ParameterSetSpecialConsiderationSearchString"];
                        RaisePropertyChanged(() => SearchString);
                        handled = true;
                    }
                    break;
                case NavigationRequestType.Focus:
                    break;
                case NavigationRequestType.Navigate:
                    break;
            }
            // handled is true only when a Refresh request supplied the search string.
            return new NavigationResult(handled, null);
        }
    }
}
