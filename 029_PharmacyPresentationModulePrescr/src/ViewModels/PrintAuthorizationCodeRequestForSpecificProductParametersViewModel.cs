/*
 * Collects a prescriber and a product for printing an authorization code request, then publishes
 * them as one event. Two lazily created search view models report choices back through their
 * selection and search-string events, which set Prescriber and ProductSearchResult. Typing into
 * either search clears the matching choice. Picking a product asks the controller, by active
 * province, whether the product has authorization codes, and that result gates ProcessCommand
 * together with both choices. Processing, cancelling or the application going inactive each
 * publish the same parameters event, with Cancelled set only for the last two, and then reset the
 * fields to their defaults.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.Module.Prescription.ViewModels;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<PrintAuthorizationCodeRequestForSpecificProductParametersViewModel, IPrintAuthorizationCodeRequestForSpecificProductParametersViewModel>))]
    public class PrintAuthorizationCodeRequestForSpecificProductParametersViewModel : ContainerViewModel, IPrintAuthorizationCodeRequestForSpecificProductParametersViewModel
    {
        private readonly Lazy<IPrescriberSearchViewModel> _prescriberSearchViewModel;
        private readonly Lazy<IProductSearchBaseViewModel> _productSearchViewModel;
        private readonly Lazy<IPrintAuthorizationCodeRequestForSpecificProductParametersViewModelController> _printAuthorizationCodeRequestController;

        /// <summary>
        /// Starts true and is set back to true on each product change; only
        /// CheckForAuthorizationCodes can turn it false, which disables ProcessCommand.
        /// </summary>
        private bool _authorizationCodeRequired;
        private HealthProfessionalDataContract _prescriber;
        private SearchProductResultDataContract _productSearchResult;

        public IPrescriberSearchViewModel PrescriberSearchViewModel
        {
            get
            {
                // IsValueCreated is checked before Value is read, so the handlers are attached
                // once, on the access that creates the instance; the constructor's
                // SetDefaultValues call is normally that first access.
                if (!_prescriberSearchViewModel.IsValueCreated)
                {
                    _prescriberSearchViewModel.Value.SearchResultChosenEvent += OnPrescriberSearchSelectionEvent;
                    _prescriberSearchViewModel.Value.SearchStringChangingEvent += OnPrescriberSearchStringChangingEvent;
                    _prescriberSearchViewModel.Value.SearchStringChangedEvent += OnPrescriberSearchStringChangedEvent;
                }
                return _prescriberSearchViewModel.Value;
            }
        }

        public IProductSearchBaseViewModel ProductSearchViewModel
        {
            get
            {
                // Same once-only subscription as PrescriberSearchViewModel, here for the product
                // search events.
                if (!_productSearchViewModel.IsValueCreated)
                {
                    _productSearchViewModel.Value.SearchResultChosenEvent += OnProductSearchSelectionEvent;
                    _productSearchViewModel.Value.SearchStringChangingEvent += OnProductSearchStringChangingEvent;
                    _productSearchViewModel.Value.SearchStringChangedEvent += OnProductSearchStringChangedEvent;
                }
                return _productSearchViewModel.Value;
            }
        }

        private IPrintAuthorizationCodeRequestForSpecificProductParametersViewModelController PrintAuthorizationCodeRequestController
        {
            get
            {
                return _printAuthorizationCodeRequestController.Value;
            }
        }

        public PrintAuthorizationCodeRequestForSpecificProductParametersViewModel(Func<IPrescriberSearchViewModel> prescriberSearchViewModelFactory,
            Func<IProductSearchBaseViewModel> productSearchBaseViewModelFactory,
            Func<IPrintAuthorizationCodeRequestForSpecificProductParametersViewModelController> printAuthorizationCodeRequestControllerFactory)
            : base(typeof(PrintAuthorizationCodeRequestForSpecificProductParametersViewModel).Name)
        {
            _prescriberSearchViewModel = new Lazy<IPrescriberSearchViewModel>(prescriberSearchViewModelFactory);
            _productSearchViewModel = new Lazy<IProductSearchBaseViewModel>(productSearchBaseViewModelFactory);
            _printAuthorizationCodeRequestController = new Lazy<IPrintAuthorizationCodeRequestForSpecificProductParametersViewModelController>(printAuthorizationCodeRequestControllerFactory);

            // The commands are created before SetDefaultValues because the setters it calls, and
            // the search handlers it attaches, call ProcessCommand.RaiseCanExecuteChanged.
            ProcessCommand = new DelegateCommand(ExecuteProcess, CanExecuteProcess);
            CancelCommand = new DelegateCommand(ExecuteCancel);

            SetDefaultValues();

            // When the application becomes inactive the form is handled as cancelled: a cancelled
            // event is published and the fields are reset.
            EventManager.Subscribe<ApplicationInactiveEvent>(_ => ExecuteCancel());
        }

        private void SetDefaultValues()
        {
            AuthorizationCodeRequired = true;

            Prescriber = null;
            PrescriberSearchViewModel.SetSearchStringValue(string.Empty, false, false);

            ProductSearchResult = null;
            // The ProductSearchResult setter writes search text only for a non-null product, so
            // the product box is cleared here explicitly.
            ProductSearchViewModel.SetSearchStringValue(string.Empty, false, false);
        }

        public string AuthorizationCodeRequestForSpecificProductTitle
        {
            get
            {
                // Ontario uses its own window title text; every other province gets the general
                // one.
                if (ViewModelFactory.ApplicationContext.ActiveProvince != EnumCanadaProvince.Ontario)
                    return Resources.PrintAuthorizationCodeRequestForSpecificProductParametersViewModel.WindowTitle_Text;
                else
                    return Resources.PrintAuthorizationCodeRequestForSpecificProductParametersViewModel.Ontario_WindowTitle_Text;
            }
        }

        public bool AuthorizationCodeRequired
        {
            get
            {
                return _authorizationCodeRequired;
            }
            set
            {
                if (_authorizationCodeRequired != value)
                {
                    _authorizationCodeRequired = value;
                    RaisePropertyChanged(() => AuthorizationCodeRequired);
                }
            }
        }

        private void OnPrescriberSearchSelectionEvent(object sender, SearchResultChosenEventArgs e)
        {
            // A choice without a value is ignored and leaves the current prescriber unchanged.
            if (e.Choice == null || e.Choice.Value == null)
            {
                return;
            }

            Prescriber = (HealthProfessionalDataContract)e.Choice.Value;
        }

        private void OnPrescriberSearchStringChangingEvent(object sender, SearchStringChangedEventArgs e)
        {
            // Any edit to the prescriber text drops the chosen prescriber, so Process stays
            // disabled until a result is picked again.
            Prescriber = null;
            ProcessCommand.RaiseCanExecuteChanged();
        }

        private void OnPrescriberSearchStringChangedEvent(object sender, SearchStringChangedEventArgs searchStringChangedEventArgs)
        {
            ProcessCommand.RaiseCanExecuteChanged();
        }

        public HealthProfessionalDataContract Prescriber
        {
            get
            {
                return _prescriber;
            }
            set
            {
                // Only an actual change updates the search text and the command state; assigning
                // the same prescriber again does nothing.
                if (_prescriber != value)
                {
                    _prescriber = value;
                    PrescriberSearchViewModel.SetSearchStringValue(_prescriber.FullName(), false, false, _prescriber?.UniqueId);
                    ProcessCommand.RaiseCanExecuteChanged();
                }
            }
        }

        private void OnProductSearchSelectionEvent(object sender, SearchResultChosenEventArgs e)
        {
            if (e.Choice == null || e.Choice.Value == null)
            {
                return;
            }

            ProductSearchResult = (SearchProductResultDataContract)e.Choice.Value;
        }

        private void OnProductSearchStringChangingEvent(object sender, SearchStringChangedEventArgs e)
        {
            // Editing the product text drops the chosen product, and through the setter this also
            // sets AuthorizationCodeRequired back to true.
            ProductSearchResult = null;
        }

        private void OnProductSearchStringChangedEvent(object sender, SearchStringChangedEventArgs searchStringChangedEventArgs)
        {
            ProcessCommand.RaiseCanExecuteChanged();
        }

        public SearchProductResultDataContract ProductSearchResult
        {
            get
            {
                return _productSearchResult;
            }
            set
            {
                if (_productSearchResult != value)
                {
                    _productSearchResult = value;

                    // Reset before any check, so a null product or a province without a rule
                    // leaves the requirement at true.
                    AuthorizationCodeRequired = true;

                    if (value != null)
                    {
                        ProductSearchViewModel.SetSearchStringValue(_productSearchResult.ProductName, false, false);

                        // Runs after the search text is set, and only for a non-null product; for
                        // example, in Quebec a product with no qualifying RAMQ data sets
                        // AuthorizationCodeRequired to false and disables Process.
                        CheckForAuthorizationCodes();
                    }

                    ProcessCommand.RaiseCanExecuteChanged();
                }
            }
        }

        private void CheckForAuthorizationCodes()
        {
            // Only Ontario, Alberta and Quebec have rules; any other province keeps the true set
            // by the ProductSearchResult setter. Alberta accepts a match from either the RAMQ
            // check or the ODB check.
            switch (ViewModelFactory.ApplicationContext.ActiveProvince)
            {
                case EnumCanadaProvince.Ontario:
                    AuthorizationCodeRequired = HasOdbMedicalReasonCodes();
                    break;
                case EnumCanadaProvince.Alberta:
                    AuthorizationCodeRequired = HasRamqTherapeuticIndicationCodes() || HasOdbMedicalReasonCodes();
                    break;
                case EnumCanadaProvince.Quebec:
                    AuthorizationCodeRequired = HasRamqTherapeuticIndicationCodes();
                    break;
            }
        }

        private bool HasRamqTherapeuticIndicationCodes()
        {
            if (ProductSearchResult == null)
            {
                return false;
            }

            // The controller is queried with the product's UniqueId; a null response counts as no
            // codes.
            var result = PrintAuthorizationCodeRequestController.ReadAllProductThirdPartyProgramsByProductAndRamqThirdParty(ProductSearchResult.UniqueId);

            if (result != null)
            {
                // The checks run in order and the first match returns true: an Exceptional special
                // program, then a classification equal to the fixed value below, then a
                // ControlledSubstance category. A null list counts as no match and falls through
                // to the next check.
                if (result.ProductThirdPartyPrograms == null || !result.ProductThirdPartyPrograms.Any(sc => sc.SpecialProgram.SpecialProgramType.StandardSpecialProgramType == StandardSpecialProgramType.Exceptional))
                {
                    if (result.ProductClassifications == null || !result.ProductClassifications.Any(pc => pc.Classification.Value == "562836"))
                    {
                        if (result.ProductCategories != null)
                        {
                            return result.ProductCategories.Any(pc => pc.Category == ProductCategory.ControlledSubstance);
                        }
                        return false;
                    }
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// True only when an ODB special consideration of type MedicalReason exists; a null
        /// result gives false.
        /// </summary>
        private bool HasOdbMedicalReasonCodes()
        {
            if (ProductSearchResult == null)
                return false;
            var result = PrintAuthorizationCodeRequestController.ReadAllProductThirdPartySpecialConsiderationsByProductAndOdbThirdParty(ProductSearchResult.UniqueId);
            return result != null && result.Any(sc => sc.SpecialConsideration.Type == SpecialConsiderationType.MedicalReason);
        }

        public DelegateCommand ProcessCommand { get; private set; }

        protected virtual void ExecuteProcess()
        {
            PublishPrintAuthorizationCodeRequestForSpecificProductParametersEvent();
        }

        protected bool CanExecuteProcess()
        {
            // All three must hold: a prescriber is chosen, a product is chosen, and that product
            // needs an authorization code for the active province.
            return Prescriber != null && ProductSearchResult != null && AuthorizationCodeRequired;
        }

        public DelegateCommand CancelCommand { get; private set; }

        protected virtual void ExecuteCancel()
        {
            PublishPrintAuthorizationCodeRequestForSpecificProductParametersEvent(true);
        }

        private void PublishPrintAuthorizationCodeRequestForSpecificProductParametersEvent(bool cancelled = false)
        {
            // The event is published before SetDefaultValues, so it carries the current choices
            // rather than the reset nulls; a cancelled event includes them as well.
            EventManager.Publish(new PublishPrintAuthorizationCodeRequestForSpecificProductNewParametersEvent
            {
                Cancelled = cancelled,
                Prescriber = Prescriber,
                ProductSearchResult = ProductSearchResult
            });

            SetDefaultValues();
        }

        /// <summary>
        /// Navigation is not supported for this view model; both navigation hooks throw for every
        /// request type.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }
    }
}
