/*
 * Gives autocomplete search over the vaccination refusal reason standard list for the active
 * province. The first page goes through a list-item controller created on first use, which returns
 * the aggregate result to SearchCallback. SearchCallback replaces the displayed results with each
 * entry's Detail. Further pages are read from a container-resolved service client and added to the
 * end of the list. Its one grid column is created on the UI thread at construction and recreated
 * on each language change.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;

using Microsoft.Practices.Prism.ViewModel;
using Unity;

using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModel.Resources;

using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Search;
using Infrastructure.Proxy;


namespace Pharmacy.Presentation.ViewModel
{

    public class VaccinationRefusalReasonSearchViewModel : AutoCompleteSearchViewModel<ListItemDataContract>, IVaccinationRefusalReasonSearchViewModel
	{
		#region Properties

		#region Controller

		/// <summary>
		/// Wrapping the factory defers creating the controller until a search or cancel first needs
		/// it.
		/// </summary>
		private readonly Lazy<IListItemSearchController> _controller;

		protected IListItemSearchController Controller
		{
			get { return _controller.Value; }
		}

		#endregion

		#endregion

		#region Constructor

		public VaccinationRefusalReasonSearchViewModel(Func<IListItemSearchController> controllerFactory)
			: base(typeof(VaccinationRefusalReasonSearchViewModel).Name)
		{
			_controller = new Lazy<IListItemSearchController>(controllerFactory);

			// Grid columns are WPF objects, so they are built via the dispatcher regardless of the
			// constructing thread.
			Dispatcher_LaunchInUiThread(InitializeDataGridColumns);			
		}

		#endregion

        #region BaseSearchViewModel Members

        protected override void CancelAllSearch()
		{
			// With no criteria and no callback, this request can never produce a call to
			// SearchCallback.
			this.Controller.SearchListItem(null, null, false);
		}

		protected override void Search(bool direct = false)
        {
            // The first page is always asked for with 10 items; the inherited PageSize is used
            // only by LoadNextPage.
            var criteria = new ListItemSearchCriteriaDataContract
            {
                Keywords = SearchString,
                PageNumber = 1,
                PageSize = 10,
                StandardList = StandardList.VaccinationRefusalReason,
                Province = ViewModelFactory.ApplicationContext.ActiveProvince
            };
            // The direct flag is passed through as given; results come back only via
            // SearchCallback.
            this.Controller.SearchListItem(criteria, SearchCallback, direct);
        }

		public void SearchCallback(AggregateSearchResultDataContract<ListItemDataContract> result)
		{
			// A null Results becomes a null result set, while the reported ResultCount is still
			// passed through.
			SetSearchResults(result.Results != null ? result.Results.Select(p => p.Detail) : null, result.ResultCount);
		}

		protected override void LoadNextPage(short pageNumber)
		{
            var criteria = new ListItemSearchCriteriaDataContract
            {
                Keywords = SearchString,
                PageNumber = pageNumber,
                PageSize = PageSize,
                StandardList = StandardList.VaccinationRefusalReason,
                Province = ViewModelFactory.ApplicationContext.ActiveProvince
            };
            // A synchronous call on the client resolved from the container bypasses the
            // controller; its rows are added after those already shown.
            var result = this.ViewModelFactory.ViewModelContainer.Resolve<IPharmacyCdmServiceSimpleClient>().SearchListItem(criteria);
		    AddToSearchResults(result.Results.Select(p => p.Detail));

		}

        protected override ListItemDataContract GetMoreResultDataContract()
        {
            var moreDataContract = base.GetMoreResultDataContract();
            // The base placeholder row is given "..." as text, so the Text.Current column shows an
            // ellipsis for it.
            moreDataContract.Text = new StringDataContract("...");
            return moreDataContract;
        }


        #endregion

        #region BaseViewModel Members

        public override void OnLanguageChange(CultureInfo culture)
		{
			// The header resource is read again during the rebuild, so it follows the newly chosen
			// culture.
			Dispatcher_LaunchInUiThread(InitializeDataGridColumns);
		}

		#endregion

		#region Methods

		private void InitializeDataGridColumns()
		{
		    // Each row binds through its Text property to that value's Current string. The path
		    // comes from property expressions, so a rename breaks the build rather than the
		    // binding.
		    SearchResultsDataGridColumns = new ObservableConcurrentCollection<DataGridColumn>
		    {
		        new DataGridTextColumn
		        {
		            Header = Resources.VaccinationRefusalReasonSearchViewModel.VaccinationRefusalReasonNameColumn_Header,
		            Binding =  new System.Windows.Data.Binding(string.Format("{0}.{1}", ExtractPropertyName(() => new ListItemDataContract().Text), ExtractPropertyName(() => new StringDataContract().Current)))
		        }
		    };
		}
		
		#endregion
	}
}
