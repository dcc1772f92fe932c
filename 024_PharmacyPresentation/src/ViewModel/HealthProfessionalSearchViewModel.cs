/*
 * Drives an autocomplete search for health professionals. Typed text becomes paged criteria, which
 * go to a lazily created controller whose callbacks feed results back into the inherited result
 * list. Search asks for the first page and LoadNextPage for later ones, both at 20 rows. Choosing
 * a result rewrites the search text and passes the professional's UniqueId to
 * SetSearchStringValue; SelectedHealthProfessional reads the inherited SearchItemUniqueId. The
 * grid columns are built on the UI thread at construction and again on each language change, with
 * binding paths taken from property expressions.
 */
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.Interface;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Controls;
using System.Windows.Data;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Search;
using Infrastructure.DataContract.Common;
using Pharmacy.Presentation.ViewModel.Resources;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// This class contains properties that the MainPage View can data bind to, <para />
    /// perform validation, send commands.
    /// </summary>
    public class HealthProfessionalSearchViewModel : AutoCompleteSearchViewModel<HealthProfessionalDataContract>, IHealthProfessionalSearchViewModel
    {
        /// <summary>
        /// Wrapping the factory in Lazy puts off creating the controller until the first search,
        /// cancel or page request reads Controller.
        /// </summary>
        private readonly Lazy<IHealthProfessionalController> _controller;

        protected IHealthProfessionalController Controller
        {
            get
            {
                return _controller.Value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the HealthProfessionalSearchViewModel class.
        /// </summary>
        public HealthProfessionalSearchViewModel(Func<IHealthProfessionalController> controllerFactory)
            : base(typeof(HealthProfessionalSearchViewModel).Name)
        {
            _controller = new Lazy<IHealthProfessionalController>(controllerFactory);
            // Grid columns are WPF DependencyObjects, so they are built through the UI-thread
            // dispatcher rather than on whatever thread constructs the view model.
            Dispatcher_LaunchInUiThread(InitializeDataGridColumns);
        }

        protected override void CancelAllSearch()
        {
            // Cancelling passes null criteria and a null callback, so nothing comes back to this
            // view model.
            Controller.SearchHealthProfessionals(null, null);
        }

        protected override void Search(bool direct = false)
        {
            // Always asks for page 1 at 20 rows; later pages go through LoadNextPage with the same
            // size.
            HealthProfessionalSearchCriteriaDataContract criteria = new HealthProfessionalSearchCriteriaDataContract()
            {
                Keywords = SearchString,
                PageNumber = 1,
                PageSize = 20
            };

            Controller.SearchHealthProfessionals(criteria, SearchCallback);
        }

        public void SearchCallback(AggregateSearchResultDataContract<HealthProfessionalDataContract> result)
        {
            // Each aggregate result is unwrapped to its Detail. A null Results collection is
            // passed on as null, while ResultCount is still reported.
            SetSearchResults(result.Results != null ? result.Results.Select(p => p.Detail) : null, result.ResultCount);
        }

        protected override void RaiseSearchResultChosenEvent(SearchResultChoice searchResultChoice)
        {
            HealthProfessionalDataContract dataContract = searchResultChoice.Value as HealthProfessionalDataContract;

            // Only a professional with a non-empty UniqueId rewrites the search text; any other
            // choice goes straight to the base event.
            if (dataContract != null && dataContract.UniqueId != Guid.Empty)
            {
                SetSearchStringValue(GetSearchResultDisplay(dataContract), false, false, dataContract.UniqueId);
            }

            base.RaiseSearchResultChosenEvent(searchResultChoice);
        }

        private string GetSearchResultDisplay(HealthProfessionalDataContract dc)
        {
            if (dc == null)
            {
                return string.Empty;
            }

            // Example: FirstName "A", LastName "B" and license "L1" give "A B - L1".
            return dc.FirstName + " " + dc.LastName + " - " + dc.ProfessionalLicense;
        }

        protected override HealthProfessionalDataContract GetMoreResultDataContract()
        {
            var dc = base.GetMoreResultDataContract();

            // The extra row shows "..." in the first column and blanks elsewhere. ProfessionalType
            // gets an empty description so the Type column's nested binding path has objects to
            // walk.
            dc.FirstName = "...";
            dc.LastName = string.Empty;
            dc.ProfessionalType = new ProfessionalTypeDataContract { Description = new StringDataContract(string.Empty) };
            dc.ProfessionalLicense = string.Empty;

            return dc;
        }

        protected override void LoadNextPage(short pageNumber)
        {
            // PageSize must stay equal to Search's 20 so that page numbers count the same 20-row
            // blocks as the first page.
            HealthProfessionalSearchCriteriaDataContract criteria = new HealthProfessionalSearchCriteriaDataContract()
            {
                Keywords = SearchString,
                PageNumber = pageNumber,
                PageSize = 20
            };

            // Next-page rows are appended with AddToSearchResults instead of replacing the list,
            // and no ResultCount is passed.
            Controller.SearchHealthProfessionals(criteria, r => AddToSearchResults(r.Results.Select(p => p.Detail)));
        }

        #region Search Result Selection Element Property

        public Guid? SelectedHealthProfessional
        {
            get
            {
                return SearchItemUniqueId;
            }
        }

        #endregion
        #region IMultiCultureViewModel

        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            // The culture argument isn't read; rebuilding the columns reads the header texts from
            // the resources again.
            Dispatcher_LaunchInUiThread(InitializeDataGridColumns);
        }

        #endregion IMultiCultureViewModel

        #region Search Results Datagrid

        private void InitializeDataGridColumns()
        {
            // Binding paths come from property expressions, so renaming a contract property moves
            // the path with it. The Type column binds the nested path
            // ProfessionalType.Description.Current.
            SearchResultsDataGridColumns = new ObservableConcurrentCollection<DataGridColumn>
            {
                new DataGridTextColumn { Header = Resources.HealthProfessionalSearchViewModel.FirstNameHeader, Binding = new Binding(string.Format("{0}", PropertySupport.ExtractPropertyName(() => new HealthProfessionalDataContract().FirstName))) },
                new DataGridTextColumn { Header = Resources.HealthProfessionalSearchViewModel.LastNameHeader, Binding = new Binding(string.Format("{0}", PropertySupport.ExtractPropertyName(() => new HealthProfessionalDataContract().LastName))) },
                new DataGridTextColumn { Header = Resources.HealthProfessionalSearchViewModel.TypeHeader, Binding = new Binding(string.Format("{0}.{1}.{2}", PropertySupport.ExtractPropertyName(() => new HealthProfessionalDataContract().ProfessionalType), PropertySupport.ExtractPropertyName(() => new ProfessionalTypeDataContract().Description), PropertySupport.ExtractPropertyName(() => new StringDataContract().Current))) },
                new DataGridTextColumn { Header = Resources.HealthProfessionalSearchViewModel.LicenseHeader, Binding = new Binding(string.Format("{0}", PropertySupport.ExtractPropertyName(() => new HealthProfessionalDataContract().ProfessionalLicense))) }
            };
        }

        #endregion Search Results Datagrid
    }
}
