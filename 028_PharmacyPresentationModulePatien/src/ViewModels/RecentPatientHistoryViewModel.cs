/*
 * Drives a list of recently viewed patients. Opening the list, through DisplayHistoryCommand or
 * Ctrl+F3, takes a snapshot of the recent-patients cache as CacheHistoryDataModel entries, and
 * closing it drops that snapshot. Choosing an entry through SelectPatientCommand finds the patient
 * in the same cache, clears the patient header, and asks the workflow controller to start a
 * consultation patient file for that patient. The cache handler and the workflow controller are
 * made from injected factories when first used.
 */
namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    using System;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Windows.Input;

    using Microsoft.Practices.Prism.Commands;

    using Pharmacy.DataContract.Patient;
    using Pharmacy.DataContract.Prescription;
    using Pharmacy.DataContract.Search;
    using Pharmacy.Presentation.Composite;
    using Pharmacy.Presentation.DataHandler;
    using Pharmacy.Presentation.Helpers;
    using Pharmacy.Presentation.Log.OperationLogger;
    using Pharmacy.Presentation.Log.OperationLogger.Custom;
    using Pharmacy.Presentation.Module.Patient.CompositeViewModels;
    using Pharmacy.Presentation.Module.Patient.Interface;
    using Pharmacy.Presentation.PrismEvent;
    using Pharmacy.Presentation.Workflow;

    public class RecentPatientHistoryViewModel : CompositeViewModel, IRecentPatientHistoryViewModel
    {
        #region Attributes

        /// <summary>
        /// Null while the list is closed and rebuilt from the cache each time it opens.
        /// </summary>
        private ObservableConcurrentCollection<CacheHistoryDataModel> _patientCacheHistories;
        private bool _isPatientCacheHistoryOpen;
        private readonly Lazy<IRecentPatientsCacheDataHandler> _recentPatientsCacheDataHandler;
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;

        private readonly DelegateCommand _displayHistoryCommand;
        private readonly DelegateCommand<Guid?> _selectPatientCommand;

        #endregion

        #region Properties

        public ObservableConcurrentCollection<CacheHistoryDataModel> PatientCacheHistories
        {
            get 
            {
                return _patientCacheHistories;
            }

            private set
            {
                _patientCacheHistories = value;
                RaisePropertyChanged(() => PatientCacheHistories);
            }
        }

        public bool IsPatientCacheHistoryOpen
        {
            get
            {
                return _isPatientCacheHistoryOpen;
            }

            set
            {
                // Setting the current value again returns early, so no change notice is raised and
                // an open list is kept.
                if (_isPatientCacheHistoryOpen == value)
                {
                    return;
                }

                // Closing drops the snapshot before the flag changes, so the next opening always
                // rebuilds it from the cache.
                if (!value)
                {
                    PatientCacheHistories = null;
                }
                _isPatientCacheHistoryOpen = value;
                RaisePropertyChanged(() => IsPatientCacheHistoryOpen);
            }
        }

        private IRecentPatientsCacheDataHandler RecentPatientsCacheDataHandler
        {
            get
            {
                return _recentPatientsCacheDataHandler.Value;
            }
        }

        private IWorkflowClientController WorkflowClientController
        {
            get
            {
                return _workflowClientControllerFactory.Value;
            }
        }

        #endregion

        #region Ctor

        public RecentPatientHistoryViewModel(Func<IWorkflowClientController> workflowClientControllerFactory, Func<IRecentPatientsCacheDataHandler> recentPatientsCacheDataHandler)
            : base(typeof (PatientSearchViewModel).Name)
        {
            this._workflowClientControllerFactory = new Lazy<IWorkflowClientController> (workflowClientControllerFactory);
            this._recentPatientsCacheDataHandler = new Lazy<IRecentPatientsCacheDataHandler>(recentPatientsCacheDataHandler);

            this._displayHistoryCommand = new DelegateCommand(DoDisplayHistory);
            this._selectPatientCommand = new DelegateCommand<Guid?>(DoSelectPatient);
            // Lets Ctrl+F3 open the list without going through DisplayHistoryCommand.
            this.EventManager.Subscribe<ShortcutKeyEvent>(OnShortcutKeyEvent);
        }

        private void OnShortcutKeyEvent(ShortcutKeyEvent e)
        {
            // Modifiers must equal Control exactly, so a combination such as Ctrl+Shift+F3 doesn't
            // match, and key-up events are ignored.
            if (e.Key == Key.F3 && e.Modifiers == ModifierKeys.Control && e.IsKeyDown)
            {
                // The mega menu is closed every time the shortcut fires, even when the list is
                // already open. The list is then rebuilt only if it was closed.
                this.EventManager.Publish(new CloseMegaMenuEvent());

                if (!this.IsPatientCacheHistoryOpen)
                {
                    DoDisplayHistory();
                }
            }
        }

        #endregion

        #region Command

        public DelegateCommand DisplayHistoryCommand
        {
            get
            {
                return this._displayHistoryCommand;
            }
        }

        public DelegateCommand<Guid?> SelectPatientCommand
        {
            get
            {
                return this._selectPatientCommand;
            }
        }

        private void DoDisplayHistory()
        {
            // ToList takes a snapshot, so later changes to the cache don't appear until the list
            // is reopened. The list is assigned before IsPatientCacheHistoryOpen becomes true, so
            // it already exists when the open notice is raised.
            PatientCacheHistories = new ObservableConcurrentCollection<CacheHistoryDataModel>(RecentPatientsCacheDataHandler.RecentPatients.Select((p) => new CacheHistoryDataModel(p,this.ViewModelFactory.ApplicationContext)).ToList());

            IsPatientCacheHistoryOpen = true;
        }

        protected void DoSelectPatient(Guid? patientIdentifier)
        {
            // A null identifier means nothing was chosen, so the selection is ignored.
            if (!patientIdentifier.HasValue)
            {
                return;
            }

            var patientCacheHistory = RecentPatientsCacheDataHandler.RecentPatients.FirstOrDefault(ph => ph.PatientUniqueId == patientIdentifier.Value);

            var selectedPatient = patientCacheHistory.ToPatientSearchResult(PatientSearchGroup.None);

            // Choosing the patient who is already active does nothing. An identifier of Guid.Empty
            // never counts as the active patient here, so it always goes on to start a
            // consultation.
            if (this.ViewModelFactory.ApplicationContext.ActivePatient != null && patientIdentifier.HasValue)
            {
                if (!patientIdentifier.Value.Equals(Guid.Empty) && this.ViewModelFactory.ApplicationContext.ActivePatient.UniqueId.Equals(patientIdentifier.Value))
                    return;
            }

            // The header is reset with no patient and an Unknown workflow before the new
            // consultation starts.
            this.EventManager.Publish(new RefreshPatientDetailHeaderEvent
            {
                PatientDataContract = null,
                WorkflowType = Infrastructure.DataContract.Workflow.WorkflowType.Unknown
            });

            // Passes the search result built from the cache entry and sets
            // ClearPatientBeforeConsultation, so the consultation starts from the selected cache
            // entry.
            DoSelectPatient(new ConsultationPatientFileParameter(patientIdentifier.Value, true, false, false, null, null, null)
                {
                    SelectedPatient = selectedPatient,
                    ClearPatientBeforeConsultation = true
                });
        }

        /// <summary>
        /// Metrics logs start only for the flags that are set, and before
        /// StartConsultationPatientFile, so their timing includes starting the consultation. The
        /// controller is called whatever the flags are.
        /// </summary>
        protected void DoSelectPatient(ConsultationPatientFileParameter consultationPatientFileParameter)
        {
            if (consultationPatientFileParameter.ShowPatientFile)
            {
                MetricsLogger.StartMetricsLog(MetricsType.PatientSearch);
                MetricsLogger.StartMetricsLog(MetricsType.DisplaySelectedPatient);
            }

            if (consultationPatientFileParameter.ShowPrescription)
            {
                DisplayRxSummaryMetricLogger.StartDisplayRxSummaryWithWorkflowCreation();
            }

            WorkflowClientController.StartConsultationPatientFile(consultationPatientFileParameter);
        }
        #endregion
    }
}
