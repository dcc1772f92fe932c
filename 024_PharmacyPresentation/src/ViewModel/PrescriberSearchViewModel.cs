/*
 * Runs a prescriber (health professional) autocomplete search and an inline form for creating a
 * new health professional. Search builds keyword criteria limited to active professionals and
 * first loads the active patient's care providers through an event. It then hands SearchCallback
 * to the controller, which merges each result's primary/other care provider flags before showing
 * the results. ShowPreLoadedPrescribers switches to a second mode: it lists recently chosen
 * professionals followed by the patient's prescribing care providers that are not in that history.
 * The _isMostRecentSearch flag decides which of the two sources LoadNextPage and the "more" row
 * use. The creation form reads and writes CurrentBinding through its properties; changing the
 * professional type or province clears both licence fields, and each licence field converts into
 * the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Unity;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Log.OperationLogger;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Interface;
using PrescriberSearchViewModelResource = Pharmacy.Presentation.ViewModel.Resources.PrescriberSearchViewModel;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Infrastructure.Common.Converter;
using Pharmacy.Presentation.Converter;
using System.Windows;
using Infrastructure.Common.Enums;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Converter;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Search;
using Infrastructure.Proxy;
using Infrastructure.WPF;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;

namespace Pharmacy.Presentation.ViewModel
{
	/// <summary>
	/// Specializes the inherited autocomplete search for health professional results. The inherited
	/// paging and selection state (CurrentPageNumber, PageSize, SearchResults, SearchItemUniqueId)
	/// is fed and read by the overrides below.
	/// </summary>
	public class PrescriberSearchViewModel : AutoCompleteSearchViewModel<SearchResultHealthProfessionalDataContract>, IPrescriberSearchViewModel
	{
		#region Fields

		/// <summary>
		/// The Lazy wrappers defer calling the injected factories until a property first reads
		/// Value, so constructing the view model resolves none of these services.
		/// </summary>
		private readonly Lazy<IPrescriberSearchController> _controller;
		private readonly Lazy<IRecentHealthProfessionalsCacheDataHandler> _recentHealthProfessionalsCacheDataHandler;
		/// <summary>
		/// Holds every patient care provider that passes the type filter, wrapped as a search
		/// result with its primary/other flag set. It is null until LoadPatientHealthCareProviders
		/// finds a patient with a care provider list, and AfterRetrieveData reads it to flag server
		/// results.
		/// </summary>
		private IEnumerable<SearchProviderResultDataContract<SearchResultHealthProfessionalDataContract>> _allCareProviders;
		/// <summary>
		/// A deferred Where query over _allCareProviders, not a materialized list, so each Count or
		/// Skip/Take in GetPreLoadedPrescribers runs the filter again against the same source list
		/// and the same captured id array.
		/// </summary>
		private IEnumerable<SearchProviderResultDataContract<SearchResultHealthProfessionalDataContract>> _prescriberCareProvider;
		private readonly Lazy<IViewportManager> _viewportManagerLazy;
		/// <summary>
		/// True after ShowPreLoadedPrescribers and false after Search. LoadNextPage and
		/// GetMoreResultDataContract branch on it to choose between pre-loaded paging and server
		/// paging.
		/// </summary>
		private bool _isMostRecentSearch;
		private readonly DelegateCommand _confirmPopupCreateCommand;
		private readonly DelegateCommand _confirmPopupEditCommand;
		private readonly DelegateCommand _confirmPopupCancelCommand;
        private readonly ICommand _createItem;
		private readonly DelegateCommand _cancelCommand;
		private readonly DelegateCommand _saveCommand;
        private string _errorMessage;
        private MessageType _errorSeverity;
        private ObservableConcurrentCollection<ProfessionalTypeDataContract> _professionalTypeItems;
        /// <summary>
        /// These three fields use new to hide inherited members of the same names; the matching
        /// list properties below create and cache them on first read.
        /// </summary>
        private new ObservableConcurrentCollection<EnumViewModel<PersonGender>> _genderList;
        private new ObservableConcurrentCollection<EnumViewModel<EnumLanguage>> _personLanguageList;
        private new ObservableConcurrentCollection<EnumViewModel<EnumCanadaProvince>> _provinceList;
        private bool _isDisabledCreation;


        #endregion Fields

        #region Constructor

        /// <summary>
        /// Takes factories rather than instances and wraps each in a Lazy, so controller, cache
        /// handler and viewport manager are created on first use.
        /// </summary>
        public PrescriberSearchViewModel(Func<IPrescriberSearchController> controllerFactory, Func<IRecentHealthProfessionalsCacheDataHandler> recentHealthProfessionalsCacheDataHandler, Func<IViewportManager> viewportManagerFunc)
			: base(typeof(PrescriberSearchViewModel).Name)
		{
			// While this is false, NotifySearchStringChanging always computes forceSearch as
			// false, whatever the ViewState.
			IsWorkflowContextSensitive = false;

			_controller = new Lazy<IPrescriberSearchController>(controllerFactory);
			_recentHealthProfessionalsCacheDataHandler = new Lazy<IRecentHealthProfessionalsCacheDataHandler>(recentHealthProfessionalsCacheDataHandler);
			_viewportManagerLazy = new Lazy<IViewportManager>(viewportManagerFunc);
			// CreateItem runs the confirmation step, not the form directly: with no selected item
			// it opens the form, otherwise it raises the confirmation popup first.
			_createItem = new DelegateCommand(DoHealthProfessionalCreationConfirmPopupCreateCommand);
			_cancelCommand = new DelegateCommand(DoShowHealthProfessionalCreationCancelCommand);
			// Save is enabled only while CanSaveExecute holds; each setter that affects that check
			// calls RaiseCanExecuteChanged so the binding re-queries it.
			_saveCommand = new DelegateCommand(DoHealthProfessionalCreationSaveCommand, CanSaveExecute);
			_confirmPopupCreateCommand = new DelegateCommand(DoShowHealthProfessionalCreationCommand);
			// Edit is enabled only for a non-empty selected id; SearchItemUniqueIdChanged
			// re-queries this whenever the selection changes.
			_confirmPopupEditCommand = new DelegateCommand(DoHealthProfessionalCreationConfirmPopupEditCommand, DoHealthProfessionalCreationConfirmPopupEditCommandCanExecute);
			_confirmPopupCancelCommand = new DelegateCommand(DoHealthProfessionalCreationConfirmPopupCancelCommand);
			// ShowPreLoadedPrescribers turns this off while it fills the list and then sets it
			// back to true.
			CanAutoSelect = true;
            ErrorMessage = string.Empty;
            // The form properties dereference CurrentBinding and CurrentBinding.ProfessionalType
            // without null checks, so a binding must exist before the form is first opened or any
            // getter would throw.
            CurrentBinding = new SearchResultHealthProfessionalDataContract
            {
                ProfessionalType = new ProfessionalTypeDataContract(),
                Active = true,
                Province = ViewModelFactory.ApplicationContext.ActiveProvince,
            };
            // Results are grouped by their Grouping property. The name is extracted from a lambda
            // rather than written as a string, so a rename of the property stays in sync.
            GroupList = new List<string> { PropertySupport.ExtractPropertyName(() => (new SearchResultHealthProfessionalDataContract()).Grouping) };

			// An empty filter list means no filtering by type: LoadPatientHealthCareProviders
			// keeps every care provider when this list is null or empty.
			FilterByStandardProfessionalType = new List<short>();
		}

		#endregion Constructor

		#region Properties

		protected IPrescriberSearchController Controller
		{
			get { return _controller.Value; }
		}

		private IRecentHealthProfessionalsCacheDataHandler RecentHealthProfessionalsCacheDataHandler
		{
			get { return _recentHealthProfessionalsCacheDataHandler.Value; }
		}

		/// <summary>
		/// Values are compared against StandardProfessionalType cast to short. The setter is
		/// protected, so derived view models can narrow both the care provider list and the history
		/// list.
		/// </summary>
		protected List<short> FilterByStandardProfessionalType { get; set; }

		/// <summary>
		/// Virtual so a derived view model can hide the care provider column; this class always
		/// shows it.
		/// </summary>
		public virtual bool ShowCareProviderColumn
		{
			get { return true; }
		}

		private IViewportManager ViewportManager
		{
			get
			{
				return _viewportManagerLazy.Value;
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Cancels by issuing a search through the controller with no criteria and no callback.
		/// </summary>
		protected override void CancelAllSearch()
		{
			Controller.SearchPrescriber(null, null, false);
		}

		/// <summary>
		/// Starts the search metrics timer, which SearchCallback completes. It then resets paging
		/// and leaves pre-loaded mode before querying the server.
		/// </summary>
		protected override void Search(bool direct = false)
		{
			MetricsLogger.StartMetricsLog(MetricsType.HealthProfessionalSearch);

			var prescriberCriteria = new HealthProfessionalSearchCriteriaDataContract
			{
				Keywords = SearchString,
                FilterByActive = true
			};
			// Clearing the flag makes later LoadNextPage calls page through the server instead of
			// the pre-loaded lists.
			_isMostRecentSearch = false;

			CurrentPageNumber = 1;

			// Care providers load only while _allCareProviders is null. When there is no patient
			// or the patient has no care provider list, the field stays null, so every search
			// tries to load again.
			if (_allCareProviders == null)
			{
				LoadPatientHealthCareProviders();
			}
			// Loading care providers before this call ensures that _allCareProviders is ready when
			// SearchCallback merges flags into the results.
			Controller.SearchPrescriber(prescriberCriteria, SearchCallback, direct);
		}

		/// <summary>
		/// Merges the care provider flags first, so the shown details already carry them, then
		/// displays the results and closes the metrics log opened in Search.
		/// </summary>
		public virtual void SearchCallback(AggregateSearchResultDataContract<SearchResultHealthProfessionalDataContract> result)
		{
			AfterRetrieveData(result.Results);
			ShowResult(result);
			MetricsLogger.CompleteMetricsLog(MetricsType.HealthProfessionalSearch, true);
		}

		/// <summary>
		/// Resets to page 1 and hands the inherited list only the Detail of each result, together
		/// with the total ResultCount. A null Results is passed on as null.
		/// </summary>
		protected void ShowResult(AggregateSearchResultDataContract<SearchResultHealthProfessionalDataContract> result)
		{
			CurrentPageNumber = 1;
			SetSearchResults(result.Results != null ? result.Results.Select(p => p.Detail) : null, result.ResultCount);
		}

		/// <summary>
		/// Overwrites each result's primary/other flags from the patient's care provider with the
		/// same UniqueId, or clears both flags when there is no match. For example, with care
		/// providers A (primary) and B (other), results A and C become A primary and C neither.
		/// With no care providers loaded, the flags are left as received.
		/// </summary>
		protected void AfterRetrieveData(List<SearchProviderResultDataContract<SearchResultHealthProfessionalDataContract>> result)
		{
			//Merge patients care provider list
			if (_allCareProviders != null && _allCareProviders.Any())
			{
				foreach (var searchResultItem in result)
				{
					// SingleOrDefault throws InvalidOperationException if two care providers share
					// the same UniqueId.
					var matchingCareProvider =
					   _allCareProviders.SingleOrDefault(cp => cp.Detail.UniqueId == searchResultItem.Detail.UniqueId);
					if (matchingCareProvider != null)
					{
						searchResultItem.Detail.IsOtherCareProvider = matchingCareProvider.Detail.IsOtherCareProvider;
						searchResultItem.Detail.IsPrimaryCareProvider = matchingCareProvider.Detail.IsPrimaryCareProvider;
					}
					else
					{
						searchResultItem.Detail.IsOtherCareProvider = false;
						searchResultItem.Detail.IsPrimaryCareProvider = false;
					}
				}
			}
		}

		/// <summary>
		/// Fetches a further page. In pre-loaded mode the pageNumber argument is ignored and
		/// GetPreLoadedPrescribers slices by CurrentPageNumber; otherwise the server is queried
		/// with pageNumber, and the care provider flags are merged into that page as well.
		/// </summary>
		protected override void LoadNextPage(short pageNumber)
		{
			var prescriberCriteria = new HealthProfessionalSearchCriteriaDataContract
			{
				Keywords = SearchString,
				PageNumber = pageNumber,
                FilterByActive = true
			};

			AggregateSearchResultDataContract<SearchResultHealthProfessionalDataContract> result;
			// With CurrentPageNumber above 1, GetPreLoadedPrescribers skips reloading care
			// providers and history and returns only the next slice of care providers.
			if (_isMostRecentSearch)
			{
				result = GetPreLoadedPrescribers();
			}
			else
			{
				result = Controller.SearchPrescriberLoadNextPage(prescriberCriteria);
				AfterRetrieveData(result.Results);
			}

			// GetPreLoadedPrescribers never returns null and always sets Results, so the null
			// guard matters only for the server branch.
			AddToSearchResults(result != null ? result.Results.Select(p => p.Detail) : null);
		}

		/// <summary>
		/// Compares the rows covered so far with the total. For example, with PageSize 10 and a
		/// total of 25, page 2 gives 20 &lt; 25 (more), and page 3 gives 30 &lt; 25 (no more).
		/// </summary>
		protected override bool HasMoreResults
		{
			get
			{
				return CurrentPageNumber * PageSize < TotalResultCount;
			}
		}
        public bool IsCreatingPrescription { get; set; }

        /// <summary>
        /// Configures the placeholder "more" row: IsSeeMore in pre-loaded mode, IsNextPage for
        /// server paging. The row is hidden and takes the Grouping of the last current result, so
        /// it falls into the same group as that result.
        /// </summary>
        protected override SearchResultHealthProfessionalDataContract GetMoreResultDataContract()
		{
			var moreResult = base.GetMoreResultDataContract();
			if (_isMostRecentSearch)
			{
				moreResult.IsSeeMore = true;
			}
			else
			{
				moreResult.IsNextPage = true;
			}
			moreResult.IsVisible = false;

			var current = SearchResults.Last();
			if (current != null)
			{
				moreResult.Grouping = current.Grouping;
			}
			return moreResult;
		}

		/// <summary>
		/// Records the chosen professional in the recent list that feeds the history section of the
		/// pre-loaded results; a null choice is ignored.
		/// </summary>
		protected override void Cache(SearchResultHealthProfessionalDataContract chosenSearchResult)
		{
			if (chosenSearchResult != null)
			{
				RecentHealthProfessionalsCacheDataHandler.Add(chosenSearchResult);
			}
		}

		/// <summary>
		/// Forces a search only when the view is workflow-context-sensitive and Active or
		/// Refreshing. The value is stored in CanForceSearch before the base call and then returned
		/// to the caller.
		/// </summary>
		protected override bool NotifySearchStringChanging(string newValue)
		{
			var forceSearch = (IsWorkflowContextSensitive &&
				(ViewState == ViewState.Active || ViewState == ViewState.Refresh));
			CanForceSearch = forceSearch;
			base.NotifySearchStringChanging(newValue);
			return forceSearch;
		}

		/// <summary>
		/// When the result being restored is in the recent list, it is re-read from the service so
		/// that current data replaces the cached copy. If that read yields null (empty id, not
		/// found or inactive), the original result is kept. Either way the base refresh runs
		/// afterwards.
		/// </summary>
		protected override void RefreshCachedSearchResult(ref SearchResultHealthProfessionalDataContract searchResult, ref SearchResultChoice childSearchResultChoice)
		{
			if (searchResult != null)
			{
				var currentHealthProfessionaUniqueId = searchResult.UniqueId;

				// Passes a null type filter, so the lookup searches the whole recent list.
				var cachedPrescriber = RecentHealthProfessionalsCacheDataHandler.RecentHealthProfessionals(null).FirstOrDefault(i => i.HealthProfessionalUniqueId == currentHealthProfessionaUniqueId);
				if (cachedPrescriber != null)
				{
                    var prescriberSearchResultHealthProfessionalDataContract = GetHealthProfessional(currentHealthProfessionaUniqueId);
                    if (prescriberSearchResultHealthProfessionalDataContract != null)
                    {
                        searchResult = prescriberSearchResultHealthProfessionalDataContract;
                    }
				}
			}
			base.RefreshCachedSearchResult(ref searchResult, ref childSearchResultChoice);
		}

		/// <summary>
		/// Returns null for Guid.Empty without calling the service. Otherwise it reads the
		/// professional and returns it only when found and active, also re-adding it to the recent
		/// list; missing or inactive professionals give null.
		/// </summary>
		public SearchResultHealthProfessionalDataContract GetHealthProfessional(Guid healthProfessionalUniqueId)
		{
			if (healthProfessionalUniqueId == Guid.Empty)
			{
				return null;
			}

			// The service client is resolved from the container on every call rather than held in
			// a field.
			var pharmacyCdmService = ViewModelFactory.ViewModelContainer.Resolve<IPharmacyCdmServiceSimpleClient>();
			var healthProfessional = pharmacyCdmService.ReadHealthProfessional(healthProfessionalUniqueId);
            if (healthProfessional != null && healthProfessional.Active)
			{
				RecentHealthProfessionalsCacheDataHandler.Add(healthProfessional);	
				return new SearchResultHealthProfessionalDataContract(healthProfessional);
			}

			return null;
		}

		/// <summary>
		/// A blank or whitespace search string fails validation with the "prescriber not selected"
		/// message; every other property and value falls through to the base rules.
		/// </summary>
		protected override string Validate(string propertyName)
		{
			if (propertyName == PropertySupport.ExtractPropertyName(() => SearchString) && string.IsNullOrWhiteSpace(SearchString))
			{
				return PrescriberSearchViewModelResource.PrescriberNotSelectedErrorMsg;
			}

			return base.Validate(propertyName);
		}

		/// <summary>
		/// Accepts only Refresh requests that carry a PrescriberUniqueId parameter; every other
		/// request type is declined.
		/// </summary>
		protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
		{
		    switch (requestType)
			{
				case NavigationRequestType.Refresh:
					return parameterCollection.ContainsKey("PrescriberUniqueId");
				default:
					return false;
			}
		}

		/// <summary>
		/// On a Refresh with a PrescriberUniqueId, the value is unboxed as a Guid, so a value of
		/// another type throws InvalidCastException.
		/// </summary>
		protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
		{
            switch (requestType)
            {
                case NavigationRequestType.Refresh:

                    if (parameterCollection.ContainsKey("PrescriberUniqueId"))
                    {
                        // We're refreshing the screen with a new current prescriber.
                        var prescriberToAutoSelect = GetHealthProfessional((Guid)parameterCollection["PrescriberUniqueId"]);
                        // The result is true even when GetHealthProfessional returns null for an
                        // inactive or unknown professional, so the item to select can be null.
                        return new NavigationResult(true, prescriberToAutoSelect);
                    }
                    break;
            }

            return new NavigationResult(false);
        }

		#endregion Methods

		#region New Health professional creation

		/// <summary>
		/// A plain auto-property, so each writer below raises PropertyChanged for it by hand.
		/// </summary>
		public bool ShowConfirmCreation { get; set; }
		public DelegateCommand HealthProfessionalCreationConfirmPopupCreateCommand
		{
			get { return _confirmPopupCreateCommand; }
		}

		public DelegateCommand HealthProfessionalCreationConfirmPopupEditCommand
		{
			get { return _confirmPopupEditCommand; }
		}

		public DelegateCommand HealthProfessionalCreationConfirmPopupCancelCommand
		{
			get { return _confirmPopupCancelCommand; }
		}
		/// <summary>
		/// Bound through CreateItem. With no selected item the form opens at once. When an item is
		/// selected, a confirmation popup is shown instead so the user can edit the existing
		/// professional rather than create a new one.
		/// </summary>
		private void DoHealthProfessionalCreationConfirmPopupCreateCommand()
		{
			// A selected id of Guid.Empty still counts as a value here and shows the popup, but
			// the popup's Edit command stays disabled for that id.
			if (!SearchItemUniqueId.HasValue)
			{
				DoShowHealthProfessionalCreationCommand();
				return;
			}

			ShowConfirmCreation = true;
			RaisePropertyChanged(() => ShowConfirmCreation);
		}

		/// <summary>
		/// Closes the popup and opens the selected professional's edit page.
		/// </summary>
		private void DoHealthProfessionalCreationConfirmPopupEditCommand()
		{
			ShowConfirmCreation = false;
			RaisePropertyChanged(() => ShowConfirmCreation);

			NavigateToHealthProfessional();
		}

		/// <summary>
		/// Requires a selected id that is neither null nor Guid.Empty.
		/// </summary>
		private bool DoHealthProfessionalCreationConfirmPopupEditCommandCanExecute()
		{
			return SearchItemUniqueId != null && SearchItemUniqueId != Guid.Empty;
		}

		protected override void SearchItemUniqueIdChanged()
		{
			HealthProfessionalCreationConfirmPopupEditCommand.RaiseCanExecuteChanged();
		}

		private void DoHealthProfessionalCreationConfirmPopupCancelCommand()
		{
			ShowConfirmCreation = false;
			RaisePropertyChanged(() => ShowConfirmCreation);
		}

		/// <summary>
		/// Does nothing without a usable selected id. Otherwise it creates the central data manager
		/// view and navigates to it, passing the edit URL and the authorization header inside a
		/// WebAddress.
		/// </summary>
		private void NavigateToHealthProfessional()
		{
			if (SearchItemUniqueId == null || SearchItemUniqueId == Guid.Empty)
			{
				return;
			}

			var viewFactory = ViewModelFactory.ViewModelContainer.Resolve<IViewFactory>();
			// The view is created before RequestNavigate so that a registered target exists when
			// navigation runs.
			PresentationModule.CreateCentralDataManagerView(viewFactory);
			ViewportManager.RequestNavigate(ViewportViews.CentralDataManagerView, new ViewParameterCollection
			{
				{
					"ParameterShowCentralDataManager", new WebAddress
					{
						Address = GetHealthProfessionalUrl(),
						AuthorizationHeader = ViewModelFactory.ApplicationContext.GetAuthorizationHeader(BrowserTypeLink.CentralDataManager),
						TypeLink = BrowserTypeLink.CentralDataManager
					}
				}
			});
		}

		/// <summary>
		/// The nullable Guid is formatted with the default "D" format, that is 32 hex digits in
		/// hyphenated groups without braces, and appended to the configured CdmUrl.
		/// </summary>
		private string GetHealthProfessionalUrl()
		{
			return string.Format("{0}/HealthProfessional/HealthProfessional/Edit?uniqueId={1}",
				ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.CdmUrl), SearchItemUniqueId);
		}

		public ICommand CreateItem
		{
			get
			{
				return _createItem;
			}
		}

		public bool ShowCreation { get; set; }
		public DelegateCommand HealthProfessionalCreationSaveCommand { get { return _saveCommand; } }
		public DelegateCommand HealthProfessionalCreationCancelCommand { get { return _cancelCommand; } }

		/// <summary>
		/// The object every form property reads and writes. It is replaced each time the form
		/// opens, so nothing typed in an earlier session carries over, and it is the object sent to
		/// the controller on save.
		/// </summary>
		protected HealthProfessionalDataContract CurrentBinding { get; set; }

		/// <summary>
		/// Opens the creation form with a fresh binding. Fields are reset through their setters so
		/// bindings and dependent logic update; province and language defaults are applied; the
		/// popup is hidden; the form is shown; and professional types are loaded.
		/// </summary>
		private void DoShowHealthProfessionalCreationCommand()
		{
			CurrentBinding = new HealthProfessionalDataContract
			{
				ProfessionalType = new ProfessionalTypeDataContract(),
				Active = true,
				Province = ViewModelFactory.ApplicationContext.ActiveProvince,
			};
			// ClearFields runs before LoadProfessionalTypes. It is safe at this point because it
			// sets the type to Guid.Empty, so the licence setters and both validations skip every
			// lookup into ProfessionalTypeItems.
			ClearFields();
			FillDefaultValues();
			ShowConfirmCreation = false;
			ShowCreation = true;
			LoadProfessionalTypes();
			RaisePropertyChanged(() => ShowConfirmCreation);
			RaisePropertyChanged(() => ShowCreation);
		}

		/// <summary>
		/// Save needs a first name, a last name, a selected type and no ClaimLicence error. A
		/// missing error must be reported by GetErrors as null, not as an empty result.
		/// </summary>
		private bool CanSaveExecute()
		{
			return !string.IsNullOrEmpty(HealthProfessionalFirstName)
				&& !string.IsNullOrEmpty(HealthProfessionalLastName)
				&& SelectedProfessionalType != Guid.Empty && GetErrors("ClaimLicence") == null;

		}

		/// <summary>
		/// Resets every field through its property setter rather than writing to CurrentBinding
		/// directly, so change notifications are raised and the licence logic reruns. Gender goes
		/// back to Male and the province to the active province.
		/// </summary>
		private void ClearFields()
		{
			HealthProfessionalFirstName = string.Empty;
			HealthProfessionalLastName = string.Empty;
			HealthProfessionalLicence = string.Empty;
			SelectedProfessionalType = Guid.Empty;
			ClaimLicence = string.Empty;
			Email = string.Empty;
			Fax = string.Empty;
			Gender = PersonGender.Male;
			Province = ViewModelFactory.ApplicationContext.ActiveProvince;
			HealthProfessionalAddress = string.Empty;
			HealthProfessionalCity = string.Empty;
			HealthProfessionalInitial = string.Empty;
			Phone = string.Empty;
			PostalCode = string.Empty;
			SelectedProfessionalType = Guid.Empty;
			AdditionalInfo = string.Empty;
			ErrorMessage = string.Empty;
		}

		/// <summary>
		/// Language is derived from the province by GetDefaultLanguage, so it must run after the
		/// province has been set.
		/// </summary>
		private void FillDefaultValues()
		{
			Province = ViewModelFactory.ApplicationContext.ActiveProvince;
			Language = Province.GetDefaultLanguage();
		}

		/// <summary>
		/// Clears any previous error and creates the professional. A non-null result is selected as
		/// the search result, and the form closes even when the controller returns null. If an
		/// exception is thrown, its message and severity are shown and the form stays open.
		/// </summary>
		private void DoHealthProfessionalCreationSaveCommand()
		{
			try
			{
				ErrorMessage = string.Empty;
				var professional = Controller.CreateHealthProfessional(CurrentBinding);
				if (professional != null)
				{
					// No choice object is passed with the new result.
					ChooseSearchResult(new SearchResultHealthProfessionalDataContract(professional), null);
				}
				
				ShowCreation = false;
				RaisePropertyChanged(() => ShowCreation);
			}
			catch (Exception exc)
			{
				string error;
				MessageType severity;

				// ConvertException turns the exception into a display message and a MessageType
				// severity, which are bound to the form's error area.
				ExceptionHelper.ConvertException(exc, out error, out severity);

				ErrorMessage = error;
				ErrorSeverity = severity;
			}
		}

		private void DoShowHealthProfessionalCreationCancelCommand()
		{
			ShowCreation = false;
			RaisePropertyChanged(() => ShowCreation);
		}

		#region Health Professional

		[DataContractAssociation(typeof(SearchResultHealthProfessionalDataContract), "FirstName")]
		public virtual string HealthProfessionalFirstName
		{
			get { return CurrentBinding.FirstName; }
			[NotifyWhenDirty]
			set
			{
				CurrentBinding.FirstName = value;
				RaisePropertyChanged(() => HealthProfessionalFirstName);
				HealthProfessionalCreationSaveCommand.RaiseCanExecuteChanged();
			}
		}

		[DataContractAssociation(typeof(SearchResultHealthProfessionalDataContract), "LastName")]
		public virtual string HealthProfessionalLastName
		{
			get { return CurrentBinding.LastName; }
			[NotifyWhenDirty]
			set
			{
				CurrentBinding.LastName = value;
				RaisePropertyChanged(() => HealthProfessionalLastName);
				HealthProfessionalCreationSaveCommand.RaiseCanExecuteChanged();
			}
		}

		/// <summary>
		/// With no mask found for the current province and type, the literal default mask is used.
		/// </summary>
		public string ProfessionalLicenseInputMask
		{
			get
			{
				var licenseMask = GetLicenseMask();

				// GetLicenseMask returns null both when no type is selected and when no mask
				// matches the type.
				return licenseMask == null ? "AAAAAAAAAA" : licenseMask.ProfessionalLicenseMask;
			}
		}

		public bool IsEnableProfessionalLicense
		{
			get
			{
				return SelectedProfessionalType != Guid.Empty;
			}
		}

		/// <summary>
		/// Storing a professional licence can also derive the claim licence, so the two fields stay
		/// consistent.
		/// </summary>
		public virtual string HealthProfessionalLicence
		{
			get
			{
				return CurrentBinding.ProfessionalLicense;
			}
			[NotifyWhenDirty]
			set
			{
				CurrentBinding.ProfessionalLicense = value;
			    var licenseMask = GetLicenseMask();

			    // A claim licence is derived only when a type is selected and either no mask
			    // exists or the mask defines a claim mask.
			    if (SelectedProfessionalType != Guid.Empty &&
				    (licenseMask == null || !string.IsNullOrEmpty(licenseMask.ClaimLicenseMask)))
				{
					var profType = ProfessionalTypeItems.First(item => item.UniqueId == SelectedProfessionalType);
					// For DO, Dietician and Optometrist the claim licence is left untouched. For
					// other types it is converted from the professional format to the CPHA format.
					if (profType.StandardProfessionalType != StandardProfessionalType.DO && profType.StandardProfessionalType != StandardProfessionalType.Dietician && profType.StandardProfessionalType != StandardProfessionalType.Optometrist)
					{
						CurrentBinding.ClaimLicense = LicenseConverterUsingProfessionalType.Convert(value, null, LicenseType.CPHA, profType.StandardProfessionalType, Province, ViewModelFactory.ApplicationContext.ActiveProvince);
					}
					// CurrentBinding.ClaimLicense was written directly rather than through the
					// ClaimLicence setter, so the reverse conversion and LicenseValidation do not
					// run and the two setters cannot call each other; only the notification is
					// raised.
					RaisePropertyChanged(() => ClaimLicence);
				}
				RaisePropertyChanged(() => HealthProfessionalLicence);

			    // The length check runs last, after the licence value and its derived claim have
			    // been stored.
			    ValidateHealthProfessionalLicence();
			}
		}

	    /// <summary>
	    /// Sets or clears the form's ErrorMessage according to whether the professional licence
	    /// exceeds the mask's MaxLength. It then re-queries Save. With no type selected, it clears
	    /// the message and returns.
	    /// </summary>
	    private void ValidateHealthProfessionalLicence()
	    {
		    if (SelectedProfessionalType == Guid.Empty)
		    {
			    ErrorMessage = string.Empty;
                HealthProfessionalCreationSaveCommand.RaiseCanExecuteChanged();
			    return;
		    }

		    // First throws InvalidOperationException if the selected type id is not in
		    // ProfessionalTypeItems.
		    var profTypeDc = ProfessionalTypeItems.First(item => item.UniqueId == SelectedProfessionalType);
		    // Unlike GetLicenseMask, this lookup matches on the professional type alone and does
		    // not filter by the form's Province.
		    var licenseMask =
			    HardcodedCollections.GetLicenseMasks(ViewModelFactory.ApplicationContext.ActiveProvince)
				    .ToList()
				    .FirstOrDefault(l => l.StandardProfessionalType == profTypeDc.StandardProfessionalType);

		    // For example, with MaxLength 6 a seven-character licence sets the length warning, and
		    // a licence of six characters or fewer clears the message.
		    if (licenseMask != null && CurrentBinding.ProfessionalLicense.Length > licenseMask.MaxLength)
		    {
			    ErrorMessage = PrescriberSearchViewModelResource.InvalidProfessionalLicenseLengthError;
			    ErrorSeverity = MessageType.Warning;
		    }
		    else
		    {
			    ErrorMessage = string.Empty;
		    }

            HealthProfessionalCreationSaveCommand.RaiseCanExecuteChanged();
	    }

        /// <summary>
        /// Looks up the mask list for the application's active province, then picks the first entry
        /// matching both the form's Province and the selected type's standard professional type.
        /// </summary>
        private LicenseMaskDataContract GetLicenseMask()
		{
			if (SelectedProfessionalType != Guid.Empty)
			{
				var profTypeDc = ProfessionalTypeItems.First(item => item.UniqueId == SelectedProfessionalType);
				// Null when no type is selected or when no entry matches.
				return HardcodedCollections.GetLicenseMasks(ViewModelFactory.ApplicationContext.ActiveProvince)
					.FirstOrDefault(item => item.ProvinceHealthProfessional == Province && item.StandardProfessionalType == profTypeDc.StandardProfessionalType);
			}
			return null;
		}

	    /// <summary>
	    /// The equality guard prevents redundant PropertyChanged events. The same message slot is
	    /// shared by the licence-length warning and save errors, so each can overwrite the other.
	    /// </summary>
	    public string ErrorMessage
	    {
		    get { return _errorMessage; }
		    set
		    {
			    if (_errorMessage == value)
			    {
				    return;
			    }

			    _errorMessage = value;
			    RaisePropertyChanged(() => ErrorMessage);
		    }
	    }

	    public MessageType ErrorSeverity
	    {
		    get { return _errorSeverity; }
		    set
		    {
			    if (_errorSeverity == value)
			    {
				    return;
			    }

			    _errorSeverity = value;
			    RaisePropertyChanged(() => ErrorSeverity);
		    }
	    }

	    #region HCU check

        public string ClaimLicenseInputMask
        {
            get
            {
                var licenseMask = GetLicenseMask();

                return licenseMask == null || string.IsNullOrEmpty(licenseMask.ClaimLicenseMask)
                    ? "AAAAAAAAAA" : licenseMask.ClaimLicenseMask;
            }
        }

        /// <summary>
        /// Disabled with no type selected and enabled when no mask exists. Otherwise it is enabled
        /// only for non-pharmacists whose mask defines a claim mask. For example, a pharmacist with
        /// a mask gets a read-only claim licence that is derived from the professional licence.
        /// </summary>
        public bool IsEnableClaimLicense
        {
            get
            {
                if (SelectedProfessionalType == Guid.Empty)
                {
                    return false;
                }

                var profType = ProfessionalTypeItems.First(item => item.UniqueId == SelectedProfessionalType);
                var licenseMask = GetLicenseMask();

                // The && binds tighter than ||, so the pharmacist and claim mask tests apply only
                // when a mask was found.
                return licenseMask == null || (profType.StandardProfessionalType != StandardProfessionalType.Pharmacist && !string.IsNullOrEmpty(licenseMask.ClaimLicenseMask));
            }
        }

        /// <summary>
        /// The reverse of HealthProfessionalLicence: storing a claim licence converts it back into
        /// the professional format.
        /// </summary>
        public virtual string ClaimLicence
        {
            get
            {
                return CurrentBinding.ClaimLicense;
            }
            [NotifyWhenDirty]
            set
            {
                // Unlike the professional licence setter, this conversion does not depend on the
                // mask; only the type exclusions below apply.
                CurrentBinding.ClaimLicense = value;
                if (SelectedProfessionalType != Guid.Empty)
                {
                    var profType = ProfessionalTypeItems.First(item => item.UniqueId == SelectedProfessionalType);
                    // For DO, Dietician and Optometrist the professional licence is left as it is.
                    if (profType.StandardProfessionalType != StandardProfessionalType.DO && profType.StandardProfessionalType != StandardProfessionalType.Dietician && profType.StandardProfessionalType != StandardProfessionalType.Optometrist)
                    {
                        // Writes CurrentBinding.ProfessionalLicense directly, so the
                        // HealthProfessionalLicence setter and its length check are not
                        // re-entered.
                        CurrentBinding.ProfessionalLicense = LicenseConverterUsingProfessionalType.Convert(value, LicenseType.CPHA, LicenseType.Professional,
                                                                               profType.StandardProfessionalType, Province, ViewModelFactory.ApplicationContext.ActiveProvince);
                    }
                    RaisePropertyChanged(() => HealthProfessionalLicence);
                }
                RaisePropertyChanged(() => ClaimLicence);

                // LicenseValidation must run before the Save re-query, because CanSaveExecute
                // reads the ClaimLicence error that it sets.
                LicenseValidation();
                HealthProfessionalCreationSaveCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Editing the initials also removes any ClaimLicence error, which can re-enable Save
        /// without the claim licence being checked again.
        /// </summary>
        [DataContractAssociation(typeof(HealthProfessionalDataContract), "Initials")]
        public virtual string HealthProfessionalInitial
        {
            get { return CurrentBinding.Initials; }
            [NotifyWhenDirty]
            set
            {
                CurrentBinding.Initials = value;
                RaisePropertyChanged(() => HealthProfessionalInitial);
                HealthProfessionalCreationSaveCommand.RaiseCanExecuteChanged();
                RemoveError("ClaimLicence");
            }
        }

        public virtual ObservableConcurrentCollection<ProfessionalTypeDataContract> ProfessionalTypeItems
        {
            get { return _professionalTypeItems; }
            [NotifyWhenDirty]
            set
            {
                _professionalTypeItems = value;
                RaisePropertyChanged(() => ProfessionalTypeItems);
            }
        }

        /// <summary>
        /// Setting the type also fixes the standard professional type on the binding and resets
        /// both licences, because the masks, the enabled states and the conversions all depend on
        /// the type.
        /// </summary>
        public virtual Guid SelectedProfessionalType
        {
            get
            {
                return CurrentBinding.ProfessionalType.UniqueId;
            }
            [NotifyWhenDirty]
            set
            {
                CurrentBinding.ProfessionalType.UniqueId = value;
                // The standard type is copied only when the id is found in the loaded list. With
                // no list, or an unknown id, the binding keeps its previous standard type.
                var profType = ProfessionalTypeItems == null ? null : ProfessionalTypeItems.FirstOrDefault(pt => pt.UniqueId == value);
                if (profType != null)
                {
                    CurrentBinding.ProfessionalType.StandardProfessionalType = profType.StandardProfessionalType;
                }
                // Both licences are cleared through their setters after the new id is stored, so
                // those setters already see the new type when they convert and validate.
                HealthProfessionalLicence = string.Empty;
                ClaimLicence = string.Empty;
                RaisePropertyChanged(() => SelectedProfessionalType);
                RaisePropertyChanged(() => IsEnableClaimLicense);
                RaisePropertyChanged(() => IsEnableProfessionalLicense);
                RaisePropertyChanged(() => ClaimLicenseInputMask);
                RaisePropertyChanged(() => ProfessionalLicenseInputMask);
                RaisePropertyChanged(() => HealthProfessionalLicence);
                RaisePropertyChanged(() => ClaimLicence);
                HealthProfessionalCreationSaveCommand.RaiseCanExecuteChanged();
                // Also removes any error registered under the DetailPrescriberPrescriberLicence
                // key.
                RemoveError("DetailPrescriberPrescriberLicence");
            }
        }

        /// <summary>
        /// Types are sorted by their current description. An empty result leaves the previous list
        /// in place, which is null before the first successful load.
        /// </summary>
        private void LoadProfessionalTypes()
        {
            var professionalTypes = Controller.ReadAllProfessionalTypes().OrderBy(item => item.Description.Current).ToList();
            // Skipping an empty list keeps earlier entries available to the First lookups in the
            // licence logic.
            if (professionalTypes.Any())
            {
                ProfessionalTypeItems = new ObservableConcurrentCollection<ProfessionalTypeDataContract>(professionalTypes);
            }
        }

        #endregion

        /// <summary>
        /// Built once, sorted by display text, and cached in the hiding field.
        /// </summary>
        public new ObservableConcurrentCollection<EnumViewModel<PersonGender>> GenderList
        {
            get { return _genderList ?? (_genderList = new ObservableConcurrentCollection<EnumViewModel<PersonGender>>(EnumViewModel<PersonGender>.GetItems(new PersonGenderConverter()).OrderBy(g => g.Text).ToList())); }
        }
        public virtual PersonGender Gender
        {
            get { return CurrentBinding.Gender; }
            [NotifyWhenDirty]
            set
            {
                // The value is written only when it differs, but the change notification is raised
                // on every set.
                if (CurrentBinding != null && CurrentBinding.Gender != value)
                {
                    CurrentBinding.Gender = value;
                }
                RaisePropertyChanged(() => Gender);

            }
        }
        /// <summary>
        /// Built once and cached; unlike GenderList this list is not re-sorted.
        /// </summary>
        public new ObservableConcurrentCollection<EnumViewModel<EnumLanguage>> PersonLanguageList
        {
            get { return _personLanguageList ?? (_personLanguageList = EnumViewModel<EnumLanguage>.GetItems(new LanguageConverter())); }
        }

        public virtual EnumLanguage Language
        {
            get { return CurrentBinding.Language; }
            [NotifyWhenDirty]
            set
            {
                CurrentBinding.Language = value;
                RaisePropertyChanged(() => Language);
            }
        }

	    #region HCU check

        [DataContractAssociation(typeof(HealthProfessionalDataContract), "Address")]
        public virtual string HealthProfessionalAddress
        {
            get { return CurrentBinding.Address; }
            [NotifyWhenDirty]
            set
            {
                CurrentBinding.Address = value;
                RaisePropertyChanged(() => HealthProfessionalAddress);
                HealthProfessionalCreationSaveCommand.RaiseCanExecuteChanged();
            }
        }

        [DataContractAssociation(typeof(HealthProfessionalDataContract), "City")]
        public virtual string HealthProfessionalCity
        {
            get { return CurrentBinding.City; }
            [NotifyWhenDirty]
            set
            {
                CurrentBinding.City = value;
                RaisePropertyChanged(() => HealthProfessionalCity);
                HealthProfessionalCreationSaveCommand.RaiseCanExecuteChanged();
            }
        }

        public new ObservableConcurrentCollection<EnumViewModel<EnumCanadaProvince>> ProvinceList
        {
            get { return _provinceList ?? (_provinceList = EnumViewModel<EnumCanadaProvince>.GetItems(new ProvinceConverter())); }
        }
        /// <summary>
        /// The province drives mask selection, so changing it also resets both licences.
        /// </summary>
        public virtual EnumCanadaProvince Province
        {
            get
            {
                // A getter with a side effect: a null province is replaced with the active
                // province the first time it is read.
                if (CurrentBinding.Province == null)
                {
                    CurrentBinding.Province = ViewModelFactory.ApplicationContext.ActiveProvince;
                }
                return CurrentBinding.Province.Value;
            }
            // Clears both licences through their setters and then raises every property whose mask
            // or enabled state depends on the province.
            set
            {
                CurrentBinding.Province = value;
                HealthProfessionalLicence = string.Empty;
                ClaimLicence = string.Empty;
                RaisePropertyChanged(() => Province);
                RaisePropertyChanged(() => SelectedProfessionalType);
                RaisePropertyChanged(() => IsEnableClaimLicense);
                RaisePropertyChanged(() => IsEnableProfessionalLicense);
                RaisePropertyChanged(() => ClaimLicenseInputMask);
                RaisePropertyChanged(() => ProfessionalLicenseInputMask);
                RaisePropertyChanged(() => HealthProfessionalLicence);
                RaisePropertyChanged(() => ClaimLicence);
            }
        }

        /// <summary>
        /// The getter guards against a null binding and returns an empty string in that case.
        /// </summary>
        public virtual string PostalCode
        {
            get { return CurrentBinding == null ? string.Empty : CurrentBinding.PostalCode; }
            [NotifyWhenDirty]
            set
            {
                // An empty string is stored as null; any other value, including whitespace, is
                // kept as entered.
                CurrentBinding.PostalCode = value == string.Empty ? null : value;
                RaisePropertyChanged(() => PostalCode);
            }
        }

        public virtual string Phone
        {
            get { return CurrentBinding.PhoneNumber; }
            [NotifyWhenDirty]
            set
            {
                CurrentBinding.PhoneNumber = value;
                RaisePropertyChanged(() => Phone);
            }
        }

        public virtual string Fax
        {
            get { return CurrentBinding.FaxNumber; }
            [NotifyWhenDirty]
            set
            {
                CurrentBinding.FaxNumber = value;
                RaisePropertyChanged(() => Fax);
            }
        }

        public virtual string Email
        {
            get { return CurrentBinding.EmailAddress; }
            [NotifyWhenDirty]
            set
            {
                CurrentBinding.EmailAddress = value;
                RaisePropertyChanged(() => Email);
            }
        }

        /// <summary>
        /// The personalized part is optional. Reading it yields an empty string while it is absent,
        /// and the first write creates it with the given text.
        /// </summary>
        public virtual string AdditionalInfo
        {
            get { return CurrentBinding.HealthProfessionalPersonalized == null ? string.Empty : CurrentBinding.HealthProfessionalPersonalized.AdditionalInfo; }
            [NotifyWhenDirty]
            set
            {
                if (CurrentBinding.HealthProfessionalPersonalized == null)
                {
                    CurrentBinding.HealthProfessionalPersonalized = new HealthProfessionalPersonalizedDataContract
                    {
                        AdditionalInfo = value
                    };
                }
                else
                {
                    CurrentBinding.HealthProfessionalPersonalized.AdditionalInfo = value;
                }

                RaisePropertyChanged(() => AdditionalInfo);
            }
        }

        #endregion

        /// <summary>
        /// PropertyChanged is raised on every set, even when the value does not change.
        /// </summary>
        public bool IsDisabledCreation
        {
            get { return _isDisabledCreation; }
            set
            {
                _isDisabledCreation = value;
                RaisePropertyChanged(() => IsDisabledCreation);
            }
        }

        #endregion

        #endregion

        #region HCU check

        /// <summary>
        /// Range-checks the claim licence against the mask's MinValue/MaxValue and adds or removes
        /// the ClaimLicence error accordingly. An early return leaves any existing error unchanged.
        /// </summary>
        private void LicenseValidation()
        {
            var licenseMask = GetLicenseMask();
            // The check is skipped when there is no mask, binding or claim, or when a prefix
            // exists and the claim is no longer than it. For example, a two-character prefix
            // requires at least three characters before the range is checked.
            if (licenseMask == null || CurrentBinding == null || CurrentBinding.ClaimLicense == null
                || licenseMask.ClaimPrefix != null && CurrentBinding.ClaimLicense.Length <= licenseMask.ClaimPrefix.Length)
            {
                return;
            }
            var declaredLicenceNumber = CurrentBinding.ClaimLicense;

            // An empty claim skips the range test and falls through to removing the error.
            if (!string.IsNullOrEmpty(declaredLicenceNumber))
            {
                // int.Parse reads the whole ClaimLicense string, so non-digit characters throw
                // FormatException and values past Int32 throw OverflowException. Only the bounds
                // that are set are checked.
                if (licenseMask.MinValue.HasValue && int.Parse(declaredLicenceNumber) < licenseMask.MinValue.GetValueOrDefault() ||
                    licenseMask.MaxValue.HasValue && int.Parse(declaredLicenceNumber) > licenseMask.MaxValue.GetValueOrDefault())
                {
                    // For example, with MinValue 1000 and MaxValue 9999, a claim of 12345 exceeds
                    // the maximum and adds the error, with both bounds formatted into the message.
                    AddError("ClaimLicence", string.Format(PrescriberSearchViewModelResource.HealthProfessionalLicensePrefixIntervalError, licenseMask.MinValue, licenseMask.MaxValue));
                    return;
                }
            }

            RemoveError("ClaimLicence");
        }

        #endregion

        #region Prescriber search

        /// <summary>
        /// Wraps each recent professional, filtered by the same type filter, in the search result
        /// shape that the pre-loaded list expects.
        /// </summary>
        private List<SearchProviderResultDataContract<SearchResultHealthProfessionalDataContract>> GetPrescribersHistoryList()
        {
            return RecentHealthProfessionalsCacheDataHandler.RecentHealthProfessionals(FilterByStandardProfessionalType)
                .Select(rhp => new SearchProviderResultDataContract<SearchResultHealthProfessionalDataContract>
                {
                    Detail = rhp.ToHealthProfessionalDataContract()
                }).ToList();
        }

        /// <summary>
        /// Rebuilds both care provider fields from the active patient. It publishes
        /// ShowPrescriberSearchEvent keyed to the patient id and then reads Patient back from that
        /// event object.
        /// </summary>
        private void LoadPatientHealthCareProviders()
        {
            _allCareProviders = null;
            _prescriberCareProvider = null;

            // With no active patient, the event is keyed to Guid.Empty.
            var patientUniqueId = ViewModelFactory.ApplicationContext.ActivePatient != null ? ViewModelFactory.ApplicationContext.ActivePatient.UniqueId : Guid.Empty;
            var eventPublishingResult = new ShowPrescriberSearchEvent();
            // Whatever handles the event must set Patient on the same event object, because
            // nothing else supplies the care providers.
            EventManager.PublishToKeyIdentifier(eventPublishingResult, patientUniqueId);

           // If no patient or care provider list comes back, both fields stay null after the reset
           // above.
           if (eventPublishingResult.Patient == null || eventPublishingResult.Patient.PatientCareProviders == null)
           {
               return;
           }

           // Providers lacking a health professional or a type are dropped, then the type filter
           // applies. Primary physicians sort first, then by last name and first name. For
           // example, primary Z with others B and A gives Z, A, B.
           var allPatientCareProvidersOrdered =
                        eventPublishingResult.Patient.PatientCareProviders
                            .Where(i => i.HealthProfessional != null && i.HealthProfessional.ProfessionalType != null && (FilterByStandardProfessionalType == null || !FilterByStandardProfessionalType.Any() ||
                                FilterByStandardProfessionalType.Contains((short)i.HealthProfessional.ProfessionalType.StandardProfessionalType)))
                            .OrderBy(i => i.PrimaryPhysician ? 0 : 1)
                            .ThenBy(i => i.HealthProfessional.LastName)
                            .ThenBy(i => i.HealthProfessional.FirstName)
                            .ToArray();

           // Every patient care provider is grouped under FromPatientCareProvider, and exactly one of the
           // two care provider flags is set, depending on PrimaryPhysician.
           _allCareProviders = allPatientCareProvidersOrdered.Select(i => new SearchProviderResultDataContract<SearchResultHealthProfessionalDataContract>
                                                                                         {
                                                                                             Detail =
                                                                                                 new SearchResultHealthProfessionalDataContract(i.HealthProfessional)
                                                                                                     {
                                                                                                         IsOtherCareProvider = !i.PrimaryPhysician,
                                                                                                         IsPrimaryCareProvider = i.PrimaryPhysician,
                                                                                                         Grouping = HealthProfessionalGroup.FromPatientCareProvider,
                                                                                                         CanPrescribe = i.HealthProfessional.ProfessionalType.CanPrescribe
                                                                                                     }
                                                                                         }).ToList();

           // Ids of the recent list under the same type filter; these professionals already appear
           // in the history section.
           var recentHealthProfessionalUniqueIds = RecentHealthProfessionalsCacheDataHandler.RecentHealthProfessionals(FilterByStandardProfessionalType)
                                                                .Select(i => i.HealthProfessionalUniqueId).ToArray();
           // Excludes anyone already in the history and anyone whose professional type cannot
           // prescribe, so the remaining section lists only new, prescribing care providers.
           _prescriberCareProvider = _allCareProviders.Where(i => !recentHealthProfessionalUniqueIds.Contains(i.Detail.UniqueId) && i.Detail.CanPrescribe);
        }


        /// <summary>
        /// Shows the history and care provider lists without querying the server, starting at page
        /// 1 in pre-loaded mode.
        /// </summary>
        public void ShowPreLoadedPrescribers()
        {
            // Auto-selection is suspended while the list is filled so that no entry is picked
            // automatically, then restored.
            CanAutoSelect = false;

            CurrentPageNumber = 1;
            _isMostRecentSearch = true;

            ShowResult(GetPreLoadedPrescribers());

            CanAutoSelect = true;
        }

        /// <summary>
        /// Builds one page of pre-loaded results. Page 1 refreshes care providers and puts the
        /// history first; each page then appends its slice of the remaining care providers.
        /// </summary>
        private AggregateSearchResultDataContract<SearchResultHealthProfessionalDataContract> GetPreLoadedPrescribers()
        {
            var result = new AggregateSearchResultDataContract<SearchResultHealthProfessionalDataContract>
            {
                Results = new List<SearchProviderResultDataContract<SearchResultHealthProfessionalDataContract>>()
            };

            // First page
            if (CurrentPageNumber == 1)
            {
                // Reloading first means that AfterRetrieveData and the care provider slice below
                // both use the current patient.
                LoadPatientHealthCareProviders();

                // History
                var historyList = GetPrescribersHistoryList();

                // History entries get the primary/other flags of matching care providers before
                // being added.
                AfterRetrieveData(historyList);
                result.Results.AddRange(historyList);
            }

			// ResultCount counts only the care providers, not the history rows, so HasMoreResults
			// tracks care provider pages.
			if (_prescriberCareProvider != null)
			{
				// Remaining care providers
				result.ResultCount = _prescriberCareProvider.Count();
				// For example, with PageSize 10, page 2 skips 10 care providers and takes the next
				// 10.
				result.Results.AddRange(_prescriberCareProvider.Skip((CurrentPageNumber - 1) * PageSize).Take(10));
			}

		    return result;
        }

        #endregion


    }
}
