using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ProfessionalService.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Printing;
using Infrastructure.Workflow.Client.Interface.ProfessionalService;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.Presentation.Command;
using Pharmacy.Presentation.Container.Interface.Professional;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.ProfessionalService.Commands;
using Pharmacy.Presentation.Module.ProfessionalService.Controllers.Interfaces;
using Pharmacy.Presentation.Module.ProfessionalService.Interface;
using Pharmacy.Presentation.Module.ProfessionalService.PrismEvents;
using Pharmacy.Presentation.Module.ProfessionalService.ViewModels;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.PrismEvents;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;
using IWorkflowClientController = Pharmacy.Presentation.Workflow.IWorkflowClientController;

namespace Pharmacy.Presentation.Module.ProfessionalService.CompositeViewModels
{
    /// <summary>
    /// The fields, the view's members and the command handlers of the professional services screen.
    /// </summary>
    public partial class ProfessionalServiceCompositeViewModel
    {
        #region Variables

        private readonly Lazy<IProfessionalServiceListController> _professionalServiceListController;
        private readonly Lazy<IApplicationLoggerController> _applicationLoggerControllerFactory;
        private readonly Lazy<IInsuranceDataHandler> _insuranceDataHandlerLazy;
        private readonly Lazy<IProfessionalServiceModifyLocalViewModel> _professionalServiceModifyLocalViewModel;
        private readonly Lazy<IThirdPartyHelper> _thirdPartyHelperLazy;
        private readonly Lazy<ICdmDataHandler> _cdmDataHandlerLazy;
        private readonly Lazy<IProviderStatusController> _providerStatusController;
        private readonly Lazy<IWorkflowClientManager> _workflowClientManagerFactory;
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;
        private readonly Lazy<IProfessionalServiceListViewModel> _professionalServiceList;
        private readonly Lazy<IAdministrativeServiceViewModel> _administrativeServiceViewModel;
        private readonly IWorkflowMessageManager _workflowMessageManager;

        private readonly ICreateProfessionalServiceWorkflowProxy _createProfessionalServiceWorkflowProxy;
        private readonly IDeleteProfessionalServiceWorkflowProxy _deleteProfessionalServiceWorkflowProxy;
        private readonly IUpdateProfessionalServiceWorkflowProxy _updateProfessionalServiceWorkflowProxy;
        private readonly IPrintingWorkflowProxy _printWorkflowProxy;

        private IWorkflowDataContext _currentContext;
        private IProfessionalServiceWorkflowProxy _currentProfessionalServiceProxy;
        private ProfessionalServiceDataContract _currentProfessionalService;

        private readonly DelegateCommand _attachScannedImagesCommand;
        private readonly DelegateCommand _attachNotesCommand;
        private readonly DelegateCommand<bool?> _printingReceiptCommand;
        private readonly DelegateCommand<bool?> _printingReceiptAdvancedOptionCommand;
        private readonly DelegateCommand _printReceiptPrintPreviewCommand;
        private readonly DelegateCommand _printIncomeTaxReceiptCommand;
        private readonly DelegateCommand _printCustomLabelCommand;
        private readonly DelegateCommand _applyPriceCommand;
        private readonly DelegateCommand _addInterventionAuthorizationCodeCommand;
        private readonly DelegateCommand _createClinicalServiceCommand;
        private readonly DelegateCommand _createOldAdministrativeServiceCommand;
        private readonly DelegateCommand _rxPatientPortalAddClinicalServiceCommand;
        private readonly DelegateCommand _createClinicalServiceRxConsultActionTempCommand;
        private readonly DelegateCommand _clinicalServiceClaimOnlyCommand;
        private readonly Dictionary<ProfessionalServiceAdministrativeServiceType, DelegateCommand> _createAdministrativeServiceCommands = new Dictionary<ProfessionalServiceAdministrativeServiceType, DelegateCommand>();
        private readonly DelegateCommand _editProfessionalServiceCommand;
        private readonly DelegateCommand _deleteProfessionalServiceCommand;
        private readonly DelegateCommand _createAppointmentCommand;
        private readonly DelegateCommand _createVirtualVisitCommand;
        private readonly DelegateCommand _labTestClinicalServiceCreateCommand;
        private readonly DelegateCommand _printProfessionalServiceDocumentsCommand;
        private readonly DelegateCommand _printPatientFileNotesCommand;
        private readonly DelegateCommand _professionalServiceResendClaimCommand;
        private readonly DelegateCommand _professionalServicesResendClaimWithOldRamqNumberCommand;
        private readonly DelegateCommand _professionalServicesResendClaimNihbCommand;
        private readonly DelegateCommand _cancelSaveProfessionalServiceCommand;
        private readonly DelegateCommand _saveProfessionalServiceCommand;
        private readonly AsyncCommand _updateProfessionalServiceCommand;

        #endregion

        #region Properties

        public IProfessionalServiceListViewModel ProfessionalServiceList => _professionalServiceList.Value;

        public IAdministrativeServiceViewModel AdministrativeServiceViewModel => _administrativeServiceViewModel.Value;

        /// <summary>
        /// The service shown on the screen; setting it loads it in the detail views.
        /// </summary>
        public ProfessionalServiceDataContract CurrentProfessionalService
        {
            get { return _currentProfessionalService; }
            set
            {
                _currentProfessionalService = value;
                RaisePropertyChanged(() => CurrentProfessionalService);

                EventManager.Publish(new EditProfessionalServiceEvent
                {
                    ProfessionalService = value,
                    DisplayMode = GetDisplayMode(value),
                    PatientThirdParties = GetPatientThirdParties(),
                    ClearDirtyFlags = true
                });
            }
        }

        private IProfessionalServiceWorkflowProxy CurrentProfessionalServiceProxy => _currentProfessionalServiceProxy;

        private IWorkflowClientController WorkflowClientController => _workflowClientControllerFactory.Value;

        private IWorkflowClientManager WorkflowClientManager => _workflowClientManagerFactory.Value;

        private IInsuranceDataHandler InsuranceDataHandler => _insuranceDataHandlerLazy.Value;

        private IApplicationLoggerController ApplicationLoggerController => _applicationLoggerControllerFactory.Value;

        private PatientDataContract ActivePatient => ViewModelFactory.ApplicationContext.ActivePatient;

        private Guid ActivePatientUniqueId => ActivePatient != null ? ActivePatient.UniqueId : Guid.Empty;

        #endregion

        #region Ribbon commands

        // Named after the ribbon buttons of the clinical services context, so RegisterCommands
        // binds each button to its command.
        public ICommand AttachImagesClinicalServiceCommand => _attachScannedImagesCommand;
        public ICommand AttachNotesCommand => _attachNotesCommand;
        public ICommand PrintReceiptCommand => _printingReceiptCommand;
        public ICommand PrintReceiptAdvancedOptionCommand => _printingReceiptAdvancedOptionCommand;
        public ICommand PrintReceiptPrintPreviewCommand => _printReceiptPrintPreviewCommand;
        public ICommand PrintIncomeTaxReceiptCommand => _printIncomeTaxReceiptCommand;
        public ICommand PrintCustomLabelCommand => _printCustomLabelCommand;
        public ICommand ProfessionalServicesApplyPriceCommand => _applyPriceCommand;
        public ICommand ProfessionalServicesAddInterventionAuthorizationCodeCommand => _addInterventionAuthorizationCodeCommand;
        public ICommand ProfessionalServicesAddClinicalServiceCommand => _createClinicalServiceCommand;
        public ICommand ProfessionalServicesCreateOldAdministrativeServiceCommand => _createOldAdministrativeServiceCommand;
        public ICommand RxPatientPortalAddClinicalServiceCommand => _rxPatientPortalAddClinicalServiceCommand;
        public ICommand ProfessionalServicesAddClinicalServiceRxConsultActionTempCommand => _createClinicalServiceRxConsultActionTempCommand;
        public ICommand ProfessionalServicesClinicalServiceClaimOnlyCommand => _clinicalServiceClaimOnlyCommand;
        public ICommand ProfessionalServicesPharmacologicalProfileTransmissionCommand => CreateAdministrativeServiceCommand(ProfessionalServiceAdministrativeServiceType.PharmacologicalProfileTransmission);
        public ICommand ProfessionalServicesVaccineAdministrationCommand => CreateAdministrativeServiceCommand(ProfessionalServiceAdministrativeServiceType.Vaccine);
        public ICommand ProfessionalServicesEmergencyTransportationCommand => CreateAdministrativeServiceCommand(ProfessionalServiceAdministrativeServiceType.EmergencyTransport);
        public ICommand ProfessionalServicesPackagingFeeCommand => CreateAdministrativeServiceCommand(ProfessionalServiceAdministrativeServiceType.PackagingFee);
        public ICommand ProfessionalServicesAdministrationTrainingCommand => CreateAdministrativeServiceCommand(ProfessionalServiceAdministrativeServiceType.AdministrationTraining);
        public ICommand ProfessionalServicesAdministrationDrugTeachingCommand => CreateAdministrativeServiceCommand(ProfessionalServiceAdministrativeServiceType.DrugTeaching);
        public ICommand ProfessionalServicesDeprescribingCommand => CreateAdministrativeServiceCommand(ProfessionalServiceAdministrativeServiceType.Deprescribing);
        public ICommand ProfessionalServicesPalliativeCareClientSupportCommand => CreateAdministrativeServiceCommand(ProfessionalServiceAdministrativeServiceType.PalliativeCareClientSupport);
        public ICommand ProfessionalServicesClientSupportAfterHospitalizationCommand => CreateAdministrativeServiceCommand(ProfessionalServiceAdministrativeServiceType.ClientSupportAfterHospitalization);
        public ICommand ProfessionalServicesEmergencyDrugAdministrationCommand => CreateAdministrativeServiceCommand(ProfessionalServiceAdministrativeServiceType.EmergencyDrugAdministration);
        public ICommand ProfessionalServicesPharmaceuticalAssessmentOTCCommand => CreateAdministrativeServiceCommand(ProfessionalServiceAdministrativeServiceType.PharmaceuticalAssessmentOTC);
        public ICommand ProfessionalServicesOnCallServiceCommand => CreateAdministrativeServiceCommand(ProfessionalServiceAdministrativeServiceType.OnCallService);
        public ICommand ProfessionalServicesWaiverFeeForLateRegistrationCommand => CreateAdministrativeServiceCommand(ProfessionalServiceAdministrativeServiceType.WaiverFeeForLateRegistration);
        public ICommand ProfessionalServicesPatientSupportProgramCommand => CreateAdministrativeServiceCommand(ProfessionalServiceAdministrativeServiceType.PatientSupportProgram);
        public ICommand ProfessionalServicesModifyCommand => _editProfessionalServiceCommand;
        public ICommand ProfessionalServicesDeleteCommand => _deleteProfessionalServiceCommand;
        public ICommand CreateAppointmentCommand => _createAppointmentCommand;
        public ICommand CreateVirtualVisitCommand => _createVirtualVisitCommand;
        public ICommand LabTestCreateCommand => _labTestClinicalServiceCreateCommand;
        public ICommand PrintProfessionalServiceDocumentsCommand => _printProfessionalServiceDocumentsCommand;
        public ICommand PrintPatientFileNotesCommand => _printPatientFileNotesCommand;
        public ICommand ProfessionalServicesResendClaimCommand => _professionalServiceResendClaimCommand;
        public ICommand ProfessionalServicesResendClaimWithOldRamqNumberCommand => _professionalServicesResendClaimWithOldRamqNumberCommand;
        public ICommand ProfessionalServicesResendClaimNihbCommand => _professionalServicesResendClaimNihbCommand;
        public ICommand UpdateProfessionalServiceCommand => _updateProfessionalServiceCommand;

        #endregion

        #region INavigationService

        public bool Loading { get; set; }

        /// <summary>
        /// The viewport shows or refreshes the screen: the list is read again for a patient it
        /// does not hold yet.
        /// </summary>
        public NavigationResult RequestNavigate(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            switch (requestType)
            {
                case NavigationRequestType.Navigate:
                case NavigationRequestType.Refresh:
                    if (ActivePatientUniqueId != Guid.Empty && ActivePatientUniqueId != ProfessionalServiceList.LastRefreshedPatientUniqueId)
                    {
                        RequestNavigate(ProfessionalServiceList, NavigationRequestType.Refresh);
                    }
                    RefreshCommandBinding();
                    return new NavigationResult(true, null);

                default:
                    return new NavigationResult(false, null);
            }
        }

        public void AsyncRequestNavigate(NavigationRequestType requestType, ViewParameterCollection parameterCollection, Action<NavigationResult> navigationResultCallback)
        {
            NavigationController.Enqueue<Tuple<NavigationRequestType, ViewParameterCollection>, NavigationResult>(
                new Tuple<NavigationRequestType, ViewParameterCollection>(requestType, parameterCollection),
                parameter => Dispatcher.Invoke(() => RequestNavigate(parameter.Item1, parameter.Item2)),
                navigationResultCallback);
        }

        private NavigationResult RequestNavigate(IProfessionalServiceListViewModel professionalServiceList, NavigationRequestType requestType, ViewParameterCollection parameterCollection = null)
        {
            return RequestNavigate((Container.Interface.IContainerViewModel)professionalServiceList, requestType, parameterCollection ?? new ViewParameterCollection());
        }

        #endregion

        #region Workflow proxies

        private void SubscribeToEvent(IWorkflowEntityProxyBase proxy)
        {
            proxy.OnInitializeDataContext.Event += OnInitializeDataContext;
            proxy.OnInitializeRequestData.Event += OnInitializeRequestData;
            proxy.OnMessageRequest.Event += OnMessageRequest;
            proxy.OnComplete.Event += OnWorkflowComplete;
            proxy.OnCancel.Event += OnWorkflowCancel;
            proxy.OnStash.Event += OnStash;
            proxy.OnWorkflowEvent.Event += OnWorkflowEvent;
        }

        /// <summary>
        /// A professional service workflow that opens becomes the screen's context, with the proxy
        /// that serves its type; the detail views load its service.
        /// </summary>
        private void OnInitializeDataContext(object sender, WorkflowDataContextEventArgs e)
        {
            if (e == null || e.DataContext == null)
            {
                return;
            }

            Dispatcher.LaunchInUiThread(() =>
            {
                lock (_currentContextLoad)
                {
                    SetCurrentContext(e.DataContext);

                    ViewState = e.State;
                    ProfessionalServiceCommands.InitializeFromWorkflowDataContextCompositeCommand.Execute(e.DataContext);
                }
                RefreshCommandBinding();
            });
        }

        /// <summary>
        /// An update or delete workflow taken up again from the workflow list becomes the context.
        /// </summary>
        private void OnWorkflowActivated(object sender, IWorkflowDataContext workflowDataContext)
        {
            if (workflowDataContext == null)
            {
                return;
            }

            Dispatcher.LaunchInUiThread(() =>
            {
                lock (_currentContextLoad)
                {
                    SetCurrentContext(workflowDataContext);
                }
                RefreshCommandBinding();
            });
        }

        /// <summary>
        /// Only a workflow that a professional service proxy serves becomes the context.
        /// </summary>
        private void SetCurrentContext(IWorkflowDataContext workflowDataContext)
        {
            var proxy = WorkflowClientManager.GetAssociatedProxy(workflowDataContext.WorkflowType, workflowDataContext) as IProfessionalServiceWorkflowProxy;
            if (proxy != null)
            {
                _currentContext = workflowDataContext;
                _currentProfessionalServiceProxy = proxy;
            }
        }

        private void OnInitializeRequestData(object sender, InitializeRequestDataEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            if (e.RequestName == "ProfessionalService.Print.PrintProfessionalService")
            {
                PrintPreview(e);
            }
        }

        private void OnMessageRequest(object sender, MessageRequestEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            _workflowMessageManager.DisplayMessage(e.WorkflowMessage.RequestName, e.WorkflowDataContext, e.WorkflowNotification);
        }

        private void OnWorkflowComplete(object sender, CompleteWorkflowEventArgs e)
        {
            if (e == null || e.WorkflowDataContext == null)
            {
                return;
            }

            Dispatcher.LaunchInUiThread(() => InternalWorkflowCompleted(sender, e));
        }

        /// <summary>
        /// A cancelled workflow of the screen clears its context; the detail views show the
        /// selected service again.
        /// </summary>
        private void OnWorkflowCancel(object sender, WorkflowDataContextEventArgs e)
        {
            if (e == null || e.DataContext == null)
            {
                return;
            }

            Dispatcher.LaunchInUiThread(() =>
            {
                lock (_currentContextLoad)
                {
                    if (!IsCurrentContext(e.DataContext))
                    {
                        return;
                    }

                    _currentContext = null;
                    _currentProfessionalServiceProxy = null;
                }

                EventManager.Publish(new ClearRxConsultActionIxbeniaEvent { InstanceId = e.DataContext.InstanceId });
                // A saved service is shown again as it was; a service that was being created is
                // dropped.
                if (CurrentProfessionalService != null && CurrentProfessionalService.UniqueId != Guid.Empty)
                {
                    CurrentProfessionalService = CurrentProfessionalService;
                }
                else
                {
                    CurrentProfessionalService = null;
                    EventManager.Publish(new ClearProfessionalServiceCompositeViewEvent());
                }
                RefreshCommandBinding();
                ViewState = CurrentProfessionalService != null ? ViewState.Read : ViewState.Idle;
            });
        }

        private bool IsCurrentContext(IWorkflowDataContext workflowDataContext)
        {
            return workflowDataContext != null && _currentContext != null && _currentContext.InstanceId == workflowDataContext.InstanceId;
        }

        #endregion

        #region Selection

        /// <summary>
        /// The services checked in the list (deleted ones only when asked); the checks stay unless
        /// resetChecked is set.
        /// </summary>
        private IEnumerable<ProfessionalServiceDataContract> GetListSelectedProfessionalService(bool resetChecked = false, bool includeDeleted = false)
        {
            var getSelectedClinicalServiceEvent = new GetSelectedClinicalServiceEvent
            {
                IncludedDeleted = includeDeleted,
                UnclearSelections = !resetChecked
            };
            EventManager.Publish(getSelectedClinicalServiceEvent);
            return getSelectedClinicalServiceEvent.ClinicalServices ?? new List<ProfessionalServiceDataContract>();
        }

        /// <summary>
        /// The checked services, else the shown one.
        /// </summary>
        private List<ProfessionalServiceDataContract> GetSelectedOrCurrentProfessionalServices()
        {
            var selectedServices = GetListSelectedProfessionalService().ToList();
            if (!selectedServices.Any() && CurrentProfessionalService != null && CurrentProfessionalService.UniqueId != Guid.Empty)
            {
                selectedServices.Add(CurrentProfessionalService);
            }
            return selectedServices;
        }

        private static bool IsDeleted(ProfessionalServiceDataContract professionalService)
        {
            return professionalService != null && (professionalService.Status == RecordStatus.Deleted || professionalService.Status == RecordStatus.Cancelled);
        }

        private ProfessionalServiceBaseViewModel.ProfessionalServiceDisplayMode GetDisplayMode(ProfessionalServiceDataContract professionalService)
        {
            if (professionalService == null)
            {
                return ProfessionalServiceBaseViewModel.ProfessionalServiceDisplayMode.None;
            }
            if (professionalService.UniqueId == Guid.Empty)
            {
                return ProfessionalServiceBaseViewModel.ProfessionalServiceDisplayMode.Create;
            }
            return IsUpdateWorkflowSelected() ? ProfessionalServiceBaseViewModel.ProfessionalServiceDisplayMode.Edit : ProfessionalServiceBaseViewModel.ProfessionalServiceDisplayMode.Display;
        }

        /// <summary>
        /// The active patient's cards with the third party of each, for the special considerations.
        /// </summary>
        private Dictionary<PatientCardDataContract, Infrastructure.DataContract.CDM.ThirdPartyDataContract> GetPatientThirdParties()
        {
            if (ActivePatient == null || ActivePatient.PatientCardCollection == null)
            {
                return new Dictionary<PatientCardDataContract, Infrastructure.DataContract.CDM.ThirdPartyDataContract>();
            }

            var insurances = InsuranceDataHandler.ReadAllWithCards();
            return _thirdPartyHelperLazy.Value.GetThirdParties(new LoadThirdPartiesParam
            {
                ApplicableCoverageCards = ActivePatient.PatientCardCollection,
                Cards = insurances,
                ThirdParties = insurances.Where(i => i.Cards != null).SelectMany(i => i.Cards).Select(c => c.ThirdParty)
            }).PatientThirdParties;
        }

        /// <summary>
        /// Clears the shown service; resetSelection also clears the list's checks.
        /// </summary>
        private void ClearProfessionalService(bool resetSelection)
        {
            CurrentProfessionalService = null;
            if (resetSelection)
            {
                GetListSelectedProfessionalService(true);
            }
            EventManager.Publish(new ClearProfessionalServiceCompositeViewEvent { KeepSelections = !resetSelection });
            EventManager.Publish(new SetScannedImagesTabVisibilityEvent { ImagesCount = 0 });
            ViewState = ViewState.Idle;
        }

        private void RefreshCommandBar()
        {
            RefreshCommandBinding();
            _saveProfessionalServiceCommand.RaiseCanExecuteChanged();
            _cancelSaveProfessionalServiceCommand.RaiseCanExecuteChanged();
        }

        private void OnActivateProfessionalServiceWindowEvent(ActivateProfessionalServiceWindowEvent e)
        {
            RefreshCommandBar();
        }

        #endregion

        #region Conditions

        /// <summary>
        /// A saved patient in the patient file, the screen shown, and no service workflow open.
        /// </summary>
        private bool CanStartProfessionalService()
        {
            var masterDataContext = WorkflowClientController.CurrentMasterWorkflowDataContext;
            return Visible && !Loading && ActivePatient != null && ActivePatientUniqueId != Guid.Empty && !ActivePatient.IsDeceased()
                && masterDataContext != null && masterDataContext.WorkflowType == WorkflowType.ConsultPatient
                && _currentContext == null;
        }

        /// <summary>
        /// A saved service of the active patient is shown and no workflow of the screen is open.
        /// </summary>
        private bool IsSavedServiceShown()
        {
            return Visible && CurrentProfessionalService != null && CurrentProfessionalService.UniqueId != Guid.Empty
                && CurrentProfessionalService.PatientUniqueId.Equals(ActivePatientUniqueId) && _currentContext == null;
        }

        #endregion

        #region Attach

        private void DoAttachScannedImage()
        {
            EventManager.Publish(new ShowAttachedImagesEvent { ShowAttachedImages = true });
        }

        private bool CanAttachScannedImage()
        {
            return Visible && CurrentProfessionalService != null && !IsDeleted(CurrentProfessionalService);
        }

        private void DoAttachNotes()
        {
            var attachNotesEvent = new AttachNotesEvent();
            attachNotesEvent.NoteData.Module = ModuleType.PatientProfessionalService;
            attachNotesEvent.NoteData.PatientUniqueId = ActivePatientUniqueId;
            attachNotesEvent.NoteData.ProfessionalService = CurrentProfessionalService;
            // Notes are attached to the shown service, as service notes keyed by its id.
            attachNotesEvent.NoteData.AddParameter(NoteType.Service, CurrentProfessionalService.UniqueId, ModuleSpecificType.ProfessionalServiceNote, string.Empty, CurrentProfessionalService.Number.ToString(), string.Empty);
            EventManager.Publish(attachNotesEvent);
        }

        private bool CanAttachNotes()
        {
            return Visible && ActivePatient != null && CurrentProfessionalService != null
                && CurrentProfessionalService.UniqueId != Guid.Empty && !IsDeleted(CurrentProfessionalService);
        }

        #endregion

        #region Printing

        /// <summary>
        /// Prints the receipt of the checked services (else the shown one); true previews it.
        /// </summary>
        private void PrintReceiptExecute(bool? printPreview)
        {
            OnPrintReceiptAdvancedOption(new PrintReceiptClinicalServiceEvent
            {
                TemplateType = PrintingTemplateType.LaserReceipt,
                PrintPreview = printPreview == true,
                IncludeClinicalServices = true,
                IncludeAdministrativeServices = true
            });
        }

        private bool PrintReceiptCanExecute(bool? printPreview)
        {
            return Visible && ActivePatient != null && GetSelectedOrCurrentProfessionalServices().Any();
        }

        /// <summary>
        /// Opens the receipt options; the ribbon hands the chosen options back in a
        /// PrintReceiptClinicalServiceEvent.
        /// </summary>
        private void PrintReceiptAdvancedOptionExecute(bool? printPreview)
        {
            EventManager.Publish(new ShowPrintReceiptAdvancedOptionParametersEvent
            {
                PrintReceiptAdvancedOptionParametersDataContract = new PrintReceiptAdvancedOptionParametersDataContract
                {
                    PrintPreview = printPreview == true,
                    IsFromPrescription = false
                }
            });
        }

        private bool PrintReceiptAdvancedOptionCanExecute(bool? printPreview)
        {
            return Visible && ActivePatient != null;
        }

        private void OnPrintReceiptAdvancedOption(PrintReceiptClinicalServiceEvent e)
        {
            var masterDataContext = WorkflowClientController.CurrentMasterWorkflowDataContext;
            if (e == null || ActivePatient == null || masterDataContext == null)
            {
                return;
            }

            var professionalServices = GetSelectedOrCurrentProfessionalServices();
            var printingReceiptParam = new PrintingReceiptParamDataContract
            {
                TemplateType = e.TemplateType,
                Patient = new DataContractBase { UniqueId = ActivePatientUniqueId },
                FullPatient = ActivePatient,
                ProfessionalServices = professionalServices.Select(p => new DataContractBase { UniqueId = p.UniqueId }).ToList(),
                ClinicalServices = professionalServices.Select(p => new DataContractBase { UniqueId = p.UniqueId }).ToList(),
                FullClinicalServices = professionalServices,
                NumberOfCopies = 1,
                StartDate = e.StartDate,
                EndDate = e.EndDate,
                IncludeRxFullyCoveredByInsurance = e.IncludeRxFullyCoveredByInsurance,
                IncludeRxCoveredByPaperClaim = e.IncludeRxCoveredByPaperClaim,
                IncludeClinicalServices = e.IncludeClinicalServices,
                IncludeAdministrativeServices = e.IncludeAdministrativeServices,
                IsRxToPrintBasedOnRxSelection = e.IsRxToPrintBasedOnRxSelection,
                CustomMessage = e.CustomMessage,
                IsIncomeTaxReceipt = e.IsIncomeTaxReceipt
            };

            _printWorkflowProxy.ExecutePrinting(masterDataContext.MasterIdentifier, printingReceiptParam, !e.PrintPreview, e.PrintPreview);
        }

        /// <summary>
        /// Opens the receipt options for an income tax receipt; the ribbon hands the chosen options
        /// back in a PrintReceiptClinicalServiceEvent.
        /// </summary>
        private void PrintIncomeTaxReceiptExecute()
        {
            EventManager.Publish(new ShowPrintReceiptAdvancedOptionParametersEvent
            {
                PrintReceiptAdvancedOptionParametersDataContract = new PrintReceiptAdvancedOptionParametersDataContract
                {
                    IsIncomeTaxReceipt = true,
                    IsFromPrescription = false
                }
            });
        }

        private void PrintCustomLabelCommandExecute()
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = true, SmartPopupType = ShellRibbonMenuSmartPopupType.PrintCustomLabel });
        }

        private void PrintProfessionalServiceDocumentsCommandExecute()
        {
            EventManager.Publish(new PrintProfessionalServiceEvent());
        }

        private bool PrintProfessionalServiceDocumentsCommandCanExecute()
        {
            return IsSavedServiceShown();
        }

        private void PrintPatientFileNotesCommandExecute()
        {
            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(new ShowShellRibbonMenuSmartPopupEventWithData<PrintPatientFileNotesAdditionalData>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.PrintPatientFileNotes,
                AdditionalData = new PrintPatientFileNotesAdditionalData { ProfessionalServices = GetSelectedOrCurrentProfessionalServices() }
            });
        }

        private bool PrintPatientFileNotesCommandCanExecute()
        {
            return Visible && ActivePatient != null && GetSelectedOrCurrentProfessionalServices().Any();
        }

        #endregion

        #region Price

        /// <summary>
        /// Opens the local price editor on a copy of the shown service; its save updates the
        /// service.
        /// </summary>
        private void ApplyPriceCommandExecute()
        {
            _professionalServiceModifyLocalViewModel.Value.SetProfessionalServiceDataContract((ProfessionalServiceDataContract)CurrentProfessionalService.Clone());
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = true, SmartPopupType = ShellRibbonMenuSmartPopupType.ProfessionalServiceApplyPrice });
        }

        private bool ApplyPriceCommandCanExecute()
        {
            return IsSavedServiceShown() && !IsDeleted(CurrentProfessionalService)
                && CurrentProfessionalService.ProfessionalServiceSource == ProfessionalServiceSource.AdministrativeService;
        }

        /// <summary>
        /// Opens the special-consideration editor of the shown service, whose codes are saved with it.
        /// </summary>
        private void AddInterventionAuthorizationCodeCommandExecute()
        {
            EventManager.Publish(new ShowSpecialConsiderationsEditorEvent());
        }

        /// <summary>
        /// A service is shown in a create or update workflow of the screen.
        /// </summary>
        private bool AddInterventionAuthorizationCodeCommandCanExecute()
        {
            return Visible && CurrentProfessionalService != null && !IsDeleted(CurrentProfessionalService) && _currentContext != null;
        }

        #endregion

        #region Create

        private void CreateProfessionalService(ProfessionalServiceSource professionalServiceSource, ProfessionalServiceType serviceType, ProfessionalServiceSubtype serviceSubtype = ProfessionalServiceSubtype.Undefined)
        {
            OnCreateProfessionalService(new CreateProfessionalServiceEvent
            {
                ProfessionalServiceSource = professionalServiceSource,
                ServiceType = serviceType,
                ServiceSubtype = serviceSubtype
            });
            RefreshCommandBinding();
        }

        private void CreateClinicalServiceCommandExecute()
        {
            CreateProfessionalService(ProfessionalServiceSource.RxAutomation, ProfessionalServiceType.Vigilance);
        }

        private bool CreateProfessionalServiceCommandCanExecute()
        {
            return CanStartProfessionalService() && IsClinicalServicePortalEnabled;
        }

        private void CreateOldAdministrativeServiceCommandExecute()
        {
            CreateProfessionalService(ProfessionalServiceSource.AdministrativeService, ProfessionalServiceType.Undefined);
        }

        private bool CreateOldAdministrativeServiceCommandCanExecute()
        {
            return CanStartProfessionalService();
        }

        /// <summary>
        /// A clinical service asked for from the patient portal is given in the clinical services
        /// portal as well.
        /// </summary>
        private void PatientPortalCreateClinicalServiceCommandExecute()
        {
            CreateProfessionalService(ProfessionalServiceSource.RxAutomation, ProfessionalServiceType.Vigilance);
        }

        private bool PatientPortalAddClinicalServiceCommandCanExecute()
        {
            return CanStartProfessionalService() && IsClinicalServicePortalEnabled;
        }

        private void CreateClinicalServiceRxConsultActionTempCommandExecute()
        {
            CreateProfessionalService(ProfessionalServiceSource.RxConsultAction, ProfessionalServiceType.Undefined);
        }

        private bool CreateProfessionalServiceRxConsultActionTempCommandCanExecute()
        {
            return CanStartProfessionalService();
        }

        /// <summary>
        /// An administrative service that is only claimed, with the claim-only code of the
        /// province.
        /// </summary>
        private void ClinicalServiceClaimOnlyCommandExecute()
        {
            CreateProfessionalService(ProfessionalServiceSource.AdministrativeService, ProfessionalServiceType.Undefined,
                IsQuebec ? ProfessionalServiceSubtype.QcClaimClaimOnly : ProfessionalServiceSubtype.Claim000ClaimOnly);
        }

        private bool ClinicalServiceClaimOnlyCommandCanExecute()
        {
            return CanStartProfessionalService();
        }

        /// <summary>
        /// The command of the ribbon button that creates an administrative service of the given type,
        /// made on first use.
        /// </summary>
        private DelegateCommand CreateAdministrativeServiceCommand(ProfessionalServiceAdministrativeServiceType administrativeServiceType)
        {
            DelegateCommand command;
            if (!_createAdministrativeServiceCommands.TryGetValue(administrativeServiceType, out command))
            {
                command = new DelegateCommand(() => CreateAdministrativeService(administrativeServiceType), CreateOldAdministrativeServiceCommandCanExecute);
                _createAdministrativeServiceCommands.Add(administrativeServiceType, command);
            }
            return command;
        }

        /// <summary>
        /// An administrative service whose payload carries its type.
        /// </summary>
        private void CreateAdministrativeService(ProfessionalServiceAdministrativeServiceType administrativeServiceType)
        {
            OnCreateProfessionalService(new CreateProfessionalServiceEvent
            {
                ProfessionalServiceSource = ProfessionalServiceSource.AdministrativeService,
                ServiceType = ProfessionalServiceType.Undefined,
                Payload = new AdministrativeServicePayloadData { AdministrativeServiceType = administrativeServiceType }.Serialize()
            });
            RefreshCommandBinding();
        }

        #endregion

        #region Modify, delete

        private void EditProfessionalServiceCommandExecute()
        {
            OnUpdateProfessionalService(new UpdateProfessionalServiceEvent { ProfessionalService = CurrentProfessionalService, AutoUpdate = false });
            RefreshCommandBinding();
        }

        private bool EditProfessionalServiceCommandCanExecute()
        {
            var masterDataContext = WorkflowClientController.CurrentMasterWorkflowDataContext;
            return IsSavedServiceShown() && !IsDeleted(CurrentProfessionalService)
                && masterDataContext != null && masterDataContext.WorkflowType == WorkflowType.ConsultPatient
                && WorkflowClientController.FindWorkflowByKey(CurrentProfessionalService.UniqueId, null) == null;
        }

        /// <summary>
        /// Deletes the checked services, else the shown one.
        /// </summary>
        private void DeleteProfessionalServiceCommandExecute()
        {
            var masterDataContext = WorkflowClientController.CurrentMasterWorkflowDataContext;
            var masterIdentifier = masterDataContext != null && masterDataContext.MasterIdentifier != null ? masterDataContext.MasterIdentifier.Clone() as WorkflowMasterIdentifier : null;

            var selectedServices = GetListSelectedProfessionalService(true).ToList();
            if (selectedServices.Any())
            {
                DeleteProfessionalServices(selectedServices, masterIdentifier);
            }
            else if (CurrentProfessionalService != null && masterIdentifier != null && masterIdentifier.MasterInstanceId != Guid.Empty)
            {
                _deleteProfessionalServiceWorkflowProxy.Delete(masterIdentifier, CurrentProfessionalService, false);
                _currentProfessionalServiceProxy = _deleteProfessionalServiceWorkflowProxy;
            }
            RefreshCommandBinding();
        }

        /// <summary>
        /// The update command of the screen starts the update workflow of the shown service.
        /// </summary>
        private bool CanStartUpdateWorkflow(object parameter)
        {
            return EditProfessionalServiceCommandCanExecute();
        }

        private void StartUpdateWorkflow(object parameter)
        {
            Dispatcher.LaunchInUiThread(EditProfessionalServiceCommandExecute);
        }

        #endregion

        #region Agenda, lab test

        private void CreateAppointmentExecute()
        {
            PublishShowAppointmentWindow(AppointmentCommunicationMethod.InPerson);
        }

        private bool CreateAppointmentCanExecute()
        {
            return Visible && ActivePatient != null && ActivePatientUniqueId != Guid.Empty && !ActivePatient.IsDeceased();
        }

        /// <summary>
        /// This differs from the in-person appointment only in the video communication method.
        /// </summary>
        private void CreateVirtualVisitExecute()
        {
            PublishShowAppointmentWindow(AppointmentCommunicationMethod.VirtualVisit);
        }

        private bool CreateVirtualVisitCanExecute()
        {
            return CreateAppointmentCanExecute();
        }

        private void PublishShowAppointmentWindow(AppointmentCommunicationMethod communicationMethod)
        {
            EventManager.Publish(new ShowAppointmentWindowEvent
            {
                ShowAppointmentWindowParam = new ShowAppointmentWindowParamDataContract
                {
                    Patient = ActivePatient,
                    AppointmentCommunicationMethod = communicationMethod
                }
            });
        }

        private void LabTestClinicalServiceCreateExecute()
        {
            WorkflowClientController.StartLabTests(null);
        }

        private bool LabTestClinicalServiceCreateCanExecute()
        {
            return Visible && ActivePatient != null && ActivePatientUniqueId != Guid.Empty && ActivePatient.CanHaveLabResult()
                && !WorkflowClientController.IsUpdatePatientWorkflowExists(ActivePatientUniqueId);
        }

        #endregion
    }
}
