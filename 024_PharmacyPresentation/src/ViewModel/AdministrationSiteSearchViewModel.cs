/*
 * Offers autocomplete search over the administration-site standard list, limited to the active
 * province. The first page is requested through a lazily created list-item controller. The
 * controller is given SearchCallback, which reduces each entry to its Detail and replaces the
 * shown results. Later pages come from a service client resolved from the container and are
 * appended. The single grid column is built on the UI thread at construction and again on every
 * language change.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;

using Microsoft.Practices.Prism.ViewModel;
using Unity;

using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModel.Resources;

using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Search;
using Infrastructure.Proxy;
using Pharmacy.Presentation.Controller;

namespace Pharmacy.Presentation.ViewModel
{

    public class AdministrationSiteSearchViewModel : AutoCompleteSearchViewModel<ListItemDataContract>, IAdministrationSiteSearchViewModel
	{
		#region Properties

		#region Controller

		/// <summary>
		/// The controller is created from the injected factory on first use, so it is not resolved
		/// until the first search or cancel.
		/// </summary>
		private readonly Lazy<IListItemSearchController> _controller;

		protected IListItemSearchController Controller
		{
			get { return _controller.Value; }
		}

		#endregion

		#endregion

		#region Constructor

		public AdministrationSiteSearchViewModel(Func<IListItemSearchController> controllerFactory)
			: base(typeof(AdministrationSiteSearchViewModel).Name)
		{
			_controller = new Lazy<IListItemSearchController>(controllerFactory);

			// DataGridColumn objects are WPF dependency objects, so the column set is built
			// through the dispatcher rather than on whichever thread constructs the view model.
			Dispatcher_LaunchInUiThread(InitializeDataGridColumns);			
		}

		#endregion

        #region BaseSearchViewModel Members

        protected override void CancelAllSearch()
		{
			// No criteria and no callback are passed, so this call never leads back to
			// SearchCallback.
			this.Controller.SearchListItem(null, null, false);
		}

		protected override void Search(bool direct = false)
        {
            // The first page is always requested with 10 items, whatever the inherited PageSize
            // is; LoadNextPage uses PageSize for later pages.
            var criteria = new ListItemSearchCriteriaDataContract
            {
                Keywords = SearchString,
                PageNumber = 1,
                PageSize = 10,
                StandardList = StandardList.HumanSubstanceAdministrationSite,
                Province = ViewModelFactory.ApplicationContext.ActiveProvince
            };
            // The direct flag is forwarded unchanged, and results reach the view model only
            // through SearchCallback.
            this.Controller.SearchListItem(criteria, SearchCallback, direct);
        }

		public void SearchCallback(AggregateSearchResultDataContract<ListItemDataContract> result)
		{
			// When Results is null, null is passed as the result set, while ResultCount is still
			// passed on as reported.
			SetSearchResults(result.Results != null ? result.Results.Select(p => p.Detail) : null, result.ResultCount);
		}

		protected override void LoadNextPage(short pageNumber)
		{
            var criteria = new ListItemSearchCriteriaDataContract
            {
                Keywords = SearchString,
                PageNumber = pageNumber,
                PageSize = PageSize,
                StandardList = StandardList.HumanSubstanceAdministrationSite,
                Province = ViewModelFactory.ApplicationContext.ActiveProvince
            };
            // This blocks on the container-resolved client instead of going through the
            // controller, and its items are appended to the current list instead of replacing it.
            var result = this.ViewModelFactory.ViewModelContainer.Resolve<IPharmacyCdmServiceSimpleClient>().SearchListItem(criteria);
		    AddToSearchResults(result.Results.Select(p => p.Detail));

		}

        protected override ListItemDataContract GetMoreResultDataContract()
        {
            var moreDataContract = base.GetMoreResultDataContract();
            // The placeholder item built by the base class gets "..." as its text, so the column
            // bound to Text.Current shows an ellipsis for that row.
            moreDataContract.Text = new StringDataContract("...");
            return moreDataContract;
        }


        #endregion

        #region BaseViewModel Members

        public override void OnLanguageChange(CultureInfo culture)
		{
			// Rebuilding the columns reads the header resource again, so the header appears in the
			// newly selected culture.
			Dispatcher_LaunchInUiThread(InitializeDataGridColumns);
		}

		#endregion

		#region Methods

		private void InitializeDataGridColumns()
		{
		    // The binding path is the nested Current value of each row's Text, built from property
		    // expressions, so renaming either property is caught by the compiler.
		    SearchResultsDataGridColumns = new ObservableConcurrentCollection<DataGridColumn>
		    {
		        new DataGridTextColumn
		        {
		            Header = Resources.AdministrationSiteSearchViewModel.AdministrationSiteNameColumn_Header,
		            Binding =  new System.Windows.Data.Binding(string.Format("{0}.{1}", ExtractPropertyName(() => new ListItemDataContract().Text), ExtractPropertyName(() => new StringDataContract().Current)))
		        }
		    };
		}
		
		#endregion
	}
}
