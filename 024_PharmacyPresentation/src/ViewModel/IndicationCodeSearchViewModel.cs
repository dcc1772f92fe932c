/*
 * Runs an auto-complete search over the indication-code list for the active province. Typed
 * searches go through a controller that is created when first needed, and the results come back in
 * SearchCallback, which sets the results and total count. Further pages are fetched directly from
 * the CDM service client resolved from the container and added to the existing results. The
 * results grid has one column showing each item's text, and it is rebuilt on the UI thread at
 * construction and on every language change.
 */
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Controls;
using System.Windows.Data;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Search;
using Microsoft.Practices.Prism.ViewModel;
using Unity;
using static Pharmacy.Presentation.Container.Event.ContainerViewModelEvent;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Infrastructure.Proxy;
using System;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModel.Resources;

namespace Pharmacy.Presentation.ViewModel
{ 
	public class IndicationCodeSearchViewModel : AutoCompleteSearchViewModel<ListItemDataContract>, IIndicationCodeSearchViewModel
	{
		private readonly Lazy<IListItemSearchController> _controller;

		protected IListItemSearchController	 Controller { get { return _controller.Value; } }		
		
		public IndicationCodeSearchViewModel(Func<IListItemSearchController> controllerFactory)
			: base(typeof(IndicationCodeSearchViewModel).Name)
		{
			// The controller factory runs only the first time Controller is read.
			_controller = new Lazy<IListItemSearchController>(controllerFactory);
		
			Dispatcher_LaunchInUiThread(InitializeDataGridColumns);
		}

		protected override void CancelAllSearch()
		{
			// Cancelling is done by a search call with no criteria, no callback and direct set to
			// false.
			Controller.SearchListItem(null, null, false);
		}

		public void SearchCallback(AggregateSearchResultDataContract<ListItemDataContract> result)
		 {
			// When there are no results, null is passed with the reported count.
			SetSearchResults(result.Results != null ? result.Results.Select(p => p.Detail) : null, result.ResultCount);
		}

		protected override ListItemDataContract GetMoreResultDataContract()
		{
			ListItemDataContract retVal = base.GetMoreResultDataContract();
			// The row offering more results shows an ellipsis as its text.
			retVal.Text = new StringDataContract("...");
			return retVal;
		}

		protected override void LoadNextPage(short pageNumber)
		{
			ListItemSearchCriteriaDataContract parameters = new ListItemSearchCriteriaDataContract
			{
				StandardList = StandardList.IndicationCode,
				Province = ViewModelFactory.ApplicationContext.ActiveProvince,
				Keywords = SearchString,
				PageNumber = pageNumber,
				PageSize = PageSize
			};
            // The call is made on the calling thread and its rows are added to the existing
            // results; later pages use the PageSize property, while the first page is fixed at 10.
            var result = ViewModelFactory.ViewModelContainer.Resolve<IPharmacyCdmServiceSimpleClient>().SearchListItem(parameters);
			AddToSearchResults(result.Results.Select(p => p.Detail));
		}

		protected override void Search(bool direct = false)
		{
			// A new search always asks for page 1 with 10 items.
			ListItemSearchCriteriaDataContract parameters = new ListItemSearchCriteriaDataContract
			{
				StandardList = StandardList.IndicationCode,
				Province = ViewModelFactory.ApplicationContext.ActiveProvince,
				Keywords = SearchString,
				PageNumber = 1,
				PageSize = 10
			};
			Controller.SearchListItem(parameters, SearchCallback, direct);
		}

		public override void OnLanguageChange(CultureInfo culture)
		{
			Dispatcher_LaunchInUiThread(InitializeDataGridColumns);
		}

		private void InitializeDataGridColumns()
		{
			// The binding path is built from the property names, giving Text.Current, so renaming
			// either property keeps the binding in step.
			SearchResultsDataGridColumns = new ObservableConcurrentCollection<DataGridColumn>
												{
													new DataGridTextColumn
													{
														Header = Resources.IndicationCodeSearchViewModel.Description_Header,
														Binding = new Binding(string.Format("{0}.{1}",
															  PropertySupport.ExtractPropertyName(() => new ListItemDataContract().Text),
															  PropertySupport.ExtractPropertyName(() => new StringDataContract().Current)))
													}
												};
		}
	}
}
