/*
 * Provides autocomplete search over the administration-route standard list, filtered by the
 * application's active province. The first page goes through the lazily created controller and
 * comes back through SearchCallback, which replaces the results. Later pages call
 * IPharmacyCdmServiceSimpleClient directly from the container and append to the results. The grid
 * columns are built on the UI thread at construction and rebuilt on each language change, so the
 * header follows the current culture.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Search;
using Infrastructure.Proxy;
using Microsoft.Practices.Prism.ViewModel;
using Unity;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModel.Resources;
using System.Windows;
using AdministrationRouteSearchViewModelResources = Pharmacy.Presentation.ViewModel.Resources.AdministrationRouteSearchViewModel;

namespace Pharmacy.Presentation.ViewModel
{
    public class AdministrationRouteSearchViewModel : AutoCompleteSearchViewModel<ListItemDataContract>, IAdministrationRouteSearchViewModel
    {
        private readonly Lazy<IAdministrationRouteController> _controller;

        protected IAdministrationRouteController Controller
        {
            get
            {
                return _controller.Value;
            }
        }

        public AdministrationRouteSearchViewModel(Func<IAdministrationRouteController> controllerFactory)
            : base(typeof(AdministrationRouteSearchViewModel).Name)
        {
            // The factory is only invoked on the first Controller access, so constructing this
            // view model does not create the controller.
            _controller = new Lazy<IAdministrationRouteController>(controllerFactory);
            Dispatcher_LaunchInUiThread(InitializeDataGridColumns);
        }

        protected override void CancelAllSearch()
        {
            // Cancellation is expressed as a controller search with no criteria, no callback and
            // direct set to false.
            Controller.SearchAdministrationRoute(null, null, false);
        }

        public void SearchCallback(AggregateSearchResultDataContract<ListItemDataContract> result)
        {
            // A null Results list is passed on as null, not as an empty sequence. Each result is
            // unwrapped to its Detail, and ResultCount is forwarded unchanged.
            SetSearchResults(result.Results != null ? result.Results.Select(p => p.Detail) : null,
                             result.ResultCount);
        }

        protected override ListItemDataContract GetMoreResultDataContract()
        {
            ListItemDataContract moreResults = base.GetMoreResultDataContract();
            // The placeholder row shows "..." through Text, which is the property the single grid
            // column binds to.
            moreResults.Text = new StringDataContract("...");
            return moreResults;
        }

        protected override void LoadNextPage(short pageNumber)
        {
            // Later pages use the PageSize property, while the first page in Search uses a fixed
            // size of 10.
            var criteria = new ListItemSearchCriteriaDataContract
            {
                Keywords = SearchString,
                PageNumber = pageNumber,
                PageSize = PageSize,
                StandardList = Infrastructure.DataContract.Enum.StandardList.AdministrationRoute,
                Province = ViewModelFactory.ApplicationContext.ActiveProvince
            };

            // This call is synchronous and bypasses the controller, unlike Search, which hands
            // results back through a callback.
            AggregateSearchResultDataContract<ListItemDataContract> res = ViewModelFactory.ViewModelContainer
                .Resolve<IPharmacyCdmServiceSimpleClient>().SearchListItem(criteria);


            // The page is appended to the existing results rather than replacing them.
            AddToSearchResults(res.Results.Select(p => p.Detail));
        }

        protected override void Search(bool direct = false)
        {
            // A new search always starts at page 1.
            var criteria = new ListItemSearchCriteriaDataContract
            {
                Keywords = SearchString,
                PageNumber = 1,
                PageSize = 10,
                StandardList = Infrastructure.DataContract.Enum.StandardList.AdministrationRoute,
                Province = ViewModelFactory.ApplicationContext.ActiveProvince
            };
            // The direct flag is forwarded as given, and SearchCallback receives the aggregate
            // result.
            Controller.SearchAdministrationRouteByListItem(criteria, SearchCallback, direct);
        }

        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            Dispatcher_LaunchInUiThread(InitializeDataGridColumns);
        }

        private void InitializeDataGridColumns()
        {
            // A new collection is assigned instead of editing the old one, so bindings see a
            // property change and the header is read again from resources.
            SearchResultsDataGridColumns = new ObservableConcurrentCollection<DataGridColumn>
            {
                new DataGridTextColumn
                {
                    Header = AdministrationRouteSearchViewModelResources.AdministrationRouteNameColumn_Header,
                    Binding = new Binding(string.Format("{0}.{1}",
                                                        PropertySupport.ExtractPropertyName(
                                                            () => new ListItemDataContract().Text),
                                                        PropertySupport.ExtractPropertyName(
                                                            () => new StringDataContract().Current)))
                },
            };
        }
    }
}
