/*
 * Backs a popup that lists the patients merged into the active patient and lets the user unmerge
 * one of them. Refresh clears the list and, when there is an active patient, asks the patient
 * module controller to search for merged patients. Its callback fills Patients, selects the first
 * entry and raises the status properties. OK checks the current master instance and the selected
 * patient for scheduled transactions. If either has one, it shows an error and keeps the popup
 * open; otherwise it hides the popup, starts the unmerge workflow when the list is non-empty, and
 * resets. Cancel only hides the popup and resets.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Search;
using Infrastructure.Workflow.Client.Interface.Patient;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Search;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.PrismEvent;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientUnmergeParametersViewModel : ContainerViewModel
    {
        /// <summary>
        /// Each factory runs only the first time its matching private property is read, so
        /// constructing the view model does not create any of these dependencies.
        /// </summary>
        private readonly Lazy<IUnMergePatientWorkflowProxy> _unMergePatientWorkflowProxy;
        private readonly Lazy<IWorkflowClientController> _workflowClientController;
        private readonly Lazy<IPatientController> _patientControllerFactory;
        private readonly Lazy<IPatientModuleController> _patientModuleController;

        #region ctor
        public PatientUnmergeParametersViewModel(
            Func<IUnMergePatientWorkflowProxy> unMergePatientWorkflowProxy,
            Func<IWorkflowClientController> workflowClientController,
            Func<IPatientController> patientControllerFactory,
            Func<IPatientModuleController> patientModuleController)
            : base(typeof(PatientUnmergeParametersViewModel).Name)
        {
            // OK is enabled only while ErrorMessage is empty and either an item is selected or the
            // list is empty. For example, with two listed patients and none selected it is
            // disabled. With an empty list it stays enabled so the user can still confirm and
            // close.
            OkCommand = new DelegateCommand(ExecuteOk, () => (_selectedItem != null || this.Patients == null || this.Patients.Count == 0) && string.IsNullOrEmpty(ErrorMessage));
            CancelCommand = new DelegateCommand(ExecuteCancel);
            _unMergePatientWorkflowProxy = new Lazy<IUnMergePatientWorkflowProxy>(unMergePatientWorkflowProxy);
            _workflowClientController = new Lazy<IWorkflowClientController>(workflowClientController);
            _patientControllerFactory = new Lazy<IPatientController>(patientControllerFactory);
            _patientModuleController = new Lazy<IPatientModuleController>(patientModuleController);
            Patients = new ObservableConcurrentCollection<PatientUnmergeItemViewModel>();
        }
        #endregion

        #region Properties

        public DelegateCommand OkCommand { get; private set; }
        public DelegateCommand CancelCommand { get; private set; }

        public ObservableConcurrentCollection<PatientUnmergeItemViewModel> Patients { get; set; }
        /// <summary>
        /// ExecuteOk uses this to decide whether the unmerge workflow is called at all.
        /// </summary>
        public bool HasMergedPatient
        {
            get { return Patients != null && Patients.Count > 0; }
        }
        public bool HasNoMergedPatient
        {
            get { return !HasMergedPatient; }
        }

        private IUnMergePatientWorkflowProxy UnMergePatientWorkflowProxy
        {
            get { return _unMergePatientWorkflowProxy.Value; }
        }
        private IWorkflowClientController WorkflowClientController
        {
            get { return _workflowClientController.Value; }
        }
        private IPatientController PatientController
        {
            get { return _patientControllerFactory.Value; }
        }
        private IPatientModuleController PatientModuleController
        {
            get { return _patientModuleController.Value; }
        }

        #endregion
        #region
        private bool _loadingData;

        /// <summary>
        /// DataLoaded is computed from this flag, so the setter raises change notifications for
        /// both.
        /// </summary>
        public bool LoadingData
        {
            get { return _loadingData; }
            set
            {
                _loadingData = value;
                RaisePropertyChanged(() => LoadingData);
                RaisePropertyChanged(() => DataLoaded);
            }
        }

        public bool DataLoaded
        {
            get { return !LoadingData; }
        }
        #endregion

        /// <summary>
        /// The list is cleared first so results from an earlier patient do not linger. LoadingData
        /// stays true until OnSearchMergedPatients runs. Without an active patient, only the status
        /// notifications are raised, so the view shows the empty state.
        /// </summary>
        public void Refresh()
        {
            Patients.Clear();
            if (ViewModelFactory.ApplicationContext.ActivePatient != null)
            {
                LoadingData = true;
                this.PatientModuleController.SearchMergedPatients(this.ViewModelFactory.ApplicationContext.ActivePatient.UniqueId, OnSearchMergedPatients);                
            }
            else UpdatePatientStatus();
             
        }
        /// <summary>
        /// Callback for SearchMergedPatients. A null result or a zero ResultCount adds nothing.
        /// Selecting the first entry makes OK enabled straight away. LoadingData is cleared in
        /// every case.
        /// </summary>
        private void OnSearchMergedPatients(AggregateSearchResultDataContract<PatientSearchResultDataContract> patients)
        {
            if(patients!=null && patients.ResultCount > 0)
            {
                foreach (var result in patients.Results)
                {
                    this.Patients.Add(new PatientUnmergeItemViewModel(result.Detail));
                }
                // default to the first one
                SelectedItem = this.Patients[0];
            }
            UpdatePatientStatus();
            LoadingData = false;
        }

        /// <summary>
        /// HasMergedPatient and HasNoMergedPatient are computed and never notify on their own, so
        /// any change to the list's contents must be followed by this call.
        /// </summary>
        private void UpdatePatientStatus()
        {            
            RaisePropertyChanged(() => Patients);
            RaisePropertyChanged(() => HasMergedPatient);
            RaisePropertyChanged(() => HasNoMergedPatient);
        }
        
        private void RaiseClosingEvent()
        {
            // Closing is done by publishing an event that hides the ribbon smart popup of type
            // PatientUnmerge.
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = false, SmartPopupType = ShellRibbonMenuSmartPopupType.PatientUnmerge });
        }

        /// <summary>
        /// Clearing ErrorMessage through its setter re-enables OK. SelectedItem is not cleared
        /// here.
        /// </summary>
        private void ResetViewModel()
        {
            ErrorMessage = null;
            Patients.Clear();            
        }

        #region ErrorMessage
        private string _errorMessage;

        /// <summary>
        /// The setter re-evaluates OkCommand because its enable condition reads this value. Once
        /// ExecuteOk sets an error, OK stays disabled until ResetViewModel clears it, and only OK
        /// and Cancel call ResetViewModel.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }
            protected set
            {
                _errorMessage = value;
                RaisePropertyChanged(() => ErrorMessage);
                OkCommand.RaiseCanExecuteChanged();
            }
        }
        #endregion

        [ValidationErrorHandling]
        protected virtual void ExecuteOk()
        {
            if(SelectedItem!=null)
            {
                // Both the current master instance id and the selected patient's id are checked
                // together. Returning before RaiseClosingEvent leaves the popup open with the
                // error shown.
                if (PatientController.HasScheduledTransaction(new List<Guid>{WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier.MasterInstanceId, SelectedItem.PatientUniqueId}))
                {
                    ErrorMessage = Presentation.Module.Patient.ViewModels.Resources.PatientMergeParametersViewModel.CannotMergePatientWithScheduledTransaction;
                    return;
                }
            }
            // The popup is hidden before the unmerge call is made. With an empty list, OK only
            // closes and resets.
            RaiseClosingEvent();
            if (HasMergedPatient)
            {
                this.UnMergePatientWorkflowProxy.UnMergePatient(WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier, SelectedItem.PatientUniqueId);
            }
            ResetViewModel();
        }

        [ValidationErrorHandling]
        protected virtual void ExecuteCancel()
        {
            RaiseClosingEvent();
            ResetViewModel();
        }
        #region SelectedItem
        public PatientUnmergeItemViewModel SelectedItem
        {
            get { return _selectedItem; }

            set
            {
                // Setting the same item again returns early, so no notification or command
                // re-evaluation is raised.
                if (_selectedItem == value)
                {
                    return;
                }

                _selectedItem = value;

                RaisePropertyChanged(() => SelectedItem);
                OkCommand.RaiseCanExecuteChanged();
            }
        }

        private PatientUnmergeItemViewModel _selectedItem;
        #endregion

    }
}
