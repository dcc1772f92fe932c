/*
 * Hosts the create, update and delete workflows for professional services and exposes their
 * commands to the screen. The constructor wraps most dependencies in Lazy so they resolve on first
 * use, builds the command objects, and registers message box factories that turn named workflow
 * requests into localized prompts. It also hooks the workflow proxies' events and subscribes to
 * application events. The shared state is the active workflow context (_currentContext) and its
 * proxy (_currentProfessionalServiceProxy). Save and cancel run only while that context is
 * initialized and the view is visible and not loading, and leaving the professional services view
 * clears both.
 */
using EO.WebBrowser;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Printing;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Printing;
using Infrastructure.Workflow.Client.Interface.ProfessionalService;
using Microsoft.Practices.Prism.Commands;
using Unity;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.DataContract.ProfessionalService.Enum;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Command;
using Pharmacy.Presentation.Composite.Interface;
using Pharmacy.Presentation.Container.Interface.Professional;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Extension;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.ProfessionalService.Commands;
using Pharmacy.Presentation.Module.ProfessionalService.Controllers.Interfaces;
using Pharmacy.Presentation.Module.ProfessionalService.Interface;
using Pharmacy.Presentation.Module.ProfessionalService.PrismEvents;
using Pharmacy.Presentation.Module.ProfessionalService.Resources;
using Pharmacy.Presentation.Module.Note.Interface;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.PrismEvents;
using Pharmacy.Presentation.Validator;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewModelService.Persistence;
using Pharmacy.Presentation.Workflow;
using Pharmacy.Presentation.Workflow.Event;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using FileList = System.Collections.ObjectModel.ObservableCollection<Pharmacy.Presentation.Module.Note.Interface.INoteFileViewModel>;
using FileNoteList = System.Collections.Generic.List<Pharmacy.Presentation.Module.Note.Interface.INoteFileViewModel>;
using List = System.Collections.Generic.List<string>;
using MouseButton = System.Windows.Input.MouseButton;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using ProfessionalServiceMessage = Pharmacy.Presentation.Module.ProfessionalService.Resources.Global;
using QuickActionList = System.Collections.Generic.List<Pharmacy.Presentation.Common.ButtonCommandDataContract>;
using Timer = System.Timers.Timer;
using WindowState = System.Windows.WindowState;


namespace Pharmacy.Presentation.Module.ProfessionalService.CompositeViewModels
{
    public partial class ProfessionalServiceCompositeViewModel : WorkflowViewModel,
        IViewModelNavigationService, IDashboardEventProvider
    {
        /// <summary>
        /// Lock held by SaveCommandExecute while it checks the current proxy, rebuilds the service
        /// and submits the context, so that part of the save runs as one step.
        /// </summary>
        private readonly object _currentContextLoad = new object();

        /// <summary>
        /// Takes factories (Func) for collaborators that must not be resolved during construction,
        /// and direct instances for the workflow proxies it subscribes to right away.
        /// </summary>
        public ProfessionalServiceCompositeViewModel(
            Func<IProfessionalServiceListController> professionalServiceListController,
            Func<IWorkflowClientController> workflowClientControllerFactory,
            ICreateProfessionalServiceWorkflowProxy createProfessionalServiceWorkflowProxy,
            IDeleteProfessionalServiceWorkflowProxy deleteProfessionalServiceWorkflowProxy,
            IUpdateProfessionalServiceWorkflowProxy updateProfessionalServiceWorkflowProxy,
            IPrintingWorkflowProxy printWorkflowProxy,
            Func<IApplicationLoggerController> applicationLoggerControllerFactory,
            IWorkflowMessageManager workflowMessageManager,
            Func<IInsuranceDataHandler> insuranceDataHandlerFunc,
            Func<IProfessionalServiceModifyLocalViewModel> professionalServiceModifyLocalViewModelFactory,
            Func<IThirdPartyHelper> thirdPartyHelper,
            Func<ICdmDataHandler> cdmDataHandler,
            Func<IProviderStatusController> providerStatusController,
            Func<IWorkflowClientManager> workflowClientManagerFactory, ICreateNoteWorkflowProxy createNoteWorkflowProxy)
        {
            // These lazy resolution are critical in solving the circular relationship between controlller and viewmodel
            _professionalServiceListController = new Lazy<IProfessionalServiceListController>(professionalServiceListController);
            // We need this resolver for the same reason as specified above
            _applicationLoggerControllerFactory = new Lazy<IApplicationLoggerController>(applicationLoggerControllerFactory);

            // Each Lazy calls its factory on the first access to Value and then reuses the result,
            // so the factory runs at most once per instance of this view model.
            _insuranceDataHandlerLazy = new Lazy<IInsuranceDataHandler>(insuranceDataHandlerFunc);

            _professionalServiceModifyLocalViewModel = new Lazy<IProfessionalServiceModifyLocalViewModel>(professionalServiceModifyLocalViewModelFactory);

            _thirdPartyHelperLazy = new Lazy<IThirdPartyHelper>(thirdPartyHelper);

            _cdmDataHandlerLazy = new Lazy<ICdmDataHandler>(cdmDataHandler);

            _providerStatusController = new Lazy<IProviderStatusController>(providerStatusController);

            _workflowClientManagerFactory = new Lazy<IWorkflowClientManager>(workflowClientManagerFactory);

            // Each DelegateCommand pairs an execute method with a can-execute method; the bound
            // control is enabled from the can-execute result.
            _attachScannedImagesCommand = new DelegateCommand(DoAttachScannedImage, CanAttachScannedImage);

            _attachNotesCommand = new DelegateCommand(DoAttachNotes, CanAttachNotes);

            _printingReceiptCommand = new DelegateCommand<bool?>(PrintReceiptExecute, PrintReceiptCanExecute);

            _printingReceiptAdvancedOptionCommand = new DelegateCommand<bool?>(PrintReceiptAdvancedOptionExecute, PrintReceiptAdvancedOptionCanExecute);

            // Print preview reuses the receipt print path and passes true as the bool? argument,
            // which the plain receipt command otherwise receives from its command parameter.
            _printReceiptPrintPreviewCommand = new DelegateCommand(() => PrintReceiptExecute(true), () => PrintReceiptCanExecute(true));

            // Income tax receipts have no check of their own; they reuse the advanced-option check
            // with a null argument.
            _printIncomeTaxReceiptCommand = new DelegateCommand(PrintIncomeTaxReceiptExecute, () => PrintReceiptAdvancedOptionCanExecute(null));

            // No can-execute delegate is given, so this command is always enabled.
            _printCustomLabelCommand = new DelegateCommand(PrintCustomLabelCommandExecute);

            _applyPriceCommand = new DelegateCommand(ApplyPriceCommandExecute, ApplyPriceCommandCanExecute);

            _addInterventionAuthorizationCodeCommand = new DelegateCommand(AddInterventionAuthorizationCodeCommandExecute, AddInterventionAuthorizationCodeCommandCanExecute);

            _createClinicalServiceCommand = new DelegateCommand(CreateClinicalServiceCommandExecute, CreateProfessionalServiceCommandCanExecute);

            _createOldAdministrativeServiceCommand = new DelegateCommand(CreateOldAdministrativeServiceCommandExecute, CreateOldAdministrativeServiceCommandCanExecute);

            _rxPatientPortalAddClinicalServiceCommand = new DelegateCommand(PatientPortalCreateClinicalServiceCommandExecute, PatientPortalAddClinicalServiceCommandCanExecute);

            _createClinicalServiceRxConsultActionTempCommand = new DelegateCommand(CreateClinicalServiceRxConsultActionTempCommandExecute, CreateProfessionalServiceRxConsultActionTempCommandCanExecute);

            _clinicalServiceClaimOnlyCommand = new DelegateCommand(ClinicalServiceClaimOnlyCommandExecute, ClinicalServiceClaimOnlyCommandCanExecute);

            _editProfessionalServiceCommand = new DelegateCommand(EditProfessionalServiceCommandExecute, EditProfessionalServiceCommandCanExecute);

            _deleteProfessionalServiceCommand = new DelegateCommand(DeleteProfessionalServiceCommandExecute, DeleteProfessionalServiceCommandCanExecute);

            _createAppointmentCommand = new DelegateCommand(CreateAppointmentExecute, CreateAppointmentCanExecute);

            _createVirtualVisitCommand = new DelegateCommand(CreateVirtualVisitExecute, CreateVirtualVisitCanExecute);

            _labTestClinicalServiceCreateCommand = new DelegateCommand(LabTestClinicalServiceCreateExecute, LabTestClinicalServiceCreateCanExecute);

            _printProfessionalServiceDocumentsCommand = new DelegateCommand(PrintProfessionalServiceDocumentsCommandExecute, PrintProfessionalServiceDocumentsCommandCanExecute);

            _printPatientFileNotesCommand = new DelegateCommand(PrintPatientFileNotesCommandExecute, PrintPatientFileNotesCommandCanExecute);

            _professionalServiceResendClaimCommand = new DelegateCommand(ProfessionalServiceResendClaimCommandExecute, ProfessionalServiceResendClaimCommandCanExecute);

            _professionalServicesResendClaimWithOldRamqNumberCommand = new DelegateCommand(ProfessionalServicesResendClaimWithOldRamqNumberCommandExecute, ProfessionalServicesResendClaimWithOldRamqNumberCommandCanExecute);

            _professionalServicesResendClaimNihbCommand = new DelegateCommand(ProfessionalServicesResendClaimNihbCommandExecute, ProfessionalServicesResendClaimNihbCommandCanExecute);


            // The list and administrative service view models come from the view model factory
            // rather than the constructor parameters.
            _professionalServiceList = GetViewModelFactory<IProfessionalServiceListViewModel>();
            _administrativeServiceViewModel = GetViewModelFactory<IAdministrativeServiceViewModel>();
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            _workflowMessageManager = workflowMessageManager;

            // Every request name listed here is routed to UiMessageBoxViewModelFactory below and
            // needs a matching case in its switch. A name added here without a case gets a message
            // box built from a null message and a null detail.
            _workflowMessageManager.RegisterUiMessageBoxViewModelFactory(new[]
                {
                    "ProfessionalService.UpdateProfessionalService.WorkflowMessage.AskForClaimingClinicalService",
                    "PinSelectionRequest",
                    "ProfessionalService.CreateProfessionalService.WorkflowMessage.CreateProfessionalServicePrescription",
                    "ProfessionalService.DeleteProfessionalService.RefundPaymentConfirmationRequest",
                    "ProfessionalService.DeleteProfessionalService.NewPaymentAttemptQuestionRequest",
                    "ProfessionalService.ProfessionalServiceWorkflow.RefundPaymentAccessDeniedNotificationRequest",
                    "ProfessionalService.UpdateProfessionalService.WorkflowMessage.CannotModifyProfessionalServiceBecauseShippedRequest",
                    "ProfessionalService.UpdateProfessionalService.WorkflowMessage.RefundAndReopenWorkOrderConfirmationRequest",
                    "ProfessionalService.UpdateProfessionalService.WorkflowMessage.NewRefundAndReopenWorkOrderAttemptQuestionRequest",
                    "ProfessionalService.DeleteProfessionalService.HasOtherServicesWithSameServiceTypeOnSameDay",
                    "ProfessionalService.DeleteProfessionalService.WorkflowMessage.AskDeleteProfessionalServiceGroup",
                    "ProfessionalService.CreateProfessionalService.WorkflowMessage.StopPrescriptionRequest"
                }, UiMessageBoxViewModelFactory);


            // The add-to-work-order prompt goes to WorkOrderHelper instead. The lambda reads
            // _currentContext when the request arrives, not at registration, so it uses whichever
            // context is active at that moment.
            _workflowMessageManager.RegisterUiMessageBoxViewModelFactory( new[] { "ProfessionalService.CreateProfessionalService.AddToWorkOrderRequest" }, (workflowDataContext, requestName, workflowNotification) =>
            {
                return WorkOrderHelper.AddToWorkOrderMessageBoxViewModel(ViewModelFactory, _currentContext, workflowDataContext, requestName, workflowNotification);
            });


            // Register Create ProfessionalService Proxy event.
            _createProfessionalServiceWorkflowProxy = createProfessionalServiceWorkflowProxy;
            // The create proxy gets the common event subscription only. The delete and update
            // proxies below also route their activation to OnWorkflowActivated.
            SubscribeToEvent(_createProfessionalServiceWorkflowProxy);


            // Register Delete ProfessionalService Proxy event.
            _deleteProfessionalServiceWorkflowProxy = deleteProfessionalServiceWorkflowProxy;
            SubscribeToEvent(_deleteProfessionalServiceWorkflowProxy);
            _deleteProfessionalServiceWorkflowProxy.OnWorkflowActivate.Event += OnWorkflowActivated;


            // Register Update ProfessionalService Proxy event.
            _updateProfessionalServiceWorkflowProxy = updateProfessionalServiceWorkflowProxy;
            SubscribeToEvent(_updateProfessionalServiceWorkflowProxy);
            _updateProfessionalServiceWorkflowProxy.OnWorkflowActivate.Event += OnWorkflowActivated;

            _printWorkflowProxy = printWorkflowProxy;

            // The note workflow proxy is not stored; it is only used to hook its data-context
            // initialization event.
            createNoteWorkflowProxy.OnInitializeDataContext.Event += OnInitializeDataContext;

            _cancelSaveProfessionalServiceCommand = new DelegateCommand(CancelCommandExecute, CancelCommandCanExecute);
            // Registering with the static composite command lets a shared Cancel action reach this
            // view model. The composite calls the execute method directly, which is why
            // CancelCommandExecute checks its own condition again.
            ProfessionalServiceCommands.CancelSaveProfessionalServiceCompositeCommand.RegisterCommand(_cancelSaveProfessionalServiceCommand);

            _saveProfessionalServiceCommand = new DelegateCommand(SaveCommandExecute, SaveCommandCanExecute);
            ProfessionalServiceCommands.SaveProfessionalServiceCompositeCommand.RegisterCommand(_saveProfessionalServiceCommand);

            // Update runs as an AsyncCommand; the first delegate resolves the logger from the
            // container each time it is invoked.
            _updateProfessionalServiceCommand = new AsyncCommand(() => ViewModelFactory.ViewModelContainer.Resolve<IApplicationLoggerController>(),
                StartUpdateWorkflow, CanStartUpdateWorkflow);


            // Event listener.
            EventManager.Subscribe<PrescriptionServiceSelectionEvent>(OnPrescriptionServiceSelection);
            EventManager.Subscribe<PrescriptionServiceCheckedChangedEvent>(OnPrescriptionServiceCheckedChanged);
            EventManager.Subscribe<PatientSelectionChangedEvent>(OnPatientChanged);
            EventManager.Subscribe<CreateProfessionalServiceEvent>(OnCreateProfessionalService);
            EventManager.Subscribe<SaveProfessionalServiceEvent>(OnSaveProfessionalService);
            EventManager.Subscribe<StashDataDocumentProfessionalServiceEvent>(OnStashDataDocumentProfessionalServiceEvent);
            EventManager.Subscribe<CancelProfessionalServiceEvent>(OnCancelProfessionalService);
            EventManager.Subscribe<UpdateProfessionalServiceEvent>(OnUpdateProfessionalService);
            EventManager.Subscribe<ProfessionalServiceSelectedEvent>(OnProfessionalServiceSelected);
            EventManager.Subscribe<InvokeScriptErrorEvent>(OnInvokeScriptErrorEvent);
            EventManager.Subscribe<ViewActivateEvent>(ViewActivateEventRaised);
            // Workflow notifications refresh command states only when they carry a workflow. Null
            // events or notifications without one are ignored.
            EventManager.Subscribe<WorkflowNotificationEvent>(e =>
            {
                if (e != null && e.DataContract != null && e.DataContract.Workflow != null)
                {
                   RefreshCommandBinding();
                }
            });
            EventManager.Subscribe<PrintReceiptClinicalServiceEvent>(OnPrintReceiptAdvancedOption);
            EventManager.Subscribe<ShellClosingEvent>(OnShellClosing);
            EventManager.Subscribe<ShortcutKeyEvent>(OnShortcutKeyEvent);
            EventManager.Subscribe<ActivateProfessionalServiceWindowEvent>(OnActivateProfessionalServiceWindowEvent);
            // Starts with no active workflow, so Save and Cancel report false until a context is
            // assigned.
            _currentContext = null;
            CurrentProfessionalService = null;

            // Publishes this view model's commands under the clinical services button context.
            RegisterCommands(this, ButtonCommandContext.ClinicalServices);

            // Registers this instance as a dashboard event provider with the workflow client
            // controller.
            WorkflowClientController.SubscribeDashboard(this);
        }

        /// <summary>
        /// Builds the message box for a registered request. It reads the request data, then picks
        /// the message text by request name, and in most branches sets the detail to an empty
        /// bilingual dictionary. If the data is not of the expected type, message and detail both
        /// stay null and are passed on that way.
        /// </summary>
        private UIMessageBoxViewModel UiMessageBoxViewModelFactory(IWorkflowDataContext workflowDataContext, string requestName, WorkflowNotification workflowNotification)
        {
            SoftwareLanguageDictionary detailMessage = null;
            SoftwareLanguageDictionary message = null;
            // The data comes from the notification object or, failing that, the request data of
            // the workflow context.
            var requestData = workflowDataContext.GetNotificationObjectOrRequestData(requestName, workflowNotification);
            switch (requestName)
            {
                case "ProfessionalService.UpdateProfessionalService.WorkflowMessage.AskForClaimingClinicalService":
                    // The as-cast yields null for a different payload type, and the branch is then
                    // skipped.
                    AskForClaimingRequestWorkflowMessage askForClaimingRequestWorkflowMessage = requestData as AskForClaimingRequestWorkflowMessage;
                    if (askForClaimingRequestWorkflowMessage != null)
                    {
                        detailMessage = new SoftwareLanguageDictionary(string.Empty, string.Empty);
                        message = askForClaimingRequestWorkflowMessage.Message;
                    }
                    break;
                case "PinSelectionRequest":
                    PinSelectionWorkflowMessage pinSelectionWorkflowMessage = requestData as PinSelectionWorkflowMessage;
                    if (pinSelectionWorkflowMessage != null)
                    {
                        string frenchName = string.Empty;
                        string englishName = string.Empty;

                        // The third-party insurer name is inserted into the PIN prompt. Without an
                        // id, or when ReadAllWithCards has no insurer with that UniqueId, both
                        // names stay empty and the localized text is formatted with an empty name.
                        if (pinSelectionWorkflowMessage.ThirdPartyUniqueId.HasValue)
                        {
                            var insurance = InsuranceDataHandler.ReadAllWithCards().FirstOrDefault(insuranceDataContract =>
                            {
                                return insuranceDataContract.UniqueId.Equals(pinSelectionWorkflowMessage.ThirdPartyUniqueId.Value);
                            });

                            if (insurance != null)
                            {
                                frenchName = insurance.Name.French;
                                englishName = insurance.Name.English;
                            }
                        }


                        detailMessage = new SoftwareLanguageDictionary(string.Empty, string.Empty);
                        // The French and English format arguments are passed separately, so each
                        // language is formatted with the insurer name in that language.
                        message = SoftwareLanguageDictionary.GetLocalizedMessage(Resources.Global.ResourceManager,
                            "PinSelectionRequest", new object[]
                            {
                            frenchName
                            }, new object[]
                            {
                            englishName
                            });
                    }
                    break;
                case "ProfessionalService.CreateProfessionalService.WorkflowMessage.CreateProfessionalServicePrescription":
                    CreatePrecriptionWorkflowMessage createPrecriptionWorkflowMessage = requestData as CreatePrecriptionWorkflowMessage;
                    if (createPrecriptionWorkflowMessage != null)
                    {
                        detailMessage = new SoftwareLanguageDictionary(string.Empty, string.Empty);
                        message = createPrecriptionWorkflowMessage.Message;
                    }
                    break;
                // The payment and refund prompts ignore the request data; their text comes only
                // from fixed resource keys in Global.
                case "ProfessionalService.DeleteProfessionalService.RefundPaymentConfirmationRequest":
                    detailMessage = new SoftwareLanguageDictionary(string.Empty, string.Empty);
                    message = SoftwareLanguageDictionary.GetLocalizedMessage(Resources.Global.ResourceManager, "RefundPaymentConfirmation");
                    break;
                case "ProfessionalService.DeleteProfessionalService.NewPaymentAttemptQuestionRequest":
                    detailMessage = new SoftwareLanguageDictionary(string.Empty, string.Empty);
                    message = SoftwareLanguageDictionary.GetLocalizedMessage(Resources.Global.ResourceManager, "NewPaymentAttemptQuestionRequest");
                    break;
                case "ProfessionalService.ProfessionalServiceWorkflow.RefundPaymentAccessDeniedNotificationRequest":
                    detailMessage = new SoftwareLanguageDictionary(string.Empty, string.Empty);
                    message = SoftwareLanguageDictionary.GetLocalizedMessage(Resources.Global.ResourceManager, "RefundPaymentAccessDeniedNotification");
                    break;
                case "ProfessionalService.UpdateProfessionalService.WorkflowMessage.RefundAndReopenWorkOrderConfirmationRequest":
                    detailMessage = new SoftwareLanguageDictionary(string.Empty, string.Empty);
                    message = SoftwareLanguageDictionary.GetLocalizedMessage(Resources.Global.ResourceManager, "RefundAndReopenWorkOrderConfirmation");
                    break;
                case "ProfessionalService.UpdateProfessionalService.WorkflowMessage.NewRefundAndReopenWorkOrderAttemptQuestionRequest":
                    detailMessage = new SoftwareLanguageDictionary(string.Empty, string.Empty);
                    message = SoftwareLanguageDictionary.GetLocalizedMessage(Resources.Global.ResourceManager, "NewRefundAndReopenWorkOrderAttemptQuestion");
                    break;
                // These four requests share one payload type, CustomWorkflowMessage, which carries
                // its own message. Its DetailMessage is optional and falls back to an empty
                // dictionary when null.
                case "ProfessionalService.DeleteProfessionalService.HasOtherServicesWithSameServiceTypeOnSameDay":
                case "ProfessionalService.UpdateProfessionalService.WorkflowMessage.CannotModifyProfessionalServiceBecauseShippedRequest":
                case "ProfessionalService.DeleteProfessionalService.WorkflowMessage.AskDeleteProfessionalServiceGroup":
                case "ProfessionalService.CreateProfessionalService.WorkflowMessage.StopPrescriptionRequest":
                    var customMessage = requestData as CustomWorkflowMessage;
                    if (customMessage != null)
                    {
                        detailMessage = (customMessage.DetailMessage != null) ? customMessage.DetailMessage : new SoftwareLanguageDictionary(string.Empty, string.Empty);
                        message = customMessage.Message;
                    }
                    break;
            }


            // All branches meet here; the trailing null is passed as the last argument of
            // MessageHelper.Convert.
            return MessageHelper.Convert(workflowDataContext, requestName, detailMessage, message, workflowNotification,null);
        }

        public ViewportManager.ViewportIdType CurrentState { get; set; }

        /// <summary>
        /// Tracks which viewport is active. Leaving professional services discards the active
        /// workflow context and proxy so no stale workflow stays attached.
        /// </summary>
        private void ViewActivateEventRaised(ViewActivateEvent eventArg)
        {
            ViewportManager.ViewportIdType viewType = GetCurrentState(eventArg.ViewKey, true);

            // The history detail view is treated as part of professional services, so opening a
            // service's detail does not tear down the workflow in progress.
            if (viewType == ViewportManager.ViewportIdType.ProfessionalServiceHistoryDetail)
            {
                viewType = ViewportManager.ViewportIdType.ProfessionalServices;
            }

            CurrentState = viewType;

            // Any other viewport, for example patients, drops the active workflow. This happens
            // only when a context exists, so repeated activations of other views do nothing extra.
            if (CurrentState != ViewportManager.ViewportIdType.ProfessionalServices)
            {
                if (_currentContext != null)
                {
                    // The consult popup is closed before the service is cleared and the context
                    // nulled, so the popup is not left tied to a discarded workflow.
                    EventManager.Publish(new CloseIxbeniaPopupRxConsultActionIxbeniaEvent());
                    ClearProfessionalService(false);
                    _currentContext = null;
                    _currentProfessionalServiceProxy = null;
                }

            }

            // Runs in every case, so Save and Cancel update right after the context is cleared or
            // kept.
            RefreshCommandBinding();
        }

        /// <summary>
        /// The setter stores the value through the base class first, then pushes the value read
        /// back from the base getter down to the administrative service view model, keeping both
        /// views in the same state.
        /// </summary>
        public override ViewState ViewState
        {
            get => base.ViewState;
            set
            {
                base.ViewState = value;
                SetViewState(AdministrativeServiceViewModel, ViewState);
            }
        }

        /// <summary>
        /// True only while an update workflow is the active context. Returns false when there is no
        /// context or when it is a create or delete workflow.
        /// </summary>
        internal bool IsUpdateWorkflowSelected()
        {
            return _currentContext != null && _currentContext.WorkflowType == WorkflowType.UpdateProfessionalService;
        }

        /// <summary>
        /// Gathers unsaved-change markers. This view model's dirty properties are stored under its
        /// class name as a list taken at call time, then the administrative service view model adds
        /// its own into the same collection.
        /// </summary>
        private DirtyFlagCollectionDataContract GetDirtyFlagCollection()
        {
            var dirtyFlags = new DirtyFlagCollectionDataContract();

            dirtyFlags.DirtyFlags.Add(typeof(ProfessionalServiceCompositeViewModel).Name, DirtyProperties.ToList());
            GetDirtyFlagCollection(dirtyFlags, AdministrativeServiceViewModel);

            return dirtyFlags;
        }

        /// <summary>
        /// Allows a save only for an initialized context in the Inprogress state, and then asks the
        /// proxy associated with that context's workflow type. If that proxy does not implement
        /// IProfessionalServiceWorkflowProxy, the answer is false. A null isAdministrativeService
        /// is forwarded as is to the proxy's check.
        /// </summary>
        private bool CanSave(IWorkflowDataContext context, bool? isAdministrativeService)
        {
            if (context == null || !context.IsInitialized || context.State != WorkflowState.Inprogress)
            {
                return false;
            }

            var proxy = WorkflowClientManager.GetAssociatedProxy(context.WorkflowType, context) as IProfessionalServiceWorkflowProxy;
            return proxy != null && proxy.CanSaveProfessionalService(context, isAdministrativeService);
        }


        /// <summary>
        /// Disabled while loading or while the view is hidden. Otherwise it defers to CanSave for
        /// the current context, with no administrative-service flag.
        /// </summary>
        private bool SaveCommandCanExecute()
        {
            if (Loading || !Visible)
            {
                return false;
            }
            return CanSave(_currentContext, null);
        }

        [ValidationErrorHandling]
        private void SaveCommandExecute()
        {
            if (!SaveCommandCanExecute())
            {
                return;
            }

            lock (_currentContextLoad)
            {
                // The proxy is checked inside the lock. A proxy cleared by view deactivation ends
                // the save quietly.
                if (_currentProfessionalServiceProxy == null)
                {
                    return;
                }

                // Subscribers rebuild the service from the screen and put it on the event object.
                // The property is read right after Publish returns, so if no subscriber sets it,
                // nothing is saved and no error is raised.
                var beforeSaveEvent = new RebuildProfessionalServiceBeforeSaveEvent();
                EventManager.Publish(beforeSaveEvent);

                if (beforeSaveEvent.ProfessionalService != null)
                {
                    // The rebuilt service is wrapped with IsSubmitted set to true, marking it as
                    // submitted for save in the workflow context.
                    var submittedWorkingProfessionalService = new WorkingWorkflowDataContract<ProfessionalServiceDataContract>(beforeSaveEvent.ProfessionalService) { IsSubmitted = true };

                    // The proxy's save runs only if the context accepts the new data; a false
                    // return skips the save.
                    if (_currentContext.SetProfessionalServiceDataContext(submittedWorkingProfessionalService, false))
                    {
                        _currentProfessionalServiceProxy.SaveProfessionalService(_currentContext);
                    }
                }
            }
        }

        /// <summary>
        /// Same visibility and loading guard as save, plus an initialized context. The decision
        /// then belongs to the current proxy, and a null proxy disables cancel.
        /// </summary>
        private bool CancelCommandCanExecute()
        {
            if (Loading || !Visible)
            {
                return false;
            }

            if ((_currentContext == null || !_currentContext.IsInitialized))
            {
                return false;
            }

            var proxy = CurrentProfessionalServiceProxy;
            return proxy != null && proxy.CanCancelProfessionalService(_currentContext);
        }

        [ValidationErrorHandling]
        private void CancelCommandExecute()
        {
            // Repeats the check because the composite Cancel command can call this directly. The
            // error flag is reset before the proxy cancels the workflow, so no old error state
            // stays on the view after cancel.
            if (!CancelCommandCanExecute())
            {
                return;
            }
            IsInError = false;
            var proxy = CurrentProfessionalServiceProxy;
            if (proxy != null)
            {
                proxy.CancelProfessionalService(_currentContext);
            }
        }


    }
}
