namespace Pharmacy.Presentation.Module.Patient.CompositeViewModels
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using System.Collections.Generic;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.Workflow.Client;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.ExternalSystem.Enum;
    using Pharmacy.DataContract.Common;
    using Pharmacy.DataContract.Workflow;
    using Infrastructure.Workflow.Client.Interface;
    using Infrastructure.Workflow.Client.Interface.Patient;
    using Infrastructure.Workflow.Client.Interface.Torsatro;
    using Infrastructure.Workflow.Client.Interface.Transaction;
    using Microsoft.Practices.Prism.Commands;
    using Pharmacy.DataContract.Patient;
    using Pharmacy.Presentation.Command;
    using Pharmacy.Presentation.Composite;
    using Pharmacy.Presentation.Container.Interface;
    using Pharmacy.Presentation.Container.Interface.EventsHistory;
    using Pharmacy.Presentation.Container.Interface.Patient;
    using Pharmacy.Presentation.Container.Interface.Scan;
    using Pharmacy.Presentation.Container.Event.Argument;
    using Pharmacy.DataContract.DIS;
    using Pharmacy.DataContract.TorsaTro.Enum;
    using Pharmacy.Presentation.PrismEvent;
    using Pharmacy.Presentation.ViewModel.Interface;
    using Infrastructure.Workflow.Client;
    using Pharmacy.Presentation.ViewModelService.Navigation;
    using Pharmacy.Presentation.DIS;
    using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
    using Pharmacy.Presentation.Module.Patient.Interface;
    using Pharmacy.Presentation.ViewportManager;
    using Pharmacy.Presentation.Workflow;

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
            if (patientSearchParameters == null || _workFlowDataContext == null || _workFlowDataContext.WorkflowType != WorkflowType.Create)
            {
                return;
            }

            _workFlowDataContext.TryAddRequestData("PatientSearchParameters", patientSearchParameters);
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
                : new ExternalPatientDataContract { ExternalSystem = ExternalSystems.DIS };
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
