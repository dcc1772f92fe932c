/*
 * Drives a DIS patient search screen. The user fills in name, phone, postal code, birth date,
 * gender or PHN fields; a search then runs either as a keyword search or, when a PHN is typed, as
 * a demographic lookup. OnSearch and OnImport build a WorkflowPatientSearchDataContract and hand
 * it to DoSearchCall, which starts a search workflow through the proxy or feeds the parameters
 * into the running one. Results come back through proxy request events or a PatientSearchDisResult
 * event and end in ProcessResult, which fills Patients or SearchResultIssues and re-enables the
 * buttons. A PatientDisSearchRefreshEvent sets the context flags that decide which commands show
 * and what Select, Continue and Cancel do with that event's callbacks, while CurrentSearchWorkflow
 * is the one workflow handle these paths share.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Controls;
using System.Windows.Threading;
using Infrastructure.Common.Search;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Search;
using Infrastructure.DataContract.Validator;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.DIS;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.PrismEvents;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Workflow;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Module.Patient.Properties;


namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// View model behind the DIS patient search view; subclasses can override the virtual hooks for
    /// validation, result handling and workflow start.
    /// </summary>
    public class PatientSearchDisViewModel : CompositeViewModel
    {
        /// <summary>
        /// Wraps the injected factory so the data handler is only created the first time
        /// DisDataHandler is read, not during construction.
        /// </summary>
        private readonly Lazy<IDisDataHandler> _disDataHandlerFactory;

        private string _searchFirstName = string.Empty;

        private string _searchLastName = string.Empty;
        private string _searchPhn;
        private string _searchPhone;
        private string _searchPostalCode;
        private DateTime? _searchBirthDate;
        private PersonGender _searchGender;

        /// <summary>
        /// Backs IsSearchEnabled, which gates the Search, Continue, Import and Select commands and
        /// is turned off by DoSearchCall while a call is in flight.
        /// </summary>
        private bool _isSearchEnabled;

        private bool _isResetEnabled;

        private bool _isError;

        private bool _isSelected;

        private PatientDisDataModel _selectedPatient;

        /// <summary>
        /// Duration of the last search in seconds, taken from SearchStopWatch when a result is
        /// processed.
        /// </summary>
        private double _searchSpeed;


        private bool _isPatientCreationContext;

        /// <summary>
        /// Restarted by DoSearchCall and stopped by ProcessResult or AuthenticationCanceled, so it
        /// measures one round trip to the search workflow.
        /// </summary>
        protected readonly Stopwatch SearchStopWatch = new Stopwatch();

        private string _searchResultIssues;

        /// <summary>
        /// Result list bound to the view; cleared by ResetSearch, appended to by the result
        /// handlers.
        /// </summary>
        private readonly ObservableConcurrentCollection<PatientDisDataModel> _patients = new ObservableConcurrentCollection<PatientDisDataModel>();

        private ObservableConcurrentCollection<EnumViewModel<PersonGender>> _genders;
        private IDisPatientSearchWorkflowProxy PatientSearchWorkflowProxy { get; set; }

        /// <summary>
        /// Handle of the search workflow this view model started; OnInitializeRequestData matches
        /// its InstanceId to ignore requests from other workflows, and CloseSearchWorkflow cancels
        /// it and sets it back to null.
        /// </summary>
        private IWorkflowDataContext CurrentSearchWorkflow { get; set; }

        /// <summary>
        /// Keys of the criteria sent by the last keyword search, set by GenerateSearchParameters
        /// and cleared by ResetSearch; demographic searches leave it untouched.
        /// </summary>
        protected List<SearchKeyword> _usedSearchKeywords;

        public IDisDataHandler DisDataHandler { get { return _disDataHandlerFactory.Value; } }

        private readonly Lazy<IWorkflowClientController> _workflowClientController;
        protected IWorkflowClientController WorkflowClientController { get { return _workflowClientController.Value; } }

        /// <summary>
        /// Commands must be created before IsSearchEnabled and IsResetEnabled are set, because
        /// those setters call RefreshCommand, which calls RaiseCanExecuteChanged on every command.
        /// </summary>
        public PatientSearchDisViewModel(IDisPatientSearchWorkflowProxy patientSearchWorkflowProxy
            , Func<IWorkflowClientController> workflowClientController
            , Func<IDisDataHandler> disDataHandlerFactory)
            : base(typeof(PatientSearchDisViewModel).Name)
        {
            _disDataHandlerFactory = new Lazy<IDisDataHandler>(disDataHandlerFactory);
            PatientSearchWorkflowProxy = patientSearchWorkflowProxy;
            // Runs the virtual SubscribeToProxyEvents during base construction, so a subclass
            // override runs before the subclass constructor body has set its own fields.
            RegisterSubscribesToProxyEvents(PatientSearchWorkflowProxy);
            _workflowClientController = new Lazy<IWorkflowClientController>(workflowClientController);

            Search = new DelegateCommand(OnSearch, () => IsSearchEnabled);
            Reset = new DelegateCommand(OnReset, () => IsResetEnabled);
            Import = new DelegateCommand(OnImport, () => IsImportEnabled);
            Select = new DelegateCommand(OnSelect, () => IsSelectEnabled);
            // Continue is offered only while searching is allowed and the screen was opened for
            // patient creation.
            Continue = new DelegateCommand(OnContinue, () => IsSearchEnabled && IsPatientCreationContext);
            Cancel = new DelegateCommand(OnCancel, () => IsCancelEnabled);
            IsSearchEnabled = true;
            IsResetEnabled = true;
            EventManager.Subscribe<ViewActivateEvent>(OnActivateView);
            EventManager.Subscribe<PatientDisSearchRefreshEvent>(OnSearchRefresh);
            EventManager.Subscribe<PatientSearchDisActivation>(OnSearchStateChange);
            EventManager.Subscribe<PatientSearchDisResult>(OnPatientSearchDisResult);
            // When the application goes inactive the Cancel command runs, which closes the screen
            // with closeOnly set to true.
            EventManager.Subscribe<ApplicationInactiveEvent>(_ =>
            {
                if (Cancel != null)
                    Cancel.Execute();
            });
        }

        public ObservableConcurrentCollection<PatientDisDataModel> Patients { get { return _patients; } }

        /// <summary>
        /// Built once on first read; OnLanguageChange later relabels the same items in place
        /// instead of rebuilding the list.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<PersonGender>> Genders
        {
            get { return _genders ?? (_genders = EnumViewModel<PersonGender>.GetItems(new PersonGenderConverter())); }
        }

        public DelegateCommand Search { get; private set; }
        public DelegateCommand Import { get; private set; }
        public DelegateCommand Reset { get; private set; }
        public DelegateCommand Select { get; private set; }
        public DelegateCommand Continue { get; private set; }
        public DelegateCommand Cancel { get; private set; }

        /// <summary>
        /// Holds the criteria parsed from the incoming search string in OnSearchRefresh; the form
        /// fields are filled from it.
        /// </summary>
        public Dictionary<SearchKeyword, object> SearchCriterias { get; set; }

        
        #region SearchParams

        /// <summary>
        /// Every search field setter follows the same pattern: skip equal values, raise the change,
        /// then call EnableSearch so a subclass can decide whether the form is searchable.
        /// </summary>
        public string SearchFirstName
        {
            get { return _searchFirstName; }
            set
            {
                if (_searchFirstName == value)
                {
                    return;
                }

                _searchFirstName = value;
                RaisePropertyChanged(() => SearchFirstName);
                EnableSearch();
            }
        }

        public string SearchLastName
        {
            get { return _searchLastName; }
            set
            {
                if (_searchLastName == value)
                {
                    return;
                }

                _searchLastName = value;
                RaisePropertyChanged(() => SearchLastName);
                EnableSearch();
            }
        }

        public DateTime? SearchBirthDate
        {
            get { return _searchBirthDate; }
            set
            {
                if (_searchBirthDate == value)
                {
                    return;
                }

                _searchBirthDate = value;
                RaisePropertyChanged(() => SearchBirthDate);
                EnableSearch();
            }
        }
        public string SearchPhn
        {
            get { return _searchPhn; }
            set
            {
                if (_searchPhn == value)
                {
                    return;
                }

                _searchPhn = value;
                RaisePropertyChanged(() => SearchPhn);
                EnableSearch();
            }
        }

        public string SearchPhone
        {
            get { return _searchPhone; }
            set
            {
                if (_searchPhone == value)
                    return;
                _searchPhone = value;
                RaisePropertyChanged(() => SearchPhone);
                EnableSearch();
            }
        }

        /// <summary>
        /// Postal codes that fail PostalCodeValidator are stored as null, so the bound field clears
        /// and GatherSearchParameters leaves the postal code out.
        /// </summary>
        public string SearchPostalCode
        {
            get { return _searchPostalCode; }
            set
            {
                if (_searchPostalCode == value)
                    return;
                _searchPostalCode = (PostalCodeValidator.IsPostalCodeValid(value)) ? value : null;
                RaisePropertyChanged(() => SearchPostalCode);
                EnableSearch();
            }
        }

        public PersonGender SearchGender
        {
            get { return _searchGender; }
            set
            {
                if (_searchGender == value)
                    return;
                _searchGender = value;
                RaisePropertyChanged(() => SearchGender);
                EnableSearch();
            }
        }

        #endregion

        /// <summary>
        /// Only this class and subclasses change it; each change re-queries every command through
        /// RefreshCommand.
        /// </summary>
        public bool IsSearchEnabled
        {
            get { return _isSearchEnabled; }
            protected set
            {
                if (_isSearchEnabled == value)
                    return;
                _isSearchEnabled = value;
                RaisePropertyChanged(() => IsSearchEnabled);
                RefreshCommand();
            }
        }

        public bool IsResetEnabled
        {
            get { return _isResetEnabled; }
            set
            {
                if (_isResetEnabled == value)
                    return;
                _isResetEnabled = value;
                RaisePropertyChanged(() => IsResetEnabled);
                RefreshCommand();
            }
        }

        /// <summary>
        /// Select shows in creation or DIS add context; for example creation false and DIS add true
        /// gives Select visible and Import hidden.
        /// </summary>
        public bool IsSelectVisible { get { return IsPatientCreationContext || IsPatientDisAddContext; } }

        /// <summary>
        /// Import shows only in plain search context, meaning neither creation nor DIS add.
        /// </summary>
        public bool IsImportVisible
        {
            get { return IsPatientSearchContext && !IsPatientDisAddContext; }
        }

        private bool _isPatientDisAddContext;

        public bool IsPatientDisAddContext
        {
            get { return _isPatientDisAddContext; }
            // Raises the two visibility properties that read this flag alongside its own change.
            protected set
            {
                if (_isPatientDisAddContext == value)
                    return;

                _isPatientDisAddContext = value;
                RaisePropertyChanged(() => IsPatientDisAddContext);
                RaisePropertyChanged(() => IsImportVisible);
                RaisePropertyChanged(() => IsSelectVisible);
            }
        }

        /// <summary>
        /// Reads the configured activation date string on every get; it is true only when the
        /// string parses and today is on or after that date, so a missing or unparseable setting
        /// counts as inactive.
        /// </summary>
        public bool IsEHRRequirements2025Active
        {
            get
            {
                var ehrRequirementsActivationDate2025 = ViewModelFactory.ApplicationContext.GetConfiguration<string>(ConfigurationProperty.EHRRequirementsActivationDate2025);
                if (DateTime.TryParse(ehrRequirementsActivationDate2025, out var ehrActivateDate)
                    && DateTime.Today >= ehrActivateDate)
                    return true;
                return false;
            }
        }

        private bool _isPatientLinkConfirmationMode;
        /// <summary>
        /// Raises SelectButtonContent along with itself so the button text is re-read when the mode
        /// changes.
        /// </summary>
        public bool IsPatientLinkConfirmationMode
        {
            get { return _isPatientLinkConfirmationMode; }
            set
            {
                if (_isPatientLinkConfirmationMode == value)
                    return;

                _isPatientLinkConfirmationMode = value;

                RaisePropertyChanged(() => IsPatientLinkConfirmationMode);
                RaisePropertyChanged(() => SelectButtonContent);
            }
        }

        /// <summary>
        /// Returns the confirm label once the configured activation date is reached and the select
        /// label before it.
        /// </summary>
        public string SelectButtonContent
        {
            get
            {
                if (!IsEHRRequirements2025Active)
                    return Resources.PatientSearchDisViewModelQC.SelectButton;

                return Resources.PatientSearchDisViewModelQC.ConfirmButton;
            }
        }

        /// <summary>
        /// Derived as the inverse of the creation flag, so its change is raised from the
        /// IsPatientCreationContext setter.
        /// </summary>
        public bool IsPatientSearchContext { get { return !_isPatientCreationContext; } }

        /// <summary>
        /// Raises every property that derives from this flag, since none of them has its own
        /// backing field.
        /// </summary>
        public bool IsPatientCreationContext
        {
            get { return _isPatientCreationContext; }
            protected set
            {
                if (_isPatientCreationContext == value)
                    return;

                _isPatientCreationContext = value;
                RaisePropertyChanged(() => IsPatientCreationContext);
                RaisePropertyChanged(() => IsPatientSearchContext);
                RaisePropertyChanged(() => IsImportVisible);
                RaisePropertyChanged(() => IsSelectVisible);
            }
        }

        /// <summary>
        /// Makes the bound buttons re-evaluate their enable predicates; Cancel is left out because
        /// its predicate reads IsCancelEnabled, which is always true here.
        /// </summary>
        protected void RefreshCommand()
        {
            Search.RaiseCanExecuteChanged();
            Reset.RaiseCanExecuteChanged();
            Import.RaiseCanExecuteChanged();
            Select.RaiseCanExecuteChanged();
            Continue.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Unlike the other setters this one has no equality check, so every assignment raises the
        /// error flag and both visibility properties.
        /// </summary>
        public bool IsError
        {
            get { return _isError; }
            set
            {
                _isError = value; RaisePropertyChanged(() => IsError);
                RaisePropertyChanged(() => SearchErrorVisibility);
                RaisePropertyChanged(() => SearchDataVisibility);
            }
        }

        public bool SearchErrorVisibility { get { return _isError; } }
        public bool SearchDataVisibility { get { return !_isError; } }

        /// <summary>
        /// Null becomes empty and surrounding whitespace, such as the trailing newline
        /// ProcessResult appends to each issue, is removed before storing.
        /// </summary>
        public string SearchResultIssues
        {
            get { return _searchResultIssues; }
            set
            {
                if (_searchResultIssues == value)
                    return;

                _searchResultIssues = (value ?? "").Trim();
                RaisePropertyChanged(() => SearchResultIssues);
            }
        }

        public virtual bool IsSelectMessageVisible { get; set; }
        public virtual bool IsImportMessageVisible { get; set; }
        public virtual string Message { get; set; }

        public virtual bool IsDetailAvailable { get { return false; } }
        public virtual bool IsDetailNotAvailable { get { return true; } }

        /// <summary>
        /// Assignment goes through the virtual SetSelectedPatient so subclasses can react to
        /// selection changes.
        /// </summary>
        public PatientDisDataModel SelectedPatient
        {
            get { return _selectedPatient; }
            set
            {
                if (_selectedPatient == value)
                    return;
                _selectedPatient = value;
                SetSelectedPatient();
            }
        }

        /// <summary>
        /// Updates IsPatientSelected last, which re-queries the commands so Import and Select
        /// follow the selection.
        /// </summary>
        protected virtual void SetSelectedPatient()
        {
            RaisePropertyChanged(() => SelectedPatient);
            RaisePropertyChanged(() => SelectedPatientOrDefault);

            IsPatientSelected = _selectedPatient != null;
        }

        /// <summary>
        /// Returns a new placeholder with single-space names on every read when nothing is
        /// selected, so bound detail fields show blank text instead of null.
        /// </summary>
        public PatientDisDataModel SelectedPatientOrDefault
        {
            get
            {
                return SelectedPatient ?? new PatientDisDataModel(new PatientDisSearchResultDataContract { LastName = " ", FirstName = " " }, false);
            }
        }
        /// <summary>
        /// Changes here call RefreshCommand because IsImportEnabled and IsSelectEnabled both depend
        /// on it.
        /// </summary>
        public bool IsPatientSelected
        {
            get { return _isSelected; }
            protected set
            {
                if (_isSelected == value)
                    return;

                _isSelected = value;
                RaisePropertyChanged(() => IsPatientSelected);
                RefreshCommand();
            }
        }

        public double SearchSpeed
        {
            get { return _searchSpeed; }

            protected set
            {
                if (_searchSpeed == value)
                    return;
                _searchSpeed = value;
                RaisePropertyChanged(() => SearchSpeed);
            }
        }

        /// <summary>
        /// Import needs a selected patient, no search in flight and plain search context.
        /// </summary>
        public virtual bool IsImportEnabled
        {
            get { return IsPatientSelected && IsSearchEnabled && IsPatientSearchContext; }
        }

        /// <summary>
        /// Select needs a selected patient, no search in flight and either creation or DIS add
        /// context.
        /// </summary>
        public virtual bool IsSelectEnabled
        {
            get { return IsPatientSelected && IsSearchEnabled && (IsPatientCreationContext || IsPatientDisAddContext); }
        }

        public virtual bool IsCancelEnabled
        {
            get { return true; }
            set { }
        }

        /// <summary>
        /// Clears the form first, then results and selection, then forces Reset back on, since
        /// field setters and ResetSearch may have changed command state.
        /// </summary>
        protected void OnReset()
        {
            ResetSearchParameters();
            ResetSearch();
            RefreshCommand();
            IsResetEnabled = true;
        }

        /// <summary>
        /// Showing the view does nothing here; hiding it cancels and drops the current search
        /// workflow.
        /// </summary>
        protected virtual void OnSearchStateChange(PatientSearchDisActivation e)
        {
            if (e.IsVisible)
                return;
            CloseSearchWorkflow();
        }

        /// <summary>
        /// Last refresh event received; Select, Continue, Close and OnPatientNotFound read its
        /// context flags, workflow and callbacks.
        /// </summary>
        protected PatientDisSearchRefreshEvent LastSearchRefreshEvent;
        /// <summary>
        /// The event is stored at once, but the flags, reset and form fill run on the UI thread
        /// through the dispatcher.
        /// </summary>
        protected virtual void OnSearchRefresh(PatientDisSearchRefreshEvent e)
        {
            LastSearchRefreshEvent = e;
            DispatcherExtensions.LaunchInUiThread(Dispatcher, () =>
            {
                IsPatientCreationContext = e.PatientCreationContext;
                IsPatientDisAddContext = e.PatientDisAddContext;
                IsPatientLinkConfirmationMode = e.IsPatientLinkConfirmationMode;
                IsSearchEnabled = true;
                IsResetEnabled = true;
                OnReset();

                // With no search string the form stays empty after the reset and nothing is
                // searched.
                if (string.IsNullOrEmpty(e.SearchString))
                    return;

                // The parsed criteria are also kept in SearchCriterias, then copied into the bound
                // fields below.
                SearchCriterias = SearchStringManager.ParseSearchString(e.SearchString);

                RefreshSearchParameters(SearchCriterias);
                RefreshPatientNotFound();
            });
        }

        /// <summary>
        /// Copies only the keys present; BirthDate and Gender use unboxing casts, so the stored
        /// objects must be a DateTime and a PersonGender or the cast throws.
        /// </summary>
        protected virtual void RefreshSearchParameters(Dictionary<SearchKeyword, object> criterias)
        {
            if (criterias.ContainsKey(SearchKeyword.LastName))
                SearchLastName = criterias[SearchKeyword.LastName].ToString();

            if (criterias.ContainsKey(SearchKeyword.FirstName))
                SearchFirstName = criterias[SearchKeyword.FirstName].ToString();

            if (criterias.ContainsKey(SearchKeyword.Telephone))
                SearchPhone = criterias[SearchKeyword.Telephone].ToString();

            if (criterias.ContainsKey(SearchKeyword.PostalCode))
                SearchPostalCode = criterias[SearchKeyword.PostalCode].ToString();

            if (criterias.ContainsKey(SearchKeyword.BirthDate))
                SearchBirthDate = (DateTime)(criterias[SearchKeyword.BirthDate]);

            if (criterias.ContainsKey(SearchKeyword.Gender))
                SearchGender = ((PersonGender)criterias[SearchKeyword.Gender]);

            if (criterias.ContainsKey(SearchKeyword.Phn))
                SearchPhn = criterias[SearchKeyword.Phn].ToString();
        }

        /// <summary>
        /// Empty hook called after a reset and after a refresh; subclasses can use it to update
        /// not-found state.
        /// </summary>
        protected virtual void RefreshPatientNotFound()
        { }

        /// <summary>
        /// PHN is never added here because a typed PHN sends OnSearch down the demographic path;
        /// for example last name Smith with gender None yields a one-entry dictionary.
        /// </summary>
        protected virtual Dictionary<SearchKeyword, object> GatherSearchParameters()
        {
            var searchCriterias = new Dictionary<SearchKeyword, object>();
            if (!string.IsNullOrEmpty(SearchLastName))
                searchCriterias.Add(SearchKeyword.LastName, SearchLastName);

            if (!string.IsNullOrEmpty(SearchFirstName))
                searchCriterias.Add(SearchKeyword.FirstName, SearchFirstName);

            if (!string.IsNullOrEmpty(SearchPhone))
                searchCriterias.Add(SearchKeyword.Telephone, SearchPhone);

            if (!string.IsNullOrEmpty(SearchPostalCode))
                searchCriterias.Add(SearchKeyword.PostalCode, SearchPostalCode);

            if (SearchBirthDate.HasValue)
                searchCriterias.Add(SearchKeyword.BirthDate, SearchBirthDate.Value);

            if (SearchGender != PersonGender.None)
                searchCriterias.Add(SearchKeyword.Gender, SearchGender);

            return searchCriterias;
        }

        /// <summary>
        /// Returns null when no field is filled, and DoSearchCall then starts no workflow;
        /// otherwise it asks for page one with the configured page size.
        /// </summary>
        protected WorkflowPatientSearchDataContract GenerateSearchParameters()
        {
            Dictionary<SearchKeyword, object> searchCriterias = GatherSearchParameters();
            if (searchCriterias.Count <= 0)
                return null;

            _usedSearchKeywords = searchCriterias.Select(c => c.Key).ToList();

            return new WorkflowPatientSearchDataContract
            {
                PatientSearch = new PatientSearchParametersDataContract
                {
                    Keywords = SearchStringManager.GenerateSearchString(searchCriterias),
                    PageSize = Settings.Default.PatientSearch_PageSize,
                    PageNumber = 1
                }
            };
        }

        /// <summary>
        /// Flags that details are being fetched, then runs a demographic lookup for the given
        /// patient.
        /// </summary>
        public void RunDemographicSearch(PatientDisDataModel patient)
        {
            var searchParameters = GenerateDemographicParameters(patient);
            IsFetchingDetails = true;
            DoSearchCall(searchParameters);
        }

        /// <summary>
        /// A null patient uses the typed PHN with an empty ECID; otherwise the patient's PHN is
        /// sent and its PatientKey goes in as the ECID.
        /// </summary>
        protected virtual WorkflowPatientSearchDataContract GenerateDemographicParameters(PatientDisDataModel patient)
        {
            return new WorkflowPatientSearchDataContract
            {
                DemographicSearch = new PatientDemographicSearchParametersDataContract
                {
                    Phn = patient == null ? SearchPhn : patient.Phn,
                    ECID = patient == null ? string.Empty : patient.PatientKey
                }
            };
        }


        /// <summary>
        /// Base rule: any field change makes searching available; overrides may apply stricter
        /// checks.
        /// </summary>
        protected virtual void EnableSearch()
        {
            IsSearchEnabled = true;
        }

        /// <summary>
        /// Each assignment goes through its setter, so changes are raised and EnableSearch runs
        /// once per field that actually changed.
        /// </summary>
        protected virtual void ResetSearchParameters()
        {
            SearchFirstName = String.Empty;
            SearchLastName = String.Empty;
            SearchPhn = String.Empty;
            SearchPostalCode = String.Empty;
            SearchPhone = String.Empty;
            SearchGender = PersonGender.None;
            SearchBirthDate = null;
        }

        /// <summary>
        /// Setting SelectedPatient to null clears IsPatientSelected, which refreshes the commands
        /// before the issue text and keyword list are cleared.
        /// </summary>
        protected void ResetSearch()
        {
            Patients.Clear();
            SelectedPatient = null;
            SearchSpeed = 0;
            IsError = false;
            SearchResultIssues = string.Empty;
            RefreshPatientNotFound();
            _usedSearchKeywords = null;
        }

        /// <summary>
        /// A typed PHN takes priority: with PHN 123 and a last name entered, only the demographic
        /// lookup runs and the other fields are ignored.
        /// </summary>
        public virtual void OnSearch()
        {
            ResetSearch();
            var searchParameters = string.IsNullOrEmpty(SearchPhn) ? GenerateSearchParameters() : GenerateDemographicParameters(null);
            DoSearchCall(searchParameters);
        }

        /// <summary>
        /// The result count is zero unless the status is Success and the list is non-null, so an
        /// empty success list goes down the no-result path.
        /// </summary>
        protected virtual void ProcessSearchResult(DisQueryResponse<List<PatientDisSearchResultDataContract>> response)
        {
            ProcessResult(response.Status == DisResponseStatus.Success && response.Result != null ? response.Result.Count : 0, response, () =>
            {
                Patients.AddRange(response.Result.Select(p => new PatientDisDataModel(p, false)));
            });
        }

        /// <summary>
        /// Counts one result only on Success with a non-null record.
        /// </summary>
        protected virtual void ProcessDemographicResult(DisQueryResponse<PatientDisSearchResultDataContract> response)
        {
            ProcessResult(response.Status == DisResponseStatus.Success && response.Result != null ? 1 : 0, response, () =>
            {
                // The true flag marks the entry as coming from a demographic lookup, and
                // auto-selecting it enables Import and Select.
                var p = new PatientDisDataModel(response.Result, true);
                Patients.Add(p);
                SelectedPatient = p;
            });
        }

        /// <summary>
        /// Converts elapsed milliseconds to seconds, so 1250 ms gives 1.25, then either runs the
        /// supplied action or shows issues, and always re-enables Search and Reset.
        /// </summary>
        protected virtual void ProcessResult(int nbResults, DisResponse response, Action processResponse)
        {
            SearchStopWatch.Stop();
            SearchSpeed = SearchStopWatch.ElapsedMilliseconds / 1000d;

            if (nbResults > 0)
            {
                processResponse();
                IsError = false;
                SearchResultIssues = string.Empty;
            }
            else if (response.Issues != null)
            {
                // Joins visible issues one per line, replacing any RefineQuery issue with the
                // refine-search text; the trailing newline is trimmed by the SearchResultIssues
                // setter.
                SearchResultIssues = response.Issues.Where(i => i.Visible).Aggregate(string.Empty, (text, i) => text + (i.RefineQuery ? Resources.PatientSearchDisViewModel.RefineSearch : i.Text) + Environment.NewLine);
                IsError = true;
            }
            else
            {
                // Without issues from the service a generic no-result message is shown.
                SearchResultIssues = Resources.PatientSearchDisViewModel.Search_NoResult;
                IsError = true;
            }

            IsSearchEnabled = true;
            IsResetEnabled = true;
        }

        /// <summary>
        /// Ends the timing and restores the buttons after the user abandons the DIS sign-in.
        /// </summary>
        protected void AuthenticationCanceled()
        {
            SearchStopWatch.Stop();
            IsSearchEnabled = true;
            IsResetEnabled = true;
        }

        /// <summary>
        /// A patient already from a demographic lookup goes straight to patient file creation;
        /// otherwise its demographic record is fetched first, and ProcessDemographicResult adds and
        /// selects it so the next Import takes the first branch.
        /// </summary>
        public void OnImport()
        {
            if (SelectedPatient.FromDemographic)
            {
                StartCreatePatientWorkflow(SelectedPatient);
            }
            else
            {
                var searchParameters = GenerateDemographicParameters(SelectedPatient);
                DoSearchCall(searchParameters);
            }
        }

        /// <summary>
        /// Creation or DIS search context closes the screen with closeOnly false; otherwise DIS add
        /// context reports the same patient as not found, and any other case publishes a plain
        /// not-found event.
        /// </summary>
        public virtual void OnPatientNotFound()
        {
            if (LastSearchRefreshEvent != null)
            {
                if (LastSearchRefreshEvent.PatientCreationContext || LastSearchRefreshEvent.PatientDisSearchContext)
                {
                    Close(false);
                    return;
                }
            }

            if (LastSearchRefreshEvent != null && LastSearchRefreshEvent.PatientDisAddContext)
            {
                EventManager.Publish(new PatientNotFoundOnDisEvent { SamePatient = true });
                return;
            }

            EventManager.Publish(new PatientNotFoundOnDisEvent());
        }

        /// <summary>
        /// When a result of DIS search is accessible
        /// </summary>
        public void OnPatientSearchDisResult(PatientSearchDisResult e)
        {
            if (e == null)
                return;
            // A demographic result takes precedence when both kinds are present.
            if (e.DemographicSearchResult != null)
                ProcessDemographicResult(e.DemographicSearchResult);
            else if (e.PatientSearchResult != null)
            {
                // EnableSearch runs first, so a keyword result is only processed if the possibly
                // overridden rule leaves searching enabled.
                EnableSearch();
                if (IsSearchEnabled)
                    ProcessSearchResult(e.PatientSearchResult);
            }
        }

        /// <summary>
        /// Closes the search workflow first; in creation context the raw search result goes to the
        /// stored success callback, while DIS search or add context publishes the selection with
        /// the calling workflow.
        /// </summary>
        public void OnSelect()
        {
            OnSearchStateChange(new PatientSearchDisActivation { IsVisible = false });
            if (LastSearchRefreshEvent != null && (LastSearchRefreshEvent.PatientDisSearchContext || LastSearchRefreshEvent.PatientDisAddContext || LastSearchRefreshEvent.PatientCreationContext))
            {
                IWorkflowDataContext currentlyWorkflow = null;
                if (LastSearchRefreshEvent.CurrentWorkflow != null)
                    currentlyWorkflow = LastSearchRefreshEvent.CurrentWorkflow;

                if (LastSearchRefreshEvent.PatientCreationContext)
                    LastSearchRefreshEvent.SuccessCallback(SelectedPatient.PatientDisSearchResult);
                else
                {
                    EventManager.Publish(new PatientFoundOnDisEvent { PatientDisDataModel = SelectedPatient, CallingWorkflowContext = currentlyWorkflow });
                }
            }
        }

        /// <summary>
        /// Closes the search workflow and tells the caller through its cancel callback, with
        /// closeOnly false, that no patient was picked.
        /// </summary>
        public void OnContinue()
        {
            OnSearchStateChange(new PatientSearchDisActivation { IsVisible = false });
            if (LastSearchRefreshEvent != null)
                LastSearchRefreshEvent.CancelCallback(false);
        }

        /// <summary>
        /// Reached from the Cancel command and from ApplicationInactiveEvent; closes with closeOnly
        /// true.
        /// </summary>
        private void OnCancel()
        {
            if (!IsCancelEnabled)
                return;

            Close(true);
        }

        /// <summary>
        /// Always publishes a not-found event carrying closeOnly, even when no refresh event or
        /// cancel callback is stored.
        /// </summary>
        protected virtual void Close(bool closeOnly)
        {
            OnSearchStateChange(new PatientSearchDisActivation { IsVisible = false });

            if ((LastSearchRefreshEvent != null) && (LastSearchRefreshEvent.CancelCallback != null))
                LastSearchRefreshEvent.CancelCallback(closeOnly);

            EventManager.Publish(new PatientNotFoundOnDisEvent { CloseOnly = closeOnly });
        }
        /// <summary>
        /// Set by RunDemographicSearch when a demographic detail fetch is started.
        /// </summary>
        protected bool IsFetchingDetails;

        /// <summary>
        /// Try import requested patient. The patient will be imported only if the found result is unique
        /// </summary>
        public void ProcessImportDemographicResult(DisQueryResponse<PatientDisSearchResultDataContract> response)
        {
            // On failure the list is cleared but the current selection is put back.
            if (response.Status != DisResponseStatus.Success)
            {
                var selectedPatient = SelectedPatient;
                Patients.Clear();
                SelectedPatient = selectedPatient;
            }

            // On success the demographic record is wrapped and sent straight to patient file
            // creation without being added to Patients.
            ProcessResult(response.Status == DisResponseStatus.Success && response.Result != null ? 1 : 0, response, () =>
            {
                var p = new PatientDisDataModel(response.Result, true);
                StartCreatePatientWorkflow(p);
            });
        }

        /// <summary>
        /// Asks the workflow client to create a patient file in import mode with the question
        /// bypassed, passing the DIS patient key and the converted patient data.
        /// </summary>
        protected virtual void StartCreatePatientWorkflow(PatientDisDataModel patient)
        {
            var disPatientSaveData = new DisPatientSaveDataContract
            {
                BypassQuestion = true,
                PatientKey = patient.PatientKey,
                IsImporting = true
            };

            WorkflowClientController.StartCreationPatientFile(new CreationPatientFileParameter(null,
                                                                                                new WorkflowPatientCompositeDataContract
                                                                                                {
                                                                                                    DisPatientSaveData = disPatientSaveData,
                                                                                                    Patient = patient.ToPatientDataContract()
                                                                                                }));
        }

        /// <summary>
        /// Refreshes base texts first, then relabels the gender items for the new culture.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            EnumViewModel<PersonGender>.RefreshLocalization(Genders, new PersonGenderConverter());
        }

        private void RegisterSubscribesToProxyEvents(IWorkflowEntityProxyBase proxy)
        {
            SubscribeToProxyEvents(proxy);
        }

        /// <summary>
        /// Virtual so subclasses can listen to more proxy events; the base only handles
        /// request-data initialization.
        /// </summary>
        protected virtual void SubscribeToProxyEvents(IWorkflowEntityProxyBase proxy)
        {
            proxy.OnInitializeRequestData.Event += OnInitializeRequestData;
        }

        /// <summary>
        /// Ignores requests when no search workflow is held or when the request belongs to another
        /// workflow instance.
        /// </summary>
        private void OnInitializeRequestData(object sender, InitializeRequestDataEventArgs e)
        {
            if (e == null)
                return;

            if (CurrentSearchWorkflow == null || CurrentSearchWorkflow.InstanceId != e.WorkflowDataContext.InstanceId)
                return;

            switch (e.RequestName)
            {
                case "PublishPatientSearchDisParametersRequest":
                    // Only a WorkflowPatientSearchResultDataContract default value is accepted;
                    // anything else is dropped.
                    if (!(e.RequestDataContract.DefaultValue is WorkflowPatientSearchResultDataContract data))
                        return;
                    OnReceiveResult(data);
                    break;
                case "GetDisUserCredentials":
                    var disUserCredential = e.RequestDataContract.DefaultValue as DisCredentialContextDataContract;
                    // A retry-login request clears the offline flag before the data handler takes
                    // over authentication.
                    if (disUserCredential != null && disUserCredential.RetryLogin)
                        ViewModelFactory.ApplicationContext.DisUserWorkingOffline = false;

                    DisDataHandler.AuthenticationRequestedEvent(e);
                    break;
            }
        }

        /// <summary>
        /// Moves result handling onto the UI thread because the bound collections and properties
        /// are changed there.
        /// </summary>
        public virtual void OnReceiveResult(WorkflowPatientSearchResultDataContract searchResult)
        {
            if (searchResult != null)
            {
                DispatcherExtensions.RunInUiThread(Dispatcher, () =>
                {
                    if (searchResult.DemographicSearchResult != null)
                        ProcessDemographicResult(searchResult.DemographicSearchResult);
                    else if (searchResult.PatientSearchResult != null)
                        ProcessSearchResult(searchResult.PatientSearchResult);
                });
            }
        }

        /// <summary>
        /// Buttons are disabled and the stopwatch restarted before the guards, which stop on null
        /// parameters, a keyword search with empty keywords, or neither search kind.
        /// </summary>
        protected void DoSearchCall(WorkflowPatientSearchDataContract searchParameters)
        {
            IsSearchEnabled = false;
            IsResetEnabled = false;

            SearchStopWatch.Reset();
            SearchStopWatch.Start();


            if (searchParameters == null)
                return;

            if (searchParameters.PatientSearch != null && string.IsNullOrEmpty(searchParameters.PatientSearch.Keywords))
                return;

            if (searchParameters.DemographicSearch == null && searchParameters.PatientSearch == null)
                return;

            StartWorkflowAddRequestData(searchParameters);
        }

        /// <summary>
        /// Three routes: an active ImportObat workflow receives the parameters; with no held
        /// workflow, or one neither running nor suspended, a new search workflow starts with the
        /// active patient attached; otherwise the running one gets new parameters.
        /// </summary>
        protected virtual void StartWorkflowAddRequestData(WorkflowPatientSearchDataContract searchParameters)
        {
            if (this.ViewModelFactory.ApplicationContext.ActiveWorkflow != null &&
                this.ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType ==
                WorkflowType.ImportObat)
            {
                var workflow = this.ViewModelFactory.ApplicationContext.ActiveWorkflow;
                workflow.TryAddRequestData("PublishPatientSearchDisParametersRequest", searchParameters);
                workflow.SetData("PublishPatientSearchDisParametersRequest");
            }
            else if (CurrentSearchWorkflow == null || CurrentSearchWorkflow.State != WorkflowState.Running &&
                CurrentSearchWorkflow.State != WorkflowState.Suspended)
            {
                CurrentSearchWorkflow = PatientSearchWorkflowProxy.StartWorkflow(searchParameters);
                CurrentSearchWorkflow.TryAddRequestData("PatientDataContractRequest",
                                                        this.ViewModelFactory.ApplicationContext.ActivePatient);
            }
            else
            {
                try
                {
                    CurrentSearchWorkflow.TryAddRequestData(
                        "PublishPatientSearchDisParametersRequest", searchParameters);
                    CurrentSearchWorkflow.SetData(
                        "PublishPatientSearchDisParametersRequest");
                }
                catch (Infrastructure.Common.Exception.ServiceCallException)
                {
                    // A failed service call drops the handle so the next search starts a new
                    // workflow.
                    CurrentSearchWorkflow = null;
                }
            }
        }

        /// <summary>
        /// Switching to any other view cancels the search workflow.
        /// </summary>
        private void OnActivateView(ViewActivateEvent activateEvent)
        {
            if (activateEvent.ViewKey != "PatientDisSearch")
                CloseSearchWorkflow();
        }

        /// <summary>
        /// Cancels the held workflow and forgets it, so the next DoSearchCall starts a new one.
        /// </summary>
        protected void CloseSearchWorkflow()
        {
            if (CurrentSearchWorkflow != null)
            {
                CurrentSearchWorkflow.Cancel();
                CurrentSearchWorkflow = null;
            }
        }
    }
}
