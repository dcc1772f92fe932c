/*
 * Backs an establishment auto-complete search box and a small form for creating a new
 * establishment. Typed keywords go to the lazily created controller, and its callback hands the
 * unwrapped results to the base class; later pages are fetched synchronously and appended. Chosen
 * or looked-up establishments are kept in a cache keyed by unique id, so Get hands back one
 * instance per id until a language change empties it. The creation form's properties read and
 * write straight through CurrentBinding. DoShowCreationCommand replaces and resets that contract
 * before opening the form, and saving sends it to the controller and shows the created
 * establishment as the only search result.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Infrastructure.Common.CacheManager;
using Infrastructure.Common.Converter;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Search;
using Infrastructure.Proxy;
using Infrastructure.WPF;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using CommonServiceLocator;
using Unity;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModel.Resources;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.ViewModel
{
    public class EstablishementSearchAutoCompleteBoxViewModel :
        AutoCompleteSearchViewModel<EstablishmentDataContract>, IEstablishmentSearchViewModel
    {
        #region private attributes

        // injected controller
        private readonly Lazy<IEstablishmentSearchController> _controller;
        /// <summary>
        /// Created through its factory on first access; Cache, Get and RefreshCache all write to
        /// it, and OnLanguageChange empties it.
        /// </summary>
        private readonly Lazy<DictionnaryCacheManager<EstablishmentDataContract>> _cacheEstablishments;
        /// <summary>
        /// Command to build the modal view for adding a new Establishment/>.
        /// </summary>
        private readonly ICommand _createItem;
        /// <summary>
        /// Only closes the creation form; whatever was typed stays in CurrentBinding until the form
        /// is opened again and the contract is replaced.
        /// </summary>
        private readonly DelegateCommand _cancelCommand;
        /// <summary>
        /// Enabled only while CanSaveExecute holds; the form setters call RaiseCanExecuteChanged so
        /// the save button follows each edit.
        /// </summary>
        private readonly DelegateCommand _saveCommand;
        /// <summary>
        /// Every form property reads through this contract without a null check (except
        /// PostalCode), so it must stay non-null, and its EstablishmentType and Chain must be set
        /// before SelectedEstablishmentType or SelectedChain is read.
        /// </summary>
        private EstablishmentDataContract _currentBinding;

        /// <summary>
        /// Refilled from the controller each time the creation form opens, and only when the
        /// controller returns at least one item.
        /// </summary>
        private ObservableConcurrentCollection<EstablishmentTypeDataContract> _typeItems;
        private ObservableConcurrentCollection<ChainDataContract> _chainItems;
        /// <summary>
        /// Built lazily on first read of ProvinceList and then reused.
        /// </summary>
        private ObservableConcurrentCollection<EnumViewModel<EnumCanadaProvince>> _provinceList;

        #endregion
        #region Constructor
        /// <summary>
        /// Wrapping the factories in Lazy defers creating the controller and the cache until a
        /// search, lookup or form action first needs them.
        /// </summary>
        public EstablishementSearchAutoCompleteBoxViewModel(Func<IEstablishmentSearchController> controllerFactory,
                                                             Func<DictionnaryCacheManager<EstablishmentDataContract>> cacheEstablishmentsFactory)
            : base(typeof(EstablishementSearchAutoCompleteBoxViewModel).Name)
        {
            _controller = new Lazy<IEstablishmentSearchController>(controllerFactory);
            _cacheEstablishments = new Lazy<DictionnaryCacheManager<EstablishmentDataContract>>(cacheEstablishmentsFactory);
            _createItem = new DelegateCommand(DoShowCreationCommand);
            _cancelCommand = new DelegateCommand(DoShowCreationCancelCommand);
            _saveCommand = new DelegateCommand(DoCreationSaveCommand, CanSaveExecute);

            IgnoreModalityFromParent = true;
            CanAutoSelect = true;
            InitializeEstablishmentDataGridColumns();
            // Empty type and chain objects let the SelectedEstablishmentType and SelectedChain
            // getters read a UniqueId before the form is ever opened; Active starts as true.
            CurrentBinding = new EstablishmentDataContract { Active = true, EstablishmentType = new EstablishmentTypeDataContract(), Chain = new ChainDataContract() };
        }

        #endregion

        #region Searches
        /// <summary>
        /// The dedicated controller to interact with the Pharmacy CDM Service
        /// </summary>
        protected IEstablishmentSearchController Controller
        {
            get { return _controller.Value; }
        }

        /// <summary>
        /// Cache to optimize the operations
        /// </summary>
        private DictionnaryCacheManager<EstablishmentDataContract> CacheEstablishments
        {
            get { return _cacheEstablishments.Value; }
        }

        /// <summary>
        /// Cancel all the searches
        /// </summary>
        protected override void CancelAllSearch()
        {
            // Cancellation goes through the same search entry point, with no criteria, no callback
            // and direct set to false.
            Controller.SearchEstablishment(null, null, false);
        }

        /// <summary>
        /// Search the establishment
        /// </summary>
        /// <param name="direct">Define if the method was called by an user interaction or directly</param>
        protected override void Search(bool direct = false)
        {
            // A new criteria object is built for each search and carries only the current
            // keywords; PageNumber is left unset here, unlike in LoadNextPage.
            EstablishmentSearchCriteriaDataContract criteria = new EstablishmentSearchCriteriaDataContract();
            criteria.Keywords = SearchString;

            // The results do not come back as a return value; they arrive later through
            // SearchCallback.
            Controller.SearchEstablishment(criteria, SearchCallback, direct);
        }

        private void SearchCallback(AggregateSearchResultDataContract<EstablishmentDataContract> result)
        {
            // Each aggregate entry is unwrapped to its Detail contract. A null Results list is
            // passed on as null together with ResultCount, so the base class still receives the
            // total count.
            this.SetSearchResults(result.Results != null ? result.Results.Select(p => p.Detail) : null, result.ResultCount);
        }

        /// <summary>
        /// Load the next page
        /// </summary>
        /// <param name="pageNumber">Define the page number to load</param>
        protected override void LoadNextPage(short pageNumber)
        {
            EstablishmentSearchCriteriaDataContract criteria = new EstablishmentSearchCriteriaDataContract();
            criteria.Keywords = SearchString;
            criteria.PageNumber = pageNumber;

            // Unlike Search, this call blocks until the page is returned, and its items are
            // appended to the current results instead of replacing them.
            AggregateSearchResultDataContract<EstablishmentDataContract> nextResult = Controller.SearchEstablishmentLoadNextPage(criteria);
            this.AddToSearchResults(nextResult.Results != null ? nextResult.Results.Select(p => p.Detail) : null);
        }

        protected override EstablishmentDataContract GetMoreResultDataContract()
        {
            EstablishmentDataContract more = base.GetMoreResultDataContract();
            // The base-built placeholder for more results gets "..." as its Name, so the name
            // column shows an ellipsis on that row.
            more.Name = "...";

            return more;
        }
        #endregion

        #region Cache
        /// <summary>
        /// Cache a chosen result DataContract if provided
        /// </summary>
        /// <param name="chosenSearchResult">Chosen result DataContract to cache</param>
        protected override void Cache(EstablishmentDataContract chosenSearchResult)
        {
            if (chosenSearchResult != null)
            {
                // Assigning through the indexer overwrites any earlier entry with the same
                // UniqueId, so the most recently chosen instance wins; a null choice is ignored.
                CacheEstablishments[chosenSearchResult.UniqueId] = chosenSearchResult;
            }
        }

        /// <summary>
        /// Method typically used to refresh the content of your auto-complete search control on a language change
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            // Clear the cache to force the reload of the datacontracts
            CacheEstablishments.Clear();
            // The column headers are read from resources when the columns are built, so rebuilding
            // them picks up the new culture's header texts.
            InitializeEstablishmentDataGridColumns();
        }
        #endregion

        #region Settings

        /// <summary>
        /// Customizes the DataGrid column settings
        /// </summary>
        private void InitializeEstablishmentDataGridColumns()
        {
            // A new collection replaces the old one each time. It holds four text columns bound to
            // Name, Address, City and PhoneNumber, with each binding path taken from a property
            // expression rather than a literal string.
            SearchResultsDataGridColumns = new ObservableConcurrentCollection<DataGridColumn>
                                               {
                                                   new DataGridTextColumn
                                                       {
                                                           Header = Resources.EstablishementSearchAutoCompleteBoxViewModel.EstablishmentNameColumn_Header,
                                                           Binding = new Binding(EstablishmentDataContract.GetPropertyName<EstablishmentDataContract, string>(x=>x.Name))
                                                       },
                                                   new DataGridTextColumn
                                                       {
                                                           Header = Resources.EstablishementSearchAutoCompleteBoxViewModel.EstablishmentAddressColumn_Header,
                                                           Binding = new Binding(EstablishmentDataContract.GetPropertyName<EstablishmentDataContract, string>(x=>x.Address))
                                                       },
                                                   new DataGridTextColumn
                                                       {
                                                           Header = Resources.EstablishementSearchAutoCompleteBoxViewModel.EstablishmentCityColumn_Header,
                                                           Binding = new Binding(EstablishmentDataContract.GetPropertyName<EstablishmentDataContract, string>(x=>x.City))
                                                       },
                                                    new DataGridTextColumn
                                                       {
                                                           Header = Resources.EstablishementSearchAutoCompleteBoxViewModel.EstablishmentPhoneNumberColumn_Header,
                                                           Binding = new Binding(EstablishmentDataContract.GetPropertyName<EstablishmentDataContract, string>(x=>x.PhoneNumber))
                                                       }
                                               };
        }
        #endregion

        #region Datacontract access outside the component

        public EstablishmentDataContract Get(Guid establishmentUniqueId, bool forceReload = false)
        {
            // An empty id returns null at once, with no cache lookup and no service call.
            if (establishmentUniqueId == Guid.Empty)
                return null;

            // Avoid multiple DataContract with the same uniqueid
            EstablishmentDataContract contract;
            // For example, the first Get(id) reads from the service and caches the result. A
            // second Get(id) returns that same cached instance, and Get(id, true) reads again and
            // replaces the cache entry.
            if (forceReload || !CacheEstablishments.ContainsKey(establishmentUniqueId))
            {
                // The service client is resolved from the container on each reload and is not
                // taken from Controller.
                IPharmacyCdmServiceSimpleClient client = ViewModelFactory.ViewModelContainer.Resolve<IPharmacyCdmServiceSimpleClient>();
                contract = client.ReadEstablishment(establishmentUniqueId);
                // A null read result is cached too, so later calls for that id return null without
                // another service call unless forceReload is set.
                RefreshCache(establishmentUniqueId, contract);
            }

            // Both paths return the value stored in the cache, so callers asking for the same id
            // share one object.
            return CacheEstablishments[establishmentUniqueId];
        }

        /// <summary>
        /// Refresh the Cache
        /// </summary>
        /// <param name="establishmentUniqueId">Stored id</param>
        /// <param name="establishment">Stored establishment</param>
        private void RefreshCache(Guid establishmentUniqueId, EstablishmentDataContract establishment)
        {
            CacheEstablishments[establishmentUniqueId] = establishment;
        }
        #endregion

        #region INavigationAware
        /// <summary>
        /// Method to detect whether the View has already been loaded for a given navigation request, or whether a new View must be loaded
        /// </summary>
        /// <param name="requestType">Type of the navigation request</param>
        /// <param name="parameterCollection">Navigation parameters of the navigation request</param>
        /// <returns>True if this View can be used to handle the navigation request, otherwise False</returns>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // never let show create binding (if opened) to be selected from the establishment property
            if (requestType == NavigationRequestType.Navigate)
                return false;

            // A view is reused only for a Refresh request that carries an EstablishmentUniqueId
            // parameter; every other request returns false.
            return requestType == NavigationRequestType.Refresh
                   && parameterCollection.ContainsKey("EstablishmentUniqueId")
                   ;
        }

        /// <summary>
        /// Called when the View is navigated to for a given navigation request
        /// </summary>
        /// <param name="requestType">Type of the navigation request</param>
        /// <param name="parameterCollection">Navigation parameters of the navigation request</param>
        /// <returns>Navigation result</returns>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Force the selection from establishment uniqueId
            if (requestType != NavigationRequestType.Navigate
                && requestType == NavigationRequestType.Refresh
                && parameterCollection.ContainsKey("EstablishmentUniqueId"))
            {
                // The parameter is cast straight to Guid, so it must be stored as a Guid. The
                // returned data is whatever Get yields: a cached instance, a freshly read one, or
                // null.
                return new NavigationResult(true, Get((Guid)parameterCollection["EstablishmentUniqueId"]));
            }

            // Any request that does not match reports false and carries no data.
            return new NavigationResult(false, null);
        }

        /// <summary>
        ///     Select the selected establishment
        /// </summary>
        /// <param name="establishmentUniqueId">Establishment uniqueId</param>
        /// <returns>The datacontract to select</returns>
        public EstablishmentDataContract GetDataContract(Guid establishmentUniqueId)
        {
            // Calls Get without forceReload, so an establishment that is already cached is
            // returned without a service call.
            return Get(establishmentUniqueId);
        }
        #endregion INavigationAware

        #region Create/Edit/Save setup
        #region Commands
        /// <summary>
        /// Gets or sets whether the search window should be displayed
        /// </summary>
        public bool ShowCreation { get; set; }

        /// <summary>
        /// Gets or sets whether the search window should ignore the IsModal from parent Viewport
        /// </summary>
        public bool IgnoreModalityFromParent { get; set; }

        public DelegateCommand CreationSaveCommand
        {
            get
            {
                return _saveCommand;
            }
        }

        public DelegateCommand CreationCancelCommand
        {
            get
            {
                return _cancelCommand;
            }
        }

        /// <summary>
        /// Gets the command to manually create a new establishment.
        /// </summary>
        public ICommand CreateItem
        {
            get
            {
                return _createItem;
            }
        }

        /// <summary>
        /// Triggered when the CreateItem Command is executed.
        /// </summary>
        private void DoShowCreationCommand()
        {
            // A fresh contract is created on every open so values from an earlier open or cancel
            // are not reused. It must be assigned before ClearFields, which writes through
            // CurrentBinding.
            CurrentBinding = new EstablishmentDataContract { Active = true, EstablishmentType = new EstablishmentTypeDataContract(), Chain = new ChainDataContract()};
            // Both lists are reloaded from the controller each time the form opens.
            LoadEstablishmentTypes();
            LoadChains();

            // Setting every field through its setter raises a change notification for each bound
            // field, because assigning CurrentBinding alone raises none.
            ClearFields();
            // For IAutoCompleteSearchViewModel
            ShowCreation = true;
            // ShowCreation is a plain auto-property, so its change notification has to be raised
            // by hand after each assignment.
            RaisePropertyChanged(() => ShowCreation);
        }
        
        private void ClearFields()
        {
            // Going through the setter also clears any length error and re-evaluates the save
            // command.
            EstablishmentName = string.Empty;
            // Both ids are reset to Guid.Empty, which keeps CanSaveExecute false until an
            // establishment type is chosen.
            SelectedChain = Guid.Empty;
            SelectedEstablishmentType = Guid.Empty;
            Address = string.Empty;
            City = string.Empty;
            // Province is set on the contract directly, skipping the Province setter, so its change
            // notification is raised here.
            CurrentBinding.Province = ViewModelFactory.ApplicationContext.ActiveProvince;
            RaisePropertyChanged(() => Province);
            // The PostalCode setter turns an empty string into null, so the cleared postal code is
            // stored as null.
            PostalCode = string.Empty;
            Phone = string.Empty;
            Fax = string.Empty;
        }

        private void DoCreationSaveCommand()
        {
            // Right for IAutoCompleteSearchViewModel
            ShowCreation = false;
            // The form is closed before the service call, so it closes even when creation returns
            // null.
            RaisePropertyChanged(() => ShowCreation);

            var cdmClient = Controller;

            // The form's contract is sent as it stands and stays bound until the next open
            // replaces it.
            EstablishmentDataContract establishment = cdmClient.CreateEstablishment(CurrentBinding);
               
            if (establishment != null)
            {
                // On success the created establishment becomes the only search result, with a
                // count of 1, so it can be picked from the box. A null result leaves the current
                // results untouched.
                SetSearchResults(new List<EstablishmentDataContract> { establishment }, 1);
            }
        }

        private void DoShowCreationCancelCommand()
        {
            ShowCreation = false;
            RaisePropertyChanged(() => ShowCreation);
        }

        private bool CanSaveExecute()
        {
            // For example, a 9-character name with a chosen type returns true, while a
            // 61-character name or an unset type (Guid.Empty) returns false. Chain, address and
            // the other fields are not required.
            return !string.IsNullOrEmpty(EstablishmentName) && EstablishmentName.Length <= 60 && SelectedEstablishmentType != Guid.Empty;
        }
        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// The setter raises no notification, so after a new contract is assigned each bound
        /// property has to be raised separately, as ClearFields does.
        /// </summary>
        protected EstablishmentDataContract CurrentBinding
        {
            get { return _currentBinding; }
            set
            {
                _currentBinding = value;
            }
        }

        public virtual string EstablishmentName
        {
            get { return CurrentBinding.Name; }
            [NotifyWhenDirtyAttribute]
            set
            {
                CurrentBinding.Name = value;
                RaisePropertyChanged(() => EstablishmentName);

                // A name longer than 60 characters is kept but flagged as a validation error,
                // which matches the 60-character limit in CanSaveExecute.
                if (EstablishmentName.Length > 60)
                    AddError(PropertySupport.ExtractPropertyName(() => EstablishmentName),
                                Resources.EstablishementSearchAutoCompleteBoxViewModel.Name_MaximumLength);
                else
                    RemoveError(PropertySupport.ExtractPropertyName(() => EstablishmentName));

                CreationSaveCommand.RaiseCanExecuteChanged();
            }
        }

        public virtual ObservableConcurrentCollection<EstablishmentTypeDataContract> TypeItems
        {
            get { return _typeItems; }
            [NotifyWhenDirtyAttribute]
            set
            {
                _typeItems = value;
                RaisePropertyChanged(() => TypeItems);
            }
        }

        public virtual Guid SelectedEstablishmentType
        {
            // Reads through the nested EstablishmentType, so that object must be non-null.
            get { return CurrentBinding.EstablishmentType.UniqueId; }
            [NotifyWhenDirtyAttribute]
            set
            {
                // Only the UniqueId of the nested type object is written; the item chosen from
                // TypeItems is not attached to the contract.
                CurrentBinding.EstablishmentType.UniqueId = value;
                RaisePropertyChanged(() => SelectedEstablishmentType);
                CreationSaveCommand.RaiseCanExecuteChanged();
            }
        }

        public virtual ObservableConcurrentCollection<ChainDataContract> ChainItems
        {
            get { return _chainItems; }
            [NotifyWhenDirtyAttribute]
            set
            {
                _chainItems = value;
                RaisePropertyChanged(() => ChainItems);
            }
        }

        public virtual Guid SelectedChain
        {
            get { return CurrentBinding.Chain.UniqueId; }
            [NotifyWhenDirtyAttribute]
            set
            {
                // As with the type, only the nested chain's UniqueId changes; the ChainItems entry
                // itself is not attached.
                CurrentBinding.Chain.UniqueId = value;
                RaisePropertyChanged(() => SelectedChain);
                CreationSaveCommand.RaiseCanExecuteChanged();
            }
        }
        #endregion

        [DataContractAssociation(typeof(EstablishmentDataContract), "Address")]
        public virtual string Address
        {
            get { return CurrentBinding.Address; }
            [NotifyWhenDirtyAttribute]
            set
            {
                CurrentBinding.Address = value;
                RaisePropertyChanged(() => Address);
                CreationSaveCommand.RaiseCanExecuteChanged();
            }
        }

        [DataContractAssociation(typeof(EstablishmentDataContract), "City")]
        public virtual string City
        {
            get { return CurrentBinding.City; }
            [NotifyWhenDirtyAttribute]
            set
            {
                CurrentBinding.City = value;
                RaisePropertyChanged(() => City);
                CreationSaveCommand.RaiseCanExecuteChanged();
            }
        }

        public ObservableConcurrentCollection<EnumViewModel<EnumCanadaProvince>> ProvinceList
        {
            get
            {
                // Built on first read and then kept for the life of this view model.
                return _provinceList
                       ??
                       (_provinceList =
                        EnumViewModel<EnumCanadaProvince>.GetItems(new ProvinceConverter(), null));
            }
        }

        public virtual	EnumCanadaProvince Province
        {
            get
            {
                // A missing province is filled in from the application's active province, so
                // reading this property can change the contract and never returns null.
                if (CurrentBinding.Province == null)
                    CurrentBinding.Province = ViewModelFactory.ApplicationContext.ActiveProvince;
                return CurrentBinding.Province.Value;
            }
            set
            {
                CurrentBinding.Province = value;
                RaisePropertyChanged(() => Province);
            }
        }

        public virtual string PostalCode
        {
            get
            {
                // This getter alone guards against a null contract, returning an empty string in
                // that case.
                if (CurrentBinding == null) return string.Empty;

                return CurrentBinding.PostalCode;
            }
            [NotifyWhenDirtyAttribute]
            set
            {
                // An empty string is stored as null, while any other text, including whitespace,
                // is stored as given.
                CurrentBinding.PostalCode = value == string.Empty ? null : value;

                RaisePropertyChanged(() => PostalCode);
            }
        }

        public virtual string Phone
        {
            get
            {
                return CurrentBinding.PhoneNumber;
            }
            [NotifyWhenDirtyAttribute]
            set
            {
                // Phone maps to the contract's PhoneNumber and Fax maps to FaxNumber, with no
                // conversion.
                CurrentBinding.PhoneNumber = value;

                RaisePropertyChanged(() => Phone);
            }
        }

        public virtual string Fax
        {
            get
            {
                return CurrentBinding.FaxNumber;
            }
            [NotifyWhenDirtyAttribute]
            set
            {
                CurrentBinding.FaxNumber = value;

                RaisePropertyChanged(() => Fax);
            }
        }

        private void LoadEstablishmentTypes()
        {
            // The types are sorted by the Current value of each type's name before binding.
            var items = Controller.ReadAllEstablishmentTypes().OrderBy(item => item.Name.Current).ToList();

            // If the controller returns no types, the TypeItems list from the previous load stays
            // in place.
            if (items.Any())
            {
                TypeItems = new ObservableConcurrentCollection<EstablishmentTypeDataContract>(items);
            }
        }

        private void LoadChains()
        {
            var items = Controller.ReadAllChains().OrderBy(item => item.Name).ToList();

            if (items.Any())
            {
                // A blank ChainDataContract is added after sorting, so the list always ends with
                // an empty entry; it is added only when at least one chain came back.
                items.Add(new ChainDataContract());
                ChainItems = new ObservableConcurrentCollection<ChainDataContract>(items);
            }
        }
    }
}
