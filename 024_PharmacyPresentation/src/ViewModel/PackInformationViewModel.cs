/*
 * Backs a form for entering a new pack of a product: it offers unit and supplier choices, holds
 * the entered quantity, UPC, markup and prices, and sends them to the product controller. The
 * constructor reads the default inventory, pack configuration and pack units once. LoadDefaultPack
 * resets the fields to those defaults before each new entry. Setters of most fields publish
 * PublishMandatoryInformationChanged with the current result of the mandatory check, so listeners
 * learn whether a unit and a positive quantity are present. CreatePack expects that check to pass;
 * it builds the pack, adds any prices, and then restores the shared default objects it changed
 * along the way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using Infrastructure.Common.Exception;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Meta;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Error;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract.Common;
using static Pharmacy.Presentation.Container.Event.PackInformationViewModelEvent;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModel.Resources;
using Pharmacy.Presentation.ViewModelService.Converter;
using PackInformationViewModelResources = Pharmacy.Presentation.ViewModel.Resources.PackInformationViewModel;

namespace Pharmacy.Presentation.ViewModel
{
    [TypeConverter(typeof(ViewModelConverter<PackInformationViewModel, IPackInformationViewModel>))]
    public class PackInformationViewModel : ContainerViewModel, IPackInformationViewModel
    {
        /// <summary>
        /// Wraps the injected factory so the controller is built on first use of
        /// ProductControllerFactory; the constructor uses it at once, so in practice the controller
        /// is created during construction.
        /// </summary>
        private readonly Lazy<IProductController> _productControllerFactory;
        private string _errorMessage;
        private ObservableConcurrentCollection<PackUnitDataContract> _unitDescriptionList;
        private Guid? _selectedUnitDescription;
        private decimal? _packQuantity;
        private string _additionalDescription;
        private string _upc;
        private decimal? _markup;
        private ObservableConcurrentCollection<Supplier> _supplierList;
        private Guid? _selectedSupplier;
        private decimal? _aacPrice;
        private decimal? _personalPrice;

        protected IProductController ProductControllerFactory
        {
            get
            {
                return _productControllerFactory.Value;
            }
        }
       
        /// <summary>
        /// Read once and reused by every CreatePack call, which overwrites their Supplier and
        /// Markup for the length of the call and puts the entry values back afterward.
        /// </summary>
        private InventoryDataContract Inventory { get; set; }
        private PackConfigurationDataContract PackConfiguration { get; set; }
        /// <summary>
        /// All pack units; UnitDescriptionList filters these on its first read.
        /// </summary>
        private PackUnitDataContract[] PackUnits { get; set; }

        public PackInformationViewModel(Func<IProductController> productControllerFactory)
            : base(typeof(PackInformationViewModel).Name)
        {
            _productControllerFactory = new Lazy<IProductController>(productControllerFactory);

            // DefaultSupplier and DefaultMarkup are snapshots taken here, and LoadDefaultPack
            // copies them into the form for each new pack.
            Inventory = ProductControllerFactory.ReadDefaultInventory();
            DefaultSupplier = Inventory.Supplier?.UniqueId;
            PackConfiguration = ProductControllerFactory.ReadPackConfigurationByPackUniqueIdOrDefault();
            DefaultMarkup = PackConfiguration.Markup;
            PackUnits = ProductControllerFactory.ReadAllPackUnit();
        }

        /// <summary>
        /// This function, the loads the default values for the new pack.
        /// </summary>
        public void LoadDefaultPack()
        {
            // Every setter below raises change and mandatory-info events, and they all run while
            // Active is false and Loading is true; both flags are switched back only after the
            // last field is set.
            Active = false;
            Loading = true;

            ClearDirtyFlags();

            ErrorMessage = null;

            //New pack, all values reader as empty
            SelectedUnitDescription = null;
            AdditionalDescription = null;
            PackQuantity = null;
            UPC = null;
            Markup = null;
            AacPrice = null;
            PersonalPrice = null;

            //If inventory contains a supplier
            if (Inventory != null && Inventory.Supplier != null)
            {
                // The check reads the current Inventory.Supplier, but the value assigned is the
                // snapshot from the constructor; when the inventory has no supplier,
                // SelectedSupplier keeps whatever the previous entry left there.
                SelectedSupplier = DefaultSupplier;
            }

            //If pack configuration contains a markup
            if (PackConfiguration != null && PackConfiguration.Markup != null)
            {
                // Markup was set to null just above, so it stays null unless the configuration
                // supplies a default.
                Markup = DefaultMarkup;
            }

            Active = true;
            Loading = false;
        }

        /// <summary>
        /// Validate if the mandatory information was completed
        /// </summary>
        /// <returns>true if all mandatory information was completed; false if they aren't</returns>
        public bool GetIsAllMandatoryInfoFilledOut()
        {
            return IsAllMandatoryInfoFilledOut;
        }

        /// <summary>
        /// Only the unit and the quantity are mandatory: with a unit chosen, a PackQuantity of 0
        /// gives false and 12 gives true; UPC, supplier, markup and prices do not count.
        /// </summary>
        private bool IsAllMandatoryInfoFilledOut
        {
            get
            {
                return SelectedUnitDescription != null && PackQuantity != null && PackQuantity.Value > 0;
            }
        }

        /// <summary>
        /// Creates a pack and return it PackUniqueId
        /// </summary>
        /// <param name="productUniqueId">The ProductUniqueId which this pack is associated</param>
        public Guid? CreatePack(Guid productUniqueId)
        {
            // SelectedUnitDescription must be set before this is called, because its .Value
            // further down throws InvalidOperationException when it is null;
            // GetIsAllMandatoryInfoFilledOut reports whether it is set.
            var packMeta = new PackMetaDataContract();
            // Stays Guid.Empty, and is returned that way, if CreateUpdatePack throws anything
            // other than a validation fault; if a price call throws, the new pack's id is returned
            // together with the generic error message.
            Guid packUniqueId = Guid.Empty;

            // The shared Inventory and PackConfiguration objects are attached to the pack, so
            // the supplier and markup set below are put back to the defaults once the pack is
            // sent.
            packMeta.Pack = new PackDataContract
            {
                UniqueId = packUniqueId,
                ProductUniqueId = productUniqueId,
                Inventory = Inventory,
                PackConfiguration = PackConfiguration,
                Active = true,
                PrescriptionUnitLevel = PackSizeLevel.Unit,
                Description = new StringDataContract(SoftwareLanguageDictionary.ConvertToSoftwareLanguage(CultureInfo.CurrentUICulture), AdditionalDescription)
            };

            var defaultInventorySupplier = Inventory.Supplier;
            var defaultPackMarkup = PackConfiguration.Markup;
            //If no supplier is selected the contructor create a default one (in this case the unique id is empty).
            packMeta.Pack.Inventory.Supplier = SelectedSupplier == null ? new SupplierDataContract() : ProductControllerFactory.ReadSupplier(SelectedSupplier.Value);
            // Copied as is, so a null Markup in the form sends the pack with no markup even when
            // the configuration had one.
            packMeta.Pack.PackConfiguration.Markup = Markup;
            
            // Two sizes are sent: a unit-level size of 1 of the chosen unit, and a pack-level size
            // under the fixed packs unit carrying the UPC and PackQuantity; a null quantity falls
            // back to 1, while 24 gives 24.
            packMeta.UnitPackSize = new PackSizeDataContract
            {
                Quantity = 1,
                Level = PackSizeLevel.Unit,
                PackUnit = new PackUnitDataContract { UniqueId = SelectedUnitDescription.Value }
            };

            packMeta.PackPackSize = new PackSizeDataContract
            {
                Level = PackSizeLevel.Pack,
                PackUnit = new PackUnitDataContract
                {
                    UniqueId = ConstantUniqueIds.PacksPackUnitUniqueId
                },
                Quantity = PackQuantity.GetValueOrDefault(1),
                Upc = UPC
            };

            try
            {
                packUniqueId = ProductControllerFactory.CreateUpdatePack(packMeta);

                // Prices are created only after the pack exists, because each one needs the
                // packUniqueId returned above; a null price is skipped.
                if (AacPrice != null)
                {
                    var aacPrice = new PriceDataContract
                    {
                        PackUniqueId = packUniqueId,
                        PriceValue = AacPrice,
                        PriceType = PriceType.Aac
                    };

                    ProductControllerFactory.CreatePrice(aacPrice);
                }

                if (PersonalPrice != null)
                {
                    var personalPrice = new PriceDataContract
                    {
                        PackUniqueId = packUniqueId,
                        PriceValue = PersonalPrice,
                        PriceType = PriceType.Personal
                    };

                    ProductControllerFactory.CreatePrice(personalPrice);
                }
            }
            catch (Exception ex)
            {
                // Only a validation fault that carries at least one error gets a specific message
                // and a null return; any other exception, or a fault with an empty list, falls
                // through to the generic message below.
                FaultException<ValidationJalsavanError> faultException = ex as FaultException<ValidationJalsavanError>;

                if (faultException != null &&
                    faultException.Detail != null &&
                    faultException.Detail.ValidationsErrors != null &&
                    faultException.Detail.ValidationsErrors.Any())
                {
                    var customException = ExceptionHelper.ConvertException(faultException.Detail);

                    if (customException != null)
                    {
                        string customMessage = ExceptionCustomMessageHelper.GetUserMessage(customException);

                        // When no user message can be derived, ErrorMessage keeps its current
                        // value, and null is still returned.
                        if (customMessage != null)
                        {
                            ErrorMessage = customMessage;
                        }
                    }

                    return null;
                }

                ErrorMessage = PackInformationViewModelResources.PackCreationError;
            }
            finally
            {
                // A finally block runs on every exit, including the return null above, so the
                // shared objects regain the values they held on entry.
                Inventory.Supplier = defaultInventorySupplier;
                PackConfiguration.Markup = defaultPackMarkup;
            }

            return packUniqueId;
        }

        #region Bindings

        #region Events

        /// <summary>
        /// Set by CreatePack when creation fails and cleared by LoadDefaultPack.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
            set
            {
                _errorMessage = value;
                RaisePropertyChanged(() => ErrorMessage);
            }
        }

        public ObservableConcurrentCollection<PackUnitDataContract> UnitDescriptionList
        {
            get
            {
                // Built on the first read and cached; the list holds only units whose Type has the
                // PackUnitType.Other flag.
                return this._unitDescriptionList ??
                    (this._unitDescriptionList = PackUnits == null ?
                                                    new ObservableConcurrentCollection<PackUnitDataContract>(null) :
                                                    new ObservableConcurrentCollection<PackUnitDataContract>(PackUnits.Where(pu => pu.Type.HasFlag(PackUnitType.Other))));
            }
        }

        public Guid? SelectedUnitDescription
        {
            get
            {
                return this._selectedUnitDescription;
            }
            set
            {
                // This setter, like the SelectedSupplier setter, raises events only when the value
                // actually changes; the other field setters raise on every set.
                if (this._selectedUnitDescription != value)
                {
                    this._selectedUnitDescription = value;

                    this.RaisePropertyChanged(() => SelectedUnitDescription);

                    this.Raise<PublishMandatoryInformationChanged>(new PublishMandatoryInformationChanged(this, IsAllMandatoryInfoFilledOut));
                }
            }
        }

        public decimal? PackQuantity
        {
            get
            {
                return this._packQuantity;
            }
            set
            {
                this._packQuantity = value;

                this.RaisePropertyChanged(() => PackQuantity);

                this.Raise<PublishMandatoryInformationChanged>(new PublishMandatoryInformationChanged(this, IsAllMandatoryInfoFilledOut));
            }
        }

        public string AdditionalDescription
        {
            get
            {
                return this._additionalDescription;
            }
            set
            {
                this._additionalDescription = value;
                this.RaisePropertyChanged(() => AdditionalDescription);
            }
        }

        public string UPC
        {
            get
            {
                return this._upc;
            }
            set
            {
                this._upc = value;

                this.RaisePropertyChanged(() => UPC);

                this.Raise<PublishMandatoryInformationChanged>(new PublishMandatoryInformationChanged(this, IsAllMandatoryInfoFilledOut));

                // Passes the property name to RemoveError, so any error stored under UPC is
                // dropped each time a new value is entered.
                RemoveError(PropertySupport.ExtractPropertyName(() => UPC));
            }
        }

        /// <summary>
        /// The markup that the pack configuration held when the constructor ran.
        /// </summary>
        protected decimal? DefaultMarkup { get; set; }

        public decimal? Markup
        {
            get
            {
                return this._markup;
            }
            set
            {
                this._markup = value;

                this.RaisePropertyChanged(() => Markup);

                this.Raise<PublishMandatoryInformationChanged>(new PublishMandatoryInformationChanged(this, IsAllMandatoryInfoFilledOut));
            }
        }

        public ObservableConcurrentCollection<Supplier> SupplierList
        {
            get
            {
                if (_supplierList != null)
                {
                    return _supplierList;
                }

                // ReadAllSuppliers runs only on the first read; the wrapped list is cached, so
                // suppliers added later do not appear in this instance.
                var returnList = new ObservableConcurrentCollection<Supplier>();
                var suppliers = ProductControllerFactory.ReadAllSuppliers();

                foreach (var supplier in suppliers)
                {
                    returnList.Add(new Supplier(supplier));
                }

                return (_supplierList = returnList ?? new ObservableConcurrentCollection<Supplier>(null));
            }
        }
        
        /// <summary>
        /// Supplier id of the default inventory, or null when it has none.
        /// </summary>
        protected Guid? DefaultSupplier { get; set; }

        /// <summary>
        /// When null, the application will create the pack without a Supplier 
        /// </summary>
        public Guid? SelectedSupplier
        {
            get
            {
                return this._selectedSupplier;
            }
            set
            {
                if (this._selectedSupplier != value)
                {
                    this._selectedSupplier = value;

                    this.RaisePropertyChanged(() => SelectedSupplier);

                    this.Raise<PublishMandatoryInformationChanged>(new PublishMandatoryInformationChanged(this, IsAllMandatoryInfoFilledOut));
                }
            }
        }

        public decimal? AacPrice
        {
            get
            {
                return this._aacPrice;
            }
            set
            {
                this._aacPrice = value;

                this.RaisePropertyChanged(() => AacPrice);

                this.Raise<PublishMandatoryInformationChanged>(new PublishMandatoryInformationChanged(this, IsAllMandatoryInfoFilledOut));
            }
        }

        public decimal? PersonalPrice
        {
            get
            {
                return this._personalPrice;
            }
            set
            {
                this._personalPrice = value;

                // Unlike AacPrice, this setter does not publish
                // PublishMandatoryInformationChanged.
                this.RaisePropertyChanged(() => PersonalPrice);
            }
        }
        #endregion

        /// <summary>
        /// Display wrapper for a supplier row: a null contract yields a null UniqueId and an empty
        /// Name instead of throwing.
        /// </summary>
        public class Supplier
        {
            public Supplier(SupplierDataContract dataContract)
            {
                _dataContract = dataContract;
            }

            private SupplierDataContract _dataContract { get; set; }

            public Guid? UniqueId
            {
                get { return _dataContract?.UniqueId; }
            }

            public string Name
            {
                get
                {
                    if (_dataContract == null)
                    {
                        return String.Empty;
                    }

                    return _dataContract.DisplayName;
                }
            }
        }

        #endregion
    }
}
