/*
 * Runs an autocomplete search over pricing policies through a lazily created
 * IPriceCodeSearchController. A new search asks for page 1 with SearchCallback as the callback.
 * The callback copies the provider results, lets an optional filter action supplied by the caller
 * change that list in place, and passes the details and the total count to the base class. Later
 * pages are fetched with a direct controller call in LoadNextPage and appended. A fixed customized
 * pricing policy is offered as the default item when allowed, an error type drives HasError and a
 * localized ErrorMessage, and the grid columns are built at construction and rebuilt on a language
 * change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Search;
using Infrastructure.Workflow.Client.Enum;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModel.Resources;
using PriceCodeSearchViewModelRes = Pharmacy.Presentation.ViewModel.Resources.PriceCodeSearchViewModel;

namespace Pharmacy.Presentation.ViewModel
{
    public class PriceCodeSearchViewModel : AutoCompleteSearchViewModel<PricingPolicyDataContract>, IPriceCodeSearchViewModel
    {
        #region Fields

        /// <summary>
        /// Lazy delays creating the controller until the first search or cancel.
        /// </summary>
        private readonly Lazy<IPriceCodeSearchController> _controller;

        /// <summary>
        /// For exposed in property
        /// </summary>
        private PricingErrorType _errorType;

        /// <summary>
        /// Null means no filtering; when set, it receives the mutable result list before the
        /// details are extracted, so items it adds or removes change what is shown.
        /// </summary>
        private Action<List<SearchProviderResultDataContract<PricingPolicyDataContract>>> _doSearchResultFilterAction;
        #endregion

        #region Properties

        private IPriceCodeSearchController Controller
        {
            get
            {
                return _controller.Value;
            }
        }

        /// <summary>
        /// Customized PricingPolicy data constract
        /// </summary>
        private readonly PricingPolicyDataContract _spc = new PricingPolicyDataContract
        {
            PriceCode = PricingPolicyDataContractRes.CustomizedPricingPolicyPriceCode,
            Name = new StringDataContract(PricingPolicyDataContractRes.CustomizedPricingPolicyDescription)
        };

        #endregion

        #region Constructor

        /// <summary>
        /// Columns are built before PageSize is set; PageSize 20 is the page size used for criteria
        /// in both Search and LoadNextPage.
        /// </summary>
        public PriceCodeSearchViewModel(Func<IPriceCodeSearchController> controller)
            : base(typeof(PriceCodeSearchViewModel).Name)
        {
            _controller = new Lazy<IPriceCodeSearchController>(controller);

            InitializePriceCodeDataGridColumns();

            PageSize = 20;
            AllowCustomizedPricingPolicy = true;
        }

        #endregion

        #region Properties


        #region Implementation of IPriceCodeSearchViewModel

        public bool HasError
        {
            get
            {
                // Any value other than NoError counts as an error.
                return ErrorType != PricingErrorType.NoError;
            }
        }

        public PricingErrorType ErrorType
        {
            get
            {
                return _errorType;
            }
            set
            {
                // ErrorMessage and HasError are derived from this value, so all three are notified
                // together.
                _errorType = value;
                RaisePropertyChanged(() => ErrorType);
                RaisePropertyChanged(() => ErrorMessage);
                RaisePropertyChanged(() => HasError);
            }
        }

        public string ErrorMessage
        {
            get
            {
                // Maps each known error type to its resource string; any other enum value throws
                // NotImplementedException.
                switch (ErrorType)
                {
                    case PricingErrorType.NoError:
                        return string.Empty;

                    case PricingErrorType.PricingNotFound:
                        return PriceCodeSearchViewModelRes.PricingNotFound;

                    case PricingErrorType.PricingGridOptionNotSupported:
                        return PriceCodeSearchViewModelRes.PricingGridOptionNotSupported;

                    case PricingErrorType.PricingDoesNotSupportCompound:
                        return PriceCodeSearchViewModelRes.PricingDoesNotSupportCompound;

                    default:
                        throw new NotImplementedException();
                }
            }
        }

        #endregion


        /// <summary>
        /// Set to true by the constructor; when false, DefaultItem returns null and the customized
        /// policy is not offered.
        /// </summary>
        public bool AllowCustomizedPricingPolicy { get; set; }
        #endregion

        #region Override Search

        protected override void CancelAllSearch()
        {
            // Passes null criteria, a null callback and false for the last argument to the same
            // controller method that Search uses.
            Controller.SearchPricingPolicies(null, null, false);
        }

        protected override bool NotifySearchStringChanging(string newValue)
        {
            // A forced search is allowed only when the view model is workflow-context sensitive
            // and its state is Enabled or AcceptingOrder. CanForceSearch is set before the base
            // call so the base class sees the new value.
            bool isForceSearch = IsWorkflowContextSensitive && (ViewState == ViewState.Enabled || ViewState == ViewState.AcceptingOrder);
            CanForceSearch = isForceSearch;
            base.NotifySearchStringChanging(newValue);
            return isForceSearch;
        }

        protected override void Search(bool direct = false)
        {
            // A new search always starts again at page 1 with the current keywords.
            var criteria = new PricingPolicySearchCriteriaDataContract
            {
                Keywords = this.SearchString,
                PageSize = (int)PageSize,
                PageNumber = 1,
                SeparateWeightFromSearchProviders = true
            };

            // The results come back through SearchCallback, unlike LoadNextPage, which uses the
            // returned value directly.
            Controller.SearchPricingPolicies(criteria, SearchCallback, true);
        }

        protected override PricingPolicyDataContract DefaultItem
        {
            get
            {
                if (!AllowCustomizedPricingPolicy)
                {
                    return null;
                }
                // Returns the same shared _spc instance each time, built from the customized price
                // code and description resources.
                return _spc;
            }
        }

        #endregion

        /// <summary>
        /// Expose method to change the search results
        /// </summary>
        public Action<List<SearchProviderResultDataContract<PricingPolicyDataContract>>> DoSearchResultFilter
        {
            set
            {
                _doSearchResultFilterAction = value;
            }
        }

        public void SearchCallback(AggregateSearchResultDataContract<PricingPolicyDataContract> result)
        {
            var results = new List<SearchProviderResultDataContract<PricingPolicyDataContract>>();
            // When Results is null, the filter is not called and an empty list is passed with the
            // reported count.
            if (result.Results != null)
            {
                results.AddRange(result.Results);

                if (_doSearchResultFilterAction != null)
                {
                    _doSearchResultFilterAction(results);
                }
            }

            // ResultCount is passed on unchanged, so if the filter removes 2 of 20 items, the
            // count still reads the value reported by the search.
            SetSearchResults(results.Select(p => p.Detail), result.ResultCount);
        }

        /// <summary>
        /// Appends the next page using the same keywords and page size. DoSearchResultFilter is
        /// applied only in SearchCallback, not to the pages added here.
        /// </summary>
        protected override void LoadNextPage(short pageNumber)
        {
            var criteria = new PricingPolicySearchCriteriaDataContract
            {
                Keywords = SearchString,
                PageSize = (int)PageSize,
                PageNumber = pageNumber,
                SeparateWeightFromSearchProviders = true
            };

            var result = Controller.SearchPricingPolicies(criteria);

            AddToSearchResults(result.Results.Select(p => p.Detail));
        }

        protected override PricingPolicyDataContract GetMoreResultDataContract()
        {
            var dc = base.GetMoreResultDataContract();
            // Both bound columns, PriceCode and Name.Current, show "..." for this row.
            dc.PriceCode = "...";
            dc.Name = new StringDataContract("...", "...");
            return dc;
        }

        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            // Rebuilding the columns lets the headers pick up the resource strings for the new
            // culture.
            InitializePriceCodeDataGridColumns();
        }

        #region Initialization

        private void InitializePriceCodeDataGridColumns()
        {
            // Binding paths come from property expressions, giving "PriceCode" and "Name.Current",
            // so renaming those properties updates the bindings automatically.
            var propName = Microsoft.Practices.Prism.ViewModel.PropertySupport.ExtractPropertyName(() => new PricingPolicyDataContract().PriceCode);
            var descPropName = string.Format("{0}.{1}",
                Microsoft.Practices.Prism.ViewModel.PropertySupport.ExtractPropertyName(() => new PricingPolicyDataContract().Name),
                Microsoft.Practices.Prism.ViewModel.PropertySupport.ExtractPropertyName(() => new StringDataContract().Current));

            // The whole collection is replaced rather than cleared, so the grid receives a new set
            // of columns.
            SearchResultsDataGridColumns = new ObservableConcurrentCollection<DataGridColumn>
            {
                new DataGridTextColumn
                {
                    Header = PriceCodeSearchViewModelRes.PriceCode_Header,
                    Binding = new Binding(propName)
                },

                new DataGridTextColumn
                {
                    Header = PriceCodeSearchViewModelRes.Description_Header,
                    Binding = new Binding(descPropName)
                }
            };
        }

        #endregion
    }
}
