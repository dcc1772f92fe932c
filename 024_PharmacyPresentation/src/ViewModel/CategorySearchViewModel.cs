/*
 * Runs a special-consideration category search for an insurance and shows the results in a
 * three-column data grid. With an empty search string and a known insurance, it asks the
 * controller for all parent category third parties and wraps each result for display. Otherwise it
 * raises a search-string-changed event instead. A refresh navigation carrying an insurance stores
 * it, refreshes the nested detailed search view model with it, clears the results and searches.
 * Grid columns are built on the UI thread at construction and rebuilt whenever the language
 * changes.
 */
using Infrastructure.Common.Collection;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.WPF.ViewModelService;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Pharmacy.Presentation.ViewModel
{
    public class CategorySearchViewModel : AutoCompleteSearchViewModel<CategoryThirdPartyDisplayDataContract, CategoryThirdPartyDisplayDataContract>, ICategorySearchViewModel
    {
        /// <summary>
        /// Built from the delegate passed to the constructor and only resolved on first use through
        /// Controller.
        /// </summary>
        private readonly Lazy<ISpecialConsiderationSearchController> _controller;
        /// <summary>
        /// Obtained from the view model factory and also exposed as DetailedSearchViewModel.
        /// </summary>
        private readonly Lazy<ISpecialConsiderationCategorySearchViewModel> _specialConsiderationCategoryViewModel;
        private ISpecialConsiderationSearchController Controller => _controller.Value;

        public ISpecialConsiderationCategorySearchViewModel SpecialConsiderationCategoryViewModel => _specialConsiderationCategoryViewModel.Value;

        /// <summary>
        /// Filled from refresh navigation; while it is null, even an empty search string goes to
        /// the event branch of Search.
        /// </summary>
        public InsuranceDataContract CurrentInsurance { get; set; }

        public CategorySearchViewModel(Func<ISpecialConsiderationSearchController> controller) :
            base(typeof(CategorySearchViewModel).Name)
        {
            _specialConsiderationCategoryViewModel = GetViewModelFactory<ISpecialConsiderationCategorySearchViewModel>();
            _controller = new Lazy<ISpecialConsiderationSearchController>(controller);
            // Data grid columns and element factories are WPF dispatcher objects, so they are
            // created on the UI thread.
            Dispatcher_LaunchInUiThread(InitializeDataGridColumns);
            // Reading the property here forces the lazy nested view model to be created during
            // construction.
            DetailedSearchViewModel = SpecialConsiderationCategoryViewModel;
        }

        protected override void Search(bool direct = false)
        {
            // Example: SearchString "" with an insurance set calls the controller for parent
            // categories, while SearchString "abc", or a null insurance, raises the event.
            if (string.IsNullOrEmpty(SearchString) && CurrentInsurance != null)
            {
                Controller.ReadAllParentCategoryThirdParties(new ReadAllParentCategoryThirdPartiesDataContract { ThirdPartyUniqueId = CurrentInsurance.ThirdPartyUniqueId, CurrentContextProvince = ViewModelFactory.ApplicationContext.ActiveProvince }, SearchParentCallback);
            }
            else
            {
                Raise(new CategorySearchViewModelEvent.SearchStringChangedEvent(this, SearchString));
            }
        }

        /// <summary>
        /// Each returned entry is wrapped in a display contract, and the count passed on is simply
        /// the list length, so it is 0 for an empty result.
        /// </summary>
        private void SearchParentCallback(IEnumerable<CategoryThirdPartyDataContract> searchResults)
        {
            var displayCategories = searchResults.Select(result => new CategoryThirdPartyDisplayDataContract() { CategoryThirdParty = result }).ToList();

            SetSearchResults(displayCategories, displayCategories.Count);
        }

        /// <summary>
        /// Calling Controller here creates the lazy controller if no search has used it yet.
        /// </summary>
        protected override void CancelAllSearch()
        {
            Controller.CancelAllSearch();
        }

        /// <summary>
        /// Each binding path is assembled from property names, for example
        /// CategoryThirdParty.Category.Description.Current for the first column.
        /// </summary>
        protected void InitializeDataGridColumns()
        {
            HeaderName = Resources.SpecialConsiderationSearchViewModel.SpecialConsiderationCategory_Header;

            var scDescriptionFactory = new FrameworkElementFactory(typeof(TextBlock));

            var scDescriptionBinding = new Binding(PropertySupport.ExtractPropertyName(() => new CategoryThirdPartyDisplayDataContract().CategoryThirdParty) + "." + PropertySupport.ExtractPropertyName(() => new CategoryThirdPartyDataContract().Category) + "." + PropertySupport.ExtractPropertyName(() => new CategoryDataContract().Description) + "." + PropertySupport.ExtractPropertyName(() => new StringDataContract().Current));

            scDescriptionFactory.SetValue(TextBlock.TextProperty, scDescriptionBinding);
            scDescriptionFactory.SetValue(TextBlock.TextWrappingProperty, TextWrapping.NoWrap);
            // A NaN height lets WPF size the text block automatically.
            scDescriptionFactory.SetValue(TextBlock.HeightProperty, double.NaN);

            var scCategoryFactory = new FrameworkElementFactory(typeof(TextBlock));

            var scCategoryBinding = new Binding(PropertySupport.ExtractPropertyName(() => new CategoryThirdPartyDisplayDataContract().CategoryThirdParty) + "." + PropertySupport.ExtractPropertyName(() => new CategoryThirdPartyDataContract().SpecialConsideration) + "." + PropertySupport.ExtractPropertyName(() => new SpecialConsiderationDataContract().Description) + "." + PropertySupport.ExtractPropertyName(() => new StringDataContract().Current));

            scCategoryFactory.SetValue(TextBlock.TextProperty, scCategoryBinding);
            scCategoryFactory.SetValue(TextBlock.TextWrappingProperty, TextWrapping.NoWrap);
            scCategoryFactory.SetValue(TextBlock.HeightProperty, double.NaN);

            // The two star-sized columns split the remaining width equally, while the code column
            // sizes itself to its content.
            SearchResultsDataGridColumns = new ObservableConcurrentCollection<DataGridColumn>
            {
                new DataGridTemplateColumn
                {
                    Header = Resources.SpecialConsiderationSearchViewModel.SpecialConsiderationCategory_Header,
                    Width = new DataGridLength(1, DataGridLengthUnitType.Star),
                    CellTemplate = new DataTemplate{ VisualTree = scDescriptionFactory }
                },
                new DataGridTemplateColumn
                {
                    Header = Resources.SpecialConsiderationSearchViewModel.SpecialConsiderationDescription_Header,
                    Width = new DataGridLength(1, DataGridLengthUnitType.Star),
                    CellTemplate = new DataTemplate(){VisualTree = scCategoryFactory}
                },
                new DataGridTextColumn
                {
                    Header = Resources.SpecialConsiderationSearchViewModel.SpecialConsiderationCode_Header,
                    Width = new DataGridLength(1, DataGridLengthUnitType.Auto),
                    Binding = new Binding(PropertySupport.ExtractPropertyName(() => new CategoryThirdPartyDisplayDataContract().CategoryThirdParty) + "." + PropertySupport.ExtractPropertyName(() => new CategoryThirdPartyDataContract().SpecialConsideration) + "." + PropertySupport.ExtractPropertyName(() => new SpecialConsiderationDataContract().Code))
                }
            };
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            // Rebuilding the columns picks up the header resource strings for the new culture.
            Dispatcher_LaunchInUiThread(InitializeDataGridColumns);
        }

        /// <summary>
        /// Only a refresh carrying an insurance or the display key is handled here; Navigate, Focus
        /// and any other request type are refused.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            switch (requestType)
            {
                case NavigationRequestType.Refresh:
                    return parameterCollection.Contains<InsuranceDataContract>() ||
                           parameterCollection.ContainsKey("ParameterDisplaySpecialConsiderationCategorySearch");
                case NavigationRequestType.Navigate:
                case NavigationRequestType.Focus:
                default:
                    return false;
            }
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            var navigationSucceed = false;
            // if refreshing take the insurance parameter into the memory
            switch (requestType)
            {
                // The two checks are independent, so a collection holding both an insurance and
                // the display key clears and searches twice, the second time with the new
                // insurance already stored.
                case NavigationRequestType.Refresh:
                    if (parameterCollection.Contains<InsuranceDataContract>())
                    {
                        // The search string is set to null before Search so that, with the
                        // insurance set, Search takes the parent-category branch.
                        SearchString = null;
                        ClearSearchResults(false);
                        CurrentInsurance = parameterCollection.Item<InsuranceDataContract>();
                        // The insurance is handed on to the nested view model, keyed by its type
                        // name.
                        RequestNavigate(SpecialConsiderationCategoryViewModel, NavigationRequestType.Refresh, new ViewParameterCollection
                        {
                            {typeof (InsuranceDataContract).Name, CurrentInsurance}
                        });
                        Search();
                        navigationSucceed = true;
                    }

                    // Without an insurance parameter, this reuses whatever CurrentInsurance holds
                    // from an earlier refresh; if none was ever stored, Search raises the event
                    // with a null string.
                    if (parameterCollection.ContainsKey("ParameterDisplaySpecialConsiderationCategorySearch") == true)
                    {
                        SearchString = null;
                        ClearSearchResults(false);
                        Search();
                        navigationSucceed = true;
                    }
                    break;
                case NavigationRequestType.Navigate:
                case NavigationRequestType.Focus:
                default:
                    break;
            }

            // The result is false when neither recognised parameter was present or the request was
            // not a refresh.
            return new NavigationResult(navigationSucceed);
        }
    }
}
