/*
 * Looks up note subjects for an autocomplete box and keeps a Save button's enabled state in step
 * with validation. Search runs ExecuteSearch, which picks the context the search is scoped to and
 * hands the criteria to a controller that is created on first use. The controller then calls
 * SearchCallback, which puts the typed text in front of the matches and publishes the list.
 * Validate records whether the last validated property failed. That flag blocks searching and
 * fires RaiseSaveIsEnable. Cached subjects go into a static dictionary that every instance shares.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Controls;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Search;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Note.ContainerViewModels.Resources;
using Pharmacy.Presentation.Module.Note.Controllers;
using Pharmacy.Presentation.Module.Note.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Note.ViewModels;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Navigation;


namespace Pharmacy.Presentation.Module.Note.ContainerViewModels
{
    /// <summary>
    /// The search control is used to search subjects in the system. It uses an Autocomplete box that invokes
    /// the backend search service.
    /// </summary>
    public class SubjectSearchAutoCompleteBoxViewModel : AutoCompleteSearchViewModel<SubjectDataContract>, ISubjectSearchViewModel
    {

        #region Private Fields

        // Hold search results
        private readonly System.Lazy<ISubjectSearchAutoCompleteBoxController> _controller;
        /// <summary>
        /// Latest list built by SearchCallback; Results() returns it.
        /// </summary>
        private System.Collections.Generic.List<SubjectDataContract> _results;

        // Used to prevent the user to click on Save Button whereas there is a validation error
        public RaiseSaveIsEnableDelegate RaiseSaveIsEnable;
        /// <summary>
        /// Backing field for IsValidationError; it starts false, so searching is allowed until a
        /// validation fails.
        /// </summary>
        bool _validationError = false;

        #endregion Private Fields

        #region Constructors

        /// <summary>
        /// The SubjectSearchAutoCompleteBoxViewModel class constructor.
        /// </summary>
        public SubjectSearchAutoCompleteBoxViewModel(System.Func<ISubjectSearchAutoCompleteBoxController> noteControllerFactory)
            : base(typeof(SubjectSearchAutoCompleteBoxViewModel).Name)
        {
            // Lazy defers calling the factory until Controller is first read, in a search or a
            // cancel, and runs it at most once.
            _controller = new System.Lazy<ISubjectSearchAutoCompleteBoxController>(noteControllerFactory);
            MustValidateOnClientSide = true;

            #region Initialize Grid Columns

            // Columns are built here so the grid has a header before any language change happens.
            InitializeSubjectSearchDataGridColumns();

            #endregion
        }

        #endregion Constructors

        #region Protected Properties

        /// <summary>
        /// Gets the controller instance.
        /// </summary>
        protected ISubjectSearchAutoCompleteBoxController Controller
        {
            get { return _controller.Value; }
        }
        #endregion Protected Properties

        #region Public Properties
        public PrescriptionServiceDataContract ActivePrescriptionService { get; set; }
        public ProfessionalServiceDataContract ActiveProfessionalService { get; set; }
        #endregion Public Properties

        #region Private Properties

        #region [DataContractAssociationAttribute]

        [DataContractAssociationAttribute(typeof(SubjectSearchParametersDataContract), "SearchString")]
        public virtual string SearchString
        {
            get { return base.SearchString; }
            set { base.SearchString = value; }
        }

        #endregion [DataContractAssociationAttribute]

        public bool IsValidationError
        {
            get
            {
                return _validationError;

            }
            private set
            {
                _validationError = value;
                // Fires on every assignment, even when the value is unchanged, so
                // RaiseSaveIsEnable must be assigned before Validate first runs.
                RaiseSaveIsEnable();
            }
        }
        #endregion Private Properties

        #region Public Methods
        #endregion Public Methods

        #region Protected Methods overrides

        /// <summary>
        /// Cancel all search
        /// </summary>
        protected override void CancelAllSearch()
        {
            // Null criteria and a null callback go to the same controller method to cancel, with
            // direct left false.
            Controller.SearchSubject(null, null, false);
        }

        /// <summary>
        /// Search subject.
        /// </summary>
        protected override void Search(bool direct = false)
        {
            ExecuteSearch(direct);
        }

        [ValidationErrorHandling]
        protected virtual void ExecuteSearch(bool direct)
        {
            // While a validation error stands, no request is sent and the list last published
            // stays shown.
            if (IsValidationError)
            {
                return;
            }

            // With no active service, prescription or patient, the search goes out with a null
            // source and ModuleType.None.
            DataContractBase sourceId = null;
            ModuleType moduleType = ModuleType.None;

            // Precedence is professional service, then a prescription with a non-empty identifier,
            // then the active patient; only the first match scopes the search.
            if (ActiveProfessionalService != null)
            {
                sourceId = new DataContractBase(ActiveProfessionalService.UniqueId);
                moduleType = ModuleType.PatientProfessionalService;
            }
            else if (ActivePrescriptionService != null && ActivePrescriptionService.PrescriptionSpecific != null
                     && ActivePrescriptionService.PrescriptionSpecific.PrescriptionIdentifier != Guid.Empty)
            {
                sourceId = new DataContractBase(ActivePrescriptionService.PrescriptionSpecific.PrescriptionIdentifier);
                moduleType = ModuleType.Prescription;
            }
            else if (ViewModelFactory.ApplicationContext.ActivePatient != null)
            {
                sourceId = new DataContractBase(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId);
                moduleType = ModuleType.Patient;
            }

            // Only the first page of ten matches is requested.
            var searchParameter = new SubjectSearchParametersDataContract {Page = 1, PageSize = 10, SearchString = SearchString, SourceId = sourceId, SourceType = moduleType};

            // SearchCallback is passed as the delegate, so results come back through it rather
            // than as a return value.
            Controller.SearchSubject(searchParameter, SearchCallback, direct);
        }

        #region Private fields
        // Cache for object that have been proposed in auto-complete search for a given key
        private static readonly System.Collections.Generic.Dictionary<Guid, DataContractBase> CacheSubjects =
            new System.Collections.Generic.Dictionary<Guid, DataContractBase>();
    #endregion
            
        /// <summary>
        /// Called by the model controller upon callback reception.
        /// </summary>
        /// <param name="result">Seach returned results.</param>
        public void SearchCallback(AggregateSearchResultDataContract<SubjectDataContract> result)
        {
            // Only a null Results is guarded here; result itself is used as is.
            var results = result.Results;
            bool isAddBeginNote = false;

            // The typed text is proposed first, unless the first result already has that name
            var updatedResults = new System.Collections.Generic.List<SubjectDataContract> {new SubjectDataContract {Name = SearchString}};

            if (results != null && results.Count > 0)
            {
                updatedResults.AddRange(results.Select(s => s.Detail));

                // Example: typing "flu" with matches [Flu, Fluid] first builds [flu, Flu, Fluid],
                // and the case-insensitive match then drops the typed entry, leaving [Flu, Fluid].
                if (results.Count >= 1 && results[0].Detail.Name.Equals(SearchString, StringComparison.InvariantCultureIgnoreCase))
                {
                    isAddBeginNote = true;
                }
            }
            if (isAddBeginNote)
                updatedResults.RemoveAt(0);

            _results = updatedResults;
            // With no matches the list still holds the typed text alone, so that entry is offered.
            SetSearchResults(updatedResults.Count > 0 ? updatedResults : null);
        }

        public System.Collections.Generic.List<SubjectDataContract> Results()
        {
            // The value returned is whatever _results holds once Search returns. It reflects this
            // search only if the controller invokes the callback before returning.
            Search();
            return _results;
        }

        /// <summary>
        /// Cache the subject
        /// </summary>
        /// <param name="searchResult"></param>
        protected override void Cache(SubjectDataContract searchResult)
        {
            // Indexer assignment overwrites an existing entry with the same UniqueId instead of
            // throwing. Entries stay for the life of the process, since the dictionary is static.
            if (searchResult != null)
                CacheSubjects[searchResult.UniqueId] = searchResult;
        }

        /// <summary>
        /// Called when the application language changed.
        /// </summary>
        /// <param name="culture">Contains information about a specific culture including the name, writing system, and calendar to use.</param>
        public override void OnLanguageChange(CultureInfo culture)
        {
            // Reinitialize grid columns according to application language change
            InitializeSubjectSearchDataGridColumns();
        }

        #endregion Protected Methods overrides

        #region Private Methods

        /// <summary>
        /// Initialize grid columns
        /// </summary>
        private void InitializeSubjectSearchDataGridColumns()
        {
            var subjectSearchDataGridColumns = new ObservableConcurrentCollection<DataGridColumn>
            {
                new DataGridTextColumn
                {
                    // The resource is read each time this runs, so a rebuild after a language
                    // change picks up the header text for the new culture.
                    Header = Global.Subject_Header,
                    Binding = new System.Windows.Data.Binding(PropertySupport.ExtractPropertyName(()=>new SubjectDataContract().Name))
                }
            };

            // The whole collection is replaced rather than edited, so a bound grid receives a new
            // instance.
            SearchResultsDataGridColumns = subjectSearchDataGridColumns;
        }

        protected override string Validate(string propertyName)
        {
            var errorMessage = base.Validate(propertyName);

            // The flag reflects only the property validated most recently: a valid property clears
            // it even if another property failed earlier.
            IsValidationError = errorMessage!=null;

            return errorMessage;

        }
        #endregion Private Methods
    }
}
