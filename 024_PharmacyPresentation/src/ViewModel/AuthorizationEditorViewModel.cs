/*
 * Edits one authorization record in an editor owned by a parent grid. SetAuthorizationEditorData
 * hands in the record and a new-or-existing flag, Load copies the record into bindable properties,
 * and DoSave writes them back onto the same object and passes it to ParentViewModel. Choosing a
 * product in the lazily created product search view model sets ProductUniqueId, which reloads the
 * RFU codes offered for that product and the ODB third party from the CDM service. Choosing an RFU
 * code fills the code, its description and two hidden identifiers. Date, product and code changes
 * re-evaluate the save command, and for existing records with changed values they raise dirty
 * flags.
 */
namespace Pharmacy.Presentation.ViewModel
{
    #region Using

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Linq.Expressions;
    using System.ServiceModel;
    using Infrastructure.Client;
    using Infrastructure.Common;
    using Infrastructure.Common.Exception;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.Common;
    using Infrastructure.Proxy;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.ViewModel;
    using Pharmacy.DataContract.Note;
    using Pharmacy.Presentation.Container;
    using Pharmacy.Presentation.Container.Event;
    using Pharmacy.Presentation.Container.Interface;
    using Pharmacy.Presentation.Container.Interface.Note;
    using Pharmacy.Presentation.ViewModel.Interface;
    using Pharmacy.Presentation.ViewModelService;
    using Pharmacy.Presentation.ViewModelService.Converter;
    using Pharmacy.Presentation.ViewModelService.Navigation;
    using Pharmacy.Presentation.ViewModelService.Persistence;
    using Pharmacy.DataContract.Common;
    using Pharmacy.DataContract.Patient;

    #endregion

    [TypeConverter(typeof (ViewModelConverter<AuthorizationEditorViewModel, IAuthorizationEditorViewModel>))]
    public class AuthorizationEditorViewModel : ContainerViewModel, IAuthorizationEditorViewModel
    {
        #region Fields
        /// <summary>
        /// Built from GetViewModelFactory in the constructor; the note grid itself is only created
        /// when NoteGridViewModel is first read.
        /// </summary>
        private readonly Lazy<INoteGridViewModel> _noteGridViewModel;
        private readonly Lazy<IProductSearchViewModel> _lazyProductSearchViewModel;
        /// <summary>
        /// Null until ProductSearchViewModel is first read; after that it holds the instance whose
        /// events this editor has subscribed to.
        /// </summary>
        private IProductSearchViewModel _productSearchViewModel;
        /// <summary>
        /// Called once per LoadRfuCodeList run that has a product, so each reload asks the factory
        /// for a client.
        /// </summary>
        private readonly Func<IPharmacyCdmServiceSimpleClient> _pharmacyCdmClientFactory;
        private DateTime? _authorizationFromDate;
        private DateTime? _authorizationToDate;
        private List<RfuCodeInfo> _rfuCodeList;
        private RfuCodeInfo _selectedRfuCode;
        private string _rfuCode;
        private string _rfuCodeDescription;
        private bool _isNewOne;
        private readonly DelegateCommand _saveCommand;
        private readonly DelegateCommand _cancelCommand;
        /// <summary>
        /// The record under edit, set by SetAuthorizationEditorData. DoSave writes into this same
        /// object before handing it to the parent.
        /// </summary>
        private AuthorizationDataContract _authorization;
        public IProductSearchViewModel ProductSearchViewModel
        {
            get
            {
                // The null check makes the two event subscriptions happen once; without it every
                // read would add another pair of handlers to the same instance.
                if (_productSearchViewModel == null)
                {
                    _productSearchViewModel = _lazyProductSearchViewModel.Value;
                    ((IBaseSearchViewModel)_productSearchViewModel).SearchResultChosenEvent += OnProductSearchSelectionEvent;
                    ((IAutoCompleteSearchViewModel<SearchProductResultItemDataContract>)_productSearchViewModel).SearchStringChangingEvent += OnProductSearchStringChangingEvent;
                }
                return _productSearchViewModel;
            }
        }
        /// <summary>
        /// Set by the owning grid. DoSave and DoCancel report to it, and only clear or fill local
        /// state when it is null.
        /// </summary>
        public IAuthorizationGridViewModel ParentViewModel { get; set; }
        #endregion

        #region Constructors
        public AuthorizationEditorViewModel(Func<IProductSearchViewModel> productSearchViewModel, Func<IPharmacyCdmServiceSimpleClient> pharmacyCdmClientFactory) : base(typeof(AuthorizationEditorViewModel).Name)
        {
            _lazyProductSearchViewModel = new Lazy<IProductSearchViewModel>(productSearchViewModel);
            _pharmacyCdmClientFactory = pharmacyCdmClientFactory;
            _cancelCommand = new DelegateCommand(DoCancel);
            // Prism DelegateCommand does not requery on its own, which is why the setters that
            // feed CanDoSave call SaveCommand.RaiseCanExecuteChanged.
            _saveCommand = new DelegateCommand(DoSave, CanDoSave);
            _noteGridViewModel = GetViewModelFactory<INoteGridViewModel>();
        }
        #endregion

        #region Properties

        public DateTime Date
        {
            get
            {
                // A Creation of DateTime.MinValue marks a record never stored, so it shows the
                // current UTC time; a stored record shows its Modification stamp instead.
                return _authorization != null && _authorization.Creation != DateTime.MinValue ? _authorization.Modification : DateTimeContext.UtcNow;
            }
        }

        public string Username
        {
            get
            {
                // Returns an empty name when no user context is current.
                return ViewModelFactory.UserContextManager.Current == null ? string.Empty : ViewModelFactory.UserContextManager.Current.FullName;
            }
        }

        public virtual DateTime? AuthorizationFromDate
        {
            get
            {
                return _authorizationFromDate;
            }
            set
            {
                _authorizationFromDate = value;
                RaisePropertyChanged(() => AuthorizationFromDate);
                // The from date is part of CanDoSave, so the save command is re-evaluated; the to
                // date is optional and its setter skips this.
                SaveCommand.RaiseCanExecuteChanged();
                // Dirty tracking applies only to existing records and only when the value differs
                // from the stored one; setting the stored date again raises nothing.
                if (IsNewOne == false && _authorization != null
                    && _authorization.DateFrom != _authorizationFromDate)
                {
                    HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => AuthorizationFromDate));
                }
            }
        }

        public virtual DateTime? AuthorizationToDate
        {
            get
            {
                return _authorizationToDate;
            }
            set
            {
                _authorizationToDate = value;
                RaisePropertyChanged(() => AuthorizationToDate);
                if (IsNewOne == false && _authorization != null
                    && _authorization.DateTo != _authorizationToDate)
                {
                    HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => AuthorizationToDate));
                }
            }
        }

        public List<RfuCodeInfo> RfuCodeList
        {
            get
            {
                return _rfuCodeList;
            }
            set
            {
                _rfuCodeList = value;
                RaisePropertyChanged(() => RfuCodeList);
            }
        }

        public virtual RfuCodeInfo SelectedRfuCode
        {
            get
            {
                return _selectedRfuCode;
            }
            set
            {
                _selectedRfuCode = value;
                if (_selectedRfuCode != null)
                {
                    // The two identifiers are private and only reach the record in DoSave; RfuCode
                    // goes through its own setter, so a changed code marks the record dirty.
                    ProductThirdPartySpecialConsiderationUniqueId = value.ProductThirdPartySpecialConsiderationUniqueId;
                    RfuCodeUniqueId = value.SpecialConsiderationUniqueId;
                    RfuCode = value.RfuCode;
                    // A missing description becomes an empty string, not null.
                    RfuCodeDescription = value.RfuCodeDescription != null ? value.RfuCodeDescription.Current : string.Empty;
                }
                else
                {
                    // This branch clears the identifiers and description but leaves RfuCode as it
                    // was, which is why Load also sets RfuCode explicitly for new records.
                    ProductThirdPartySpecialConsiderationUniqueId = null;
                    RfuCodeUniqueId = null;
                    RfuCodeDescription = string.Empty;
                }
                RaisePropertyChanged(() => SelectedRfuCode);
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        private Guid? ProductThirdPartySpecialConsiderationUniqueId { get; set; }

        private Guid? RfuCodeUniqueId { get; set; }

        public virtual string RfuCode
        {
            get
            {
                return _rfuCode;
            }
            set
            {
                _rfuCode = value;
                RaisePropertyChanged(() => RfuCode);
                SaveCommand.RaiseCanExecuteChanged();
                if (IsNewOne == false && _authorization != null && _authorization.RfuCode != _rfuCode)
                {
                    HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => RfuCode));
                }
            }
        }

        public string RfuCodeDescription
        {
            get
            {
                return _rfuCodeDescription;
            }
            set
            {
                _rfuCodeDescription = value;
                RaisePropertyChanged(() => RfuCodeDescription);
            }
        }

        public INoteGridViewModel NoteGridViewModel { get { return _noteGridViewModel.Value; } }
        /// <summary>
        /// Set before Load runs, because the date and code setters read it to decide whether a
        /// change counts as dirty.
        /// </summary>
        public bool IsNewOne
        {
            get { return _isNewOne; }
            set
            {
                _isNewOne = value;
                RaisePropertyChanged(() => IsNewOne);
            }
        }

        /// <summary>
        /// Defaults to true; when false, DoSave behaves as DoCancel.
        /// </summary>
        private bool _isEditionEnabled = true;
        public bool IsEditionEnabled
        {
            get
            {
                return _isEditionEnabled;
            }
            set
            {
                // Assigning the current value raises no notification.
                if (_isEditionEnabled == value)
                {
                    return;
                }
                _isEditionEnabled = value;
                RaisePropertyChanged(() => IsEditionEnabled);
            }
        }

        public DelegateCommand SaveCommand
        {
            get { return _saveCommand; }
        }

        public DelegateCommand CancelCommand
        {
            get { return _cancelCommand; }
        }
        #endregion

        #region Command Methods
        /// <summary>
        /// The to date is optional. Example: a product chosen, a from date set and RfuCode "" gives
        /// false, so Save stays disabled until a code is picked.
        /// </summary>
        private bool CanDoSave()
        {
            return ProductUniqueId != null &&
                ProductUniqueId != Guid.Empty &&
                AuthorizationFromDate != null &&
                !string.IsNullOrEmpty(RfuCode);
        }

        [ValidationErrorHandling]
        public virtual void DoSave()
        {
            // In read-only mode saving discards nothing locally but reports a cancel to the
            // parent.
            if (IsEditionEnabled == false)
            {
                DoCancel();
                return;
            }

            // Pending note edits are committed in the note grid first; this happens even when the
            // validation below stops the save.
            NoteGridViewModel.SaveModifiedNote();
            NoteGridViewModel.DoAddNote();

            //Set In Error
            IsInError = ProductUniqueId == null || AuthorizationFromDate == null;

            //Validate
            if (IsInError)
            {
                // When the product or from date is missing, the record is left untouched and the
                // parent is not notified; RfuCode is only checked by CanDoSave.
                return;
            }

            //Data conversion Info -> DataContract
            _authorization.DateFrom = AuthorizationFromDate.GetValueOrDefault();
            // Requires _authorization to be non-null, so new records must still be handed in as an
            // object. Values go into that same instance, not a copy.
            _authorization.DateTo = AuthorizationToDate;
            _authorization.ProductThirdPartySpecialConsiderationUniqueId = ProductThirdPartySpecialConsiderationUniqueId;
            _authorization.SpecialConsiderationUniqueId = RfuCodeUniqueId;
            _authorization.ProductUniqueId = ProductUniqueId.GetValueOrDefault();
            _authorization.Product = Product;
            _authorization.RfuCode = RfuCode;
            // Description is rewrapped in a new StringDataContract built from the displayed text.
            _authorization.RfuCodeDescription = new StringDataContract(RfuCodeDescription);
            
            //Modification
            _authorization.Modification = DateTimeContext.UtcNow;
            // Reads the current user without a null check, unlike Username, so saving assumes a
            // user context exists.
            _authorization.ModificationUserIdentifier = new UserIdentifierDataContract { UniqueId = ViewModelFactory.UserContextManager.Current.UserUid, UserName = ViewModelFactory.UserContextManager.Current.FullName };

            // Passed by ref so AssignDataContext can replace it with the note grid's details; if
            // it is not replaced, the record ends with zero note details.
            NoteDetailDataContract[] newNotes = new NoteDetailDataContract[0];
            AssignDataContext(NoteGridViewModel, ref newNotes);

            // A record without a note gets a new one with subject "Note" so the details have
            // somewhere to go.
            if (_authorization.Note == null)
            {
                _authorization.Note = new NoteDataContract
                {
                    Subject = new SubjectDataContract { Name = "Note" }
                };
            }

            // Replaces the whole detail array rather than appending to it.
            _authorization.Note.NoteDetails = newNotes;

            //Push changes to parent
            if (ParentViewModel != null)
            {
                // IsNewOne travels with the Save result so the parent can tell an added record
                // from an edited one.
                ParentViewModel.DoSave(new ModalResult<AuthorizationDataContract>(ModalResult<AuthorizationDataContract>.Button.Save, IsNewOne, _authorization));
            }
        }

        public void DoCancel()
        {
            // Dirty flags are cleared and a null record is reported, so local edits are dropped;
            // the object in _authorization keeps whatever DoSave last wrote to it.
            ClearDirtyFlags();
            if (ParentViewModel != null)
            {
                ParentViewModel.DoCancel(new ModalResult<AuthorizationDataContract>(ModalResult<AuthorizationDataContract>.Button.Cancel, false, null));
            }
        }

        /// <summary>
        /// Any dirty change also re-evaluates Save.
        /// </summary>
        public override void HandleDirtyFlag(string propertyName)
        {
            base.HandleDirtyFlag(propertyName);
            SaveCommand.RaiseCanExecuteChanged();
        }

        #endregion

        #region Methods
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")]
        public void SetAuthorizationEditorData(bool isNewOne, AuthorizationDataContract authorizationData)
        {
            // Active is false and Loading true while fields are reloaded. RaisePropertyChanged
            // with an empty name then notifies every binding at once before the editor is
            // re-enabled.
            Active = false;
            Loading = true;
            // Load clears the flags again at its end, covering anything its setters raise.
            ClearDirtyFlags();
            IsNewOne = isNewOne;
            _authorization = authorizationData;
            // A null record passes a null note, and the grid is cleared when the record has no
            // note.
            NoteGridViewModel.SetCurrentNote(_authorization != null ? _authorization.Note : null);
            NoteGridViewModel.IsNewOne = IsNewOne;
            if (_authorization == null || _authorization.Note == null)
            {
                NoteGridViewModel.ClearDataModel();
            }
            // For an existing record Load reads _authorization directly, so that call needs a
            // non-null record.
            Load();
            RaisePropertyChanged(string.Empty);
            Active = true;
            Loading = false;
        }

        private void Load()
        {
            NoteGridViewModel.IsBtnNoteVisible = true;
            if (IsNewOne)
            {
                // New records start from the local clock with no end date, no code and no product.
                AuthorizationFromDate = DateTime.Now;
                AuthorizationToDate = null;
                SelectedRfuCode = null;
                RfuCode = string.Empty;
                // Clearing the product also runs LoadRfuCodeList, which leaves RfuCodeList empty.
                UpdateProduct(null);
            }
            else
            {
                AuthorizationFromDate = _authorization.DateFrom;
                AuthorizationToDate = _authorization.DateTo;
                if (_authorization.Product != null)
                {
                    // Name, GenericName and Strength are read through .Current, so each must be
                    // non-null when a product is present.
                    UpdateProduct(_authorization.ProductUniqueId, _authorization.Product.Name.Current, _authorization.Product.GenericName.Current, _authorization.Product.Strength.Current);
                }
                // Builds the selection from the record instead of finding it in RfuCodeList. A
                // null SpecialConsiderationUniqueId becomes Guid.Empty, and DoSave writes that
                // back as Guid.Empty rather than null.
                SelectedRfuCode = new RfuCodeInfo()
                                      {
                                          ProductThirdPartySpecialConsiderationUniqueId = _authorization.ProductThirdPartySpecialConsiderationUniqueId,
                                          SpecialConsiderationUniqueId = _authorization.SpecialConsiderationUniqueId.HasValue ? _authorization.SpecialConsiderationUniqueId.Value : Guid.Empty,
                                          RfuCode = _authorization.RfuCode,
                                          RfuCodeDescription = _authorization.RfuCodeDescription
                                      };
            }

            SaveCommand.RaiseCanExecuteChanged();
            ClearDirtyFlags();
        }

        /// <summary>
        /// Without a product, or with Guid.Empty, it publishes an empty list and makes no service
        /// call.
        /// </summary>
        public void LoadRfuCodeList()
        {
            List<RfuCodeInfo> rfuCodeList = new List<RfuCodeInfo>();
            if (ProductUniqueId != null && ProductUniqueId != Guid.Empty)
            {
                var pharmacyCMServiceRE = _pharmacyCdmClientFactory();
                var readProductThirdPartyCoverage = new ReadProductThirdPartyCoverageDataContract
                {
                    ProductUniqueId = ProductUniqueId.Value,
                    ThirdPartyUniqueId = ConstantUniqueIds.OdbThirdPartyUniqueId
                };

                // Only entries for the ODB third party are requested; the call is synchronous.
                ProductThirdPartySpecialConsiderationDataContract[] odbSpecialConsiderationTree
                    = pharmacyCMServiceRE
                        .ReadAllProductThirdPartySpecialConsiderationsByProductAndThirdParty(
                            readProductThirdPartyCoverage);

                if (odbSpecialConsiderationTree != null)
                {
                    // Keeps only entries whose special consideration type is RFU and sorts them by
                    // code. Example: codes "B", "A" and one non-RFU entry give the list A, B.
                    rfuCodeList = odbSpecialConsiderationTree
                                            .Where(sc => sc.SpecialConsideration.Type == Infrastructure.DataContract.Enum.SpecialConsiderationType.RFU)
                                            .Select(sc => new RfuCodeInfo()
                                            {
                                                ProductThirdPartySpecialConsiderationUniqueId = sc.UniqueId,
                                                SpecialConsiderationUniqueId = sc.SpecialConsideration.UniqueId,
                                                RfuCode = sc.SpecialConsideration.Code,
                                                RfuCodeDescription = sc.SpecialConsideration.Description,
                                            }).OrderBy(sc => sc.RfuCode).ToList();
                }
            }
            // Always replaces the list, so codes from the previous product disappear even when the
            // new list is empty.
            RfuCodeList = rfuCodeList;
        }

        private void OnProductSearchSelectionEvent(object sender, SearchResultChosenEventArgs e)
        {
            // An empty choice is ignored and the current product stays.
            if (e.Choice == null || e.Choice.Value == null)
            {
                return;
            }

            // The chosen value is cast to SearchProductResultDataContract.
            var resultDc = (SearchProductResultDataContract)e.Choice.Value;
            UpdateProduct(resultDc.UniqueId, resultDc.ProductName, resultDc.GenericName, resultDc.ProductStrength);
        }

        private void OnProductSearchStringChangingEvent(object sender, SearchStringChangedEventArgs e)
        {
            // Editing the search text drops the chosen product, so Save stays disabled until a
            // result is picked again.
            UpdateProduct(null);
            SaveCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// With a null id, Product becomes null and the display text empty. Example: strength "500
        /// mg" with generic name "X" shows "500 mg (X)".
        /// </summary>
        public void UpdateProduct(Guid? productUniqueId, string productName = "", string genericName = "", string strength = "")
        {
            Product = productUniqueId != null ?
                new ProductDataContract
                {
                    UniqueId = productUniqueId.Value,
                    Name = new StringDataContract(productName),
                    GenericName = new StringDataContract(genericName),
                    Strength = new StringDataContract(strength)
                } : null;

            // Product is assigned before this setter, which reloads the RFU codes and re-evaluates
            // Save.
            ProductUniqueId = productUniqueId;

            // Puts the product name in the search box, or an empty string when cleared. Reading
            // ProductSearchViewModel here also subscribes its events on first use.
            ProductSearchViewModel.SetSearchStringValue(productName, false);

            MedicationStrengthAndGenericName = productUniqueId != null ? string.Format("{0} ({1})", strength, genericName) : string.Empty;
        }

        private ProductDataContract Product { get; set; }
        private Guid? ProductUniqueId
        {
            get
            {
                return _productUniqueId;
            }
            // Every assignment, even of the same value, calls LoadRfuCodeList and so reaches the
            // service whenever a product is set.
            set
            {
                _productUniqueId = value;
                LoadRfuCodeList();
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        private Guid? _productUniqueId;
        private string _medicationStrengthAndGenericName;
        public string MedicationStrengthAndGenericName
        {
            get
            {
                return _medicationStrengthAndGenericName;
            }
            set
            {
                _medicationStrengthAndGenericName = value;
                RaisePropertyChanged(() => MedicationStrengthAndGenericName);
            }
        }

        /// <summary>
        /// Navigation into this editor is not supported: both overrides throw for any request, and
        /// the editor is filled through SetAuthorizationEditorData.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewportManager.ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewportManager.ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }
        #endregion
    }
}
