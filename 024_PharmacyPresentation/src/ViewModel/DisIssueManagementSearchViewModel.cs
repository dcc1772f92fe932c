/*
 * Backs a search box for detected-issue management records. Search turns the typed text into
 * criteria for the first page of ten results and hands them to the controller along with
 * SearchCallback. The callback takes each aggregate result's Detail and passes those items, with
 * the total count, to SetSearchResults. The result grid's columns are rebuilt on the UI thread at
 * construction and on every language change, so the header text follows the current culture.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.DataContract.Search;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModel.Resources;

namespace Pharmacy.Presentation.ViewModel
{
    public class DisIssueManagementSearchViewModel : AutoCompleteSearchViewModel<DetectedIssueManagementDataContract>, IDisIssueManagementSearchViewModel
    {
        /// <summary>
        /// The factory is not called until Controller is first read, so building the view model
        /// does not create a controller.
        /// </summary>
        private readonly Lazy<IDetectedIssueManagementController> _controller;

        protected IDetectedIssueManagementController Controller
        {
            get
            {
                return _controller.Value;
            }
        }

        public DisIssueManagementSearchViewModel(Func<IDetectedIssueManagementController> controllerFactory)
            : base(typeof(DisIssueManagementSearchViewModel).Name)
        {
            _controller = new Lazy<IDetectedIssueManagementController>(controllerFactory);
            Dispatcher_LaunchInUiThread(InitializeDataGridColumns);
        }

        /// <summary>
        /// Cancels this instance.
        /// </summary>
        protected override void CancelAllSearch()
        {
            // A cancel is sent as a search call with no criteria and no callback; what that does
            // depends on the controller.
            Controller.SearchDetectedIssueManagement(null, null, false);
        }

        public void SearchCallback(AggregateSearchResultDataContract<DetectedIssueManagementDataContract> result)
        {
            // When Results is null, SetSearchResults gets null but still receives ResultCount;
            // otherwise each item's Detail is projected without being copied into a list.
            SetSearchResults(result.Results != null ? result.Results.Select(p => p.Detail) : null, result.ResultCount);
        }

        protected override void Search(bool direct = false)
        {
            // Only page 1 of size 10 is ever requested, so the list shows at most the first ten
            // matches while ResultCount can be larger.
            var criteria = new DetectedIssueManagementSearchCriteriaDataContract
            {
                Keywords = SearchString,
                PageNumber = 1,
                PageSize = 10
            };

            Controller.SearchDetectedIssueManagement(criteria, SearchCallback, direct);
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            Dispatcher_LaunchInUiThread(InitializeDataGridColumns);
        }

        /// <summary>
        /// Initliaze the data grid columns.
        /// </summary>
        private void InitializeDataGridColumns()
        {
            // The whole collection is replaced rather than edited so the header is read again from
            // the localized resource.
            SearchResultsDataGridColumns = new ObservableConcurrentCollection<DataGridColumn>
                {
                    new DataGridTextColumn
                        {
                            // The binding path is built from property expressions, giving
                            // "IssueReason.Text.Current", so it stays in step if those properties
                            // are renamed.
                            Header = DetectedIssueManagementSearchViewModel.NameColumn_Header,
                            Binding = new Binding(string.Format("{0}.{1}.{2}",
                                      PropertySupport.ExtractPropertyName(() => new DetectedIssueManagementDataContract().IssueReason),
                                      PropertySupport.ExtractPropertyName(() => new DetectedIssueManagementDataContract().IssueReason.Text),
                                      PropertySupport.ExtractPropertyName(() => new StringDataContract().Current)))
                        }
                };
        }
    }
}
