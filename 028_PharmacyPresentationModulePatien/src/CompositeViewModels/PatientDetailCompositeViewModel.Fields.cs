namespace Pharmacy.Presentation.Module.Patient.CompositeViewModels
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;
    using System.Windows;
    using System;
    using Infrastructure.DataContract.DIS;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.ExternalSystem.Enum;
    using Infrastructure.DataContract.Workflow.Notification;
    using Infrastructure.DataContract.Workflow;
    using Infrastructure.DataContract;
    using Infrastructure.Workflow.Client.Enum;
    using Infrastructure.Workflow.Client.Interface.Patient;
    using Infrastructure.Workflow.Client.Interface.Torsatro;
    using Infrastructure.Workflow.Client.Interface.Transaction;
    using Infrastructure.Workflow.Client.Interface;
    using Infrastructure.Workflow.Client;
    using Microsoft.Practices.Prism.Commands;
    using Pharmacy.DataContract.Common;
    using Pharmacy.DataContract.DIS;
    using Pharmacy.DataContract.LabTest;
    using Pharmacy.DataContract.Message.Workflow;
    using Pharmacy.DataContract.Patient;
    using Pharmacy.DataContract.Prescription;
    using Pharmacy.DataContract.TorsaTro.Enum;
    using Pharmacy.DataContract.TorsaTro;
    using Pharmacy.DataContract.Workflow;
    using Pharmacy.Presentation.Command;
    using Pharmacy.Presentation.Composite;
    using Pharmacy.Presentation.Container.Event.Argument;
    using Pharmacy.Presentation.Container.Interface.EventsHistory;
    using Pharmacy.Presentation.Container.Interface.Patient;
    using Pharmacy.Presentation.Container.Interface.Scan;
    using Pharmacy.Presentation.Container.Interface;
    using Pharmacy.Presentation.DIS;
    using Pharmacy.Presentation.Helpers;
    using Pharmacy.Presentation.Log.OperationLogger;
    using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
    using Pharmacy.Presentation.Module.Patient.Interface;
    using Pharmacy.Presentation.Module.Patient.PrismEvents;
    using Pharmacy.Presentation.PrismEvent;
    using Pharmacy.Presentation.ViewModel.Interface;
    using Pharmacy.Presentation.ViewModel;
    using Pharmacy.Presentation.ViewModelService.Navigation;
    using Pharmacy.Presentation.ViewportManager;
    using Pharmacy.Presentation.Workflow;
    using OperationLogger = Pharmacy.Presentation.Log.OperationLogger;

    /// <summary>
    /// The fields of the patient detail screen, its sub-panels and services, and the interface
    /// members the other pieces call.
    /// </summary>
    public partial class PatientDetailCompositeViewModel : IPatientDetailCompositeViewModelCommands
    {
        #region Fields

        private readonly object _currentPatientLock;
        private readonly object _savePatientLock;
        private readonly IWorkflowMessageManager _workflowMessageManager;
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;
        private readonly Lazy<IWorkflowDefinitionResolver> _workflowDefinitionResolver;
        private readonly Lazy<IViewportManager> _viewportManagerFactory;
        private readonly Lazy<IDisDataHandler> _disDataHandlerFactory;
        private readonly Lazy<IPatientDetailCompositeController> _controller;

        private readonly DelegateCommand _savePatientCommand;
        private readonly DelegateCommand _cancelSavePatientCommand;
        private readonly DelegateCommand _deletePatientCommand;
        private readonly DelegateCommand _copyPatientCommand;
        private readonly DelegateCommand _attachScannedImageCommand;
        private readonly DelegateCommand _addAllergyCommand;
        private readonly DelegateCommand _addMedicalConditionCommand;
        private readonly DelegateCommand _addConsentCommand;
        private readonly DelegateCommand _addCustomizedOptionsCommand;
        private readonly DelegateCommand _addPillboxJustificationCommand;
        private readonly DelegateCommand _addChronicServiceJustificationCommand;
        private readonly DelegateCommand _addPreAuthorizedRefillsCommand;
        private readonly DelegateCommand _addPreAuthorizedRefillsPSCommand;
        private readonly DelegateCommand _addGroupCommand;
        private readonly DelegateCommand _addCareProviderCommand;
        private readonly DelegateCommand _addPatientPictureCommand;
        private readonly DelegateCommand _addCoverageCommand;
        private readonly DelegateCommand _mergePatientCommand;
        private readonly DelegateCommand _unmergePatientCommand;
        private readonly DelegateCommand _attachNotesCommand;
        private readonly DelegateCommand _createAppointmentCommand;
        private readonly DelegateCommand _createVirtualVisitCommand;
        private readonly DelegateCommand _createIncidentCommand;
        private readonly DelegateCommand _createTaskItemCommand;
        private readonly DelegateCommand _labTestCreateCommand;
        private readonly DelegateCommand _dsqLabResultsCommand;
        private readonly DelegateCommand _managePatientLabReferenceRangesCommand;
        private readonly DelegateCommand _manageLabTestCommand;
        private readonly DelegateCommand _addVaccineCommand;
        private readonly DelegateCommand _carePlanCreateCommand;
        private readonly DelegateCommand _carePlanManageCommand;
        private readonly DelegateCommand _sendNotificationCommand;
        private readonly DelegateCommand _therapeuticAdvisorAnalyzePatientCommand;
        private readonly DelegateCommand _therapeuticAdvisorAnalyzePatientWithEhrCommand;
        private readonly DelegateCommand _therapeuticAdvisorProfileSimulatorCommand;
        private readonly AsyncCommand _updatePatientCommand;

        private readonly Lazy<IPatientDetailProfessionalsServicesViewModel> _professionalServiceGrid;
        private readonly Lazy<IPatientDetailDemographicViewModel> _demographicDetail;
        private readonly Lazy<IPatientClinicalInformationViewModel> _clinicalInformation;
        private readonly Lazy<IPatientDetailCoverageViewModel> _coverage;
        private readonly Lazy<IPatientConsentViewModel> _consent;
        private readonly Lazy<IPatientScannedImagesBrowserViewModel> _scannedImagesBrowser;
        private readonly Lazy<IPatientDispensingOptionGridViewModel> _dispensingOptionGrid;
        private readonly Lazy<IAuthorizationGridViewModel> _authorisationGrid;
        private readonly Lazy<IPillboxJustificationGridViewModel> _pillboxJustificationGrid;
        private readonly Lazy<IChronicServiceJustificationGridViewModel> _chronicServiceJustificationGrid;
        private readonly Lazy<IPatientAccountsViewModel> _accounts;
        private readonly Lazy<IPatientPaymentCardsViewModel> _paymentCards;
        private readonly Lazy<IPatientAutoRefillPreferencesViewModel> _autoRefillPreferences;
        private readonly Lazy<IPatientDetailGroupViewModel> _patientGroup;
        private readonly Lazy<IPatientDetailCareProviderViewModel> _patientCareProvider;
        private readonly Lazy<IPatientPersonalizationViewModel> _patientPersonalization;
        private readonly Lazy<IPatientDetailPatientPortalViewModel> _patientPortal;
        private readonly Lazy<IPatientCompliancePackOutputsViewModel> _patientCompliancePackOutputs;
        private readonly Lazy<IPatientAppointmentsViewModel> _patientAppointments;
        private readonly Lazy<IPatientTaskItemsViewModel> _patientTaskItems;
        private readonly Lazy<IPatientDocumentsViewModel> _patientDocuments;
        private readonly Lazy<IEventsHistoryViewModel> _patientEventsHistory;
        private readonly Lazy<IPatientDiscountViewModel> _patientDiscount;
        private readonly Lazy<IPatientPricingPolicyViewModel> _patientPricingPolicy;
        private readonly Lazy<IPatientIncidentViewModel> _patientIncidents;
        private readonly Lazy<IPatientVaccinationViewModel> _patientVaccinations;

        private IConsultPatientWorkflowProxy _consultPatientWorkflowProxy;
        private ICreatePatientWorkflowProxy _createPatientWorkflowProxy;
        private IUpdatePatientWorkflowProxy _updatePatientWorkflowProxy;
        private IMergePatientWorkflowProxy _mergePatientWorkflowProxy;
        private IUnMergePatientWorkflowProxy _unMergePatientWorkflowProxy;
        private ISubscribePatientWorkflowProxy _torsaTroSubscribePatientWorkflowProxy;
        private IUnsubscribePatientWorkflowProxy _torsaTroUnsubscribePatientWorkflowProxy;
        private IDeletePatientWorkflowProxy _deletePatientWorkflowProxy;
        private ITransactionWorkflowProxy _transactionWorkflowProxy;

        /// <summary>
        /// The proxy of the workflow that the screen edits now (create, update or merge); save and
        /// cancel go through it.
        /// </summary>
        private IPatientWorkflowProxy _activePatientWorkflowProxy;
        private IWorkflowDataContext _workFlowDataContext;
        private PatientDataContract _currentPatient;
        private InitializeRequestDataEventArgs _disPatientSearchRequest;
        private Guid _modifySourcePatient;
        private bool _isSaving;
        private bool _isDisSearchEnabled;
        private bool _isImportingFromLinkedPharmacy;
        private bool _isNavigateToSelectedTabIndex;
        private bool _isPatientSecondaryPhnRxVisible;

        #endregion Fields

        #region Services

        private IPatientDetailCompositeController Controller => _controller.Value;

        private IWorkflowClientController WorkflowClientController => _workflowClientControllerFactory.Value;

        private IWorkflowDefinitionResolver WorkflowDefinitionResolver => _workflowDefinitionResolver.Value;

        private IViewportManager ViewportManager => _viewportManagerFactory.Value;

        private IDisDataHandler DisDataHandler => _disDataHandlerFactory.Value;

        #endregion Services

        #region Sub-panels

        public IPatientDetailProfessionalsServicesViewModel ProfessionalServiceGrid => _professionalServiceGrid.Value;

        public IPatientDetailDemographicViewModel DemographicDetail => _demographicDetail.Value;

        public IPatientClinicalInformationViewModel ClinicalInformation => _clinicalInformation.Value;

        public IPatientDetailCoverageViewModel Coverage => _coverage.Value;

        public IPatientConsentViewModel ConsentDetail => _consent.Value;

        public IPatientScannedImagesBrowserViewModel ScannedImages => _scannedImagesBrowser.Value;

        public IPatientDispensingOptionGridViewModel DispensingOptionGrid => _dispensingOptionGrid.Value;

        public IAuthorizationGridViewModel AuthorizationGrid => _authorisationGrid.Value;

        public IPillboxJustificationGridViewModel PillboxJustificationGrid => _pillboxJustificationGrid.Value;

        public IChronicServiceJustificationGridViewModel ChronicServiceJustificationGrid => _chronicServiceJustificationGrid.Value;

        public IPatientAccountsViewModel Accounts => _accounts.Value;

        public IPatientPaymentCardsViewModel PaymentCards => _paymentCards.Value;

        public IPatientAutoRefillPreferencesViewModel AutoRefillPreferences => _autoRefillPreferences.Value;

        public IPatientDetailGroupViewModel PatientGroup => _patientGroup.Value;

        public IPatientDetailCareProviderViewModel PatientCareProvider => _patientCareProvider.Value;

        public IPatientPersonalizationViewModel PatientPersonalization => _patientPersonalization.Value;

        public IPatientDetailPatientPortalViewModel PatientPortal => _patientPortal.Value;

        public IPatientCompliancePackOutputsViewModel PatientCompliancePackOutputs => _patientCompliancePackOutputs.Value;

        public IPatientAppointmentsViewModel PatientAppointments => _patientAppointments.Value;

        public IPatientTaskItemsViewModel PatientTaskItems => _patientTaskItems.Value;

        public IPatientDocumentsViewModel PatientDocuments => _patientDocuments.Value;

        public IEventsHistoryViewModel PatientEventsHistory => _patientEventsHistory.Value;

        public IPatientDiscountViewModel PatientDiscount => _patientDiscount.Value;

        public IPatientPricingPolicyViewModel PatientPricingPolicy => _patientPricingPolicy.Value;

        public IPatientIncidentViewModel PatientIncidents => _patientIncidents.Value;

        public IPatientVaccinationViewModel PatientVaccinations => _patientVaccinations.Value;

        #endregion Sub-panels

        #region Commands

        // The ribbon buttons of the patient context reach these commands by name
        // (ButtonCommandEnum + "Command", see RegisterCommands).

        public ICommand PatientAddAllergyCommand => _addAllergyCommand;

        public ICommand PatientAddConsentCommand => _addConsentCommand;

        public ICommand PatientAddCoverageCommand => _addCoverageCommand;

        public ICommand PatientAddCustomizedOptionsCommand => _addCustomizedOptionsCommand;

        public ICommand PatientAddGroupCommand => _addGroupCommand;

        public ICommand PatientAddCareProviderCommand => _addCareProviderCommand;

        public ICommand PatientAddMedicalConditionCommand => _addMedicalConditionCommand;

        public ICommand PatientAddPictureCommand => _addPatientPictureCommand;

        public ICommand PatientAddPillboxJustificationCommand => _addPillboxJustificationCommand;

        public ICommand PatientAddChronicServiceJustificationCommand => _addChronicServiceJustificationCommand;

        public ICommand PatientAddPreAuthorizedRefillsCommand => _addPreAuthorizedRefillsCommand;

        public ICommand PatientAddPreAuthorizedRefillsPSCommand => _addPreAuthorizedRefillsPSCommand;

        public ICommand PatientCopyCommand => _copyPatientCommand;

        public ICommand PatientDeleteCommand => _deletePatientCommand;

        public ICommand PatientMergeCommand => _mergePatientCommand;

        public ICommand PatientUnmergeCommand => _unmergePatientCommand;

        public ICommand UpdatePatientCommand => _updatePatientCommand;

        public ICommand AttachImagesPatientCommand => _attachScannedImageCommand;

        public ICommand AttachNotesCommand => _attachNotesCommand;

        public ICommand CreateAppointmentCommand => _createAppointmentCommand;

        public ICommand CreateVirtualVisitCommand => _createVirtualVisitCommand;

        public ICommand CreateTaskItemCommand => _createTaskItemCommand;

        public ICommand IncidentCreateCommand => _createIncidentCommand;

        public ICommand LabTestCreateCommand => _labTestCreateCommand;

        public ICommand ManagePatientLabReferenceRangesCommand => _managePatientLabReferenceRangesCommand;

        public ICommand ManageLabTestCommand => _manageLabTestCommand;

        public ICommand DsqLabResultsCommand => _dsqLabResultsCommand;

        public ICommand VaccineAddCommand => _addVaccineCommand;

        public ICommand CarePlanCreateCommand => _carePlanCreateCommand;

        public ICommand CarePlanManageCommand => _carePlanManageCommand;

        public ICommand NotificationSendCommand => _sendNotificationCommand;

        public ICommand TherapeuticAdvisorAnalyzePatientCommand => _therapeuticAdvisorAnalyzePatientCommand;

        public ICommand TherapeuticAdvisorAnalyzePatientWithEhrCommand => _therapeuticAdvisorAnalyzePatientWithEhrCommand;

        public ICommand TherapeuticAdvisorProfileSimulatorCommand => _therapeuticAdvisorProfileSimulatorCommand;

        public ICommand SavePatient => _savePatientCommand;

        public ICommand CancelSavePatient => _cancelSavePatientCommand;

        #endregion Commands

        #region Navigation

        public bool Loading { get; set; }

        /// <summary>
        /// A navigation request may name the details tab to show ("SelectedTabIndex"); it is kept
        /// when the patient is then loaded.
        /// </summary>
        public NavigationResult RequestNavigate(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            if (parameterCollection != null && parameterCollection["SelectedTabIndex"] is int selectedTabIndex)
            {
                _isNavigateToSelectedTabIndex = true;
                DetailsSelectedTabIndex = selectedTabIndex;
            }
            else
            {
                _isNavigateToSelectedTabIndex = false;
            }

            return new NavigationResult(true, null);
        }

        public void AsyncRequestNavigate(NavigationRequestType requestType, ViewParameterCollection parameterCollection, Action<NavigationResult> navigationResultCallback)
        {
            navigationResultCallback?.Invoke(RequestNavigate(requestType, parameterCollection));
        }

        #endregion Navigation

        #region Screen state

        private int _detailsSelectedTabIndex;
        private bool _isEnabled = true;
        private bool _isDeleteOnLocalPrescriptionsDisabled;
        private bool _isDisDifferenceVisible;
        private bool _isUpdateFamilyCoverageOpen;
        private bool _isLaSuiteActive;

        /// <summary>
        /// The selected tab of the patient details (see PatientInfobarType). The task items are
        /// loaded when their tab is shown, and the portal takes the focus on its tab.
        /// </summary>
        public int DetailsSelectedTabIndex
        {
            get => _detailsSelectedTabIndex;
            set
            {
                if (_detailsSelectedTabIndex == value)
                {
                    return;
                }

                _detailsSelectedTabIndex = value;
                RaisePropertyChanged(() => DetailsSelectedTabIndex);

                if (_detailsSelectedTabIndex == 6 && _currentPatient != null && _currentPatient.UniqueId != Guid.Empty)
                {
                    PatientTaskItems.LoadPatientTaskItems(_currentPatient.UniqueId);
                }
                else if (_detailsSelectedTabIndex == 4 && _currentPatient != null)
                {
                    PatientPortal.FocusPatientDetailPatientPortal();
                }
            }
        }

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                if (_isEnabled == value)
                {
                    return;
                }

                _isEnabled = value;
                RaisePropertyChanged(() => IsEnabled);
            }
        }

        /// <summary>
        /// True while the patient has prescriptions (deleted ones included), which forbids deleting
        /// the patient file.
        /// </summary>
        public bool IsDeleteOnLocalPrescriptionsDisabled
        {
            get => _isDeleteOnLocalPrescriptionsDisabled;
            set
            {
                if (_isDeleteOnLocalPrescriptionsDisabled == value)
                {
                    return;
                }

                _isDeleteOnLocalPrescriptionsDisabled = value;
                RaisePropertyChanged(() => IsDeleteOnLocalPrescriptionsDisabled);
                _deletePatientCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// When set, a patient with prescriptions may still be deleted and the prescription count
        /// is not read.
        /// </summary>
        public bool EnableDeleteOnLocalPrescriptions { get; set; }

        /// <summary>
        /// Shows the local against DIS differences (the synchronization popup).
        /// </summary>
        public bool IsDisDifferenceVisible
        {
            get => _isDisDifferenceVisible;
            set
            {
                if (_isDisDifferenceVisible == value)
                {
                    return;
                }

                _isDisDifferenceVisible = value;
                RaisePropertyChanged(() => IsDisDifferenceVisible);
            }
        }

        /// <summary>
        /// Shows the family coverage selection popup (UpdateFamilyCoverageRegion) while the
        /// workflow's DisplayUpdateFamilySelection request waits for its answer.
        /// </summary>
        public bool IsUpdateFamilyCoverageOpen
        {
            get => _isUpdateFamilyCoverageOpen;
            set
            {
                if (_isUpdateFamilyCoverageOpen == value)
                {
                    return;
                }

                _isUpdateFamilyCoverageOpen = value;
                RaisePropertyChanged(() => IsUpdateFamilyCoverageOpen);
            }
        }

        /// <summary>
        /// Saskatchewan hides the province-dependent parts of the screen.
        /// </summary>
        public bool DisplayBasedOnProvince
        {
            get => _displayBasedOnProvince;
            set
            {
                if (_displayBasedOnProvince == value)
                {
                    return;
                }

                _displayBasedOnProvince = value;
                RaisePropertyChanged(() => DisplayBasedOnProvince);
            }
        }

        /// <summary>
        /// The patient discounts are given at the LaSuite point of sale: the panel shows only when
        /// LaSuite runs with this client.
        /// </summary>
        public Visibility DiscountVisibility => _isLaSuiteActive ? Visibility.Visible : Visibility.Collapsed;

        /// <summary>
        /// The patient is in the DIS (it has a DIS patient key).
        /// </summary>
        public bool DisIncluded => CurrentPatient?.DisPatient != null && !string.IsNullOrEmpty(CurrentPatient.DisPatient.PatientKey);

        /// <summary>
        /// Saving a patient marked not found on the DIS asks the DIS again when the user confirmed
        /// the patient exists there.
        /// </summary>
        public bool ReactivatePatientToDis { get; set; }

        /// <summary>
        /// True from the moment a patient is asked for until the screen has it.
        /// </summary>
        public bool LoadingCurrentPatient { get; private set; }

        private TorsaTroSynchronizationDataContract TorsaTroSyncData
        {
            get
            {
                TorsaTroSynchronizationDataContract torsaTroSyncData = null;
                AssignDataContext<TorsaTroSynchronizationDataContract>(ConsentDetail, ref torsaTroSyncData);
                return torsaTroSyncData;
            }
        }

        /// <summary>
        /// LaSuite, like the other client add-ons, is loaded from its assemblies in the application
        /// folder (see CommonRegistry).
        /// </summary>
        private void LoadLaSuiteVisibility()
        {
            _isLaSuiteActive = System.IO.Directory.Exists(AppDomain.CurrentDomain.BaseDirectory) &&
                               System.IO.Directory.EnumerateFiles(AppDomain.CurrentDomain.BaseDirectory, "LaSuite*.dll").Any();
        }

        /// <summary>
        /// The screen is disabled while a linked pharmacy import runs or while the workflow does not
        /// let the patient be edited; with notify set, IsEnabled is raised even when unchanged.
        /// </summary>
        private void RefreshEnable(bool notify = false)
        {
            IsEnabled = !IsImportingFromLinkedPharmacy && (_workFlowDataContext == null || WorkflowClientController.IsPatientEnable(_workFlowDataContext));
            if (notify)
            {
                RaisePropertyChanged(() => IsEnabled);
            }
        }

        private void RaisePropertyChangedIsRequiredFieldVisible()
        {
            RaisePropertyChanged(() => IsRequiredFieldVisible);
            foreach (var child in ChildViewModelCollection.OfType<IContainerViewModel>())
            {
                child.IsRequiredFieldVisible = IsRequiredFieldVisible;
            }
        }

        /// <summary>
        /// Required fields show while a create, update or merge workflow of this screen is active.
        /// </summary>
        public override bool IsRequiredFieldVisible =>
            _workFlowDataContext != null && _workFlowDataContext.State == WorkflowState.Active &&
            (_workFlowDataContext.WorkflowType == WorkflowType.CreatePatient ||
             _workFlowDataContext.WorkflowType == WorkflowType.UpdatePatient ||
             _workFlowDataContext.WorkflowType == WorkflowType.MergePatient);

        private static PatientDataContract GetNewPatientDataContract()
        {
            return new PatientDataContract { ClinicalInformation = new ClinicalInformationDataContract() };
        }

        public void SetCurrentPatient(PatientDataContract patient)
        {
            SetCurrentPatient(patient, null);
        }

        #endregion Screen state

        #region Workflow proxies

        /// <summary>
        /// A patient workflow of this screen gives its data context: the screen takes it, with the
        /// proxy that saves and cancels it, and shows the patient it holds.
        /// </summary>
        protected void InitializeDataContext(object sender, WorkflowDataContextEventArgs e)
        {
            if (e?.DataContext == null)
            {
                return;
            }

            // Only the patient file workflows carry the patient this screen shows.
            switch (e.DataContext.WorkflowType)
            {
                case WorkflowType.ConsultPatient:
                case WorkflowType.CreatePatient:
                case WorkflowType.UpdatePatient:
                case WorkflowType.MergePatient:
                    break;
                default:
                    return;
            }

            _workFlowDataContext = e.DataContext;
            _activePatientWorkflowProxy = sender as IPatientWorkflowProxy ?? _activePatientWorkflowProxy;
            ViewState = e.State;

            LoadingCurrentPatient = true;
            try
            {
                if (e.DataContext.WorkflowType == WorkflowType.ConsultPatient)
                {
                    e.DataContext.RetrieveStash("ConsultPatientRetrieveStash");
                }

                SetCurrentPatient(e.DataContext.GetPatientDataContract().DataContract, e.DataContext);
            }
            finally
            {
                LoadingCurrentPatient = false;
            }

            RefreshEnable();
            RaisePropertyChangedIsRequiredFieldVisible();
            SetFocus(false);
            RefreshCommandBar();
        }

        private void OnWorkflowCreated(object sender, WorkflowDataContextEventArgs e)
        {
            if (e?.DataContext == null || sender is IConsultPatientWorkflowProxy)
            {
                return;
            }

            // Only the editing workflows (create, update, merge) are saved and cancelled from here.
            if (sender is IPatientWorkflowProxy patientWorkflowProxy &&
                (sender is ICreatePatientWorkflowProxy || sender is IUpdatePatientWorkflowProxy || sender is IMergePatientWorkflowProxy))
            {
                _workFlowDataContext = e.DataContext;
                _activePatientWorkflowProxy = patientWorkflowProxy;
                ViewState = e.State;
                RaisePropertyChangedIsRequiredFieldVisible();
            }

            RefreshCommandBar();
        }

        private void OnRefreshState(object sender, RefreshStateArgs e)
        {
            if (_workFlowDataContext == null || e?.WorkflowDataContext == null || _workFlowDataContext.InstanceId != e.WorkflowDataContext.InstanceId)
            {
                RefreshCommandBar();
                return;
            }

            ViewState = e.State;
            RefreshEnable();
            RefreshCommandBar();
        }

        /// <summary>
        /// The workflow messages of the patient workflows are shown through the message manager,
        /// with the factories registered in the constructor.
        /// </summary>
        private void OnMessageRequest(object sender, MessageRequestEventArgs e)
        {
            if (e?.WorkflowMessage == null)
            {
                return;
            }

            _workflowMessageManager.DisplayMessage(e.WorkflowMessage.RequestName, e.WorkflowDataContext, e.WorkflowNotification);
        }

        private void OnInitializePatientRequestData(object sender, InitializeRequestDataEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            switch (e.RequestName)
            {
                case "Patient.CreatePatient.PatientCompositeDataContract":
                case "Patient.UpdatePatient.PatientCompositeDataContract":
                    _workFlowDataContext = e.WorkflowDataContext;
                    _activePatientWorkflowProxy = sender as IPatientWorkflowProxy ?? _activePatientWorkflowProxy;
                    if (e.RequestDataContract?.DefaultValue is WorkflowPatientCompositeDataContract patientComposite && patientComposite.Patient != null)
                    {
                        SetCurrentPatient(patientComposite.Patient, e.WorkflowDataContext);
                        ConsentDetail.RefreshTorsaTroSynchronization(patientComposite.TorsaTroSyncData);
                    }

                    RaisePropertyChangedIsRequiredFieldVisible();
                    SetFocus(false);
                    RefreshCommandBar();
                    break;
                case "PublishPatientSearchDisResultRequest":
                case "PublishPatientSearchDisParametersRequest":
                    OnDisPatientSearch(e);
                    break;
                case "PublishPatientSearchDisAddResultRequest":
                    OnDisPatientSearchDisAdd(e);
                    break;
                case "StartPatientConsultationRequest":
                    OnStartPatientConsultation(e);
                    break;
                case "ConsultPatient.DisConsentRequest":
                    OnDisConsentRequest(e);
                    break;
                case "Patient.CreatePatient.SamePatientSelection":
                    OnSimilarPatientFound(e);
                    break;
                case "Patient.WorkflowMessage.AskConsentRequest":
                    OnAskConsentRequest(e);
                    break;
                case "DisplayUpdateFamilySelection":
                    // The popup opens before the request goes out, so the view model of the view
                    // in its region hears it; its save or cancel closes the popup and answers.
                    IsUpdateFamilyCoverageOpen = true;
                    EventManager.Publish(new UpdateFamilyCoverageEvent
                    {
                        UpdateFamilyCoverageRequest = e.RequestDataContract?.DefaultValue as UpdateFamilyCoverageRequestDataContract,
                        ResponseCallback = r =>
                        {
                            IsUpdateFamilyCoverageOpen = false;
                            e.WorkflowDataContext.SetData(e.RequestName, r);
                        }
                    });
                    break;
            }
        }

        /// <summary>
        /// Before the workflow stashes its data, the screen's edits and dirty flags are written to
        /// it, so they come back when the patient is shown again.
        /// </summary>
        private void OnStash(object sender, WorkflowDataContextEventArgs e)
        {
            if (e?.DataContext == null || _workFlowDataContext == null || e.DataContext.InstanceId != _workFlowDataContext.InstanceId)
            {
                return;
            }

            UpdateWorkflowDataContext();
            _workFlowDataContext.TryAddRequestData("DirtyFlagCollection", GetDirtyFlagComposite());
        }

        private void OnWorkflowEvent(object sender, WorkflowEventArgs e)
        {
            // The DIS answers of the consultation come back as workflow events: the history asked
            // for by the clinical problem and medical condition editors, and the secondary PHN's
            // information.
            switch (e?.WorkflowEvent?.Type)
            {
                case WorkflowEventType.DisClinicalProblemHistoryChanged when e.WorkflowEvent.Data is DisQueryResponse<DisClinicalProblemHistoryDataContract> clinicalProblemHistory:
                    EventManager.Publish(new DisClinicalProblemHistoryResultEvent { DisClinicalProblemHistoryResult = clinicalProblemHistory });
                    break;
                case WorkflowEventType.DisMedicalConditionHistoryChanged when e.WorkflowEvent.Data is DisQueryResponse<DisMedicalConditionHistoryDataContract> medicalConditionHistory:
                    EventManager.Publish(new DisMedicalConditionHistoryResultEvent { DisMedicalConditionHistoryResult = medicalConditionHistory });
                    break;
                case WorkflowEventType.DisDisplaySecondaryInformation when e.WorkflowEvent.Data is DisPatientSecondaryInfoDataContract secondaryInformation:
                    OnDisDisplaySecondaryInformation(secondaryInformation);
                    break;
            }

            RefreshEnable();
            RefreshCommandBar();
        }

        private void OnWorkflowCancelled(object sender, WorkflowDataContextEventArgs e)
        {
            if (e?.DataContext == null || _workFlowDataContext == null || e.DataContext.InstanceId != _workFlowDataContext.InstanceId)
            {
                return;
            }

            EndPatientWorkflow();
        }

        /// <summary>
        /// A saved create, update or merge ends the editing: the screen goes back to the
        /// consultation, whose patient is reloaded by the slave workflow handler.
        /// </summary>
        private void OnWorkflowCompleted(object sender, CompleteWorkflowEventArgs e)
        {
            if (e?.WorkflowDataContext == null || _workFlowDataContext == null || e.WorkflowDataContext.InstanceId != _workFlowDataContext.InstanceId)
            {
                return;
            }

            OperationLogger.MetricsLogger.CompleteMetricsLog(e.WorkflowDataContext.WorkflowType == WorkflowType.CreatePatient ? MetricsType.SaveNewPatient : MetricsType.SaveExistingPatient);
            EndPatientWorkflow();
        }

        private void EndPatientWorkflow()
        {
            IsInError = false;
            ClearDirtyFlags();
            _workFlowDataContext = null;
            _activePatientWorkflowProxy = null;
            ViewState = ViewState.Normal;

            var masterWorkflow = WorkflowClientController.CurrentMasterWorkflowDataContext;
            if (masterWorkflow != null && masterWorkflow.WorkflowType == WorkflowType.ConsultPatient)
            {
                _workFlowDataContext = masterWorkflow;
            }

            RefreshEnable();
            RaisePropertyChangedIsRequiredFieldVisible();
            RefreshCommandBar();
        }

        #endregion Workflow proxies

        #region Messages

        /// <summary>
        /// The resource of each workflow message that its request name does not give as is.
        /// </summary>
        private static readonly Dictionary<string, string> MessageResourceNames = new Dictionary<string, string>
        {
            { "CopyCoverage", "CopyCoverageMessage" },
            { "ConfirmDeletePatient", "ConfirmDeletePatientMessage" },
            { "NmsAskLinkTypeRequest", "NmsAskLinkType" },
            { "SynchronizeAccountRemoveRxFromAccountRequest", "SynchronizeAccountRemoveRxFromAccount" },
            { "SynchronizeAccountAddRxToAccountRequest", "SynchronizeAccountAddRxToAccount" },
            { "TorsaTroPatientVerbalConsent", "TorsatroPatientVerbalConsent" },
            { "DisPatientHasMaskedDataRequest", "InformPatientHasMaskedData" },
            { "CompleteExternalProviderInformation", "CompleteExternalProviderInformationRequest" },
            { "UpdatePatientQuebecPhn", "UpdatePatientQuebecPhnRequest" },
            { "TorsaTroErrorRequest", "TorsaTroTitle" },
            { "TorsaTroEmarErrorRequest", "TorsaTroEmarTitle" }
        };

        private static string GetMessageResourceName(string requestName)
        {
            var shortName = requestName.Substring(requestName.LastIndexOf('.') + 1);
            return MessageResourceNames.TryGetValue(shortName, out var resourceName) ? resourceName : shortName;
        }

        private static SoftwareLanguageDictionary GetLocalizedMessage(string resourceName)
        {
            return SoftwareLanguageDictionary.GetLocalizedMessage(Resources.PatientDetailCompositeViewModel.ResourceManager, resourceName);
        }

        private static void UiMessageBoxResourcesFactory(string requestName, out SoftwareLanguageDictionary detailMessage, out SoftwareLanguageDictionary message)
        {
            var resourceName = GetMessageResourceName(requestName);
            message = GetLocalizedMessage(resourceName);
            detailMessage = resourceName == "CompleteExternalProviderInformationRequest"
                ? GetLocalizedMessage("CompleteExternalProviderInformationRequestDetail")
                : new SoftwareLanguageDictionary(string.Empty, string.Empty);
        }

        /// <summary>
        /// The TorsaTro errors carry their own text under the TorsaTro title; the similar patient
        /// and vaccine prescription questions carry their text.
        /// </summary>
        private UIMessageBoxViewModel UiMessageBoxViewModelFactory(IWorkflowDataContext workflowDataContext, string requestName, WorkflowNotification workflowNotification)
        {
            var requestData = workflowDataContext.GetNotificationObjectOrRequestData(requestName, workflowNotification);
            var customMessage = requestData as CustomWorkflowMessage;
            SoftwareLanguageDictionary message = customMessage?.Message;
            SoftwareLanguageDictionary detailMessage = customMessage?.DetailMessage ?? new SoftwareLanguageDictionary(string.Empty, string.Empty);
            SoftwareLanguageDictionary subTagMessage = null;

            switch (requestName)
            {
                case "Patient.WorkflowMessage.TorsaTroErrorRequest":
                case "Patient.WorkflowMessage.TorsaTroEmarErrorRequest":
                    subTagMessage = GetLocalizedMessage(GetMessageResourceName(requestName));
                    break;
            }

            return MessageHelper.Convert(workflowDataContext, requestName, detailMessage, message, workflowNotification, subTagMessage);
        }

        #endregion Messages

        #region Events

        private void OnPatientSyncDisEvent(PatientSyncDisEvent e)
        {
            if (e == null)
            {
                return;
            }

            DemographicDetail.RefreshSynchronizeDisPatient(e.PatientDifferences);
            ClinicalInformation.RefreshSynchronizeDisPatient(e.ClinicalProblemDifferences, e.MedicalConditionDifferences, e.ObservationDifferences);
            PatientVaccinations.RefreshSynchronizeDisPatient(e.VaccinationDifferences);
            ProfessionalServiceGrid.ProfessionalServiceGridRefresh(e.ProfessionalServiceDifferences, e.DISProfile);
            IsDisDifferenceVisible = false;
            RefreshCommandBar();
        }

        private void OnPatientCloseSyncDisEvent(PatientCloseSyncDisEvent e)
        {
            IsDisDifferenceVisible = false;
        }

        /// <summary>
        /// The prescriber search asks for the patient (its care providers) of this screen.
        /// </summary>
        private void OnShowPrescriberSearchEvent(ShowPrescriberSearchEvent e)
        {
            if (e != null)
            {
                e.Patient = GetCurrentPatient();
            }
        }

        private void OnPatientNotFoundOnDisEvent(PatientNotFoundOnDisEvent e)
        {
            if (e?.Patient == null || CurrentPatient == null || e.Patient.UniqueId != CurrentPatient.UniqueId)
            {
                return;
            }

            if (!e.CloseOnly)
            {
                DisDataHandler.AddPatientNotFoundOnDis(CurrentPatient.UniqueId);
                CurrentPatient.IsPatientNotFoundOnDis = true;
                ReactivatePatientToDis = false;
            }

            IsDisSearchEnabled = false;
            RefreshCommandBar();
        }

        /// <summary>
        /// The patient chosen in the DIS search becomes the DIS patient of this patient file.
        /// </summary>
        private void OnPatientFoundOnDisEvent(PatientFoundOnDisEvent e)
        {
            if (e?.PatientDisDataModel == null || CurrentPatient == null ||
                (e.CallingWorkflowContext != null && _workFlowDataContext != null && e.CallingWorkflowContext.InstanceId != _workFlowDataContext.InstanceId))
            {
                return;
            }

            var disPatient = e.PatientDisDataModel.ToPatientDataContract()?.DisPatient;
            if (disPatient != null)
            {
                lock (_currentPatientLock)
                {
                    CurrentPatient.DisPatient = disPatient;
                    CurrentPatient.IsPatientNotFoundOnDis = false;
                }

                ReactivatePatientToDis = true;
                DemographicDetail.SetCurrentPatient(CurrentPatient, true);
                ConsentDetail.SetPatientConsentData(CurrentPatient);
            }

            IsDisSearchEnabled = false;
            RefreshCommandBar();
        }

        private void OnWorkflowIsClosableChangedEvent(WorkflowIsClosableChangedEvent e)
        {
            RefreshCommandBar();
        }

        /// <summary>
        /// Focus comes back to the patient fields when the patient alerts close.
        /// </summary>
        private void OnPatientAlertsClosed(AlertsDisplayedEvent e)
        {
            if (e != null && !e.IsOpen && Visible)
            {
                SetFocus(false);
            }
        }

        private void RefreshPatientDetailHeader(RefreshPatientDetailHeaderEvent e)
        {
            if (e?.PatientDataContract == null || CurrentPatient == null || e.PatientDataContract.UniqueId != CurrentPatient.UniqueId)
            {
                return;
            }

            RaisePropertyChanged(() => CurrentPatient);
            RefreshCommandBar();
        }

        /// <summary>
        /// A TorsaTro or DIS patient read again is set on the patient, and the consent and portal
        /// sections that show it are refreshed.
        /// </summary>
        private void RefreshPatientConsentSection(ExternalPatientDataContract externalPatient)
        {
            if (externalPatient == null || _currentPatient == null)
            {
                return;
            }

            lock (_currentPatientLock)
            {
                if (externalPatient.ExternalSystem == ExternalSystems.TorsaTro)
                {
                    _currentPatient.TorsaTroPatient = externalPatient;
                }
                else
                {
                    _currentPatient.DisPatient = externalPatient;
                }
            }

            ConsentDetail.SetPatientConsentData(_currentPatient);
            PatientPortal.SetPatientDetailPatientPortalData(_currentPatient.TorsaTroPatient, _currentPatient.PharmacyLinkProfiles);
            RefreshCommandBar();
        }

        private void RefreshPatientPreAuthorizedRefills(PatientPreAuthorizedRefillsDataContract patientPreAuthorizedRefills)
        {
            if (patientPreAuthorizedRefills == null || _currentPatient == null ||
                (patientPreAuthorizedRefills.PatientUniqueId.HasValue && patientPreAuthorizedRefills.PatientUniqueId.Value != _currentPatient.UniqueId))
            {
                return;
            }

            _currentPatient.PatientPreAuthorizedRefills = patientPreAuthorizedRefills;
            RefreshPatientHeader(true);
            _addPreAuthorizedRefillsCommand.RaiseCanExecuteChanged();
            _addPreAuthorizedRefillsPSCommand.RaiseCanExecuteChanged();
        }

        #endregion Events

        #region Commands of other screens

        private bool IsSavedPatient => CurrentPatient != null && CurrentPatient.UniqueId != Guid.Empty && Visible;

        private void ShowPopup(ShellRibbonMenuSmartPopupType smartPopupType)
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = true, SmartPopupType = smartPopupType });
        }

        private void LabTestCreateExecute()
        {
            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(new ShowShellRibbonMenuSmartPopupEventWithData<LabResultDataContract>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.PatientLabTest,
                AdditionalData = new LabResultDataContract()
            });
        }

        private bool ManageLabTestCanExecute() => IsSavedPatient && CurrentPatient.CanHaveLabResult();

        private void ManageLabTestExcecute()
        {
            WorkflowClientController.StartLabTests(null);
        }

        private bool ManagePatientLabReferenceRangesCommandCanExecute() => IsSavedPatient && CurrentPatient.CanHaveLabResult();

        private void ManagePatientLabReferenceRangesCommandExecute()
        {
            ShowPopup(ShellRibbonMenuSmartPopupType.PatientLabReferenceRanges);
        }

        /// <summary>
        /// The DSQ (Quebec health record) lab results.
        /// </summary>
        private bool DsqLabResultsCanExecute() => IsSavedPatient && CurrentPatient.CanHaveLabResult() &&
                                                  ViewModelFactory.ApplicationContext.ActiveProvince == EnumCanadaProvince.Quebec;

        private void DsqLabResultsExecute()
        {
            ShowPopup(ShellRibbonMenuSmartPopupType.PatientLabTestDSQDetail);
        }

        private bool AddVaccineCanExecute() => IsSavedPatient && CanAdd();

        private void AddVaccineExecute()
        {
            ShowPopup(ShellRibbonMenuSmartPopupType.AddVaccine);
        }

        private bool CarePlanCreateCanExecute() => IsSavedPatient && !CurrentPatient.IsDeceased();

        private void CarePlanCreateExecute()
        {
            ShowPopup(ShellRibbonMenuSmartPopupType.PatientCarePlans);
        }

        private bool CarePlanManageCanExecute() => IsSavedPatient;

        private void CarePlanManageExecute()
        {
            WorkflowClientController.StartCarePlanNote();
        }

        private bool SendNotificationCanExecute() => IsSavedPatient && !CurrentPatient.IsDeceased();

        private void SendNotificationExecute()
        {
            ShowPopup(ShellRibbonMenuSmartPopupType.NotificationSend);
        }

        private bool TherapeuticAdvisorAnalyzePatientCanExecute() => IsSavedPatient;

        /// <summary>
        /// The DUR analysis of the whole profile of the patient, shown by the prescription module's
        /// DUR result window.
        /// </summary>
        private void TherapeuticAdvisorAnalyzePatientExecute(bool withEhr)
        {
            EventManager.Publish(new ShowDurWindowEvent
            {
                DurOperationStarted = new CompleteDurOperation { PatientUniqueId = CurrentPatient.UniqueId, WithEhr = withEhr }
            });
        }

        private void TherapeuticAdvisorProfileSimulatorExecute()
        {
            ViewportManager.RequestNavigate(ViewportViews.ProfileSimulatorView);
        }

        #endregion Commands of other screens

        #region Patient

        /// <summary>
        /// Fills the target patient from the loaded one and every panel's edits.
        /// </summary>
        private void Convert(PatientDataContract source, ref PatientDataContract target)
        {
            source.CopyTo(target);

            AssignDataContext<PatientDataContract>(DemographicDetail, ref target);
            AssignDataContext<PatientDataContract>(ConsentDetail, ref target);
            AssignDataContext<PatientDataContract>(AutoRefillPreferences, ref target);
            AssignDataContext<PatientDataContract>(PatientPersonalization, ref target);
            AssignDataContext<PatientDataContract>(PatientDiscount, ref target);
            AssignDataContext<PatientDataContract>(PatientPricingPolicy, ref target);

            var clinicalInformation = target.ClinicalInformation;
            AssignDataContext(ClinicalInformation, ref clinicalInformation);
            target.ClinicalInformation = clinicalInformation;

            var professionalServices = target.PatientProfessionalServiceCollection;
            AssignDataContext(ProfessionalServiceGrid, ref professionalServices);
            target.PatientProfessionalServiceCollection = professionalServices;

            var cards = target.PatientCardCollection;
            AssignDataContext(Coverage, ref cards);
            target.PatientCardCollection = cards;

            var authorizations = target.AuthorizationCollection;
            AssignDataContext(AuthorizationGrid, ref authorizations);
            target.AuthorizationCollection = authorizations;

            var pillboxJustifications = target.PillboxJustificationCollection;
            AssignDataContext(PillboxJustificationGrid, ref pillboxJustifications);
            target.PillboxJustificationCollection = pillboxJustifications;

            var chronicServiceJustifications = target.ChronicServiceJustificationCollection;
            AssignDataContext(ChronicServiceJustificationGrid, ref chronicServiceJustifications);
            target.ChronicServiceJustificationCollection = chronicServiceJustifications;

            var accounts = target.AccountCollection;
            AssignDataContext(Accounts, ref accounts);
            target.AccountCollection = accounts;

            var paymentCards = target.PatientPaymentCardCollection;
            AssignDataContext(PaymentCards, ref paymentCards);
            target.PatientPaymentCardCollection = paymentCards;

            var groups = target.PatientGroups;
            AssignDataContext(PatientGroup, ref groups);
            target.PatientGroups = groups;

            var careProviders = target.PatientCareProviders;
            AssignDataContext(PatientCareProvider, ref careProviders);
            target.PatientCareProviders = careProviders;

            var incidents = target.Incidents;
            AssignDataContext(PatientIncidents, ref incidents);
            target.Incidents = incidents;

            var vaccinations = target.Vaccinations;
            AssignDataContext(PatientVaccinations, ref vaccinations);
            target.Vaccinations = vaccinations;
        }

        #endregion Patient

        #region IPatientDetailCompositeViewModel

        public IConsultPatientWorkflowProxy ConsultPatientWorkflowProxy => _consultPatientWorkflowProxy;

        public ICreatePatientWorkflowProxy CreatePatientWorkflowProxy => _createPatientWorkflowProxy;

        /// <summary>
        /// The clinical information depends on the gender (pregnancy, breastfeeding).
        /// </summary>
        public void GenderChanged(PersonGender gender)
        {
            ClinicalInformation.RefreshGender(gender);
        }

        public void BirthDateChanged(DateTime? birthDate)
        {
            ClinicalInformation.RefreshBirthDate(birthDate);
        }

        public void PersonTypeChanged(PersonType personType)
        {
            DemographicDetail.SetPersonType(personType);
            RefreshCommandBar();
        }

        /// <summary>
        /// While a patient is being created, the typed names, birth date and health number are
        /// passed to the creation workflow, which looks for similar patients with them.
        /// </summary>
        public void SearchFieldChanged(PatientSearchParametersDataContract patientSearchParameters)
        {
            if (patientSearchParameters == null || _workFlowDataContext == null || _workFlowDataContext.WorkflowType != WorkflowType.CreatePatient)
            {
                return;
            }

            _workFlowDataContext.TryAddRequestData(Pharmacy.DataContract.Workflow.Definition.Patient.CreatePatientWorkflowDefinition.SearchPatientRequest, patientSearchParameters);
        }

        /// <summary>
        /// Adding the consulted patient to the DIS goes through an update of the patient file that
        /// carries the add request on its DIS patient.
        /// </summary>
        public void AddDisPatientEvent()
        {
            if (CurrentPatient == null || CurrentPatient.UniqueId == Guid.Empty || WorkflowClientController.CurrentMasterWorkflowDataContext == null)
            {
                return;
            }

            var disPatient = CurrentPatient.DisPatient != null
                ? (ExternalPatientDataContract)CurrentPatient.DisPatient.Clone()
                : new ExternalPatientDataContract();
            disPatient.AddToDisRequested = true;

            _modifySourcePatient = CurrentPatient.UniqueId;
            _updatePatientWorkflowProxy.UpdatePatient(WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier,
                new PatientInitializationParameters { DisPatient = disPatient, PhnCollection = CurrentPatient.PhnCollection });
            ViewState = _updatePatientWorkflowProxy.AssociatedViewState;
        }

        public void DisStartSynchronize(bool isDisDifferenceVisible, DisProfileDataContract disProfile, bool showSecondaryPhnInformation)
        {
            IsDisDifferenceVisible = isDisDifferenceVisible;
            if (disProfile == null || CurrentPatient == null)
            {
                return;
            }

            EventManager.PublishToKeyIdentifier(new ShowPatientSyncDisEvent
            {
                DisProfile = disProfile,
                Patient = GetCurrentPatient(),
                SecondaryPhnInformation = showSecondaryPhnInformation
            }, KeyIdentifier);
        }

        private void DisStartSynchronize(DisProfileDataContract disProfile, bool showSecondaryPhnInformation)
        {
            DisStartSynchronize(IsDisDifferenceVisible, disProfile, showSecondaryPhnInformation);
        }

        /// <summary>
        /// The fields that the enrollment type needs become required on the demographic panel; the
        /// subscription itself is sent with the patient when it is saved (TorsaTroSyncData).
        /// </summary>
        public void OnAddTorsaTroPatient(TorsaTroEnrollmentType enrollmentType, DateTime? birthDate, string email)
        {
            DemographicDetail.RefreshTorsaTroRequiredFields(enrollmentType, birthDate, email);
            RaisePropertyChangedIsRequiredFieldVisible();
            RefreshCommandBar();
        }

        public void GetCurrentPatientEventRaised(out PatientDataContract patientArgument)
        {
            patientArgument = GetCurrentPatient();
        }

        #endregion IPatientDetailCompositeViewModel
    }
}
