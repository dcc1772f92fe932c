/*
 * Runs the autocomplete search for groups. Typed keywords become search criteria that go to a
 * lazily created controller, whose callback hands the results to the base view model. Later pages
 * are fetched synchronously and appended to the existing results. The file also builds the five
 * result grid columns, binding each to a result property by name, and rebuilds them on a language
 * change so the headers come from the new culture's resources.
 */
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using Infrastructure.DataContract.Search;
using Infrastructure.Workflow.Client;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.DataContract.Group;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.Interface;
using System.Windows.Controls;
using System.Windows.Data;
using ViewResources= Pharmacy.Presentation.ViewModel.Resources.GroupSearchViewModel;


namespace Pharmacy.Presentation.ViewModel
{
    public class GroupSearchViewModel : AutoCompleteSearchViewModel<GroupSearchResultDataContract>, IGroupSearchViewModel
    {
        //---------------------------------------------------------------------
        private readonly Lazy<IGroupSearchController> _controller;

        protected IGroupSearchController Controller { get => _controller.Value; }
        //---------------------------------------------------------------------
        /// <summary>
        /// <c>GroupSearchViewModel</c> public constructor.
        /// </summary>
        public GroupSearchViewModel(Func<IGroupSearchController> controllerFactory)
            : base (typeof(GroupSearchViewModel).Name)
        {
            // Wrapping the factory in Lazy means no controller is created until the first search,
            // cancel or page load touches Controller.
            _controller = new Lazy<IGroupSearchController>(controllerFactory);
            CanAutoSelect = true;
            InitializeGroupDataGridColumns();
        }
        //---------------------------------------------------------------------
        protected override void CancelAllSearch()
        {
            // Cancelling is expressed as a search call with no criteria, no callback and direct
            // set to false.
            Controller.SearchGroup(null, null, false);
        }
        //---------------
        protected override void Search(bool direct = false)
        {
            var crit = new SearchCriteriaDataContract
            {
                Keywords = this.SearchString
            };
            // The results do not come back from this call; they arrive later through
            // SearchCallback, and direct is passed through unchanged.
            Controller.SearchGroup(crit, SearchCallback, direct);
        }
        //--------
        private void SearchCallback(
            AggregateSearchResultDataContract<GroupSearchResultDataContract> result)
        {
            // Only each result's Detail is shown. If Results is null, the null-conditional passes
            // null along instead of throwing, and ResultCount is still reported.
            SetSearchResults(result.Results?.Select(p => p.Detail), result.ResultCount);
        }
        protected override void LoadNextPage(short pageNumber)
        {
            var crit = new SearchCriteriaDataContract
            {
                Keywords = this.SearchString,
                PageNumber = pageNumber
            };
            // Unlike Search, this call blocks and returns the page directly, and its rows are
            // added to the current results rather than replacing them.
            var result = Controller.SearchGroupLoadNextPage(crit);
            AddToSearchResults(result.Results?.Select(p => p.Detail));
        }
        protected override GroupSearchResultDataContract GetMoreResultDataContract()
        {
            GroupSearchResultDataContract moreModel = base.GetMoreResultDataContract();
            // The placeholder row for more results gets "..." as its name, so the grid's Name
            // column has something to display for it.
            moreModel.Name = "...";
            return moreModel;
        }
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            // Runs after the base handler and replaces the whole column collection, so every
            // header is read again from the resources in the new culture.
            InitializeGroupDataGridColumns();
        }
        private void InitializeGroupDataGridColumns()
        {
            SearchResultsDataGridColumns = new ObservableConcurrentCollection<DataGridColumn>
            {
                new DataGridTextColumn
                {
                    Header = ViewResources.GroupNumberColumn_Header,
                    Binding = new Binding(PropertySupport.ExtractPropertyName<string> (() => new GroupSearchResultDataContract().Number))
                },
                new DataGridTextColumn
                {
                    Header = ViewResources.GroupNameColumn_Header,
                    Binding = new Binding(PropertySupport.ExtractPropertyName<string> (() => new GroupSearchResultDataContract().Name))
                },
                new DataGridTextColumn
                {
                    Header = ViewResources.GroupAddressColumn_Header,
                    Binding = new Binding(PropertySupport.ExtractPropertyName<string> (() => new GroupSearchResultDataContract().Address))
                },
                new DataGridTextColumn
                {
                    Header = ViewResources.GroupCityColumn_Header,
                    Binding = new Binding(PropertySupport.ExtractPropertyName<string> (() => new GroupSearchResultDataContract().City))
                },
                new DataGridTextColumn
                {
                    Header = ViewResources.GroupPhoneColumn_Header,
                    Binding = new Binding(PropertySupport.ExtractPropertyName<string> (() => new GroupSearchResultDataContract().PhoneNumber))
                }
            };
        }
    }
}
