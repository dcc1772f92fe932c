/*
 * Edits a patient's price code through an embedded price-code search view model and keeps the
 * chosen code in PriceCode. The search view model is created on the first read of
 * PatientPriceCodeSearchViewModel, which also subscribes this object to its selection and
 * search-string events. Those handlers clear or set PriceCode and re-raise the three public
 * events. SetPriceCodeData loads a code and looks it up through a lazily created controller with a
 * one-result search, whose callback either fills in the search text or flags the code as not
 * found. AssignDataContext copies PriceCode back into a patient contract.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Prescription;
using Infrastructure.DataContract.Search;
using Pharmacy.Common;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.ViewModelService.Converter;
using System.ComponentModel;
using Pharmacy.Presentation.Container;
using Infrastructure.DataContract.Helper;
using Pharmacy.Presentation.Controller;
using System;
using System.Linq;
using Infrastructure.WPF;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModel.Resources;
using System.Windows;
using Unity;
using Pharmacy.Presentation.Container.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Infrastructure.DataContract.Patient;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.Presentation.ViewModel
{
    [TypeConverter(typeof(ViewModelConverter<PatientPricingPolicyViewModel, IPatientPricingPolicyViewModel>))]
    public class PatientPricingPolicyViewModel : ContainerViewModel, IPatientPricingPolicyViewModel
    {
        /// <summary>
        /// Raised after a search result is chosen. The Changing and Changed events below mirror the
        /// search view model's search-string events.
        /// </summary>
        public event EventHandler PriceCodeChangedEvent;
        public event EventHandler PriceCodeResultChangingEvent;
        public event EventHandler PriceCodeResultChangedEvent;

        private readonly System.Lazy<IPriceCodeSearchController> _controller;
        private readonly System.Lazy<IPriceCodeSearchViewModel> _patientPriceCodeSearchViewModelLazy;

        /// <summary>
        /// Null until the property getter first runs; being non-null afterwards stops the handlers
        /// from being subscribed twice.
        /// </summary>
        private IPriceCodeSearchViewModel _patientPriceCodeSearchViewModel;
        private string _priceCode;

        private IPriceCodeSearchController Controller
        {
            get
            {
                return _controller.Value;
            }
        }

        public IPriceCodeSearchViewModel PatientPriceCodeSearchViewModel
        {
            get
            {
                // On first access the handlers are wired, the error state is reset and customized
                // pricing policies are turned off.
                if (_patientPriceCodeSearchViewModel == null)
                {
                    _patientPriceCodeSearchViewModel = _patientPriceCodeSearchViewModelLazy.Value;
                    _patientPriceCodeSearchViewModel.SearchResultChosenEvent += OnPatientPriceCodeSearchSelectionEvent;
                    _patientPriceCodeSearchViewModel.SearchStringChangingEvent += OnPatientPriceCodeSearchStringChangingEvent;
                    _patientPriceCodeSearchViewModel.SearchStringChangedEvent += OnPatientPriceCodeSearchStringChangedEvent;
                    _patientPriceCodeSearchViewModel.ErrorType = PricingErrorType.NoError;
                    _patientPriceCodeSearchViewModel.AllowCustomizedPricingPolicy = false;
                }
                return _patientPriceCodeSearchViewModel;
            }             
        }

        public override Infrastructure.Workflow.Client.Enum.ViewState ViewState
        {
            get { return base.ViewState; }
            set
            {
                base.ViewState = value;
                // Reading the property here can create and wire the search view model; the child
                // takes on this view model's view state.
                SetViewState(PatientPriceCodeSearchViewModel, ViewState);
            }
        }

        public PatientPricingPolicyViewModel(Func<IPriceCodeSearchController> controller) : base(typeof(PatientPricingPolicyViewModel).Name)
        {
            _controller = new Lazy<IPriceCodeSearchController>(controller);
            // The search view model is not taken from this lazy until
            // PatientPriceCodeSearchViewModel is first read.
            _patientPriceCodeSearchViewModelLazy = GetViewModelFactory<IPriceCodeSearchViewModel>(true, null);
            RaisePropertyChanged(() => PatientPriceCodeSearchViewModel);
        }

        public override void GetDirtyFlagCollection(DirtyFlagCollectionDataContract compositeCollection)
        {
            base.GetDirtyFlagCollection(compositeCollection);
            // Adds the child's dirty flags to the same collection, so edits in the search box
            // count alongside this view model's own.
            PatientPriceCodeSearchViewModel.GetDirtyFlagCollection(compositeCollection);
        }

        public bool IsValid
        {            
            // Valid when the code and the search text are both empty or both filled. For example,
            // typing text without choosing a result empties PriceCode through the changing handler
            // while the text stays, which makes this false.
            get { return (string.IsNullOrEmpty(PriceCode) && string.IsNullOrEmpty(PatientPriceCodeSearchViewModel.SearchString)) || (!string.IsNullOrEmpty(PriceCode) && !string.IsNullOrEmpty(PatientPriceCodeSearchViewModel.SearchString)); }
        }

        public virtual string PriceCode
        {
            get { return _priceCode; }
            [NotifyWhenDirty]
            set
            {
                _priceCode = value;
                RaisePropertyChanged(() => PriceCode);
            }
        }

        private void OnPatientPriceCodeSearchStringChangingEvent(object sender, SearchStringChangedEventArgs e)
        {
            // Any edit of the search text clears the error and the code, so PriceCode stays empty
            // until a result is chosen again. CanSetDirtyFlag is set on the args before the public
            // event fires.
            PatientPriceCodeSearchViewModel.ErrorType = PricingErrorType.NoError;
            PriceCode = string.Empty;
            e.CanSetDirtyFlag = true;

            if (PriceCodeResultChangingEvent != null)
            {
                PriceCodeResultChangingEvent(this, EventArgs.Empty);
            }
        }

        private void OnPatientPriceCodeSearchStringChangedEvent(object sender, SearchStringChangedEventArgs e)
        {
            if (PriceCodeResultChangedEvent != null)
            {
                PriceCodeResultChangedEvent(this, EventArgs.Empty);
            }
        }

        private void OnPatientPriceCodeSearchSelectionEvent(object sender, SearchResultChosenEventArgs e)
        {
            // A missing choice is ignored entirely, and PriceCodeChangedEvent is not raised.
            if (e.Choice == null || e.Choice.Value == null)
            {
                return;
            }

            // A direct cast, so a choice value of another type throws InvalidCastException.
            PricingPolicyDataContract priceCode = (PricingPolicyDataContract)e.Choice.Value;
            if (priceCode != null)
            {
                // The search box shows the formatted code, while PriceCode keeps the raw code.
                PatientPriceCodeSearchViewModel.SetSearchStringValue(priceCode.GetStringFormattedPriceCode());
                PriceCode = priceCode.PriceCode;
            }
            if (PriceCodeChangedEvent != null)
            {
                PriceCodeChangedEvent(this, EventArgs.Empty);
            }
        }

        public void ClearSearchStringDirtyFlag()
        {
            // Clears this view model's flags and the child's search-string flag.
            ClearDirtyFlags();
            PatientPriceCodeSearchViewModel.ClearSearchStringDirtyFlag();
        }

        public void SetPriceCodeData(string priceCode)
        {
            // Active is off and Loading is on while the code is stored and the lookup is started,
            // and both are restored afterwards. The search callback may run after this method
            // returns.
            Active = false;
            Loading = true;
            ClearDirtyFlags();
            PriceCode = priceCode;
            SetSelectedPriceCode();
            Active = true;
            Loading = false;
        }

		public void SetPatientPriceCodeData(PatientDataContract patient)
        {
            // A null patient clears the code, which then clears the search text without searching.
            SetPriceCodeData(patient != null ? patient.PriceCode : string.Empty);
        }

        private void SetSelectedPriceCode()
        {
            // For an empty code, the search text is reset only when it is non-empty, and no search
            // is issued.
            PatientPriceCodeSearchViewModel.ErrorType = PricingErrorType.NoError;
            if (string.IsNullOrEmpty(PriceCode))
            {
                if (PatientPriceCodeSearchViewModel.SearchString != null && !PatientPriceCodeSearchViewModel.SearchString.Equals(string.Empty))
                {
                    PatientPriceCodeSearchViewModel.SetSearchStringValue(string.Empty);
                }
                return;
            }

            // PageSize 1 with the code as keywords means only the first match is considered.
            Controller.SearchPricingPolicies(new PricingPolicySearchCriteriaDataContract { Keywords = PriceCode, PageSize = 1 }, SearchPricingPoliciesCallback, true);
        }

        private void SearchPricingPoliciesCallback(AggregateSearchResultDataContract<PricingPolicyDataContract> searchResults)
        {
            // No match sets PricingNotFound and leaves the search text as it was.
            if (searchResults == null || searchResults.Results == null || !searchResults.Results.Any())
            {
                PatientPriceCodeSearchViewModel.ErrorType = PricingErrorType.PricingNotFound;
                return;
            }

			// The text is rewritten only when it differs from the match ignoring case; for
			// example, "abc" against a formatted "ABC" is left alone.
			if (PatientPriceCodeSearchViewModel.SearchString == null || !PatientPriceCodeSearchViewModel.SearchString.Equals(searchResults.Results[0].Detail.GetStringFormattedPriceCode(), StringComparison.InvariantCultureIgnoreCase))
			{
				PatientPriceCodeSearchViewModel.SetSearchStringValue(searchResults.Results[0].Detail.GetStringFormattedPriceCode());
			}
		}

        /// <summary>
        /// Writes through the reference into the caller's contract; a null contract throws here.
        /// </summary>
        public void AssignDataContext(ref PatientDataContract dataContract)
        {
            dataContract.PriceCode = PriceCode;
        }
    }
}
