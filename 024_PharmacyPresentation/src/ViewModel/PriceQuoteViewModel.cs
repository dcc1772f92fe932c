/*
 * Drives a price-quote screen. The user picks a product pack through a product search view model
 * that is created on first use, enters a quantity and a days supply, then runs an analysis that
 * asks the controller for a quote and shows its cost figures. Choosing a search result fills the
 * product fields and reads pack details from the controller. Typing a new search string clears the
 * product and analysis fields. The selected pack id and DispencedQuantity gate AnalysisCommand, so
 * the code that changes them raises CanExecuteChanged. The view closes through CloseAction when
 * ApplicationInactiveEvent is published.
 */
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using System;
using Pharmacy.Common;
using Pharmacy.DataContract.Common;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Resources;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.ViewModel.Interface;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.ViewModel;

namespace Pharmacy.Presentation.ViewModel
{
    [System.ComponentModel.TypeConverter(typeof(ViewModelService.Converter.ViewModelConverter<PriceQuoteViewModel, Interface.IPriceQuoteViewModel>))]
    public class PriceQuoteViewModel : ContainerViewModel, Interface.IPriceQuoteViewModel
    {
        /// <summary>
        /// The controller is created by the factory delegate on the first read of Controller.
        /// </summary>
        private readonly Lazy<IPriceQuoteController> _controller;
        private readonly DelegateCommand _resetCommand;
        private readonly DelegateCommand _analysisCommand;
        private readonly Lazy<IProductSearchViewModel> _lazyProductSearchViewModel;
        /// <summary>
        /// Holds the instance once its two handlers have been attached, so the handlers are
        /// attached only once.
        /// </summary>
        private IProductSearchViewModel _productSearchViewModel;
        /// <summary>
        /// Guid.Empty means no pack is chosen; setting it through SelectedPackUniqueId does not
        /// refresh the command state.
        /// </summary>
        private Guid _selectedPackUniqueId;
        private String _productName;
        private String _medicationStrength;
        private String _medicationForm;
        private String _packInfo;
        private String _quantitiesPackUnit;
        private Decimal _dispencedQuantity;
        private UInt32 _daysSupply;
        private String _upc;
        private decimal _unitAac;
        private decimal _unitCostCharged;
        private decimal _totalCost;
        private decimal _profit;
        private decimal _dispensingFee;
        private String _supplier;

        /// <summary>
        /// Must be assigned before ApplicationInactiveEvent is published, because the subscription
        /// in the constructor invokes it directly.
        /// </summary>
        public Action CloseAction
        {
            get;
            set;
        }

        public PriceQuoteViewModel(Func<IPriceQuoteController> controller,
                                                        Func<Interface.IProductSearchViewModel> productSearchViewModel)
            : base(typeof(PriceQuoteViewModel).Name)
        {
            _controller = new Lazy<IPriceQuoteController>(controller);
            _lazyProductSearchViewModel = new Lazy<IProductSearchViewModel>(productSearchViewModel);

            _resetCommand = new DelegateCommand(DoResetCommand);
            // CanDoAnalysisCommand decides when the analysis button is enabled.
            _analysisCommand = new DelegateCommand(DoAnalysisCommand, CanDoAnalysisCommand);


            // Handle Event
            EventManager.Subscribe<ApplicationInactiveEvent>(delegate
            {
                // Close view when Application is inactive
                CloseAction.Invoke();
            });

        }

        protected IPriceQuoteController Controller
        {
            get { return _controller.Value; }
        }

        public bool ShowCreation { get; set; }

        #region Commands
        public DelegateCommand AnalysisCommand { get { return _analysisCommand; } }
        public DelegateCommand ResetCommand { get { return _resetCommand; } }

        // ReSharper disable once InconsistentNaming
        private bool CanDoAnalysisCommand()
        {
            // For example, a chosen pack with quantity 0 leaves the command disabled; DaysSupply
            // plays no part in this check.
            return _selectedPackUniqueId != Guid.Empty &&
                DispencedQuantity > 0;
        }

        // ReSharper disable once InconsistentNaming
        public void DoAnalysisCommand()
        {
            // The guard is repeated here because this method is public and can be called without
            // going through the command.
            if (_selectedPackUniqueId == Guid.Empty) return;

            // The request carries the chosen pack, DaysSupply as Duration, the dispensed quantity
            // and a fixed price code.
            var pricingQuoteResultsDataContract = this.Controller.GetQuote(new PricingQuoteDataContract
                                                                           {
                                                                               PackUniqueId = _selectedPackUniqueId,
                                                                               Duration = DaysSupply,
                                                                               Quantity = DispencedQuantity,
                                                                               PriceCode = "C00"
                                                                           });

            // A null quote leaves the previously shown analysis values on screen.
            if (pricingQuoteResultsDataContract != null)
            {
                Upc = pricingQuoteResultsDataContract.Upc;
                UnitAac = pricingQuoteResultsDataContract.UnitAac;
                UnitCostCharged = pricingQuoteResultsDataContract.UnitCostCharged;
                Profit = pricingQuoteResultsDataContract.Profit;
                // Shows the supplier name's current text, or an empty string when the quote has no
                // supplier.
                Supplier = pricingQuoteResultsDataContract.Supplier != null ? pricingQuoteResultsDataContract.Supplier.Name.Current : string.Empty;
                TotalCost = pricingQuoteResultsDataContract.TotalCost;
                DispensingFee = pricingQuoteResultsDataContract.DispensingFee;
            }
        }

        // ReSharper disable once InconsistentNaming
        private void DoResetCommand()
        {
            // Analysis fields are cleared before product fields; both methods zero
            // DispencedQuantity and raise its change.
            ClearAnalysisInfo();
            ClearProductInfo();

            // Force check for enabled AnalysisCommand State
            AnalysisCommand.RaiseCanExecuteChanged();
        }

        #endregion

        /// <summary>
        /// On first access this fetches the instance and subscribes to its selection and
        /// search-string events. The ProductName setter reads this property, so setting ProductName
        /// also creates the instance.
        /// </summary>
        public virtual IProductSearchViewModel ProductSearchViewModel
        {
            get
            {
                // Lazy Load
                if (_productSearchViewModel == null)
                {
                    _productSearchViewModel = _lazyProductSearchViewModel.Value;

                    _productSearchViewModel.SearchResultChosenEvent += OnProductSearchSelectionEvent;
                    _productSearchViewModel.SearchStringChangingEvent += OnProductSearchStringChangingEvent;
                }
                return _productSearchViewModel;
            }
        }

        #region ViewProperties

        public System.Guid SelectedPackUniqueId
        {
            get { return _selectedPackUniqueId; }
            set { _selectedPackUniqueId = value; }
        }

        public virtual string ProductName
        {
            get { return _productName; }
            set 
            { 
                _productName = value; 
                RaisePropertyChanged(() => ProductName);
                // Every assignment, including clearing to an empty string, is pushed into the
                // search view model's search text.
                ProductSearchViewModel.SetSearchStringValue(value);
            } 
        }

        public virtual String MedicationStrength
        {
            get { return _medicationStrength; }
            set { _medicationStrength = value; RaisePropertyChanged(() => MedicationStrength); }
        }

        public virtual String MedicationForm
        {
            get { return _medicationForm; }
            set { _medicationForm = value; RaisePropertyChanged(() => MedicationForm); }
        }

        public virtual String PackInfo
        {
            get { return _packInfo; }
            set { _packInfo = value; RaisePropertyChanged(() => PackInfo); }
        }

        public String QuantitiesPackUnit
        {
            get { return _quantitiesPackUnit; }
            set { _quantitiesPackUnit = value; RaisePropertyChanged(() => QuantitiesPackUnit); }
        }


        public virtual Decimal DispencedQuantity
        {
            get { return _dispencedQuantity; }
            set
            {
                _dispencedQuantity = value;
                RaisePropertyChanged(() => DispencedQuantity);
                // The quantity is part of the command's enable rule, so its state is rechecked on
                // every change.
                AnalysisCommand.RaiseCanExecuteChanged();
            }
        }

        public virtual UInt32 DaysSupply
        {
            get { return _daysSupply; }
            set
            {
                _daysSupply = value;
                RaisePropertyChanged(() => DaysSupply);
                // Also rechecks the command state, although only the pack and the quantity decide
                // it.
                AnalysisCommand.RaiseCanExecuteChanged();
            }
        }

        public virtual string Upc
        {
            get { return _upc; }
            set { _upc = value; RaisePropertyChanged(() => Upc); }
        }

        public virtual decimal UnitAac
        {
            get { return _unitAac; }
            set 
            {
                _unitAac = value;
                RaisePropertyChanged(() => UnitAac);
            }
        }

        public virtual decimal UnitCostCharged
        {
            get { return _unitCostCharged; }
            set
            {
                _unitCostCharged = value;
                RaisePropertyChanged(() => UnitCostCharged);
            }
        }

        public virtual decimal TotalCost
        {
            get { return _totalCost; }
            set
            {
                _totalCost = value;
                RaisePropertyChanged(() => TotalCost);
            }
        }

        public virtual decimal Profit
        {
            get { return _profit; }
            set { _profit = value; RaisePropertyChanged(() => Profit); }
        }

        public virtual decimal DispensingFee
        {
            get { return _dispensingFee; }
            set { _dispensingFee = value; RaisePropertyChanged(() => DispensingFee); }
        }


        public virtual String Supplier
        {
            get { return _supplier; }
            set { _supplier = value; RaisePropertyChanged(() => Supplier); }
        }

        #endregion Properties

        #region Event Methods

        private void OnProductSearchSelectionEvent(object sender, SearchResultChosenEventArgs e)
        {
            // Empty selections are ignored; the cast below expects the chosen value to be a
            // SearchProductResultDataContract.
            if (e.Choice == null || e.Choice.Value == null)
                return;

            SearchProductResultDataContract choice = (SearchProductResultDataContract)e.Choice.Value;

            ProductName = choice.ProductName;
            MedicationStrength = choice.ProductStrength;
            MedicationForm = choice.FormName;
            // The backing field is set directly, bypassing the SelectedPackUniqueId property.
            _selectedPackUniqueId = choice.PackUniqueId;

            // Pack details are read in the active patient's language, with today's date as the
            // service date.
            var productPackData = this.Controller.ReadProductPack(new ReadProductPackDataContract { PackUniqueId = choice.PackUniqueId, Language = ViewModelFactory.ApplicationContext.ActivePatientLanguage, ServiceDate = DateTime.Now.Date });
            
            PackInfo = productPackData.PackFullDescription;
            // Falls back to the localized unit resource text when the pack has no unit name.
            QuantitiesPackUnit = productPackData.QuantityPackUnit != null ? productPackData.QuantityPackUnit.Current : Resources.PriceQuoteViewModel.Unit;
            
            AnalysisCommand.RaiseCanExecuteChanged();
        }

        private void OnProductSearchStringChangingEvent(object sender, SearchStringChangedEventArgs e)
        {
            // When I change the Product search, it must clear the other Product info.
            ClearProductInfo();
            // After both clears, ProductName is set to the typed text, replacing the empty string
            // from ClearProductInfo. The pack id stays empty, so analysis remains disabled until a
            // new result is chosen.
            ClearAnalysisInfo();

            ProductName = e.NewValue;
            AnalysisCommand.RaiseCanExecuteChanged();
        }


        #endregion

        /// <summary>
        /// Quantities and the selected pack id are reset too, which disables the analysis command.
        /// </summary>
        private void ClearProductInfo()
        {
            ProductName = string.Empty;
            MedicationStrength = string.Empty;
            MedicationForm = string.Empty;
            PackInfo = string.Empty;
            QuantitiesPackUnit = string.Empty;
            DaysSupply = 0;
            DispencedQuantity = 0;
            _selectedPackUniqueId = Guid.Empty;
        }

        /// <summary>
        /// DispencedQuantity is zeroed here as well, while Upc is left unchanged.
        /// </summary>
        private void ClearAnalysisInfo()
        {
            UnitAac = 0;
            Supplier = string.Empty;
            DispencedQuantity = 0;
            DispensingFee = 0;
            Profit = 0;
            TotalCost = 0;
            UnitCostCharged = 0;
        }
    }
}
