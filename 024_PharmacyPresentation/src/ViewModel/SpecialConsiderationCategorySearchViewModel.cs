/*
 * Runs a category search for special considerations under the current insurance, and shows the
 * results in a data grid built in code. A Refresh navigation stores the insurance and passes it on
 * to the sub-category view model, which serves as the detailed search. Search checks the chosen
 * parent result. If it already carries a special consideration, it is chosen at once. Otherwise
 * the controller reads the parent categories for that third party and province, and SearchCallback
 * turns them into display rows. The grid columns are built on the UI thread and rebuilt after a
 * language change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewportManager;
using Infrastructure.Common.Collection;
using Infrastructure.DataContract;

namespace Pharmacy.Presentation.ViewModel
{
    public class SpecialConsiderationCategorySearchViewModel : AutoCompleteSearchViewModel<CategoryThirdPartyDisplayDataContract, CategoryThirdPartyDisplayDataContract>,
        ISpecialConsiderationCategorySearchViewModel
    {
        readonly Lazy<ISpecialConsiderationSearchController> _controller;
        readonly Lazy<ISpecialConsiderationSubCategorySearchViewModel> _subCategoryViewModel;

        private ISpecialConsiderationSearchController Controller
        {
            get { return _controller.Value; }
        }

        public ISpecialConsiderationSubCategorySearchViewModel SubCategoryViewModel
        {
            get { return _subCategoryViewModel.Value; }
        }

        public SpecialConsiderationCategorySearchViewModel(Func<ISpecialConsiderationSearchController> controller)
            : base(typeof(SpecialConsiderationCategorySearchViewModel).Name)
        {
            // The sub-category view model comes from the base class's factory, not from a
            // constructor argument.
            _subCategoryViewModel = GetViewModelFactory<ISpecialConsiderationSubCategorySearchViewModel>();
            _controller = new Lazy<ISpecialConsiderationSearchController>(controller);
            // The columns, templates and bindings are WPF objects, so they are created through the
            // UI-thread dispatcher and not on the calling thread.
            Dispatcher_LaunchInUiThread(InitializeDataGridColumns);

            // Active DetailedSearchModel 
            DetailedSearchViewModel = SubCategoryViewModel;
        }

        /// <summary>
        /// OnNavigatedTo assigns this on a Refresh. Search reads its ThirdPartyUniqueId when it
        /// calls the controller, so it must be set before such a search.
        /// </summary>
        public InsuranceDataContract CurrentInsurance { get; set; }

        protected override void Search(bool direct=false)
        {
            // A search needs a selected parent result of the display type. With no parent, or a
            // parent of another type, nothing happens.
            if (ParentSearchResultDataContract != null)
            {
                var categoryThirdPartyDisplayDataContract = ParentSearchResultDataContract as CategoryThirdPartyDisplayDataContract;
                if (categoryThirdPartyDisplayDataContract != null)
                {
                    // A row that already holds a special consideration is a final choice, so it is
                    // selected instead of being searched again.
                    if (categoryThirdPartyDisplayDataContract.CategoryThirdParty.SpecialConsideration != null)
                    {
                        ChooseSearchResult(categoryThirdPartyDisplayDataContract);
                    }
                    else
                    {
                        // When the parent has no Category, ParentCategoryUniqueId is sent as null.
                        // Parents with special considerations are always requested, and the active
                        // province comes from the application context.
                        Controller.ReadAllParentCategoryThirdParties(new ReadAllParentCategoryThirdPartiesDataContract 
                        {
                            ThirdPartyUniqueId = CurrentInsurance.ThirdPartyUniqueId,
                            CurrentContextProvince = ViewModelFactory.ApplicationContext.ActiveProvince,
                            ParentCategoryUniqueId = categoryThirdPartyDisplayDataContract.CategoryThirdParty.Category == null ? 
                            (Guid?)null : categoryThirdPartyDisplayDataContract.CategoryThirdParty.Category.UniqueId,
                            ReadParentWithSpecialConsiderations = true
                            }, SearchCallback);
                    }
                }
            }
            
        }


        public void SearchCallback(IEnumerable<CategoryThirdPartyDataContract> searchResults)
        {
            // The input is materialized once before the loop builds one display row per item.
            var list = searchResults.ToList();
            var categoryThirdPartyDisplayDataContracts = new List<CategoryThirdPartyDisplayDataContract>(); 
            foreach (var categoryThirdPartyDataContract in list)
            {
                // Each returned item must have a Category with a Description, because the display
                // text is read from it without a check.
                var display = new CategoryThirdPartyDisplayDataContract
                                  {
                                      CategoryThirdParty = categoryThirdPartyDataContract,
                                      CategoryDescriptionDisplay = categoryThirdPartyDataContract.Category.Description.Current
                                  };

                // With a sub-category, its description is added in parentheses. For example,
                // category "A" with sub-category "B" shows as "A (B)". Without one, the text is
                // just "A".
                if(categoryThirdPartyDataContract.SubCategory != null)
                    display.CategoryDescriptionDisplay += " (" + categoryThirdPartyDataContract.SubCategory.Description.Current + ")";

                categoryThirdPartyDisplayDataContracts.Add(display);
            }

            // The number of rows built here is passed as the result count.
            SetSearchResults(categoryThirdPartyDisplayDataContracts, categoryThirdPartyDisplayDataContracts.Count);
        }

        protected override void CancelAllSearch()
        {
            // Cancelling is handed to the controller's own CancelAllSearch.
            Controller.CancelAllSearch();
        }

        protected void InitializeDataGridColumns()
        {
            // The header text is read from resources each time the columns are built, so a rebuild
            // picks up the current language.
            HeaderName = Pharmacy.Presentation.ViewModel.Resources.SpecialConsiderationSearchViewModel.SpecialConsiderationDescription_Header;

            FrameworkElementFactory categoryFactory = new FrameworkElementFactory(typeof(TextBlock));
            // The binding path is taken from a property expression, so the path follows a rename
            // of CategoryDescriptionDisplay. The "{0}" format leaves the name unchanged.
            Binding categoryBinding = new Binding(String.Format("{0}", PropertySupport.ExtractPropertyName(() => new CategoryThirdPartyDisplayDataContract().CategoryDescriptionDisplay)));
            categoryFactory.SetValue(TextBlock.TextProperty, categoryBinding);
            categoryFactory.SetValue(TextBlock.TextWrappingProperty, TextWrapping.Wrap);
            // A height of NaN means auto in WPF, so the wrapped text can grow to as many lines as
            // it needs.
            categoryFactory.SetValue(TextBlock.HeightProperty, Double.NaN);

            FrameworkElementFactory factory = new FrameworkElementFactory(typeof(TextBlock));
            // The path joins four names into
            // CategoryThirdParty.SpecialConsideration.Description.Current, reaching the localized
            // description through the nested contracts.
            Binding binding = new Binding(
                string.Format("{0}.{1}.{2}.{3}",
                    PropertySupport.ExtractPropertyName(() => new CategoryThirdPartyDisplayDataContract().CategoryThirdParty),
                    PropertySupport.ExtractPropertyName(() => new CategoryThirdPartyDataContract().SpecialConsideration),
                    PropertySupport.ExtractPropertyName(() => new SpecialConsiderationDataContract().Description),
                    PropertySupport.ExtractPropertyName(() => new StringDataContract().Current)
                    ));
            factory.SetValue(TextBlock.TextProperty, binding);
            factory.SetValue(TextBlock.TextWrappingProperty, TextWrapping.Wrap);
            factory.SetValue(FrameworkElement.HeightProperty, Double.NaN);

            // A new collection replaces the old one as a whole. This is what lets a rebuild after
            // a language change show the new headers.
            SearchResultsDataGridColumns = new ObservableConcurrentCollection<DataGridColumn>
            {
                new DataGridTemplateColumn()
                {
                    // The two template columns are both star-sized with weight 1, so they split
                    // the remaining width equally. The code column is auto-sized to its content.
                    Header =  Pharmacy.Presentation.ViewModel.Resources.SpecialConsiderationSearchViewModel.SpecialConsiderationCategory_Header,
                    Width = new DataGridLength(1D, DataGridLengthUnitType.Star),
                    CellTemplate = new DataTemplate
                    {
                        VisualTree = categoryFactory
                    }
                },
                new DataGridTemplateColumn()
                {
                    Header =  Pharmacy.Presentation.ViewModel.Resources.SpecialConsiderationSearchViewModel.SpecialConsiderationDescription_Header,
                    Width = new DataGridLength(1D, DataGridLengthUnitType.Star),
                    CellTemplate = new DataTemplate
                    {   
                        VisualTree = factory
                    }
                },
                new DataGridTextColumn()
                {
                    Header =  Pharmacy.Presentation.ViewModel.Resources.SpecialConsiderationSearchViewModel.SpecialConsiderationCode_Header,
                    Width = new DataGridLength(1D, DataGridLengthUnitType.Auto),
                    Binding = new Binding(
                string.Format("{0}.{1}.{2}",
                                  PropertySupport.ExtractPropertyName(() => new CategoryThirdPartyDisplayDataContract().CategoryThirdParty),
                    PropertySupport.ExtractPropertyName(() => new CategoryThirdPartyDataContract().SpecialConsideration),
                    PropertySupport.ExtractPropertyName(() => new SpecialConsiderationDataContract().Code)))
                }
            };
        }

        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // Need to update OnLanguageChange since the binding to the resources are done on the constructor as a reference
            Dispatcher_LaunchInUiThread(InitializeDataGridColumns);
        }

        /// <summary>
        /// Determines whether this instance is navigation target.
        /// </summary>
        /// <param name="requestType">Type of the request.</param>
        /// <param name="parameterCollection">The parameter collection.</param>
        /// <returns></returns>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Only Refresh requests whose parameters hold an InsuranceDataContract make this view
            // model a target. Every other request type is refused.
            switch (requestType)
            {
                case NavigationRequestType.Refresh:
                    return parameterCollection.Contains<InsuranceDataContract>();
                default:
                    return false;
            }
        }

        /// <summary>
        /// Called when [navigated to].
        /// </summary>
        /// <param name="requestType">Type of the request.</param>
        /// <param name="parameterCollection">The parameter collection.</param>
        /// <returns></returns>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            bool focus = false;
            switch (requestType)
            {
                case NavigationRequestType.Refresh:

                    // The insurance is kept for later searches and then passed on under its type
                    // name as key. This way the sub-category view model refreshes against the same
                    // insurance.
                    CurrentInsurance = parameterCollection.Item<InsuranceDataContract>();
                    RequestNavigate(SubCategoryViewModel, NavigationRequestType.Refresh, new ViewParameterCollection
                                                                                        {
                                                                                            {typeof(InsuranceDataContract).Name, CurrentInsurance}
                                                                                        });
                    // Focus is requested only after a Refresh. Any other request type returns a
                    // result with focus false.
                    focus = true;
                    break;
            }

            return new NavigationResult(focus);
        }
    }
}
