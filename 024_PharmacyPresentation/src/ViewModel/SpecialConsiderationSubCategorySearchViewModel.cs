/*
 * Drives an autocomplete search for special-consideration sub-categories under a parent result
 * that was already chosen. Search looks at that parent: if it already carries a special
 * consideration it is selected directly, otherwise the controller is asked for its children and
 * SearchCallback wraps the replies for display. The current insurance, set only by a Refresh
 * navigation, adds its third-party id to that request. The grid columns are built on the UI thread
 * at construction and rebuilt after each language change, so the headers follow the active
 * culture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.Controller;

using Microsoft.Practices.Prism.ViewModel;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using CommonServiceLocator;
using Pharmacy.Presentation.Helpers;
using System.Globalization;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.DataContract.Patient;
using Infrastructure.Common.Collection;
using Infrastructure.WPF.ViewModelService.Event;

namespace Pharmacy.Presentation.ViewModel
{
    public class SpecialConsiderationSubCategorySearchViewModel : AutoCompleteSearchViewModel<CategoryThirdPartyDisplayDataContract>, ISpecialConsiderationSubCategorySearchViewModel
    {
        #region Fields
        /// <summary>
        /// The controller factory is not called in the constructor; Lazy runs it on the first
        /// Controller access, such as the first search or cancel.
        /// </summary>
        private readonly Lazy<ISpecialConsiderationSearchController> _controller;

        private ISpecialConsiderationSearchController Controller { get { return _controller.Value; } }
        #endregion

        public SpecialConsiderationSubCategorySearchViewModel(Func<ISpecialConsiderationSearchController> controller)
            : base(typeof(SpecialConsiderationSubCategorySearchViewModel).Name)
        {
            _controller = new Lazy<ISpecialConsiderationSearchController>(controller);

            // Column setup is posted through the dispatcher because it creates WPF templates and
            // columns, and it reads resource strings for the headers.
            Dispatcher_LaunchInUiThread(InitializeDataGridColumns);
        }

        public InsuranceDataContract CurrentInsurance { get; set; }

        protected override void Search(bool direct = false)
        {
            // The optional direct flag is not used here; nothing happens when there is no parent
            // result or it is not a CategoryThirdPartyDisplayDataContract.
            if (ParentSearchResultDataContract != null)
            {
                var parentSearchResultDataContract = ParentSearchResultDataContract as CategoryThirdPartyDisplayDataContract;
                if (parentSearchResultDataContract != null)
                {
                    // A parent that already has a special consideration needs no further lookup,
                    // so it is chosen as the result with no call to the controller.
                    if (parentSearchResultDataContract.CategoryThirdParty.SpecialConsideration != null)
                    {
                        ChooseSearchResult(parentSearchResultDataContract);
                    }
                    else
                    {
                        // SubCategoryUniqueId is null when the parent has no sub-category, and
                        // ThirdPartyUniqueId falls back to Guid.Empty until a Refresh navigation
                        // has supplied an insurance.
                        Controller.SearchCategoryThirdPartyByParentUniqueId(new ReadCategoryThirdPartyByParentDataContract
                        {
                            ParentUniqueId = parentSearchResultDataContract.CategoryThirdParty.UniqueId,
                            SubCategoryUniqueId = parentSearchResultDataContract.CategoryThirdParty.SubCategory == null ? (Guid?)null : parentSearchResultDataContract.CategoryThirdParty.SubCategory.UniqueId,
                            ThirdPartyUniqueId = CurrentInsurance != null ? CurrentInsurance.ThirdPartyUniqueId : Guid.Empty,
                            CurrentContextProvince = ViewModelFactory.ApplicationContext.ActiveProvince
                        }, SearchCallback);
                    }
                }
            }
        }

        /// <summary>
        /// Searching the callback.
        /// </summary>
        /// <param name='searchResults'>
        /// Search results.
        /// </param>
        public void SearchCallback(IEnumerable<CategoryThirdPartyDataContract> searchResults)
        {
            // Each returned contract is wrapped in a display contract, and ToList gives a single
            // list whose Count is passed along with it.
            var displayResults = (from result in searchResults select new CategoryThirdPartyDisplayDataContract { CategoryThirdParty = result }).ToList();
            SetSearchResults(displayResults, displayResults.Count);
        }

        protected override void CancelAllSearch()
        {
            // Cancellation is handed to the controller, which owns the pending search requests.
            Controller.CancelAllSearch();
        }

        private void InitializeDataGridColumns()
        {
            // The header is read from resources at build time, so it reflects the culture in
            // effect when this runs.
            HeaderName = Resources.SpecialConsiderationSearchViewModel.SpecialConsiderationDetail_Header;

            var textBlockCategoryTemplate = new FrameworkElementFactory(typeof(TextBlock));
            // The binding path is put together from property names taken from expressions, giving
            // CategoryThirdParty.Category.Description.Current; renaming a property then changes
            // the path with it.
            textBlockCategoryTemplate.SetValue(TextBlock.TextProperty,
                new Binding(
                    PropertySupport.ExtractPropertyName<CategoryThirdPartyDataContract>(() => new CategoryThirdPartyDisplayDataContract().CategoryThirdParty) + "." +
                    PropertySupport.ExtractPropertyName<CategoryDataContract>(() => new CategoryThirdPartyDisplayDataContract().CategoryThirdParty.Category) + "." +
                    PropertySupport.ExtractPropertyName<StringDataContract>(() => new CategoryThirdPartyDisplayDataContract().CategoryThirdParty.Category.Description) + "." +
                    PropertySupport.ExtractPropertyName<string>(() => new StringDataContract().Current)));

            textBlockCategoryTemplate.SetValue(TextBlock.TextWrappingProperty, TextWrapping.Wrap);
            // A NaN height leaves the height automatic, so wrapped text can make the row taller
            // instead of being clipped.
            textBlockCategoryTemplate.SetValue(FrameworkElement.HeightProperty, double.NaN);

            var textBlockDescriptionTemplate = new FrameworkElementFactory(typeof(TextBlock));
            // This path runs through SpecialConsideration rather than Category, giving
            // CategoryThirdParty.SpecialConsideration.Description.Current.
            textBlockDescriptionTemplate.SetValue(TextBlock.TextProperty,
                new Binding(
                    PropertySupport.ExtractPropertyName<CategoryThirdPartyDataContract>(() => new CategoryThirdPartyDisplayDataContract().CategoryThirdParty) + "." +
                    PropertySupport.ExtractPropertyName<SpecialConsiderationDataContract>(() => new CategoryThirdPartyDisplayDataContract().CategoryThirdParty.SpecialConsideration) + "." +
                    PropertySupport.ExtractPropertyName<StringDataContract>(() => new CategoryThirdPartyDisplayDataContract().CategoryThirdParty.SpecialConsideration.Description) + "." +
                    PropertySupport.ExtractPropertyName<string>(() => new StringDataContract().Current)));


            textBlockDescriptionTemplate.SetValue(TextBlock.TextWrappingProperty, TextWrapping.Wrap);
            textBlockDescriptionTemplate.SetValue(FrameworkElement.HeightProperty, double.NaN);

            // The whole collection is replaced instead of changed in place, so a rebuild after a
            // language change swaps in new columns with translated headers.
            this.SearchResultsDataGridColumns = new ObservableConcurrentCollection<DataGridColumn>
                {         
                    new DataGridTemplateColumn 
                    {
                        // The two star-sized template columns split the width left over after the
                        // auto-sized code column; with 600 pixels free, each gets 300.
                        Header = Resources.SpecialConsiderationSearchViewModel.SpecialConsiderationCategory_Header,
                        Width = new DataGridLength(1, DataGridLengthUnitType.Star),
                        CellTemplate = new DataTemplate{VisualTree = textBlockCategoryTemplate}
                    },
                       new DataGridTemplateColumn 
                    {
                        Header = Resources.SpecialConsiderationSearchViewModel.SpecialConsiderationDescription_Header,
                        Width = new DataGridLength(1, DataGridLengthUnitType.Star),
                        CellTemplate = new DataTemplate{VisualTree = textBlockDescriptionTemplate}
                    },
                       new DataGridTextColumn
                    { 
                        Header = Resources.SpecialConsiderationSearchViewModel.SpecialConsiderationCode_Header, 
                        Width = new DataGridLength(1, DataGridLengthUnitType.Auto), 
                        Binding = new Binding(
                        PropertySupport.ExtractPropertyName<CategoryThirdPartyDataContract>(() => new CategoryThirdPartyDisplayDataContract().CategoryThirdParty) + "." +
                        PropertySupport.ExtractPropertyName<SpecialConsiderationDataContract>(() => new CategoryThirdPartyDisplayDataContract().CategoryThirdParty.SpecialConsideration) + "." +
                        PropertySupport.ExtractPropertyName<string>(() => new CategoryThirdPartyDisplayDataContract().CategoryThirdParty.SpecialConsideration.Code))
                    }                                     
                };
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            // The columns are rebuilt after the base handler so that the new resource strings
            // appear in the headers.
            Dispatcher_LaunchInUiThread(InitializeDataGridColumns);
        }

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Only a Refresh that carries an InsuranceDataContract targets this view; Focus,
            // Navigate and any other request are declined.
            switch (requestType)
            {
                case NavigationRequestType.Refresh:
                    return parameterCollection.Contains<InsuranceDataContract>();
                case NavigationRequestType.Focus:
                case NavigationRequestType.Navigate:
                default:
                    return false;
            }
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            var hasChangedSinceLastVisit = false;

            switch (requestType)
            {
                case NavigationRequestType.Refresh:
                    // The stored insurance is read by the next Search, which sends its
                    // ThirdPartyUniqueId to the controller.
                    CurrentInsurance = parameterCollection.Item<InsuranceDataContract>();
                    hasChangedSinceLastVisit = true;
                    break;
                case NavigationRequestType.Focus:
                    break;
                case NavigationRequestType.Navigate:
                    break;
                default:
                    break;
            }

            // Only a Refresh reports a change since the last visit; Focus and Navigate report
            // none.
            return new NavigationResult(hasChangedSinceLastVisit);
        }
    }
}
