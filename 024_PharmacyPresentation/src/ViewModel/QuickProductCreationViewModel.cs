/*
 * Backs a quick product-creation popup: it collects the product fields, identifier, form,
 * manufacturer, legal status and schedule, and combines them with a child pack view model to
 * create a product, its pack and, when the back-ordered pin option is on, third-party coverages
 * for both. Defaults are reloaded whenever the shell publishes the show event for this popup.
 * Closing publishes the same event with Show set to false, which the constructor's handler
 * ignores. Each setter that can affect readiness re-queries the create command, and the pack view
 * model does the same through its mandatory-information event. Creation stops at the first failing
 * service call, shows a message and leaves the popup open.
 */
using Infrastructure.Common.Exception;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Meta;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract.Common;
using Pharmacy.Presentation.Composite;
using static Pharmacy.Presentation.Container.Event.PackInformationViewModelEvent;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Interface;
using System;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.ServiceModel;

namespace Pharmacy.Presentation.ViewModel
{
    public class QuickProductCreationViewModel : CompositeViewModel, IQuickProductCreationViewModel
    {
        #region Members

        /// <summary>
        /// Created on the first read of PackInformationViewModel, which also subscribes to the
        /// child's mandatory-information event at that moment.
        /// </summary>
        private readonly Lazy<IPackInformationViewModel> _packInformationViewModel;
        /// <summary>
        /// Wraps the injected factory so the controller is only built on first use;
        /// ProductControllerFactory reads through it.
        /// </summary>
        private readonly Lazy<IProductController> _productControllerFactory;

        private string _errorMessage;

        private ObservableConcurrentCollection<EnumViewModel<StandardIdentifierType>> _productIdentifierTypeList;
        private StandardIdentifierType? _selectedProductIdentifierType;
        private string _productIdentifier;
        private bool _isRamqBackOrderedPin;
        private string _acquisitionCode;
        private string _productBrandName;

        /// <summary>
        /// Filled on the first read of FormCollection; FormList sorts it anew on each read.
        /// </summary>
        private System.Collections.Generic.IEnumerable<FormDataContract> _formCollection;
        private FormDataContract _selectedForm;
        private string _strength;
        private string _genericName;

        /// <summary>
        /// Filled on the first read of ManufacturerCollection and not refreshed afterwards by this
        /// class.
        /// </summary>
        private System.Collections.Generic.IEnumerable<ManufacturerDataContract> _manufacturerCollection;
        private ManufacturerDataContract _selectedManufacturer;

        private ObservableConcurrentCollection<EnumViewModel<StandardLegalStatus>> _legalStatusList;
        private StandardLegalStatus? _selectedLegalStatus;

        private ObservableConcurrentCollection<EnumViewModel<StandardSchedule>> _annexeList;
        private StandardSchedule? _selectedAnnexe;

        #endregion Members

        #region ViewModel

        public IPackInformationViewModel PackInformationViewModel
        {
            get
            {
                // The check must run before Value is touched, because Subscribe itself reads Value
                // and creates the child; after the first get the branch is skipped, so later reads
                // don't subscribe again.
                if (!_packInformationViewModel.IsValueCreated)
                {
                    Subscribe<PublishMandatoryInformationChanged>(_packInformationViewModel.Value, MandatoryInformationChanged);
                }

                return _packInformationViewModel.Value;
            }
        }

        #endregion ViewModel

        #region Properties

        protected IProductController ProductControllerFactory
        {
            get { return _productControllerFactory.Value; }
        }
        #endregion Properties

        #region Constructor

        /// <summary>
        /// The setters dereference CreateCommand, so the commands must be assigned here before any
        /// setter runs, including those reached through LoadDefaultValues.
        /// </summary>
        public QuickProductCreationViewModel(Func<IProductController> productControllerFactory)
            : base(typeof(QuickProductCreationViewModel).Name)
        {
            _productControllerFactory = new Lazy<IProductController>(productControllerFactory);

            _packInformationViewModel = GetViewModelFactory<IPackInformationViewModel>();

            CreateCommand = new DelegateCommand(CreateCommandExecute, CreateCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);

            // The form is reset each time the shell shows this popup type; hide events, such as
            // the one Close publishes, fall through without effect.
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if(e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.QuickProductCreation)
                {
                    LoadDefaultValues();
                }
            });

            // Losing application focus closes the popup through the same path as Cancel.
            EventManager.Subscribe<ApplicationInactiveEvent>(e =>
            {
                CancelCommandExecute();
            });
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // Dropping the cached enum lists makes their getters rebuild them from GetItems on the
            // next read, and the notifications prompt bindings to read them again.
            _legalStatusList = null;
            RaisePropertyChanged(() => LegalStatusList);

            _annexeList = null;
            RaisePropertyChanged(() => AnnexeList);
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Clears every input, resets the pack through LoadDefaultPack and clears the base dirty
        /// flags, with Active set to false during the resets and back to true afterwards. Each
        /// setter re-raises CanExecuteChanged, so Create ends up disabled because the brand name is
        /// now null.
        /// </summary>
        public void LoadDefaultValues()
        {
            Active = false;

            ClearDirtyFlags();

            ErrorMessage = null;

            SelectedProductIdentifierType = null;
            ProductIdentifier = null;
            // This runs after the identifier type has been cleared; a false value touches neither
            // the type nor the acquisition code, so both stay null.
            IsRamqBackOrderedPin = false;
            AcquisitionCode = null;
            ProductBrandName = null;

            SelectedForm = null;
            Strength = null;
            GenericName = null;

            SelectedManufacturer = null;

            SelectedLegalStatus = null;
            SelectedAnnexe = null;

            // Reading PackInformationViewModel here creates the child and its subscription if they
            // did not exist yet.
            PackInformationViewModel.LoadDefaultPack();

            Active = true;
        }

        /// <summary>
        /// The pack's mandatory fields feed CreateCommandCanExecute, so the command is re-queried
        /// whenever the child reports a change.
        /// </summary>
        private void MandatoryInformationChanged(PublishMandatoryInformationChanged obj)
        {
            CreateCommand.RaiseCanExecuteChanged();
        }
        #endregion Methods

        #region Commands

        #region Cancel Command
        public DelegateCommand CancelCommand { get; private set; }

        public void CancelCommandExecute()
        {
            Close();
        }
        #endregion Cancel Command

        /// <summary>
        /// Publishes a hide event for this popup type; the constructor's handler only acts on Show
        /// true, so the fields are not cleared here but on the next show.
        /// </summary>
        private void Close()
        {
            var e = new ShowShellRibbonMenuSmartPopupEvent()
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.QuickProductCreation
            };
            EventManager.Publish(e);
        }

        #region Create Command
        public DelegateCommand CreateCommand { get; set; }
        /// <summary>
        /// Requires a non-empty brand name and also the pack view model's own mandatory check; for
        /// example, brand "X" with an incomplete pack still returns false.
        /// </summary>
        private bool CreateCommandCanExecute()
        {
            return IsAllMandatoryInfoFilledOut && PackInformationViewModel.GetIsAllMandatoryInfoFilledOut();
        }

        private void CreateCommandExecute()
        {
            // Every text field is wrapped in a StringDataContract tagged with the current UI
            // language.
            var language = SoftwareLanguageDictionary.ConvertToSoftwareLanguage(CultureInfo.CurrentUICulture);

            // An unselected form or manufacturer becomes an empty contract rather than null; the
            // identifier, personalized and configuration parts also start empty.
            var productMetaDataContract = new ProductMetaDataContract
            {
                Product = new ProductDataContract
                {
                    Name = new StringDataContract(language, ProductBrandName),
                    Active = true,
                    Form = SelectedForm ?? new FormDataContract(),
                    Strength = new StringDataContract(language, Strength),
                    GenericName = new StringDataContract(language, GenericName),
                    Manufacturer = SelectedManufacturer ?? new ManufacturerDataContract(),
                    StandardLegalStatus = SelectedLegalStatus,
                    StandardSchedule = SelectedAnnexe
                },
                ProductIdentifier = new ProductIdentifierDataContract (),
                ProductPersonalized = new ProductPersonalizedDataContract(),
                ProductConfiguration = new ProductConfigurationDataContract()
            };

            // The identifier is attached only when both a type and non-empty text exist; text
            // entered without a chosen type is left out of the product contract.
            if (SelectedProductIdentifierType.HasValue && !string.IsNullOrEmpty(ProductIdentifier))
            {
                productMetaDataContract.ProductIdentifier.Type = SelectedProductIdentifierType.Value;
                productMetaDataContract.ProductIdentifier.Value = ProductIdentifier;
            }

            // Guid.Empty stays as the coverage id when the pin option is off; it is only read
            // inside the later pin-only branch.
            var createUpdateUniqueId = Guid.Empty;
            var productThirdPartyCoverageUniqueId = Guid.Empty;

            try
            {
                createUpdateUniqueId = ProductControllerFactory.CreateUpdateProduct(productMetaDataContract);

                // With the pin option on, the product identifier is reused as the pin of a
                // coverage for the third party given by ConstantUniqueIds.RamqThirdPartyUniqueId,
                // starting at the current UTC time.
                if (IsRamqBackOrderedPin)
                {
                    var productThirdPartyCoverageDataContract = new ProductThirdPartyCoverageDataContract
                    {
                        ProductUniqueId = createUpdateUniqueId,
                        ThirdParty = new ThirdPartyDataContract { UniqueId = ConstantUniqueIds.RamqThirdPartyUniqueId },
                        Pin = ProductIdentifier,
                        StartDate = DateTime.UtcNow
                    };

                    productThirdPartyCoverageUniqueId = ProductControllerFactory.CreateProductThirdPartyCoverage(productThirdPartyCoverageDataContract);
                }
            }
            catch (Exception ex)
            {
                // A validation fault that carries at least one error and maps to a user message
                // shows that message. Any other exception, or a fault whose chain yields null at
                // any step, shows the generic creation error. Either way the method returns before
                // the pack is created, and the popup stays open.
                var fault = ex as FaultException<Infrastructure.DataContract.Error.ValidationJalsavanError>;
                if(fault != null)
                {
                    if (fault.Detail != null && fault.Detail.ValidationsErrors != null && fault.Detail.ValidationsErrors.Any())
                    {
                        var validationJalsavanException = ExceptionHelper.ConvertException(fault.Detail);
                        if (validationJalsavanException != null)
                        {
                            var userMessage = ExceptionCustomMessageHelper.GetUserMessage(validationJalsavanException);
                            if (userMessage != null)
                            {
                                ErrorMessage = userMessage;
                                return;
                            }
                        }
                    }
                }

                ErrorMessage = Resources.QuickProductCreationViewModel.ProductCreationError;
                return;
            }

            // The pack view model builds the pack for the new product; a null result skips the
            // pack coverage but still closes the popup.
            var packUniqueId = PackInformationViewModel.CreatePack(createUpdateUniqueId);

            // productThirdPartyCoverageUniqueId was set in the matching pin branch above, so here
            // it holds the id returned by the service.
            if (packUniqueId.HasValue && IsRamqBackOrderedPin)
            {
                // Links the pack to the product coverage, using the identifier as the pin and the
                // acquisition code as the third-party pack code.
                var packThirdPartyCoverageDataContract = new PackThirdPartyCoverageDataContract
                {
                    ProductThirdPartyCoverageUniqueId = productThirdPartyCoverageUniqueId,
                    PackUniqueId = packUniqueId.Value,
                    Pin = ProductIdentifier,
                    ThirdPartyPackCode = AcquisitionCode
                };

                try
                {
                    ProductControllerFactory.CreatePackThirdPartyCoverage(packThirdPartyCoverageDataContract);
                }
                catch (Exception ex)
                {
                    // Uses the same fault-to-message mapping as the product step; on failure the
                    // message is shown and Close is skipped.
                    var fault = ex as FaultException<Infrastructure.DataContract.Error.ValidationJalsavanError>;
                    if (fault != null)
                    {
                        if (fault.Detail != null && fault.Detail.ValidationsErrors != null && fault.Detail.ValidationsErrors.Any())
                        {
                            var validationJalsavanException = ExceptionHelper.ConvertException(fault.Detail);
                            if (validationJalsavanException != null)
                            {
                                var userMessage = ExceptionCustomMessageHelper.GetUserMessage(validationJalsavanException);
                                if (userMessage != null)
                                {
                                    ErrorMessage = userMessage;
                                    return;
                                }
                            }
                        }
                    }

                    ErrorMessage = Resources.QuickProductCreationViewModel.ProductCreationError;
                    return;
                }                
            }

            // Reached only when every service call that was attempted succeeded.
            Close();
        }
        #endregion Create Command
        #endregion Commands

        #region Properties
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                _errorMessage = value;
                RaisePropertyChanged(() => ErrorMessage);
            }
        }

        #region ProductIdentifierType

        public ObservableConcurrentCollection<EnumViewModel<StandardIdentifierType>> ProductIdentifierTypeList {
            // Built once from all StandardIdentifierType items and cached; OnLanguageChange does
            // not clear it.
            get { return _productIdentifierTypeList ?? (_productIdentifierTypeList = new ObservableConcurrentCollection<EnumViewModel<StandardIdentifierType>>(EnumViewModel<StandardIdentifierType>.GetItems())); }
        }

        public virtual StandardIdentifierType? SelectedProductIdentifierType
        {
            get { return _selectedProductIdentifierType; }
            set
            {
                _selectedProductIdentifierType = value;
                RaisePropertyChanged(() => SelectedProductIdentifierType);
                CreateCommand.RaiseCanExecuteChanged();
            }
        }

        public string ProductIdentifier
        {
            get { return _productIdentifier; }
            set
            {
                _productIdentifier = value;
                RaisePropertyChanged(() => ProductIdentifier);
                CreateCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Turning the option on forces the identifier type to Pin and the acquisition code to "1",
        /// and both setters raise their own notifications; turning it off leaves both values as
        /// they are. This setter doesn't re-query Create itself, but the type setter does.
        /// </summary>
        public bool IsRamqBackOrderedPin
        {
            get { return _isRamqBackOrderedPin; }
            set
            {
                _isRamqBackOrderedPin = value;
                if(_isRamqBackOrderedPin){
                    SelectedProductIdentifierType = StandardIdentifierType.Pin;
                    AcquisitionCode = "1";
                }

                RaisePropertyChanged(() => IsRamqBackOrderedPin);
            }
        }

        public string AcquisitionCode
        {
            get { return _acquisitionCode; }
            set
            {
                _acquisitionCode = value;
                RaisePropertyChanged(() => AcquisitionCode);
            }
        }
        #endregion ProductIdentifierType

        public string ProductBrandName
        {
            get { return _productBrandName; }
            set
            {
                _productBrandName = value;
                RaisePropertyChanged(() => ProductBrandName);
                CreateCommand.RaiseCanExecuteChanged();
            }
        }
        #region Form

        protected System.Collections.Generic.IEnumerable<FormDataContract> FormCollection {
            // Read from the controller on first access and kept for the life of the view model.
            get { return _formCollection ?? (_formCollection = ProductControllerFactory.ReadAllForms()); }
        }

        public ObservableConcurrentCollection<FormDataContract> FormList {
            // A new collection, sorted by the current-language name, is created on every read, so
            // each binding read gets a fresh instance.
            get { return new ObservableConcurrentCollection<FormDataContract>(FormCollection.OrderBy(i=> i.Name.Current)); }
        }

        public FormDataContract SelectedForm
        {
            get { return _selectedForm; }
            set
            {
                _selectedForm = value;
                RaisePropertyChanged(() => SelectedForm);
                CreateCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion Form

        public string Strength
        {
            get { return _strength; }
            set
            {
                _strength = value;
                RaisePropertyChanged(() => Strength);
                CreateCommand.RaiseCanExecuteChanged();
            }
        }

        public string GenericName
        {
            get { return _genericName; }
            set
            {
                _genericName = value;
                RaisePropertyChanged(() => GenericName);
                CreateCommand.RaiseCanExecuteChanged();
            }
        }

        #region Manufacturer

        protected System.Collections.Generic.IEnumerable<ManufacturerDataContract> ManufacturerCollection {
            // Read from the controller once, on first access.
            get { return _manufacturerCollection ?? (_manufacturerCollection = ProductControllerFactory.ReadAllManufacturers()); }
        }

        /// <summary>
        /// Sorted by the current-language name into a new collection on every read.
        /// </summary>
        public ObservableConcurrentCollection<ManufacturerDataContract> ManufacturerList { get { return new ObservableConcurrentCollection<ManufacturerDataContract>(ManufacturerCollection.OrderBy(i=> i.Name.Current)); } }

        public ManufacturerDataContract SelectedManufacturer
        {
            get { return _selectedManufacturer; }
            set
            {
                _selectedManufacturer = value;
                RaisePropertyChanged(() => SelectedManufacturer);
                CreateCommand.RaiseCanExecuteChanged();
            }
        }
        #endregion Manufacturer

        #region DrugReferenceType

        public ObservableConcurrentCollection<EnumViewModel<StandardLegalStatus>> LegalStatusList {
            get
            {
                // The field is rebuilt here after OnLanguageChange has cleared it.
                return _legalStatusList ??
                    (_legalStatusList = new ObservableConcurrentCollection<EnumViewModel<StandardLegalStatus>>(EnumViewModel<StandardLegalStatus>.GetItems()));
            }
        }

        public virtual StandardLegalStatus? SelectedLegalStatus
        {
            get { return _selectedLegalStatus; }
            set
            {
                _selectedLegalStatus = value;
                RaisePropertyChanged(() => SelectedLegalStatus);
                CreateCommand.RaiseCanExecuteChanged();
            }
        }
        #endregion DrugReferenceType

        #region DrugPlanInclusionStatus

        public ObservableConcurrentCollection<EnumViewModel<StandardSchedule>> AnnexeList {
            get
            {
                // The field is rebuilt here after OnLanguageChange has cleared it.
                return _annexeList ??
                    (_annexeList = new ObservableConcurrentCollection<EnumViewModel<StandardSchedule>>(EnumViewModel<StandardSchedule>.GetItems()));
            }
        }

        public virtual StandardSchedule? SelectedAnnexe
        {
            get { return _selectedAnnexe; }
            set
            {
                _selectedAnnexe = value;
                RaisePropertyChanged(() => SelectedAnnexe);
                CreateCommand.RaiseCanExecuteChanged();
            }
        }
        #endregion DrugPlanInclusionStatus

        /// <summary>
        /// Only the brand name is checked here; the other product fields are optional, and the pack
        /// side is checked separately in CreateCommandCanExecute.
        /// </summary>
        private bool IsAllMandatoryInfoFilledOut
        {
            get
            {
                return (!String.IsNullOrEmpty(ProductBrandName));
            }
        }

        #endregion Properties
    }
}
