using System;
using System.Linq;
using Infrastructure.DataContract.Search;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Search;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Log.OperationLogger;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.Module.Patient.PrismEvents;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Patient.CompositeViewModels
{
    /// <summary>
    /// Patient search screen: the keywords typed in the search box are sent to the patient search,
    /// the results fill the grid, and a chosen row opens that patient's file.
    /// </summary>
    public class PatientSearchViewModel : CompositeViewModel, IFocusHandler
    {
        #region Attributes

        private const short SearchPageSize = 50;

        private readonly Lazy<IPatientModuleController> _patientModuleController;
        private readonly Lazy<IWorkflowClientController> _workflowClientController;

        private string _criteria;
        private bool _isDisSearchEnabled;
        private bool _isCriteriaFocused;
        private bool _includeInactive;
        private ObservableConcurrentCollection<PatientDataModel> _patientSearchResults = new ObservableConcurrentCollection<PatientDataModel>();

        #endregion

        #region Properties

        private IPatientModuleController PatientModuleController => _patientModuleController.Value;

        private IWorkflowClientController WorkflowClientController => _workflowClientController.Value;

        /// <summary>
        /// The keywords of the search box; each change starts a new search, an empty text clears the
        /// results.
        /// </summary>
        public string Criteria
        {
            get
            {
                return _criteria;
            }
            set
            {
                if (_criteria != value)
                {
                    _criteria = value;
                    RaisePropertyChanged(() => Criteria);
                    Search();
                }
            }
        }

        /// <summary>
        /// Inactive patients are searched too (no status filter); a change searches again.
        /// </summary>
        public bool IncludeInactive
        {
            get
            {
                return _includeInactive;
            }
            set
            {
                if (_includeInactive != value)
                {
                    _includeInactive = value;
                    RaisePropertyChanged(() => IncludeInactive);
                    Search();
                }
            }
        }

        /// <summary>
        /// Opens the search in linked pharmacies, with no patient open.
        /// </summary>
        public DelegateCommand LaunchSearchInLinkedPharmaciesCommand { get; private set; }

        public ObservableConcurrentCollection<PatientDataModel> PatientSearchResults
        {
            get
            {
                return _patientSearchResults;
            }
            private set
            {
                _patientSearchResults = value;
                RaisePropertyChanged(() => PatientSearchResults);
            }
        }

        /// <summary>
        /// Shows or hides the registry (DIS) search popup of the screen.
        /// </summary>
        public bool IsDisSearchEnabled
        {
            get
            {
                return _isDisSearchEnabled;
            }
            set
            {
                if (_isDisSearchEnabled != value)
                {
                    _isDisSearchEnabled = value;
                    RaisePropertyChanged(() => IsDisSearchEnabled);
                    EventManager.Publish(new PatientSearchDisActivation { IsVisible = value });
                }
            }
        }

        public bool IsCriteriaFocused
        {
            get
            {
                return _isCriteriaFocused;
            }
            set
            {
                _isCriteriaFocused = value;
                RaisePropertyChanged(() => IsCriteriaFocused);
            }
        }

        #endregion

        #region Constructor

        public PatientSearchViewModel(Func<IPatientModuleController> patientModuleControllerFactory, Func<IWorkflowClientController> workflowClientControllerFactory)
            : base(typeof(PatientSearchViewModel).Name)
        {
            _patientModuleController = new Lazy<IPatientModuleController>(patientModuleControllerFactory);
            _workflowClientController = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            LaunchSearchInLinkedPharmaciesCommand = new DelegateCommand(() => EventManager.Publish(new SearchInLinkedPharmaciesEvent()));
        }

        #endregion

        #region Methods

        /// <summary>
        /// Moves the keyboard focus to the search box.
        /// </summary>
        public void SetFocus()
        {
            IsCriteriaFocused = false;
            IsCriteriaFocused = true;
        }

        private void Search()
        {
            if (string.IsNullOrWhiteSpace(Criteria))
            {
                // Passing null parameters and a null callback cancels the pending searches.
                PatientModuleController.SearchPatient(null, null, false);
                PatientSearchResults = new ObservableConcurrentCollection<PatientDataModel>();
                return;
            }

            var searchOrder = new PatientSearchParametersDataContract
            {
                Status = IncludeInactive ? (byte?)null : (byte)Pharmacy.DataContract.Common.RecordStatus.Active,
                Keywords = Criteria,
                PageSize = SearchPageSize,
                PageNumber = 1
            };

            PatientModuleController.SearchPatient(searchOrder, SearchCallback, false);
        }

        private void SearchCallback(AggregateSearchResultDataContract<PatientSearchResultDataContract> result)
        {
            PatientSearchResults = new ObservableConcurrentCollection<PatientDataModel>(result == null || result.Results == null
                ? Enumerable.Empty<PatientDataModel>()
                : result.Results.Select(r => new PatientDataModel(r)));
        }

        /// <summary>
        /// Opens the file of the patient chosen in the grid (double click or Enter).
        /// </summary>
        public void NotifyViewportManagerOfDoubleClick(PatientDataModel patient)
        {
            if (patient == null)
            {
                return;
            }

            MetricsLogger.StartMetricsLog(MetricsType.PatientSearch);
            MetricsLogger.StartMetricsLog(MetricsType.DisplaySelectedPatient);

            WorkflowClientController.StartConsultationPatientFile(new ConsultationPatientFileParameter(patient.UniqueId)
            {
                SelectedPatient = patient.PatientSearchResult,
                ClearPatientBeforeConsultation = true
            });
        }

        #endregion
    }
}
