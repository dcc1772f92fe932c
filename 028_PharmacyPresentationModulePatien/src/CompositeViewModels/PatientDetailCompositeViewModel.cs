/*
 * Builds the patient detail screen's composite view model and keeps its toolbar and popups in step
 * with it. The constructor turns injected factories into lazily created services, binds every
 * toolbar command to an execute method and a can-execute predicate, creates the child view models
 * and gives eleven of them a reference back to this composite. It then clears the current patient
 * and registers the workflow message keys this screen answers, split between two dialog factories.
 * RefreshCommandBar makes each command re-check its predicate and publishes the save/cancel state
 * as an event. ShowScannedImagesWindow opens the scanned image popup and passes the chosen image
 * to the demographic child.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Windows;
using System.Windows.Controls;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Parameter;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Interface;
using Microsoft.Practices.Prism.Commands;
using Unity;
using Pharmacy.DataContract;
using Pharmacy.DataContract.File.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.Presentation;
using Pharmacy.Presentation.Command;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.EventsHistory;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Container.Interface.Scan;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Patient.CompositeViewModels
{
    public partial class PatientDetailCompositeViewModel : CompositeViewModel, IViewModelNavigationService,
        IFocusHandler, IPatientDetailCompositeViewModel
    {
        /// <summary>
        /// Starts as true for every new instance, before any constructor code runs.
        /// </summary>
        private bool _displayBasedOnProvince = true;

        /// <summary>
        /// Most dependencies arrive as Func factories rather than instances, so each service can be
        /// created on first use instead of when the screen is built. The workflow message manager
        /// is the exception and is used directly.
        /// </summary>
        public PatientDetailCompositeViewModel(Func<IWorkflowClientController> workflowClientControllerFactory,
            Func<IPatientDetailCompositeController> controller, IWorkflowMessageManager workflowMessageManager,
            Func<IViewportManager> viewportManagerFactory, Func<IDisDataHandler> disDataHandlerFactory,
            Func<IWorkflowDefinitionResolver> workflowDefinitionResolverFactory)
        {
            // Lazy<T> built from a Func calls the factory once, on the first read of Value, and
            // caches the result. The default mode also lets only one thread run the factory.
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            _workflowDefinitionResolver = new Lazy<IWorkflowDefinitionResolver>(workflowDefinitionResolverFactory);
            // Both lock objects are created before SetCurrentPatient is called further down, so
            // they already exist when anything reaches for them.
            _currentPatientLock = new object();
            _savePatientLock = new object();

            _workflowMessageManager = workflowMessageManager;

            // Prism's DelegateCommand asks its predicate only when a binding queries CanExecute.
            // RefreshCommandBar raises CanExecuteChanged on these fields so buttons re-query after
            // the state changes.
            _savePatientCommand = new DelegateCommand(DoSave, CanDoSave);
            _cancelSavePatientCommand = new DelegateCommand(DoCancel, CanDoCancel);
            _deletePatientCommand = new DelegateCommand(DoDelete, CanDoDelete);
            _copyPatientCommand = new DelegateCommand(DoCopyPatient, CanCopyPatient);
            _attachScannedImageCommand = new DelegateCommand(DoAttachScannedImage, CanAttachScannedImage);
            // Five add commands share the CanAdd predicate: allergy, medical condition, customized
            // options, patient picture and coverage. They are enabled and disabled together, so
            // changing CanAdd changes all five.
            _addAllergyCommand = new DelegateCommand(DoAddAllergy, CanAdd);
            _addMedicalConditionCommand = new DelegateCommand(DoAddMedicalCondition, CanAdd);
            _addConsentCommand = new DelegateCommand(DoAddConsent, CanAddConsent);
            _addCustomizedOptionsCommand = new DelegateCommand(DoAddCustomizedOptions, CanAdd);
            _addPillboxJustificationCommand = new DelegateCommand(DoAddPillboxJustification, CanAddPillboxJustification);
            _addChronicServiceJustificationCommand =
                new DelegateCommand(DoAddChronicServiceJustification, CanAddChronicServiceJustification);
            _addPreAuthorizedRefillsCommand =
                new DelegateCommand(DoAddPreAuthorizedRefills, CanAddPreAuthorizedRefills);
            _addPreAuthorizedRefillsPSCommand =
                new DelegateCommand(DoAddPreAuthorizedRefillsPS, CanAddPreAuthorizedRefillsPS);
            _addGroupCommand = new DelegateCommand(DoAddGroup, CanAddGroup);
            _addCareProviderCommand = new DelegateCommand(DoAddCareProvider, CanAddCareProvider);
            _addPatientPictureCommand = new DelegateCommand(DoAddPatientPicture, CanAdd);
            _addCoverageCommand = new DelegateCommand(DoAddCoverage, CanAdd);
            _mergePatientCommand = new DelegateCommand(DoMerge, CanDoMerge);
            _unmergePatientCommand = new DelegateCommand(DoUnmerge, CanDoUnmerge);
            _attachNotesCommand = new DelegateCommand(AttachNotesCommandExecute, AttachNotesCommandCanExecute);
            _createAppointmentCommand = new DelegateCommand(CreateAppointmentExecute, CreateAppointmentCanExecute);
            _createVirtualVisitCommand = new DelegateCommand(CreateVirtualVisitExecute, CreateVirtualVisitCanExecute);
            _createIncidentCommand = new DelegateCommand(CreateIncidentExecute, CreateIncidentCanExecute);
            _createTaskItemCommand = new DelegateCommand(CreateTaskItemExecute, CreateTaskItemCanExecute);
            _labTestCreateCommand = new DelegateCommand(LabTestCreateExecute, LabTestCreateCanExecute);
            _dsqLabResultsCommand = new DelegateCommand(DsqLabResultsExecute, DsqLabResultsCanExecute);
            _managePatientLabReferenceRangesCommand = new DelegateCommand(ManagePatientLabReferenceRangesCommandExecute,
                ManagePatientLabReferenceRangesCommandCanExecute);
            _manageLabTestCommand = new DelegateCommand(ManageLabTestExcecute, ManageLabTestCanExecute);
            _addVaccineCommand = new DelegateCommand(AddVaccineExecute, AddVaccineCanExecute);
            _carePlanCreateCommand = new DelegateCommand(CarePlanCreateExecute, CarePlanCreateCanExecute);
            _carePlanManageCommand = new DelegateCommand(CarePlanManageExecute, CarePlanManageCanExecute);
            _sendNotificationCommand = new DelegateCommand(SendNotificationExecute, SendNotificationCanExecute);
            _therapeuticAdvisorAnalyzePatientCommand = new DelegateCommand(() => TherapeuticAdvisorAnalyzePatientExecute(false), TherapeuticAdvisorAnalyzePatientCanExecute);
            _therapeuticAdvisorAnalyzePatientWithEhrCommand = new DelegateCommand(() => TherapeuticAdvisorAnalyzePatientExecute(true), TherapeuticAdvisorAnalyzePatientCanExecute);
            // It has no can-execute predicate, so Prism treats the command as always executable.
            // RefreshCommandBar does not raise CanExecuteChanged for it.
            _therapeuticAdvisorProfileSimulatorCommand = new DelegateCommand(TherapeuticAdvisorProfileSimulatorExecute);
            // The first delegate resolves the logger controller from the view model container only
            // when the command asks for it, not here. StartUpdateWorkflow is the work the command
            // runs and CanStartUpdateWorkflow gates it.
            _updatePatientCommand = new AsyncCommand(
                () => ViewModelFactory.ViewModelContainer.Resolve<IApplicationLoggerController>(), StartUpdateWorkflow,
                CanStartUpdateWorkflow);
            _viewportManagerFactory = new Lazy<IViewportManager>(viewportManagerFactory);
            _disDataHandlerFactory = new Lazy<IDisDataHandler>(disDataHandlerFactory);

            // Each child view model is obtained through GetViewModelFactory. Most calls pass true,
            // while the scanned images browser and the events history calls omit the argument.
            _professionalServiceGrid = GetViewModelFactory<IPatientDetailProfessionalsServicesViewModel>(true);
            _demographicDetail = GetViewModelFactory<IPatientDetailDemographicViewModel>(true);
            // Reading Value forces the demographic child to exist during construction. Every
            // composite instance stamps it with a new Guid, so two patient screens open together
            // never share a KeyIdentifier.
            _demographicDetail.Value.KeyIdentifier = Guid.NewGuid();
            _clinicalInformation = GetViewModelFactory<IPatientClinicalInformationViewModel>(true);
            _coverage = GetViewModelFactory<IPatientDetailCoverageViewModel>(true);
            // The composite controller is wrapped like the other factories, so it is not created
            // until the first time it is used.
            _controller = new Lazy<IPatientDetailCompositeController>(controller);
            _consent = GetViewModelFactory<IPatientConsentViewModel>(true);
            _scannedImagesBrowser = GetViewModelFactory<IPatientScannedImagesBrowserViewModel>();
            _dispensingOptionGrid = GetViewModelFactory<IPatientDispensingOptionGridViewModel>(true);
            _authorisationGrid = GetViewModelFactory<IAuthorizationGridViewModel>(true);
            _pillboxJustificationGrid = GetViewModelFactory<IPillboxJustificationGridViewModel>(true);
            _chronicServiceJustificationGrid = GetViewModelFactory<IChronicServiceJustificationGridViewModel>(true);
            _accounts = GetViewModelFactory<IPatientAccountsViewModel>(true);
            _paymentCards = GetViewModelFactory<IPatientPaymentCardsViewModel>(true);
            _autoRefillPreferences = GetViewModelFactory<IPatientAutoRefillPreferencesViewModel>(true);
            _patientGroup = GetViewModelFactory<IPatientDetailGroupViewModel>(true);
            _patientCareProvider = GetViewModelFactory<IPatientDetailCareProviderViewModel>(true);
            _patientPersonalization = GetViewModelFactory<IPatientPersonalizationViewModel>(true);
            _patientPortal = GetViewModelFactory<IPatientDetailPatientPortalViewModel>(true);
            _patientCompliancePackOutputs = GetViewModelFactory<IPatientCompliancePackOutputsViewModel>(true);
            _patientAppointments = GetViewModelFactory<IPatientAppointmentsViewModel>(true);
            _patientTaskItems = GetViewModelFactory<IPatientTaskItemsViewModel>(true);
            _patientDocuments = GetViewModelFactory<IPatientDocumentsViewModel>(true);
            _patientEventsHistory = GetViewModelFactory<IEventsHistoryViewModel>();
            _patientDiscount = GetViewModelFactory<IPatientDiscountViewModel>(true);
            _patientPricingPolicy = GetViewModelFactory<IPatientPricingPolicyViewModel>(true);
            _patientIncidents = GetViewModelFactory<IPatientIncidentViewModel>(true);
            _patientVaccinations = GetViewModelFactory<IPatientVaccinationViewModel>(true);

            // Child view models
            DemographicDetail.PatientComposite = this;
            // These assignments, together with DemographicDetail just above, give eleven children
            // a reference back to this composite. Children that are not listed here get no such
            // reference from the constructor.
            ClinicalInformation.PatientComposite = this;
            Coverage.PatientComposite = this;
            PatientGroup.PatientComposite = this;
            PillboxJustificationGrid.PatientComposite = this;
            ChronicServiceJustificationGrid.PatientComposite = this;
            DispensingOptionGrid.PatientComposite = this;
            ConsentDetail.PatientComposite = this;
            PatientAppointments.PatientComposite = this;
            PatientIncidents.PatientComposite = this;
            PatientVaccinations.PatientComposite = this;

            // It runs only after every command field and child has been assigned. Anything
            // SetCurrentPatient touches among them is therefore already set when the screen starts
            // with no patient.
            SetCurrentPatient(null);

            // Each key in this list is registered with UiMessageBoxResourcesFactory as the factory
            // that builds its message box. Adding a new workflow prompt for this screen means
            // adding its exact key string here or to the list below.
            _workflowMessageManager.RegisterUiMessageBoxResourcesFactory(new[]
            {
                "Patient.CreatePatient.WorkflowMessage.CopyCoverage",
                "Patient.DeletePatient.WorkflowMessage.ConfirmDeletePatient",
                "Patient.DeletePatient.WorkflowMessage.InformPatientHasPendingClaimTransactions",
                "AddPatientPromptPatientRecordType",
                "Patient.WorkflowMessage.NmsAskLinkTypeRequest",
                "Patient.WorkflowMessage.SynchronizeAccountRemoveRxFromAccountRequest",
                "Patient.WorkflowMessage.SynchronizeAccountAddRxToAccountRequest",
                "ConsultPatientPromptForPatientValidation",
                "ConsultPatientPromptForPatientLinkConfirmation",
                "ConsultPatientPromptForNoDisSync",
                "ConsultPatientHasPendingTransactions",
                "Prescription.Notification.TorsaTroPatientVerbalConsent",
                "Patient.WorkflowMessage.TorsaTroDesactivationRequest",
                "Patient.WorkflowMessage.TorsaTroDesactivationConfirmationRequest",
                "Patient.WorkflowMessage.TorsaTroDesactivationOtherReasonRequest",
                "ConsultPatient.DisPatientHasMaskedDataRequest",
                "ConsultPatientDisProfileRefresh",
                "DisplayUpdateFamilyConfirmation",
                "MergePatientDestinationMustBeSynced",
                "MergePatientHasPendingTransactions",
                "ConsultPatientIsRequiredBirthdate",
                "ConsultPatientIsRequiredContactNumber",
                "ConsultPatientIsRequiredFirstName",
                "ConsultPatientIsRequiredGender",
                "ConsultPatientIsRequiredHomeAddress",
                "Patient.WorkflowMessage.PatientToImportNotMatchingLocalPatient",
                "Patient.PatientWorkflow.WorkflowMessage.CompleteExternalProviderInformation",
                "Patient.PatientWorkflow.WorkflowMessage.PharmacyLinkSyncPatientWaitAfterTaskRequest",
                "Patient.PatientWorkflow.WorkflowMessage.PharmacyLinkSyncPatientErrorRequest",
                "Patient.WorkflowMessage.UpdatePatientQuebecPhn"
            }, UiMessageBoxResourcesFactory);

            // These four keys go to UiMessageBoxViewModelFactory instead of the resources factory.
            // Registering a key in the wrong list sends its message to the other factory.
            _workflowMessageManager.RegisterUiMessageBoxViewModelFactory(
                new[]
                {
                    "Patient.WorkflowMessage.TorsaTroErrorRequest",
                    "Patient.WorkflowMessage.TorsaTroEmarErrorRequest",
                    "Patient.CreatePatient.WorkflowMessage.SimilarPatientFound",
                    "Patient.UpdatePatient.WorkflowMessage.CreateVaccinePrescription"
                }, UiMessageBoxViewModelFactory);

            // Called near the end of construction, after all children and registrations above are
            // in place.
            LoadLaSuiteVisibility();
            // Raises a change notification for DiscountVisibility, so any binding re-reads its
            // value once construction is done.
            RaisePropertyChanged(() => DiscountVisibility);
        }

        /// <summary>
        /// Every command whose predicate depends on patient or workflow state has to be listed
        /// here. A command that is missing keeps showing whatever enabled state its binding last
        /// read.
        /// </summary>
        private void RefreshCommandBar()
        {
            _savePatientCommand.RaiseCanExecuteChanged();
            _cancelSavePatientCommand.RaiseCanExecuteChanged();
            _deletePatientCommand.RaiseCanExecuteChanged();
            _copyPatientCommand.RaiseCanExecuteChanged();
            _attachScannedImageCommand.RaiseCanExecuteChanged();
            _attachNotesCommand.RaiseCanExecuteChanged();
            _createAppointmentCommand.RaiseCanExecuteChanged();
            _createVirtualVisitCommand.RaiseCanExecuteChanged();
            _addAllergyCommand.RaiseCanExecuteChanged();
            _addMedicalConditionCommand.RaiseCanExecuteChanged();
            _addConsentCommand.RaiseCanExecuteChanged();
            _addCustomizedOptionsCommand.RaiseCanExecuteChanged();
            _addPillboxJustificationCommand.RaiseCanExecuteChanged();
            _addChronicServiceJustificationCommand.RaiseCanExecuteChanged();
            _addPreAuthorizedRefillsCommand.RaiseCanExecuteChanged();
            _addPreAuthorizedRefillsPSCommand.RaiseCanExecuteChanged();
            _addGroupCommand.RaiseCanExecuteChanged();
            _addCareProviderCommand.RaiseCanExecuteChanged();
            _addPatientPictureCommand.RaiseCanExecuteChanged();
            _addCoverageCommand.RaiseCanExecuteChanged();
            _mergePatientCommand.RaiseCanExecuteChanged();
            _unmergePatientCommand.RaiseCanExecuteChanged();
            _createIncidentCommand.RaiseCanExecuteChanged();
            _createTaskItemCommand.RaiseCanExecuteChanged();
            _labTestCreateCommand.RaiseCanExecuteChanged();
            _dsqLabResultsCommand.RaiseCanExecuteChanged();
            _managePatientLabReferenceRangesCommand.RaiseCanExecuteChanged();
            _manageLabTestCommand.RaiseCanExecuteChanged();
            _addVaccineCommand.RaiseCanExecuteChanged();
            _carePlanCreateCommand.RaiseCanExecuteChanged();
            _carePlanManageCommand.RaiseCanExecuteChanged();
            _sendNotificationCommand.RaiseCanExecuteChanged();
            _therapeuticAdvisorAnalyzePatientCommand.RaiseCanExecuteChanged();
            _therapeuticAdvisorAnalyzePatientWithEhrCommand.RaiseCanExecuteChanged();
            // Unlike the four children below, ScannedImages is dereferenced without a null check,
            // so it has to be set before this method runs.
            ScannedImages.RaiseAddCommandCanExecuteChanged();

            // These four children have their own command sets. Each one is refreshed only when
            // present, and a null child is skipped instead of throwing.
            if (DemographicDetail != null) DemographicDetail.RefreshCommand();
            if (PillboxJustificationGrid != null) PillboxJustificationGrid.RefreshCommand();
            if (ChronicServiceJustificationGrid != null) ChronicServiceJustificationGrid.RefreshCommand();
            if (PatientGroup != null) PatientGroup.RefreshCommand();

            // Both flags are evaluated at the moment of publishing and copied into the event.
            // Subscribers get the save/cancel state through EventManager without holding a
            // reference to this view model.
            EventManager.Publish(new PatientSaveCancelCanExecuteChangedEvent
            {
                ConsultPatientWorkflowIsClosable = ConsultPatientWorkflowIsClosable(),
                IsInPatientCreationWorkflow = IsInPatientCreationWorkflow()
            });
        }

        /// <summary>
        /// It shows the popup by publishing an event rather than opening a window directly. The
        /// result comes back asynchronously through ResponseCallback, not as a return value.
        /// </summary>
        public void ShowScannedImagesWindow()
        {
            // The additional data asks for the patient scan image table and allows only one image.
            // The callback still guards against receiving none.
            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<AttachScannedImagesAdditionalData, AttachScannedImagesResponse>
            { 
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.AttachScannedImages,
                AdditionalData = new AttachScannedImagesAdditionalData { FileAssociationTableReference = FileAssociationTableReference.PatientScanImage, IsOnlyOneImageAllowed = true},
                ResponseCallback = (response) =>
                {
                    // A cancelled response does nothing at all, so the current patient image stays
                    // as it was.
                    if (!response.IsCancelled)
                    {
                        // The new image is skipped when Value is null, when Images is null, when
                        // Images is empty, or when its first entry is null. For example, a
                        // response whose Images holds a single null entry passes the first two
                        // checks but fails the last, so the picture stays unchanged.
                        if (response.Value?.Images != null && response.Value.Images.Any() && response.Value.Images.FirstOrDefault() != null)
                        {
                            // Only the first image is used; any further entries in the list are
                            // ignored.
                            DemographicDetail.SetNewPatientImage(response.Value.Images.First());
                        }
                    }
                }  
            });
        }
    }
}
