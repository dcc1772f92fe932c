using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.Workflow.Client.Enum;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.Module.Prescription.ViewModels.Resources;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Infrastructure.DataContract.CDM;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Beautification = Infrastructure.WPF.NotifyWhenDirtyAttribute;
using Infrastructure.Common.Helpers;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Presentation.Module.Prescription.Enums;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// Every getter and setter reads or writes through Binding, the contract instance handed in by
    /// SetCurrentModel, so most members need Binding to be set before use.
    /// </summary>
    public class PrescriptionCompoundGridViewItemModel : GridViewItemModel<PrescriptionCompoundCompositionDataContract>, IPrescriptionCompoundGridViewItemModel
    {
        /// <summary>
        /// Becomes true when a listener cancels the AddingNewProductEvent for a chosen product, and
        /// false when a product is accepted.
        /// </summary>
        private bool _rowIsInvalid;
        private Dictionary<StandardThirdParty, Guid> _thirdParties;
        /// <summary>
        /// The setter also forwards the dictionary to the product search view model as the
        /// "ThirdParties" navigation parameter; reading ProductSearchViewModel there creates and
        /// wires it if it does not exist yet.
        /// </summary>
        public Dictionary<StandardThirdParty, Guid> ThirdParties
        {
            get { return _thirdParties; }
            set
            {
                _thirdParties = value;
                RequestNavigate(ProductSearchViewModel, NavigationRequestType.PassParameters, new ViewParameterCollection { { "ThirdParties", value } });
            }
        }
        /// <summary>
        /// Returns the Guid stored under StandardThirdParty.Ramq, or null when the dictionary is
        /// null or has no such key; a null result skips the acquisition code lookup in
        /// OnProductSearchSelectionEventCallback.
        /// </summary>
        protected Guid? RamqUniqueIdentifier()
        {
            return (ThirdParties != null && ThirdParties.ContainsKey(StandardThirdParty.Ramq)) ? ThirdParties[StandardThirdParty.Ramq] : (Guid?)null;
        }

        /// <summary>
        /// True only when all four text fields are null or empty; a value of only spaces counts as
        /// non-empty here, unlike IsAllDataValidated, which uses IsNullOrWhiteSpace.
        /// </summary>
        public bool IsEmpty
        {
            get 
            {
                return string.IsNullOrEmpty(ProductName) && string.IsNullOrEmpty(MedicationGenericName) &&
                    string.IsNullOrEmpty(MedicationStrength) && string.IsNullOrEmpty(MedicationForm);
            }
        }
        /// <summary>
        /// All three tests must pass: for example ProductName "X", QtyBilled 2 and QtyPrepared 0
        /// give false because the prepared quantity is not positive.
        /// </summary>
        public bool IsAllDataValidated
        {
            get
            {
                return !string.IsNullOrWhiteSpace(ProductName) && 
                       QtyBilled > 0 &&
                       QtyPrepared > 0;
            }
        }

        private readonly Lazy<IProductSearchViewModel> _productSearchViewModel;
        /// <summary>
        /// The first access creates the lazy value and attaches the chosen, cleared and
        /// string-changing handlers, seeds the search box with Binding.ProductName and subscribes
        /// to service date requests. Testing IsValueCreated before touching Value makes this wiring
        /// run once only.
        /// </summary>
        public IProductSearchViewModel ProductSearchViewModel
        {
            get
            {
                if (!_productSearchViewModel.IsValueCreated)
                { 
                    _productSearchViewModel.Value.SearchResultChosenEvent += OnProductSearchSelectionEvent;
                    _productSearchViewModel.Value.SearchResultClearedEvent += OnClearSearchResults;
                    _productSearchViewModel.Value.SearchStringChangingEvent += OnProductSearchStringChangingEvent;
                    _productSearchViewModel.Value.SetSearchStringValue(Binding.ProductName);
                    Subscribe<ProductSearchViewModelEvent.GetServiceDateEvent>(_productSearchViewModel.Value, GetServiceDateEventRaised);
                }
                return _productSearchViewModel.Value;
            }
        }

        /// <summary>
        /// Answers the search view model's request by writing the parent grid's service date into
        /// the event argument; the date stays null when no parent grid is attached.
        /// </summary>
        private void GetServiceDateEventRaised(ProductSearchViewModelEvent.GetServiceDateEvent obj)
        {
            if (obj?.Argument != null)
            {
                obj.Argument.ServiceDate = PrescriptionCompoundGridViewModel?.GetServiceDate();
            }
        }

        /// <summary>
        /// The setter passes the same state to the search view model, so the row and its search box
        /// share one view state; the first set also creates the search view model.
        /// </summary>
        public override ViewState ViewState
        {
            get => base.ViewState;
            set
            {
                base.ViewState = value;
                ProductSearchViewModel.ViewState = value;
            }
        }

        /// <summary>
        /// Returns null when PrescriptionCompoundGridViewModel has not been assigned.
        /// </summary>
        private DateTime? GetServiceDate()
        {
            return PrescriptionCompoundGridViewModel?.GetServiceDate();
        }

        /// <summary>
        /// Builds the coverage request for a pack; Date keeps its default value when there is no
        /// service date.
        /// </summary>
        private ReadPackCoveragesDataContract GetReadPackCoveragesDataContract(Guid packUniqueId)
        {
            ReadPackCoveragesDataContract readPackCoveragesDataContract = new ReadPackCoveragesDataContract { PackUniqueId = packUniqueId };
            DateTime? date = GetServiceDate();
            if (date.HasValue)
            {
                readPackCoveragesDataContract.Date = date.Value;
            }
            return readPackCoveragesDataContract;
        }

        private List<PackCoverageDataContract> _packCoverages;
        /// <summary>
        /// When the field is null the getter asks the controller for coverages, and the callback
        /// stores the list. The getter returns whatever the field holds once that call returns; if
        /// the callback has not run by then, null is returned and the next read asks again.
        /// </summary>
        public List<PackCoverageDataContract> PackCoverages
        {
            get
            {
                if (_packCoverages == null)
                {
                    Controller.ReadPackCoveragesDirect(GetReadPackCoveragesDataContract(Binding.ProductPackUniqueId), p =>
                    {
                        _packCoverages = p;
                    });
                }
                return _packCoverages;
            }
            set
            {
                _packCoverages = value;
            }
        }

        /// <summary>
        /// The helper is built from the injected factory on first use only.
        /// </summary>
        private readonly Lazy<PackSearchHelper> _packSearchHelper;
        private PackSearchHelper PackSearchHelper
        {
            get { return _packSearchHelper.Value; }
        }

        /// <summary>
        /// The controller is built from the injected factory on first use only, and is shared by
        /// every read this row performs.
        /// </summary>
        private readonly Lazy<IPrescriptionCompoundCompositionController> _controller;
        private IPrescriptionCompoundCompositionController Controller => _controller.Value;

        /// <summary>
        /// Set to true by HandleDirtyFlag outside Loading, and reset to false by the constructor
        /// and by SetCurrentPrescriptionCompoundComposition.
        /// </summary>
        public bool IsModified { get; set; }
        /// <summary>
        /// Parent grid; GetUnitCost, the QtyBilled setter, OnProductSearchSelectionEventCallback
        /// and the prorated methods dereference it, so it must be set before any of them run.
        /// </summary>
        public IPrescriptionCompoundGridViewModel PrescriptionCompoundGridViewModel { get; set; }

        /// <summary>
        /// The controller and helper factories are wrapped in Lazy so they are only invoked when
        /// first needed. The prorated adjustment view model is created right away because its
        /// ParentViewModel is set to this row here.
        /// </summary>
        public PrescriptionCompoundGridViewItemModel(Func<PackSearchHelper> packSearchHelper,
            Func<IPrescriptionCompoundCompositionController> controller)
            : base(typeof(PrescriptionCompoundGridViewItemModel).Name)
        {
            _prescriptionPRAModalCompound = GetViewModelFactory<IPrescriptionPRAModalViewModel>();
            _productSearchViewModel = GetViewModelFactory<IProductSearchViewModel>();
            _prescriptionCompoundProratedQuantityAdjustment = GetViewModelFactory<IPrescriptionCompoundProratedQuantityAdjustmentViewModel>();
            PrescriptionCompoundProratedQuantityAdjustment.ParentViewModel = this;
            _controller = new Lazy<IPrescriptionCompoundCompositionController>(controller);
            _packSearchHelper = new Lazy<PackSearchHelper>(packSearchHelper);
            IsModified = false;
        }

        /// <summary>
        /// Raises change notifications for every bound property without writing any values, so
        /// bindings re-read the data after Binding is replaced, after a language change or on
        /// request.
        /// </summary>
        public override void RefreshDataModel()
        {
            RaisePropertyChanged(() => TotalCost);
            RaisePropertyChanged(() => ProductName);
            RaisePropertyChanged(() => MedicationGenericName);
            RaisePropertyChanged(() => AcquisitionCost);
            RaisePropertyChanged(() => UnitCost);
            RaisePropertyChanged(() => MedicationForm);
            RaisePropertyChanged(() => MedicationStrength);
            RaisePropertyChanged(() => AcquisitionCode);
            RaisePropertyChanged(() => SupplierName);
            RaisePropertyChanged(() => ProductIdentifier);
            RaisePropertyChanged(() => MedicationPackSize);
            RaisePropertyChanged(() => Prices);
            RaisePropertyChanged(() => PriceByQuantity);
            RaisePropertyChanged(() => ActiveIngredient);
            RaisePropertyChanged(() => RowIsInvalid);
            RaisePropertyChanged(() => QtyPrepared);
            RaisePropertyChanged(() => QtyBilled);
            RaisePropertyChanged(() => QtyPreparedOverQtyBilled);
            RaisePropertyChanged(() => CurrentItem);
            RaisePropertyChanged(() => CurrentItemDescription);
            RaisePropertyChanged(() => IsCompositionReadOnly);
            RaisePropertyChanged(() => CurrentItemDescription);
            RaisePropertyChanged(() => IsPackFromCDMReadOnly);
            RaisePropertyChanged(() => IsPackFromCDMVisibile);
            RaisePropertyChanged(() => IsDevice);
        }

        /// <summary>
        /// Localized texts such as the Current values of descriptions and the empty justification
        /// code are re-read through RefreshDataModel after the base class handles the culture
        /// change.
        /// </summary>
        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            RefreshDataModel();
        }

        /// <summary>
        /// Refreshes first, then passes each editable property to HandleDirtyFlag so the whole row
        /// is flagged. While Loading is true, every one of these calls returns early and nothing
        /// gets flagged.
        /// </summary>
        public override void SetDirtyRow()
        {
            RefreshDataModel();
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => TotalCost));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => ProductName));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => MedicationGenericName));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => AcquisitionCost));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => UnitCost));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => MedicationForm));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => MedicationStrength));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => AcquisitionCode));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => SupplierName));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => ProductIdentifier));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => MedicationPackSize));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Prices));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => PriceByQuantity));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => ActiveIngredient));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => RowIsInvalid));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => QtyPrepared));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => QtyBilled));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => QtyPreparedOverQtyBilled));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => CurrentItem));
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => IsDevice));
        }

        /// <summary>
        /// Returns early while Loading so that setters fired during a model load do not mark the
        /// row; otherwise IsModified is set before the base class records the property.
        /// </summary>
        public override void HandleDirtyFlag(string propertyName)
        {
            if (Loading)
                return;

            IsModified = true;
            base.HandleDirtyFlag(propertyName);
        }

        /// <summary>
        /// Acts on keys in a parameter collection. ThirdParties is applied first. The query keys
        /// GetPackCoverages, GetIsEmpty and GetIsDirty return at once in that order, so the action
        /// keys below them are ignored for that call. For example, a collection holding
        /// ThirdParties and GetIsEmpty sets the third parties and then returns IsEmpty. Otherwise
        /// the refresh, dirty-row and restore keys run in turn and null is returned.
        /// </summary>
        public object RefreshPrescriptionCompoundGridViewItemModel(ViewParameterCollection parameterCollection)
        {
            if (parameterCollection.ContainsKey("ThirdParties"))
            {
                ThirdParties = (Dictionary<StandardThirdParty, Guid>)parameterCollection["ThirdParties"];
            }
            if (parameterCollection.ContainsKey("GetPackCoverages"))
            {
                return PackCoverages;
            }
            if (parameterCollection.ContainsKey("GetIsEmpty"))
            {
                return IsEmpty;
            }
            if (parameterCollection.ContainsKey("GetIsDirty"))
            {
                return IsDirty;
            }
            if (parameterCollection.ContainsKey(RefreshDataModelParameter))
            {
                RefreshDataModel();
            }
            // The dirty row is only set when the key is present and its value is true.
            if (parameterCollection.ContainsKey(SetDirtyRowParameter) && (bool)parameterCollection[SetDirtyRowParameter])
            {
                SetDirtyRow();
            }
            if (parameterCollection.ContainsKey("RestorePrescriptionDirtyFlags"))
            {
                RestorePrescriptionDirtyFlags((DirtyFlagsDataContract)parameterCollection["RestorePrescriptionDirtyFlags"]);
            }

            return null;
        }

        /// <summary>
        /// Active is cleared and Loading is set before anything else, so the setters and dirty
        /// handling triggered while the contract is swapped do not flag the row. Dirty flags are
        /// cleared before the new Binding arrives, and Loading is lifted only at the end.
        /// </summary>
        public void SetCurrentPrescriptionCompoundComposition(PrescriptionCompoundCompositionDataContract prescriptionCompoundCompositionDataContract)
        {
            Active = false;
            Loading = true;
            ClearDirtyFlags();

            Binding = prescriptionCompoundCompositionDataContract;
            // Assigned straight to the field, bypassing the SupplierName setter; a null value
            // makes the SupplierName getter look the name up by SupplierUniqueId.
            _supplierName = prescriptionCompoundCompositionDataContract?.ProductPack?.SupplierName?.Current;
            Prices = prescriptionCompoundCompositionDataContract?.ProductPack?.Price;
            _priceByQuantity = prescriptionCompoundCompositionDataContract?.ProductPack?.PriceByQuantity;
            RefreshDataModel();
            // Coverages are taken from the loaded pack, so a later PackCoverages read only calls
            // the controller when the pack supplied none.
            PackCoverages = prescriptionCompoundCompositionDataContract?.ProductPack?.PackCoverages;
            IsModified = false;
            Active = true;
            Loading = false;
        }

        /// <summary>
        /// The search view model's search string flag is added to the row's own flags;
        /// RestorePrescriptionDirtyFlags restores both in the same way.
        /// </summary>
        protected override void GatherDirtyFlags(DirtyFlagsDataContract dirtyFlagsDataContract)
        {
            base.GatherDirtyFlags(dirtyFlagsDataContract);
            ProductSearchViewModel.GatherSearchStringDirtyFlag(dirtyFlagsDataContract);
        }

        public void RestorePrescriptionDirtyFlags(DirtyFlagsDataContract dirtyFlags)
        {
            RestoreDirtyFlags(dirtyFlags);
            ProductSearchViewModel.RestoreSearchStringDirtyFlag(dirtyFlags);
        }

        /// <summary>
        /// Typing in the search box flags ProductName and, when a Binding exists, clears the
        /// previously chosen product from it (ids, costs, coverages and justification), keeping
        /// only the typed text as ProductName. ProductNameEnteredEvent is raised only outside
        /// Loading, while DataValidated is always raised.
        /// </summary>
        private void OnProductSearchStringChangingEvent(object sender, SearchStringChangedEventArgs e)
        {
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => ProductName));

            if (Binding != null)
            {
                ClearProduct();
                ProductName = e.NewValue;
            }

            e.CanSetDirtyFlag = !Loading; // Doesn't set into dirty when initialization
            if (!Loading)
                Raise(new PrescriptionCompoundGridViewItemModelEvent.ProductNameEnteredEvent(this));
            RaiseDataValidated();
        }

        /// <summary>
        /// Ignores a choice that has no value, resets the pack flags, and reports Handled as false
        /// when the row rejects the product. The choice value is cast to
        /// SearchProductResultDataContract.
        /// </summary>
        public void OnProductSearchSelectionEvent(object sender, SearchResultChosenEventArgs e)
        {
            if ((e.Choice == null) || (e.Choice.Value == null))
                return;
            SearchProductResultDataContract selectedProduct = (SearchProductResultDataContract)e.Choice.Value;
            PackOnError = false;
            PackInactive = false;
            e.Handled = (SetPrescriptionCompoundData(selectedProduct));
        }

        /// <summary>
        /// AddingNewProductEvent is raised before anything changes so that a listener can cancel; a
        /// cancel marks the row invalid and leaves Binding as it was. Otherwise the search result
        /// fields are copied, and the full pack is read from the controller using the active
        /// patient language, the service date and the configured default cost base.
        /// </summary>
        public bool SetPrescriptionCompoundData(SearchProductResultDataContract selectedProduct)
        {
            PrescriptionCompoundAddingNewProductArgument args = new PrescriptionCompoundAddingNewProductArgument(selectedProduct.UniqueId);
            Raise(new PrescriptionCompoundGridViewItemModelEvent.AddingNewProductEvent(this, args));
            if (args.Cancel)
            {
                RowIsInvalid = true;
                return false;
            }
            RowIsInvalid = false;

            // The ProductName setter also pushes the name back into the search box and raises
            // DataValidated.
            ProductName = selectedProduct.ProductName;
            Binding.ProductPackUniqueId = selectedProduct.PackUniqueId;
            Binding.ProductUniqueId = selectedProduct.UniqueId;
            Binding.ProductIdentifier = selectedProduct.Identifier;
            Binding.ProductName = selectedProduct.ProductName;
            Binding.MedicationGenericName = selectedProduct.GenericName;
            Binding.MedicationForm = selectedProduct.FormName;
            Binding.MedicationStrength = selectedProduct.ProductStrength;
            ProductPackDataContract product = Controller.ReadProductPack(new ReadProductPackDataContract
            {
                PackUniqueId = selectedProduct.PackUniqueId,
                Language = ViewModelFactory.ApplicationContext.ActivePatientLanguage,
                ServiceDate = GetServiceDate(),
                DefaultCostBase = ViewModelFactory.ApplicationContext.GetConfiguration<PriceType>(ConfigurationProperty.DefaultCostBase)
            });
            Binding.MedicationPackSize = product.PackFullDescription;
            Binding.AcquisitionCost = product.AcquisitionCost;
            // GetUnitCost chooses the price type according to the patient insurer type.
            Binding.UnitCost = GetUnitCost(product.Price);
            Binding.PackSizeLevel = product.PackSizeLevel;
            Binding.InventorySource = product.InventorySource;
            Binding.PackSizeQuantity = product.PackSizeQuantity;
            Binding.ProductCategories = product.ProductCategories;
            Binding.SupplierUniqueId = product.SupplierUniqueId;
            Binding.RedirectionPackUniqueId = product.RedirectionPackUniqueId;
            Binding.PackDeactivationReason = product.PackDeactivationReason;
            Binding.IsRedirectPack = product.IsRedirectPack;
            Binding.IsPackActive = product.PackActive;
            _supplierName = product.SupplierName?.Current;
            Prices = product.Price;
            _priceByQuantity = product.PriceByQuantity;
            // The legal status is set to null when the pack has none.
            Binding.MedicationLegalStatus = product.LegalStatus == null ? (StandardLegalStatus?)null:product.LegalStatus.StandardValue;

            // Uses the coverages already on the read pack and runs the callback right away,
            // whereas the other overload fetches coverages through the controller.
            OnProductSearchSelectionEventCallback(product.PackUniqueId, product.SupplierUniqueId,
                product.FormUniqueId, product.PackCoverages, product.ProductUniqueId);
            
            // The PRA modal opens when no price entry carries a unitary value. For example, prices
            // [Unitary with no value, another type with 5] open it; an empty array also opens it
            // because All is true on empty input; a null array does not.
            if (product.Price != null && product.Price.All(p => p.PriceType != PriceType.Unitary || !p.PriceValue.HasValue))
            {
                UpdatePraViewModel(product.PackUniqueId);
                IsPRAModalVisibleCompound = true;
            }

            // Both loads do nothing unless the provincial third party matches the Ramq or Odb
            // constant, and their results arrive through callbacks.
            LoadSpecialConsiderations(selectedProduct.UniqueId, ProvincialThirdPartyUniqueId);
            LoadSpecialPrograms(selectedProduct.UniqueId, ProvincialThirdPartyUniqueId);
            RaiseDataValidated();
            RaisePropertyChanged(() => IsCompositionReadOnly);
            return true;
        }

        /// <summary>
        /// Starts from the configured default cost base and switches to ProvinceCostBase only when
        /// the parent reports a Ramq patient and a price of that type exists. For example, a Ramq
        /// patient whose pack has a ProvinceCostBase price gets that price at the service date; any
        /// other patient gets the default cost base price.
        /// </summary>
        private decimal GetUnitCost(PriceDataContract[] prices)
        {
            PriceType priceType = ViewModelFactory.ApplicationContext.GetConfiguration<PriceType>(ConfigurationProperty.DefaultCostBase);
            if (PrescriptionCompoundGridViewModel.PatientInsurerType == PatientInsurerType.Ramq && PriceHelper.PriceExists(prices, PriceType.ProvinceCostBase))
            {
                priceType = PriceType.ProvinceCostBase;
            }
            return  PriceHelper.GetPrice(prices, priceType, PrescriptionCompoundGridViewModel.GetServiceDate());
        }

        #region specialConsiderations
        /// <summary>
        /// Quebec picks the Ramq entry and Ontario the Odb entry; Guid.Empty results when the
        /// dictionary is null, the key is missing or the province is neither.
        /// </summary>
        private Guid ProvincialThirdPartyUniqueId
        {
            get
            {
                if (_thirdParties != null)
                {
                    if (ViewModelFactory.ApplicationContext.ActiveProvince.IsQuebec() && _thirdParties.ContainsKey(StandardThirdParty.Ramq))
                    {
                        return _thirdParties[StandardThirdParty.Ramq];
                    }
                    if (ViewModelFactory.ApplicationContext.ActiveProvince.IsOntario() && _thirdParties.ContainsKey(StandardThirdParty.Odb))
                    {
                        return _thirdParties[StandardThirdParty.Odb];
                    }
                }
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Clears the item collection and rebuilds it from both stored arrays, so previously loaded
        /// programs are merged with the new considerations, then selects the entry that matches
        /// Binding.
        /// </summary>
        private void ReadProductThirdPartySpecialConsiderationsCallback(SpecialConsiderationDataContract[] specialConsiderations)
        {
            _itemCollection = null;

            SpecialConsiderations = specialConsiderations;
            LoadItemCollection();
            SetCurrentItem();
        }

        /// <summary>
        /// A special consideration on Binding wins over a special program. With neither, the search
        /// is for Guid.Empty, which matches the blank entry added at index 0 of any non-empty
        /// collection; an empty collection gives null. Outside Loading, the CurrentItem setter
        /// writes clones of the found item back into Binding.
        /// </summary>
        private void SetCurrentItem()
        {
            if (Binding != null)
            {
                var currentItemuniqueId = Binding.SpecialConsideration != null ? Binding.SpecialConsideration.UniqueId :
                    (Binding.SpecialProgram != null) ? Binding.SpecialProgram.UniqueId : Guid.Empty;
                CurrentItem = ItemCollection.FirstOrDefault(i => i.UniqueId == currentItemuniqueId);
            }
            else
                CurrentItem = null;
        }

        /// <summary>
        /// Any other third party id leaves the current special considerations and item collection
        /// unchanged.
        /// </summary>
        private void LoadSpecialConsiderations(Guid productUniqueId, Guid thirdPartyUniqueId)
        {
            if ((thirdPartyUniqueId == ConstantUniqueIds.RamqThirdPartyUniqueId) ||
                (thirdPartyUniqueId == ConstantUniqueIds.OdbThirdPartyUniqueId))
            {
                var thirdPartyProductCoverageToFind = new ReadProductThirdPartyCoverageDataContract
                {
                    ProductUniqueId = productUniqueId,
                    ThirdPartyUniqueId = thirdPartyUniqueId
                };
                Controller.ReadProductThirdPartySpecialConsiderations(thirdPartyProductCoverageToFind, ReadProductThirdPartySpecialConsiderationsCallback);
            }
        }

        /// <summary>
        /// Applies an array supplied from outside with Loading forced to true, so the CurrentItem
        /// setter leaves Binding alone and no dirty flags are raised; the caller's Loading value is
        /// restored afterwards.
        /// </summary>
        public void RefreshSpecialConsiderations(SpecialConsiderationDataContract[] specialConsiderations)
        {
            bool oldLoading = Loading;
            
            Loading = true;
            ReadProductThirdPartySpecialConsiderationsCallback(specialConsiderations);
            Loading = oldLoading;
        }

        /// <summary>
        /// Holds the last array received; ClearProduct sets it to null.
        /// </summary>
        private SpecialConsiderationDataContract[] SpecialConsiderations { get; set; }
        #endregion

        #region specialPrograms
        /// <summary>
        /// Uses the same third party test as LoadSpecialConsiderations; the result arrives through
        /// ReadProductThirdPartySpecialProgramCallback.
        /// </summary>
        private void LoadSpecialPrograms(Guid productUniqueId, Guid thirdPartyUniqueId)
        {
            if ((thirdPartyUniqueId == ConstantUniqueIds.RamqThirdPartyUniqueId) ||
                (thirdPartyUniqueId == ConstantUniqueIds.OdbThirdPartyUniqueId))
            {
                ReadProductThirdPartyCoverageDataContract thirdPartyProductCoverageToFind = new ReadProductThirdPartyCoverageDataContract
                {
                    ProductUniqueId = productUniqueId,
                    ThirdPartyUniqueId = thirdPartyUniqueId
                };

                Controller.ReadProductThirdPartySpecialPrograms(thirdPartyProductCoverageToFind, ReadProductThirdPartySpecialProgramCallback);
            }
        }

        /// <summary>
        /// Mirrors the special considerations callback: the collection is rebuilt from both stored
        /// arrays and the current item is selected again.
        /// </summary>
        private void ReadProductThirdPartySpecialProgramCallback(SpecialProgramDataContract[] specialPrograms)
        {
            _itemCollection = null;
            SpecialPrograms = specialPrograms;
            LoadItemCollection();
            SetCurrentItem();
        }

        /// <summary>
        /// Same Loading guard as RefreshSpecialConsiderations, but for special programs.
        /// </summary>
        public void RefreshSpecialPrograms(SpecialProgramDataContract[] specialPrograms)
        {
            bool oldLoading = Loading;

            Loading = true;

            ReadProductThirdPartySpecialProgramCallback(specialPrograms);

            Loading = oldLoading;
        }

        private SpecialProgramDataContract[] SpecialPrograms { get; set; }
        #endregion

        /// <summary>
        /// Null until the first load callback runs; it is replaced with a new instance on every
        /// load.
        /// </summary>
        private ObservableCollection<JustificationExceptionCode> _itemCollection;
        public ObservableCollection<JustificationExceptionCode> ItemCollection
        {
            get { return _itemCollection; }
        }

        /// <summary>
        /// Programs are listed before considerations, and a blank entry is inserted first whenever
        /// anything was added. Because &amp;&amp; binds tighter than ||, a program is kept when the
        /// party is Ramq and its type is OdbTherapeuticClass, or when the party is Odb, or when the
        /// party is empty in Quebec, or when it is the program already on Binding. A consideration
        /// is kept for Ramq when its type is ExceptionCode, for Odb when its type is OdbException,
        /// or when it is the one already on Binding, so a saved selection stays selectable.
        /// </summary>
        private void LoadItemCollection()
        {
            JustificationExceptionCode emptyException = new JustificationExceptionCode();
            _itemCollection = new ObservableCollection<JustificationExceptionCode>();
            if ((SpecialPrograms != null) && (SpecialPrograms.Length > 0))
            {
                _itemCollection.AddRange(SpecialPrograms
                    .Where(sc => (ProvincialThirdPartyUniqueId == ConstantUniqueIds.RamqThirdPartyUniqueId) && (sc.SpecialProgramType != null) && (sc.SpecialProgramType.StandardSpecialProgramType == StandardSpecialProgramType.OdbTherapeuticClass) 
                    || (ProvincialThirdPartyUniqueId == ConstantUniqueIds.OdbThirdPartyUniqueId) 
                    || ((ProvincialThirdPartyUniqueId == Guid.Empty) && ViewModelFactory.ApplicationContext.ActiveProvince.IsQuebec()) 
                        || ((Binding != null) && (Binding.SpecialProgram != null) && (Binding.SpecialProgram.UniqueId == sc.UniqueId)))
                    .Select(sp => new JustificationExceptionCode(sp)));
            }
            if ((SpecialConsiderations != null) && (SpecialConsiderations.Length > 0))
            {
                _itemCollection.AddRange(SpecialConsiderations
                    .Where(sc => ((ProvincialThirdPartyUniqueId == ConstantUniqueIds.RamqThirdPartyUniqueId) && (sc.Type == SpecialConsiderationType.ExceptionCode))
                    || ((ProvincialThirdPartyUniqueId == ConstantUniqueIds.OdbThirdPartyUniqueId) && (sc.Type == SpecialConsiderationType.OdbException))
                    || ((Binding != null) && (Binding.SpecialConsideration != null) && (Binding.SpecialConsideration.UniqueId == sc.UniqueId)))
                    .Select(sc => new JustificationExceptionCode(sc)));
            }

            // The blank entry is only added when there is something to choose, so an empty list
            // stays empty.
            if (_itemCollection.Any())
            {
                _itemCollection.Insert(0, emptyException);
            }
            RaisePropertyChanged(() => ItemCollection);
        }

        /// <summary>
        /// Gives the localized text of the selected item's description, or null for the blank entry
        /// or no selection.
        /// </summary>
        public string CurrentItemDescription
        {
            get { return (_currentItemDescription != null) ? _currentItemDescription.Current : null; }
        }

        private StringDataContract _currentItemDescription;
        private JustificationExceptionCode _currentItem;
        /// <summary>
        /// When Binding exists and Loading is false, the selection is copied into Binding as
        /// clones, so Binding holds its own instances. The blank entry (UniqueId Guid.Empty) or
        /// null clears both fields, and because an item holds only one kind, the other field
        /// becomes null. The field, description and notifications update in every case.
        /// </summary>
        public virtual JustificationExceptionCode CurrentItem
        {
            get { return _currentItem; }
            [Beautification]
            set
            {

                if ((Binding != null) && (!Loading))
                {
                    Binding.SpecialConsideration =
                        ((value != null) && (value.UniqueId != Guid.Empty) && (value.SpecialConsideration != null))
                        ? value.SpecialConsideration.Clone() as SpecialConsiderationDataContract : null;
                    Binding.SpecialProgram = ((value != null) && (value.UniqueId != Guid.Empty) && (value.SpecialProgram != null))
                        ? value.SpecialProgram.Clone() as SpecialProgramDataContract : null;
                }
                _currentItem = value;
                _currentItemDescription = ((value != null) && (value.UniqueId != Guid.Empty)) ? value.Description : null;
                RaisePropertyChanged(() => CurrentItem);
                RaisePropertyChanged(() => CurrentItemDescription);
            }
        }

        /// <summary>
        /// Gives one common shape to either a special consideration or a special program; the
        /// parameterless constructor makes the blank entry. Every property looks at
        /// SpecialConsideration first, then SpecialProgram, then falls back to the blank defaults:
        /// the EmptyCode resource, a null description and Guid.Empty.
        /// </summary>
        public class JustificationExceptionCode
        {
            public SpecialConsiderationDataContract SpecialConsideration { get; }
            public SpecialProgramDataContract SpecialProgram { get; }

            public JustificationExceptionCode()
            {
                SpecialConsideration = null;
                SpecialProgram = null;
            }

            public JustificationExceptionCode(SpecialConsiderationDataContract specialConsideration)
            {
                SpecialConsideration = specialConsideration;
                SpecialProgram = null;
            }

            public JustificationExceptionCode(SpecialProgramDataContract specialProgram)
            {
                SpecialConsideration = null;
                SpecialProgram = specialProgram;
            }

            public string Code
            {
                get 
                { 
                    return ((SpecialConsideration == null) ? ((SpecialProgram == null) ? ViewModels.Resources.PrescriptionCompoundGridViewItemModel.EmptyCode : SpecialProgram.Code) : SpecialConsideration.Code); 
                }
            }

            public StringDataContract Description
            {
                get 
                { 
                    return ((SpecialConsideration == null) ? ((SpecialProgram == null) ? null : SpecialProgram.Description) : SpecialConsideration.Description); 
                }
            }

            public Guid UniqueId
            {
                get 
                {
                    return ((SpecialConsideration == null) ? ((SpecialProgram == null) ? Guid.Empty : SpecialProgram.UniqueId) : SpecialConsideration.UniqueId); 
                }
            }
        }

        /// <summary>
        /// A missing product or pack sets PackOnError and returns false without raising any event.
        /// Otherwise it follows the same cancel and copy steps as the other overload, but takes its
        /// data from the pack result. The supplier name is cleared so the getter looks it up again,
        /// and the product is read for its legal status and form. The async flag picks
        /// ReadPackCoverages or ReadPackCoveragesDirect, and in both cases pricing is recalculated
        /// in the callback once the coverages arrive.
        /// </summary>
        public bool SetPrescriptionCompoundData(ProductSearchResultDataContract selectedProduct, PackSearchResultDataContract selectedPack, bool async)
        {
            if ((selectedProduct == null) || (selectedPack == null))
            {
                PackOnError = true;
                return false;
            }

            PrescriptionCompoundAddingNewProductArgument args = new PrescriptionCompoundAddingNewProductArgument(selectedProduct.UniqueId);
            Raise(new PrescriptionCompoundGridViewItemModelEvent.AddingNewProductEvent(this, args));
            if (args.Cancel)
            {
                RowIsInvalid = true;
                return false;
            }
            RowIsInvalid = false;

            ProductName = selectedProduct.Name;
            Binding.ProductPackUniqueId = selectedPack.UniqueId;
            Binding.ProductUniqueId = selectedProduct.UniqueId;
            Binding.ProductIdentifier = selectedProduct.ProductIdentifier;
            Binding.ProductName = selectedProduct.Name;
            Binding.MedicationGenericName = selectedProduct.GenericName;
            Binding.MedicationPackSize = selectedPack.FullDescription;
            Binding.AcquisitionCost = selectedPack.AcquisitionCost;
            Binding.UnitCost = GetUnitCost(selectedPack.Price);
            Binding.MedicationForm = selectedProduct.Form;
            Binding.MedicationStrength = selectedProduct.Strength;
            Binding.PackSizeLevel = selectedPack.PackSizeLevel;
            Binding.InventorySource = selectedPack.InventorySource;
            Binding.PackSizeQuantity = selectedPack.PackSizeQuantity;
            Binding.ProductCategories = selectedProduct.ProductCategories;
            Binding.SupplierUniqueId = selectedPack.SupplierUniqueId;
            Binding.IsRedirectPack = selectedPack.IsRedirectPack;
            Binding.RedirectionPackUniqueId = selectedPack.RedirectionPackUniqueId;
            Binding.IsPackActive = selectedPack.PackActive;
            _supplierName = null;
            Prices = selectedPack.Price;
            _priceByQuantity = selectedPack.PriceByQuantity;
            ProductDataContract product = Controller.ReadProduct(selectedProduct.UniqueId);
            Binding.MedicationLegalStatus = product.StandardLegalStatus;
            Guid? formUniqueId = product.Form?.UniqueId;
            if (async)
            {
                Controller.ReadPackCoverages(GetReadPackCoveragesDataContract(selectedPack.UniqueId), p =>
                {
                    OnProductSearchSelectionEventCallback(selectedPack.UniqueId, selectedPack.SupplierUniqueId, formUniqueId, p, selectedPack.ProductUniqueId);
                });
            }
            else
            {
                Controller.ReadPackCoveragesDirect(GetReadPackCoveragesDataContract(selectedPack.UniqueId), p =>
                {
                    OnProductSearchSelectionEventCallback(selectedPack.UniqueId, selectedPack.SupplierUniqueId, formUniqueId, p, selectedPack.ProductUniqueId);
                });
            }

            // Uses the same no-unitary-price test as the search result overload.
            if (selectedPack.Price != null && selectedPack.Price.All(p => p.PriceType != PriceType.Unitary || p.PriceValue == null))
            {
                UpdatePraViewModel(selectedPack.UniqueId);
                IsPRAModalVisibleCompound = true;
            }
            RaiseDataValidated();
            RaisePropertyChanged(() => IsCompositionReadOnly);
            return true;
        }

        /// <summary>
        /// Stores the coverages first, then asks the parent to recalculate compound pricing and
        /// updates this row's total from UnitCost times QtyBilled. The acquisition code is read
        /// only when ThirdParties has a Ramq entry, using the service date or, failing that, today.
        /// The given supplier id overwrites Binding's value.
        /// </summary>
        internal void OnProductSearchSelectionEventCallback(Guid packUniqueId, Guid? supplierUniqueId, Guid? medicationFormUniqueId, List<PackCoverageDataContract> packCoverages, Guid productUniqueId)
        {
            PackCoverages = packCoverages;
            PrescriptionCompoundGridViewModel.CalculateCompoundPricing(true);
            UpdateTotalCost();
            Binding.MedicationFormUniqueId = medicationFormUniqueId;

            Guid? ramqUniqueIdentifier = RamqUniqueIdentifier();
            if (ramqUniqueIdentifier.HasValue)
            {
                Binding.AcquisitionCode = PackSearchHelper.ReadPackThirdPartyCoverage(packUniqueId, ramqUniqueIdentifier.Value, productUniqueId, GetServiceDate().GetValueOrDefault(DateTime.Today));
            }
            Binding.SupplierUniqueId = supplierUniqueId;
            RaisePropertyChanged(() => ProductName);
            RaisePropertyChanged(() => MedicationGenericName);
            RaisePropertyChanged(() => AcquisitionCost);
            RaisePropertyChanged(() => UnitCost);
            RaisePropertyChanged(() => MedicationForm);
            RaisePropertyChanged(() => MedicationStrength);
            RaisePropertyChanged(() => AcquisitionCode);
            RaisePropertyChanged(() => SupplierName);
            RaisePropertyChanged(() => ProductIdentifier);
            RaisePropertyChanged(() => MedicationPackSize);
            RaisePropertyChanged(() => IsPackFromCDMReadOnly);
            RaisePropertyChanged(() => IsPackFromCDMVisibile);
        }

        /// <summary>
        /// Subscribed in the ProductSearchViewModel getter; clearing the search results leaves this
        /// row unchanged.
        /// </summary>
        private static void OnClearSearchResults(object sender, SearchResultClearedEventArgs searchResultClearedEventArgs)
        {
        }

        /// <summary>
        /// Builds the data the parent uses for pricing; Quantity comes from QtyBilled, not
        /// QtyPrepared, and PriceByQuantity comes from this row's field rather than from Binding.
        /// </summary>
        public PricingProductDataContract GetPricingProducts()
        {
            return new PricingProductDataContract
            {
                PackUniqueId = Binding.ProductPackUniqueId,
                ProductUniqueId = Binding.ProductUniqueId,
                Prices = Prices,
                PriceByQuantity = _priceByQuantity,
                Quantity = Binding.QtyBilled,
                SupplierUniqueId = Binding.SupplierUniqueId,
            };
        }

        /// <summary>
        /// Reads the pack again through the helper with the given service date, the default cost
        /// base and the default AAC settings. The acquisition cost is replaced only when
        /// updateAcquisitionCost is true, while unit cost, prices and price by quantity are always
        /// refreshed before the total is recalculated.
        /// </summary>
        public void UpdateCosts(DateTime? serviceDate, bool updateAcquisitionCost)
        {
            var pack = PackSearchHelper.Read(Binding.ProductPackUniqueId, serviceDate, 0, null, ViewModelFactory.ApplicationContext.GetConfiguration<PriceType>(ConfigurationProperty.DefaultCostBase), ViewModelFactory.ApplicationContext.GetConfiguration(ConfigurationProperty.DefaultAac));
            if (updateAcquisitionCost)
            {
                Binding.AcquisitionCost = pack.AcquisitionCost;
            }
            Binding.UnitCost = GetUnitCost(pack.Price);
            Prices = pack.Price;
            _priceByQuantity = pack.PriceByQuantity;
            RaisePropertyChanged(() => AcquisitionCost);
            RaisePropertyChanged(() => UnitCost);
            RaisePropertyChanged(() => Prices);
            RaisePropertyChanged(() => PriceByQuantity);
            RaisePropertyChanged(() => IsPackFromCDMReadOnly);
            RaisePropertyChanged(() => IsPackFromCDMVisibile);
            UpdateTotalCost();
        }

        /// <summary>
        /// Resets the product identity, descriptions, costs, coverages and justification on
        /// Binding. Quantities, prices, supplier id and acquisition code are left as they are.
        /// UnitCost becomes 0, so UpdateTotalCost then sets the total to 0.
        /// </summary>
        private void ClearProduct()
        {
            Binding.ProductPackUniqueId = Guid.Empty;
            Binding.ProductIdentifier = null;
            Binding.ProductName = null;
            Binding.MedicationGenericName = null;
            Binding.MedicationPackSize = null;
            Binding.AcquisitionCost = 0;
            Binding.UnitCost = 0;
            Binding.MedicationForm = null;
            Binding.MedicationStrength = null;
            Binding.ProductUniqueId = Guid.Empty;
            Binding.PackSizeLevel = null;
            Binding.PackSizeQuantity = null;
            Binding.InventorySource = null;
            Binding.MedicationLegalStatus = null;
            PackCoverages = null;

            Binding.SpecialConsideration = null;
            Binding.SpecialProgram = null;
            CurrentItem = null;
            SpecialConsiderations = null;
            SpecialPrograms = null;
            Binding.IsDevice = false;

            UpdateTotalCost();
            RefreshDataModel();
        }

        /// <summary>
        /// Read-only while the search box is empty or once a pack is chosen, so the field can only
        /// be edited when text has been typed but no pack has been picked.
        /// </summary>
        public bool IsPackFromCDMReadOnly
        {
            get { return (string.IsNullOrEmpty(ProductSearchViewModel.SearchString)) || (Binding.ProductPackUniqueId != Guid.Empty); }
        }

        /// <summary>
        /// Visible whenever the search box holds any text.
        /// </summary>
        public bool IsPackFromCDMVisibile
        {
            get { return !string.IsNullOrEmpty(ProductSearchViewModel.SearchString); }
        }

        /// <summary>
        /// Backs the UnitCost setter; besides storing the value it refreshes the CDM flags and
        /// recomputes the total.
        /// </summary>
        public void SetUnitCost(decimal unitCost)
        {
            Binding.UnitCost = unitCost;
            RaisePropertyChanged(() => UnitCost);
            RaisePropertyChanged(() => IsPackFromCDMReadOnly);
            RaisePropertyChanged(() => IsPackFromCDMVisibile);
            UpdateTotalCost();
        }

        /// <summary>
        /// For example, a UnitCost of 1.25 and a QtyBilled of 4 give a TotalCost of 5.00. The value
        /// is written straight to Binding, bypassing the TotalCost setter, so
        /// SetCustomPriceCodeEvent is not raised; UpdateSummaryEvent lets the parent refresh its
        /// totals.
        /// </summary>
        public void UpdateTotalCost()
        {
            Binding.TotalCost = UnitCost*QtyBilled;
            RaisePropertyChanged(() => TotalCost);
            Raise(new PrescriptionCompoundGridViewItemModelEvent.UpdateSummaryEvent(this));
        }

        /// <summary>
        /// Each call raises a new event with a fresh, empty argument.
        /// </summary>
        private void RaiseDataValidated()
        {
            var e = new PrescriptionCompoundGridViewItemModelEvent.DataValidatedEvent(this, new PrescriptionCompundDataValidatedArgument());
            Raise(e);
        }

        /// <summary>
        /// Prices are stored on Binding, while PriceByQuantity below lives only in this row's field
        /// and is refilled on every load, selection and cost update.
        /// </summary>
        public virtual PriceDataContract[] Prices
        {
            get { return Binding.Prices; }
            set { Binding.Prices = value; }
        }

        private PriceByQuantityDataContract[] _priceByQuantity;

        public virtual PriceByQuantityDataContract[] PriceByQuantity
        {
            get { return _priceByQuantity; }
            set { _priceByQuantity = value; }
        }

        /// <summary>
        /// Usually filled in OnProductSearchSelectionEventCallback from the Ramq coverage read.
        /// </summary>
        public virtual string AcquisitionCode
        {
            get { return Binding.AcquisitionCode; }
            [Beautification]
            set
            {
                Binding.AcquisitionCode = value;
                RaisePropertyChanged(() => AcquisitionCode);
            }
        }

        private string _supplierName;

        /// <summary>
        /// When the field is null or empty the getter looks the name up by SupplierUniqueId. The
        /// lookup first sets the field to an empty string, so when there is no supplier id or the
        /// supplier is not found, the next read checks again. The setter writes
        /// Binding.SupplierName, while the getter returns the field.
        /// </summary>
        public string SupplierName
        {
            get
            {
                if (string.IsNullOrEmpty(_supplierName))
                {
                    GetSupplierName(Binding.SupplierUniqueId);
                }
                return _supplierName;
            }
            [Beautification]
            set
            {
                Binding.SupplierName = value;
                RaisePropertyChanged(() => SupplierName);
            }
        }

        /// <summary>
        /// A null id or an unknown supplier leaves the field as an empty string.
        /// </summary>
        private void GetSupplierName(Guid? supplierUniqueId)
        {
            _supplierName = string.Empty;
            if (supplierUniqueId != null)
            {
                SupplierDataContract supplier = Controller.ReadSupplier(supplierUniqueId.Value);
                if (supplier != null)
                {
                    _supplierName = supplier.Name.Current;
                }
            }
        }

        /// <summary>
        /// The setter pushes the value into the search box so that the text and Binding agree, then
        /// raises DataValidated.
        /// </summary>
        public virtual string ProductName
        {
            get { return Binding.ProductName; }
            [Beautification]
            set
            {
                Binding.ProductName = value;
                RaisePropertyChanged(() => ProductName);
                ProductSearchViewModel.SetSearchStringValue(value);
                RaiseDataValidated();
            }
        }

        public virtual bool ActiveIngredient
        {
            get { return Binding.ActiveIngredient; }
            [Beautification]
            set
            {
                Binding.ActiveIngredient = value;
                RaisePropertyChanged(() => ActiveIngredient);
            }
        }

        /// <summary>
        /// A plain flag that only notifies bindings when set; SetPrescriptionCompoundData is what
        /// sets it.
        /// </summary>
        public bool RowIsInvalid
        {
            get { return _rowIsInvalid; }
            set
            {
                _rowIsInvalid = value;
                RaisePropertyChanged(() => RowIsInvalid);
            }
        }

        /// <summary>
        /// The setter also sets QtyBilled to the same value, which recalculates pricing and the
        /// total. For example, entering 10 as the prepared quantity sets billed to 10; a later
        /// billed value of 8 makes QtyPreparedOverQtyBilled true.
        /// </summary>
        public virtual decimal QtyPrepared
        {
            get { return Binding.QtyPrepared; }
            [Beautification]
            set
            {
                Binding.QtyPrepared = value;
                QtyBilled = value;
                RaisePropertyChanged(() => QtyPrepared);
                RaisePropertyChanged(() => QtyPreparedOverQtyBilled);
                RaiseDataValidated();
            }
        }

        /// <summary>
        /// A snapshot taken by BackupQtyPrepared before an edit; ShowProratedQuantityAdjustment
        /// compares against it and DoProratedQuantityAdjustment divides by it.
        /// </summary>
        private decimal _qtyPreparedBeforeChange;
        public void BackupQtyPrepared()
        {
            _qtyPreparedBeforeChange = QtyPrepared;
        }

        /// <summary>
        /// The parent's CalculateCompoundPricing(false) runs before this row's total is updated, so
        /// PrescriptionCompoundGridViewModel must already be set.
        /// </summary>
        public virtual decimal QtyBilled
        {
            get { return Binding.QtyBilled; }
            [Beautification]
            set
            {
                Binding.QtyBilled = value;
                RaisePropertyChanged(() => QtyBilled);
                RaisePropertyChanged(() => QtyPreparedOverQtyBilled);
                PrescriptionCompoundGridViewModel.CalculateCompoundPricing(false);
                UpdateTotalCost();
                RaiseDataValidated();
            }
        }

        public virtual bool QtyPreparedOverQtyBilled
        {
            get { return QtyPrepared > QtyBilled; }
        }

        /// <summary>
        /// Changing this value does not alter TotalCost; it only raises the summary event.
        /// </summary>
        public virtual decimal AcquisitionCost
        {
            get { return Binding.AcquisitionCost; }
            [Beautification]
            set
            {
                Binding.AcquisitionCost = value;
                RaisePropertyChanged(() => AcquisitionCost);
                Raise(new PrescriptionCompoundGridViewItemModelEvent.UpdateSummaryEvent(this));
            }
        }

        public virtual decimal UnitCost
        {
            get { return Binding.UnitCost; }
            [Beautification]
            set
            {
                SetUnitCost(value);
            }
        }

        /// <summary>
        /// Acts only when the value actually changes, and raises SetCustomPriceCodeEvent, which
        /// UpdateTotalCost never does, so that event signals a total that was entered directly.
        /// </summary>
        public virtual decimal TotalCost
        {
            get { return Binding.TotalCost; }
            [Beautification]
            set
            {
                if (value != Binding.TotalCost)
                {
                    Binding.TotalCost = value;
                    RaisePropertyChanged(() => TotalCost);
                    Raise(new PrescriptionCompoundGridViewItemModelEvent.SetCustomPriceCodeEvent(this));
                }
            }
        }

        /// <summary>
        /// True when there is no Binding or a pack is chosen; the generic name, strength and form
        /// setters below therefore apply to rows that have no pack.
        /// </summary>
        public virtual bool IsCompositionReadOnly
        {
            get { return Binding == null || Binding.ProductPackUniqueId != Guid.Empty; }
        }

        /// <summary>
        /// The null checks let these properties be bound before any model has been assigned.
        /// </summary>
        public virtual string MedicationGenericName
        {
            get { return Binding?.MedicationGenericName; }
            [Beautification]
            set
            {
                if (Binding != null)
                {
                    Binding.MedicationGenericName = value;
                    RaisePropertyChanged(() => MedicationGenericName);
                }
            }
        }

        public virtual string ProductIdentifier
        {
            get { return Binding?.ProductIdentifier; }
        }

        public virtual string MedicationPackSize
        {
            get { return Binding?.MedicationPackSize; }
        }

        public virtual string MedicationStrength
        {
            get { return Binding?.MedicationStrength; }
            [Beautification]
            set
            {
                if (Binding != null)
                {
                    Binding.MedicationStrength = value;
                    RaisePropertyChanged(() => MedicationStrength);
                }
            }
        }

        public virtual string MedicationForm
        {
            get { return Binding?.MedicationForm; }
            [Beautification]
            set
            {
                if (Binding != null)
                {
                    Binding.MedicationForm = value;
                    RaisePropertyChanged(() => MedicationForm);
                }
            }
        }

        /// <summary>
        /// Reset to false by OnProductSearchSelectionEvent.
        /// </summary>
        private bool _packInactive;
        public bool PackInactive
        {
            get { return _packInactive; }
            set
            {
                _packInactive = value;
                RaisePropertyChanged(() => PackInactive);
            }
        }

        /// <summary>
        /// Set to true by the product and pack overload when either one is missing; reset by
        /// OnProductSearchSelectionEvent.
        /// </summary>
        private bool _packOnError;
        public bool PackOnError
        {
            get { return _packOnError; }
            set
            {
                _packOnError = value;
                RaisePropertyChanged(() => PackOnError);
            }
        }

        /// <summary>
        /// Comes from resources, so the text follows the current culture.
        /// </summary>
        public string PackOnErrorText
        {
            get { return CompositeViewModels.Resources.PrescriptionDetailCompositeViewModel.ProductAndPackRequired;  }
        }

        //******DEVICE*****
        public virtual bool IsDevice
        {
            get { return Binding.IsDevice; }
            [Beautification]
            set
            {
                // UpdateSummaryEvent lets the parent refresh its summary; this row's total is not
                // recomputed here.
                Binding.IsDevice = value;
                RaisePropertyChanged(() => IsDevice);
                Raise(new PrescriptionCompoundGridViewItemModelEvent.UpdateSummaryEvent(this));
            }
        }

        /// <summary>
        /// Hands back the Binding reference itself, so any changes the caller makes show up in this
        /// row.
        /// </summary>
        public override void AssignDataContext(ref PrescriptionCompoundCompositionDataContract dataContract)
        {
            dataContract = Binding;
        }

        readonly Lazy<IPrescriptionPRAModalViewModel> _prescriptionPRAModalCompound;
        /// <summary>
        /// The first access subscribes to the modal's save and cancel events; the interface value
        /// is cast to the concrete PrescriptionPRAModalViewModel.
        /// </summary>
        public PrescriptionPRAModalViewModel PrescriptionPRAModalCompound
        {
            get
            {
                if (!_prescriptionPRAModalCompound.IsValueCreated)
                {
                    Subscribe<PrescriptionPRAModalViewModelEvent.SaveEvent>(_prescriptionPRAModalCompound.Value, SavePRACompound);
                    Subscribe<PrescriptionPRAModalViewModelEvent.CancelEvent>(_prescriptionPRAModalCompound.Value, CancelPRACompound);
                }
                return (PrescriptionPRAModalViewModel)_prescriptionPRAModalCompound.Value;
            }
        }

        private bool _isPRAModalVisibleCompound;

        /// <summary>
        /// The visibility is pushed into the modal view model first; closing the modal publishes
        /// SetFocusPRAEvent.
        /// </summary>
        public bool IsPRAModalVisibleCompound
        {
            get { return _isPRAModalVisibleCompound; }
            set
            {
                PrescriptionPRAModalCompound.IsPRAModalVisibleCompound = value;
                _isPRAModalVisibleCompound = value;
                RaisePropertyChanged(() => IsPRAModalVisibleCompound);
                if (!value)
                {
                    EventManager.Publish(new SetFocusPRAEvent());
                }
            }
        }

        /// <summary>
        /// A positive argument reloads the costs, including the acquisition cost; the modal is then
        /// closed and focus is requested on QtyPrepared.
        /// </summary>
        public void SavePRACompound(PrescriptionPRAModalViewModelEvent.SaveEvent saveEvent)
        {
            if (saveEvent.Argument > 0)
            {
                UpdateCosts(GetServiceDate(), true);
            }
            IsPRAModalVisibleCompound = false;
            IsSetFocusOnQtyPrepared = true;
            RaisePropertyChanged(() => IsSetFocusOnQtyPrepared);
        }

        /// <summary>
        /// Closes the modal without reloading any costs; IsSetFocusOnQtyPrepared keeps its current
        /// value but is notified.
        /// </summary>
        public void CancelPRACompound(PrescriptionPRAModalViewModelEvent.CancelEvent cancelEvent)
        {
            IsPRAModalVisibleCompound = false;
            RaisePropertyChanged(() => IsSetFocusOnQtyPrepared);
        }

        public bool IsSetFocusOnQtyPrepared { get; set; }

        /// <summary>
        /// Resets CreatePRAValue and copies this row's product descriptors into the modal, then
        /// fills Formats from the pack sizes. The default selection is the format whose level
        /// equals the pack's prescription unit level, and BiggestPackSizeLevel is the highest
        /// level. For example, with levels 1, 2 and 3 and a prescription level of 1, level 1 is
        /// selected and level 3 is the biggest.
        /// </summary>
        private void UpdatePraViewModel(Guid packUniqueId)
        {
            PrescriptionPRAModalCompound.CreatePRAValue = null;
            PrescriptionPRAModalCompound.ProductPackUniqueId = Binding.ProductPackUniqueId;
            PrescriptionPRAModalCompound.ProductName = ProductName;
            PrescriptionPRAModalCompound.ProductIdentifier = ProductIdentifier;
            PrescriptionPRAModalCompound.MedicationPackSize = MedicationPackSize;
            PrescriptionPRAModalCompound.MedicationForm = MedicationForm;
            PrescriptionPRAModalCompound.MedicationStrength = MedicationStrength;
            PrescriptionPRAModalCompound.MedicationSupplier = SupplierName;
            PackDataContract pack = Controller.ReadPack(packUniqueId);
            PackSizeLevel rxPackSizeLevel = pack.PrescriptionUnitLevel.Value;
            PackSizeDataContract[] packSizeDataContract = pack.PackSizes;
            PrescriptionPRAModalCompound.Formats = new ObservableCollection<EnumViewModel<PackSizeDataContract>>();
            if (packSizeDataContract != null)
            {
                // we assume that formats are populated as PackSizes ordered by PackSize.Level
                PrescriptionPRAModalCompound.Formats.AddRange(
                    packSizeDataContract.Select(p => new EnumViewModel<PackSizeDataContract>
                    {
                        Text = p.PackUnit.Name.Current,
                        Value = p
                    }));
            }
            // Prepare default initial value for SelectedPackSize
            PrescriptionPRAModalCompound.SelectedPackSize =
                PrescriptionPRAModalCompound.Formats.First(p => p.Value.Level == rxPackSizeLevel).Value;

            // Prepare default initial values for
            //      BiggestPacksizeLevel
            //      MedicationPackagingFormat
            PrescriptionPRAModalCompound.BiggestPackSizeLevel = PrescriptionPRAModalCompound.Formats.OrderBy(f => f.Value.Level).Last().Value;
            PrescriptionPRAModalCompound.MedicationPackagingFormat =
                PrescriptionPRAModalCompound.BiggestPackSizeLevel.PackUnit.Name.Current;
        }

        /// <summary>
        /// This base class hook sends every model assignment through
        /// SetCurrentPrescriptionCompoundComposition.
        /// </summary>
        public override void SetCurrentModel(PrescriptionCompoundCompositionDataContract model)
        {
            SetCurrentPrescriptionCompoundComposition(model);
        }

        /// <summary>
        /// The value is created in the constructor, where its ParentViewModel is set.
        /// </summary>
        readonly Lazy<IPrescriptionCompoundProratedQuantityAdjustmentViewModel> _prescriptionCompoundProratedQuantityAdjustment;
        public IPrescriptionCompoundProratedQuantityAdjustmentViewModel PrescriptionCompoundProratedQuantityAdjustment => _prescriptionCompoundProratedQuantityAdjustment.Value;

        /// <summary>
        /// The prompt opens only when the configuration enables it, the parent has more than two
        /// compositions, and the old and new prepared quantities are both positive and different.
        /// For example, 10 changed to 15 in a four-row compound opens it.
        /// </summary>
        public void ShowProratedQuantityAdjustment()
        {
            if (ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.ActivateCompoundProportionalAdjustment) &&
                PrescriptionCompoundGridViewModel.GetCompoundCompositionCount() > 2 &&
                _qtyPreparedBeforeChange > 0 && QtyPrepared > 0 && _qtyPreparedBeforeChange != QtyPrepared)
            {
                PrescriptionCompoundProratedQuantityAdjustment.IsProratedQuantityAdjustmentOpen = true;
            }
        }

        /// <summary>
        /// A cancelled choice does nothing. Otherwise the factor is the new quantity over the old
        /// one, for example 15 / 10 = 1.5, and it is passed to the parent together with whether
        /// devices are included and this row's product id.
        /// </summary>
        public void DoProratedQuantityAdjustment(CompoundProratedQuantityAdjustmentMode adjustmentMode)
        {
            if (adjustmentMode == CompoundProratedQuantityAdjustmentMode.Cancelled)
                return;
            decimal proratedQuantitiesFactor = QtyPrepared / _qtyPreparedBeforeChange;

            PrescriptionCompoundGridViewModel.CalculateProratedQuantities(proratedQuantitiesFactor, adjustmentMode == CompoundProratedQuantityAdjustmentMode.AdjustAllIngredientsAndDevices, Binding.ProductUniqueId);
        }

        /// <summary>
        /// Both navigation overrides throw RequestNavigateDeprecatedException, so any navigation
        /// request aimed at this type fails; the row is driven through direct calls and
        /// RefreshPrescriptionCompoundGridViewItemModel.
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
