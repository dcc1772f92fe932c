using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Xaml;
using System.Xml.Serialization;
using Infrastructure.Common;
using Infrastructure.Common.Collection;
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Address;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Parameter;
using Infrastructure.DataContract.Pricing.Enum;
using Infrastructure.DataContract.Search;
using Infrastructure.DataContract.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Torsatro;
using Infrastructure.Workflow.Client.Interface.Prescription;
using Infrastructure.Workflow.Client.Interface.Printing;
using Infrastructure.Workflow.Client.Proxy;
using Infrastructure.WPF.Command;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Pharmacy.Common.Helper;
using Pharmacy.Common.Interface;
using Pharmacy.DataContract.Claim;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Enum;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Message.Patient;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using ThirdPartySpecialConsiderationDataContract = Pharmacy.DataContract.Prescription.ThirdPartySpecialConsiderationDataContract;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.DataContract.Workflow.Definition.Claim;
using Pharmacy.Presentation.Command;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.Container.Event.Prescription;
using static Pharmacy.Presentation.Container.Event.Prescription.PrescriptionStatusChangeViewModelEvent;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.EventsHistory;
using Pharmacy.Presentation.Container.Interface.Note;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Container.Interface.Prescription.QC;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Helpers.Interface;
using Pharmacy.Presentation.Module.Note.Interface;
using Pharmacy.Presentation.Module.Prescription.Commands;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Prescription.Converter;
using Pharmacy.Presentation.Module.Prescription.Enums;
using Pharmacy.Presentation.Module.Prescription.HoaGridControl;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.Module.Prescription.Interface.RxList;
using Pharmacy.Presentation.Module.Prescription.PrismEvents;
using Pharmacy.Presentation.TorsaTro.Interface;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;
using Xceed.Wpf.Toolkit;
using Binding = System.Windows.Data.Binding;
using Infrastructure.Workflow.Client.Event;
using Infrastructure.WPF;
using Infrastructure.DataContract.Helper;
using Infrastructure.Workflow.Client.Interface.Patient;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using Pharmacy.Presentation.Module.Prescription.Controllers.Params;
using StakeholderType = Infrastructure.DataContract.CDM.Enum.StakeholderType;
using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public partial class PrescriptionViewModel
    {
        #region Constructor

        /// <summary>
        /// Controllers, helpers and data handlers come as factories and are resolved on first use;
        /// the workflow proxies come as instances. The province view models pass the same list.
        /// </summary>
        public PrescriptionViewModel(Func<IWorkflowClientController> workflowClientControllerFactory, IWorkflowMessageManager workflowMessageManager, Func<IWorkflowClientManager> workflowClientManagerFactory, Func<IPrescriptionDetailCompositeViewModelController> prescriptionControllerFactory, Func<IPrescriptionServiceTreeViewController> prescriptionSummaryControllerFactory, Func<IPrescriptionDetailController> prescriptionDetailControllerFunc, Func<IPrescriptionSigController> prescriptionSigControllerFunc, Func<IPrescriptionCompoundController> prescriptionCompoundControllerFunc, Func<IPrescriptionPharmaNetComplInfoController> disInformationsControllerFunc,
            Func<IPrescriptionThirdPartySettingsController> thirdPartySettingsControllerFunc, Func<ILastServiceTreeItemController> lastServiceControllerFunc, Func<IApplicationLoggerController> diagnosticControllerFactory, Func<IImageProcessor> imageProcessorFunc, Func<ITaxesHelper> detailPricingTaxesHelperFunc, Func<IHoaGridManager> detailDosageHoaGridManagerFunc,
            Func<IClaimingHelper> claimingHelperFunc, Func<IInsuranceDataHandler> insuranceDataHandlerFunc,
            Func<IPrescriptionPricingController> prescriptionPricingControllerFunc, Func<IPrescriptionButtonsController> prescriptionButtonsControllerFunc, Func<IDisController> disControllerFunc,
            IConsultPrescriptionWorkflowProxy consultPrescriptionWorkflowProxy, ICreatePrescriptionWorkflowProxy createPrescriptionWorkflowProxy, IUpdatePrescriptionServiceWorkflowProxy updatePrescriptionServiceWorkflowProxy,
            IDeletePrescriptionServiceWorkflowProxy deletePrescriptionServiceWorkflowProxy, IDeletePrescriptionWorkflowProxy deletePrescriptionWorkflowProxy, IMovePrescriptionWorkflowProxy movePrescriptionWorkflowProxy,
            IAbortPrescriptionWorkflowProxy abortPrescriptionWorkflowProxy, IResendPrescriptionWorkflowProxy resendPrescriptionWorkflowProxy, IRefillPrescriptionWorkflowProxy refillPrescriptionWorkflowProxy,
            IPatientPortalProcessRequestWorkflowProxy patientPortalProcessRequestWorkflowProxy, IDeleteTransferPrescriptionWorkflowProxy deleteTransferPrescriptionWorkflowProxy,
            ITransferPrescriptionWorkflowProxy transferPrescriptionWorkflowProxy, IUpdatePatientWorkflowProxy updatePatientWorkflowProxy,
            ICreateElectronicRefillAuthorizationWorkflowProxy createElectronicRefillAuthorizationWorkflowProxy, IPrescribeAcceptedERarPrescriptionWorkflowProxy prescribeAcceptedERarPrescriptionWorkflowProxy,
            IBatchImportPrescriptionWorkflowProxy batchImportPrescriptionWorkflowProxy, IPrintingWorkflowProxy printWorkflowProxy, ISendToPacmedWorkflowProxy sendToPacmedWorkflowProxy,
            IPrintSheetWorkflowProxy printSheetWorkflowProxy, IUpdateMultiplePrescriptionServiceWorkflowProxy updateMultiplePrescriptionServiceWorkflowProxy, Func<ICdmDataHandler> cdmDataHandlerFunc,
            Func<IPrescriptionScannedImagesController> prescriptionScannedImagesControllerFunc, Func<IViewportManager> viewportManagerFunc, Func<IPrescriptionPrescriberController> prescriptionPrescriberControllerFunc,
            Func<PackSearchHelper> packSearchHelperFunc, Func<IDisDataHandler> disDataHandlerFunc, Func<ITorsaTroController> torsaTroControllerFunc, Func<IPrescriptionStatusChangeController> changeStatusControllerFunc,
            Func<IThirdPartyHelper> thirdPartyHelperFunc, Func<IPrescriptionProductCategoryController> prescriptionProductCategoryControllerFunc, IModulePrescriptionProxy modulePrescriptionProxy,
            Func<IPrescriptionOriginalRxController> prescriptionOriginalRxControllerFunc, Func<IPrescriptionServiceSummaryHelper> prescriptionServiceSummaryHelperFunc,
            Func<IWaiveAndDiscountHelper> waiveAndDiscountHelperFunc, ISynchronizePrescriptionWorkflowProxy synchronizePrescriptionWorkflowProxy,
            Func<IPrescriptionAdminServDetailController> prescriptionAdminServDetailControllerFunc, Func<IPrescriptionQuantitiesController> prescriptionQuantitiesControllerFunc,
            Func<IMedicationAdministrationRecordController> prescriptionMedicationAdministrationRecordController, Func<IWorkflowDefinitionResolver> workflowDefinitionResolverFactory,
            ICreateNoteWorkflowProxy createNoteWorkflowProxy)
            : base(typeof(PrescriptionViewModel).Name)
        {
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            _workflowMessageManager = workflowMessageManager;
            _workflowClientManagerFactory = new Lazy<IWorkflowClientManager>(workflowClientManagerFactory);
            _workflowDefinitionResolver = new Lazy<IWorkflowDefinitionResolver>(workflowDefinitionResolverFactory);

            _prescriptionControllerFactory = new Lazy<IPrescriptionDetailCompositeViewModelController>(prescriptionControllerFactory);
            _prescriptionSummaryControllerFactory = new Lazy<IPrescriptionServiceTreeViewController>(prescriptionSummaryControllerFactory);
            _lastServiceTreeItemControllerFactory = new Lazy<ILastServiceTreeItemController>(lastServiceControllerFunc);
            _prescriptionDetailControllerLazy = new Lazy<IPrescriptionDetailController>(prescriptionDetailControllerFunc);
            _prescriptionQuantitiesControllerLazy = new Lazy<IPrescriptionQuantitiesController>(prescriptionQuantitiesControllerFunc);
            _prescriptionSigControllerLazy = new Lazy<IPrescriptionSigController>(prescriptionSigControllerFunc);
            _prescriptionCompoundControllerLazy = new Lazy<IPrescriptionCompoundController>(prescriptionCompoundControllerFunc);
            _disInformationsControllerLazy = new Lazy<IPrescriptionPharmaNetComplInfoController>(disInformationsControllerFunc);
            _prescriptionPricingControllerLazy = new Lazy<IPrescriptionPricingController>(prescriptionPricingControllerFunc);
            _thirdPartySettingsControllerLazy = new Lazy<IPrescriptionThirdPartySettingsController>(thirdPartySettingsControllerFunc);
            _prescriptionScannedImagesControllerLazy = new Lazy<IPrescriptionScannedImagesController>(prescriptionScannedImagesControllerFunc);
            _prescriptionPrescriberControllerLazy = new Lazy<IPrescriptionPrescriberController>(prescriptionPrescriberControllerFunc);
            _prescriptionOriginalRxControllerLazy = new Lazy<IPrescriptionOriginalRxController>(prescriptionOriginalRxControllerFunc);
            _prescriptionMedicationAdministrationRecordControllerLazy = new Lazy<IMedicationAdministrationRecordController>(prescriptionMedicationAdministrationRecordController);
            _torsaTroControllerLazy = new Lazy<ITorsaTroController>(torsaTroControllerFunc);
            _changeStatusControllerLazy = new Lazy<IPrescriptionStatusChangeController>(changeStatusControllerFunc);
            _prescriptionButtonsControllerLazy = new Lazy<IPrescriptionButtonsController>(prescriptionButtonsControllerFunc);
            _disControllerLazy = new Lazy<IDisController>(disControllerFunc);
            _applicationLoggerControllerFactory = new Lazy<IApplicationLoggerController>(diagnosticControllerFactory);
            _prescriptionProductCategoryControllerLazy = new Lazy<IPrescriptionProductCategoryController>(prescriptionProductCategoryControllerFunc);
            _prescriptionAdminServDetailControllerLazy = new Lazy<IPrescriptionAdminServDetailController>(prescriptionAdminServDetailControllerFunc);
            _prescriptionServiceSummaryHelper = new Lazy<IPrescriptionServiceSummaryHelper>(prescriptionServiceSummaryHelperFunc);
            _waiveAndDiscountHelper = new Lazy<IWaiveAndDiscountHelper>(waiveAndDiscountHelperFunc);

            _viewportManagerLazy = new Lazy<IViewportManager>(viewportManagerFunc);
            _detailPricingTaxesHelperLazy = new Lazy<ITaxesHelper>(detailPricingTaxesHelperFunc);
            _detailDosageHoaGridManagerLazy = new Lazy<IHoaGridManager>(detailDosageHoaGridManagerFunc);
            _packSearchHelper = new Lazy<PackSearchHelper>(packSearchHelperFunc);
            _claimingHelperLazy = new Lazy<IClaimingHelper>(claimingHelperFunc);
            _cdmDataHandlerLazy = new Lazy<ICdmDataHandler>(cdmDataHandlerFunc);
            _disDataHandler = new Lazy<IDisDataHandler>(disDataHandlerFunc);
            _insuranceDataHandlerLazy = new Lazy<IInsuranceDataHandler>(insuranceDataHandlerFunc);
            _imageProcessor = new Lazy<IImageProcessor>(imageProcessorFunc);
            _thirdPartyHelperLazy = new Lazy<IThirdPartyHelper>(thirdPartyHelperFunc);

            _consultPrescriptionWorkflowProxy = consultPrescriptionWorkflowProxy;
            _createPrescriptionWorkflowProxy = createPrescriptionWorkflowProxy;
            _updatePrescriptionServiceWorkflowProxy = updatePrescriptionServiceWorkflowProxy;
            _deletePrescriptionServiceWorkflowProxy = deletePrescriptionServiceWorkflowProxy;
            _deletePrescriptionWorkflowProxy = deletePrescriptionWorkflowProxy;
            _movePrescriptionWorkflowProxy = movePrescriptionWorkflowProxy;
            _abortPrescriptionWorkflowProxy = abortPrescriptionWorkflowProxy;
            _resendPrescriptionWorkflowProxy = resendPrescriptionWorkflowProxy;
            _updateMultiplePrescriptionServiceWorkflowProxy = updateMultiplePrescriptionServiceWorkflowProxy;
            _createNoteWorkflowProxy = createNoteWorkflowProxy;
            _deleteTransferPrescriptionWorkflowProxy = deleteTransferPrescriptionWorkflowProxy;
            _refillPrescriptionWorkflowProxy = refillPrescriptionWorkflowProxy;
            _patientPortalProcessRequestWorkflowProxy = patientPortalProcessRequestWorkflowProxy;
            _transferPrescriptionWorkflowProxy = transferPrescriptionWorkflowProxy;
            _createElectronicRefillAuthorizationWorkflowProxy = createElectronicRefillAuthorizationWorkflowProxy;
            _prescribeAcceptedERarPrescriptionWorkflowProxy = prescribeAcceptedERarPrescriptionWorkflowProxy;
            _batchImportPrescriptionWorkflowProxy = batchImportPrescriptionWorkflowProxy;
            _printWorkflowProxy = printWorkflowProxy;
            _sendToPacmedWorkflowProxy = sendToPacmedWorkflowProxy;
            _printSheetWorkflowProxy = printSheetWorkflowProxy;
            _synchronizePrescriptionWorkflowProxy = synchronizePrescriptionWorkflowProxy;
            _updatePatientWorkflowProxy = updatePatientWorkflowProxy;
            _modulePrescriptionProxy = modulePrescriptionProxy;

            _converter = new Pharmacy.DataContract.Converter.PrescriptionDataContextConverter();
            _placeholderSummaryConverter = new PlaceholderSummaryDataContractConverter();
            _prescriptionListHistory = new ConcurrentDictionary<Guid, bool>();
            _detailPricingClaimTransactionViewModels = new ObservableConcurrentCollection<IClaimTransactionsViewModel>();
            EventManager.Subscribe<LoadThirdPartiesEvent>(OnLoadThirdParties);

            _createPrescriptionWorkflowProxy.OnInitializeRequestData.Event += InternalInitializePrescriptionRequestData;
            _updatePrescriptionServiceWorkflowProxy.OnInitializeRequestData.Event += InternalInitializePrescriptionRequestData;
            _refillPrescriptionWorkflowProxy.OnInitializeRequestData.Event += InternalInitializePrescriptionRequestData;

            // Sub view models are created on first use.

            _specialConsiderationsEditorViewModel = GetViewModelFactory<ISpecialConsiderationsEditorViewModel>();
            _dosageInstructionViewModel = GetViewModelFactory<IDisDosageInstructionViewModel>();
            _originalRxDosageInstructionViewModel = GetViewModelFactory<IDisDosageInstructionViewModel>();
            _detailProductProductSearchViewModelLazy = GetViewModelFactory<IProductSearchViewModel>();
            _detailPrescriberPrescriberSearchViewModelLazy = GetViewModelFactory<IPrescriberSearchViewModel>();
            _detailPricingPriceCodeSearchViewModelLazy = GetViewModelFactory<IPriceCodeSearchViewModel>();
            _detailPrescribePriceCodeSearchViewModelLazy = GetViewModelFactory<IPriceCodeSearchViewModel>();
            _detailProductPrescriptionPraModalViewModelLazy = GetViewModelFactory<IPrescriptionPRAModalViewModel>();
            _detailIdentificationPrescriptionStatusChangeViewModelLazy = GetViewModelFactory<IPrescriptionStatusChangeViewModel>();
            _detailPrescriberEstablishmentSearchViewModelLazy = GetViewModelFactory<IEstablishmentSearchViewModel>();
            _detailDosageAdministrationRouteSearchViewModelLazy = GetViewModelFactory<IAdministrationRouteSearchViewModel>();
            _disDetailDisSummaryIndicationCodeSearchViewModelLazy = GetViewModelFactory<IIndicationCodeSearchViewModel>();
            _disDetailDisDetailsPrescriptionIndicationLazy = GetViewModelFactory<IPrescriptionIndicationViewModel>();
            _otherDispensingOptionGridLazy = GetViewModelFactory<IDispensingOptionPrescriptionGridViewModel>();
            _otherScannedImagesBrowserViewModelLazy = GetViewModelFactory<IPrescriptionScannedImagesBrowserViewModel>();
            _externalModuleNmsViewModelLazy = GetViewModelFactory<INmsExternalModuleViewModel>();
            _detailAdminServPharmacoProfilePrescriberSearchViewModelLazy = GetViewModelFactory<IPrescriberSearchViewModel>();
            _detailAdminServEmergencyTransportPrescriberSearchViewModelLazy = GetViewModelFactory<IPrescriberSearchViewModel>();
            _detailAdminServDrugTeachingPrescriberSearchViewModelLazy = GetViewModelFactory<IPrescriberSearchViewModel>();
            _detailAdminServPalliativeCareClientSupportPrescriberSearchViewModelLazy = GetViewModelFactory<IPrescriberSearchViewModel>();
            _detailAdminServClientSupportAfterHospitalizationPrescriberSearchViewModelLazy = GetViewModelFactory<IPrescriberSearchViewModel>();
            _detailAdminServEmergencyDrugAdministrationPrescriberSearchViewModelLazy = GetViewModelFactory<IPrescriberSearchViewModel>();
            _detailAdminServOnCallServicePrescriberSearchViewModelLazy = GetViewModelFactory<IPrescriberSearchViewModel>();
            _detailAdminServClinicalServiceClaimOnlyPrescriberSearchViewModelLazy = GetViewModelFactory<IPrescriberSearchViewModel>();
            _detailAdminServWaiverFeeForLateRegistrationPrescriberSearchViewModelLazy = GetViewModelFactory<IPrescriberSearchViewModel>();
            _detailAdminServPharmacoProfileEstablishmentSearchViewModelLazy = GetViewModelFactory<IEstablishmentSearchViewModel>();
            _detailAdminServEmergencyTransportEstablishmentSearchViewModelLazy = GetViewModelFactory<IEstablishmentSearchViewModel>();
            _detailAdminServDrugTeachingEstablishmentSearchViewModelLazy = GetViewModelFactory<IEstablishmentSearchViewModel>();
            _detailAdminServPalliativeCareClientSupportEstablishmentSearchViewModelLazy = GetViewModelFactory<IEstablishmentSearchViewModel>();
            _detailAdminServClientSupportAfterHospitalizationEstablishmentSearchViewModelLazy = GetViewModelFactory<IEstablishmentSearchViewModel>();
            _detailAdminServOnCallServiceEstablishmentSearchViewModelLazy = GetViewModelFactory<IEstablishmentSearchViewModel>();
            _detailAdminServPharmaceuticalAssessmentOTCPrescriberSearchViewModelLazy = GetViewModelFactory<IPrescriberSearchViewModel>();
            _detailAdminServPharmaceuticalAssessmentOTCEstablishmentSearchViewModelLazy = GetViewModelFactory<IEstablishmentSearchViewModel>();
            _detailAdminServPackagingFeePrescriberSearchViewModelLazy = GetViewModelFactory<IPrescriberSearchViewModel>();
            _detailAdminServPackagingFeeEstablishmentSearchViewModelLazy = GetViewModelFactory<IEstablishmentSearchViewModel>();
            _detailAdminServVaccinePrescriberSearchViewModelLazy = GetViewModelFactory<IPrescriberSearchViewModel>();
            _transferTransferInformationEstablishmentSearchViewModelLazy = GetViewModelFactory<IEstablishmentSearchViewModel>();
            _transferInEstablishmentSearchViewModelLazy = GetViewModelFactory<IEstablishmentSearchViewModel>();
            _transferTransferInformationPharmacistSearchViewModelLazy = GetViewModelFactory<IPharmacistSearchViewModel>();
            _transferInPharmacistSearchViewModelLazy = GetViewModelFactory<IPharmacistSearchViewModel>();
            _detailOrignalRxPrescriberSearchViewModelLazy = GetViewModelFactory<IPrescriberSearchViewModel>();
            _detailOriginalRxProductSearchViewModelLazy = GetViewModelFactory<IProductSearchViewModel>();
            _otherSpecialConsiderationsGridViewModelLazy = GetViewModelFactory<IPrescriptionThirdPartySettingsGridViewModel>();
            _detailProductCompoundViewModelLazy = GetViewModelFactory<IPrescriptionCompoundGridViewModel>();
            _prescriberCreateViewModelLazy = GetViewModelFactory<IPrescriberCreateViewModel>();
            _erarDetailViewModelLazy = GetViewModelFactory<IErarDetailViewModel>();
            _torsaTroErrorViewModelLazy = GetViewModelFactory<ITorsaTroErrorViewModel>();
            _prescriptionDispensesEditorViewModelLazy = GetViewModelFactory<IPrescriptionDispensesEditorViewModel>();
            _disPrescriptionStatusChangeViewModelLazy = GetViewModelFactory<IPrescriptionStatusChangeViewModel>();
            _disPrescriberLocationViewModelLazy = GetViewModelFactory<IDisServiceLocationViewModel>();
            _disOwningPharmacyLocationViewModelLazy = GetViewModelFactory<IDisServiceLocationViewModel>();
            _disPrescriberLocationDetailsViewModelLazy = GetViewModelFactory<ILocationDetailsViewModel>();
            _disOwningPharmacyLocationDetailsViewModelLazy = GetViewModelFactory<ILocationDetailsViewModel>();
            _prescriptionStakeHolderEditorViewModelLazy = GetViewModelFactory<IPrescriptionStakeHolderEditorViewModel>();
            _rxEventsHistory = GetViewModelFactory<IEventsHistoryViewModel>();
            _prescriptionCancelReasonViewModelLazy = GetViewModelFactory<ICancelReasonViewModel>();
            _detailQuantitiesBalanceOwingViewModelLazy = GetViewModelFactory<IPrescriptionBalanceOwingViewModel>();
            SubscribeManageBalanceOwing();
            _centralDataManagerViewModelLazy = GetViewModelFactory<ICentralDataManagerViewModel>();
            _careProviderEditorViewModelLazy = GetViewModelFactory<IPatientDetailCareProviderEditorViewModel>();
            _preparationAdjustmentViewModelLazy = GetViewModelFactory<IPreparationAdjustmentViewModel>();
            _prescriptionLinksViewModelLazy = GetViewModelFactory<IPrescriptionLinksViewModel>();
            _prescriptionNoteViewModelLazy = GetViewModelFactory<IPrescriptionNoteViewModel>();
            _detailAdminServTrainingPrescriberSearchViewModelLazy = GetViewModelFactory<IPrescriberSearchViewModel>();
            _detailAdminServDeprescribingPrescriberSearchViewModelLazy = GetViewModelFactory<IPrescriberSearchViewModel>();
            _disDetailInformationDisAuthorizationReasonCodesLazy = GetViewModelFactory<IPrescriptionDisAuthorizationCodesViewModel>();
            _disDetailInformationDisExceptionDrugCodeLazy = GetViewModelFactory<IPrescriptionDisAuthorizationCodesViewModel>();
            _detailAdminServEmergencyDrugAdministrationProductSearchViewModelLazy = GetViewModelFactory<IProductSearchViewModel>();
            _detailAdminServClinicalServiceClaimOnlyClinicalServiceTypeSearchViewModelLazy = GetViewModelFactory<IClinicalServiceTypeSearchViewModel>();
            _detailAdminServClinicalServiceClaimOnlyProductSearchViewModelLazy = GetViewModelFactory<IProductSearchViewModel>();
            _detailAdminServPatientSupportProgramPrescriberSearchViewModelLazy = GetViewModelFactory<IPrescriberSearchViewModel>();
            PrescriptionListLazy = GetViewModelFactory<IPrescriptionListViewModel>();
            _batchSpecialConsiderationEditorLazy = GetViewModelFactory<ISpecialConsiderationsEditorViewModel>();

            // The Rx list is a dependent instance of this screen: the Rx chosen in it is loaded here.
            Subscribe<PrescriptionListViewModelEvent.SelectedPrescription>(PrescriptionListLazy.Value, OnPrescriptionListSelectedPrescription);
            SubscribePrescriptionListEvents();
            SubscribeRxScreenRequests(workflowMessageManager);

            // The Rx ribbon (PrescriptionViewModel.Ribbon.cs): workflow starts, the ribbon's popups
            // and the answers of those popups.
            _createPrescriptionCommand = new DelegateCommand<short?>(attribute => CreatePrescription(attribute, false));
            _createDeferredPrescriptionCommand = new DelegateCommand<short?>(attribute => CreatePrescription(attribute, true));
            _createOtcPrescriptionCommand = new DelegateCommand<short?>(attribute => CreatePrescription(attribute, false));
            _duplicatePrescriptionCommand = new DelegateCommand<bool?>(DuplicatePrescriptions);
            _refillPrescriptionCommand = new NoReentrancyDelegateCommand(RefillPrescriptions);
            _refillWithModificationCommand = new DelegateCommand(() => ShowRibbonPopup(ShellRibbonMenuSmartPopupType.RxRefillWithChanges));
            _batchClaimCommand = new DelegateCommand(() => ResendClaims(false));
            _claimWithOldRamqNumberCommand = new DelegateCommand(() => ResendClaims(true));
            _batchManagementStatusCommand = new DelegateCommand(() => ShowRibbonPopup(ShellRibbonMenuSmartPopupType.RxManageInBatch));
            _deleteOriginalPrescriptionCommand = new DelegateCommand(DeletePrescriptions);
            _deletePrescriptionServiceCommand = new DelegateCommand(DeletePrescriptionServices);
            _movePrescriptionCommand = new DelegateCommand(() => ShowRibbonPopup(ShellRibbonMenuSmartPopupType.MoveRxSearchPatient));
            _transferOutCommand = new DelegateCommand(() => BeforeTransfer(TransferType.Out, TransferInType.None));
            _transferInNewRxCommand = new DelegateCommand(() => BeforeTransfer(TransferType.In, TransferInType.CreateNewRx));
            _transferInAddToRxCommand = new DelegateCommand(() => BeforeTransfer(TransferType.In, TransferInType.AddToExistingRx));
            _deleteTransferInCommand = new DelegateCommand(() => DeleteTransfers(TransferType.In));
            _deleteTransferOutCommand = new DelegateCommand(() => DeleteTransfers(TransferType.Out));
            _printLabelCommand = new DelegateCommand<CommandSourceParameter>(parameter => PrintPrescriptions(Infrastructure.DataContract.CDM.Enum.PrintingTemplateType.Label));
            _printPatientLabelCommand = new DelegateCommand(() => PrintPrescriptions(Infrastructure.DataContract.CDM.Enum.PrintingTemplateType.PatientLabel));
            _printTransferOutCommand = new DelegateCommand(() => PrintPrescriptions(Infrastructure.DataContract.CDM.Enum.PrintingTemplateType.TransferOut));
            _printScheduleListCommand = new DelegateCommand(() => ShowPrintParametersPopup(ShellRibbonMenuSmartPopupType.PrintScheduleList));
            _printProfessionalCommunicationCommand = new DelegateCommand(() => ShowPrintParametersPopup(ShellRibbonMenuSmartPopupType.PrintProfessionalCommunication));

            _printCompoundBreakdownCommand = new DelegateCommand(() => ShowRibbonPopup(ShellRibbonMenuSmartPopupType.PrintCompoundBreakdown));
            _printCompoundPreparationSheetCommand = new DelegateCommand(PrintCompoundPreparationSheet);
            _printPillboxJustificationCommand = new DelegateCommand(ShowPrintPillboxJustification);
            _printChronicServiceJustificationCommand = new DelegateCommand(() => ShowRibbonPopup(ShellRibbonMenuSmartPopupType.PrintChronicServiceJustification));
            _printPatientAdvicesCommand = new DelegateCommand(PrintPatientAdvices);
            _printAuthorizationCodeRequestCommand = new DelegateCommand(ShowPrintAuthorizationCodeRequest);
            _printMedicationAdministrationRecordCommand = new DelegateCommand(ShowPrintMedicationAdministrationRecord);
            _printAuthorizationCodeRequestForSpecificProductCommand = new DelegateCommand(() => ShowRibbonPopup(ShellRibbonMenuSmartPopupType.PrintAuthorizationCodeRequestForSpecificProduct));
            _therapeuticAdvisorPartialAnalysisCommand = new DelegateCommand<bool?>(AnalyzePrescription);
            _showProductMonographCommand = new DelegateCommand(() => ShowMonograph(Pharmacy.DataContract.Vigilance.Enum.MonographType.Product));
            _showCounsellingSheetCommand = new DelegateCommand(() => ShowMonograph(Pharmacy.DataContract.Vigilance.Enum.MonographType.Patient));
            _printCounsellingSheetCommand = new DelegateCommand(PrintCounsellingSheets);
            _patientPortalRefillRequestCommand = new DelegateCommand<short?>(ProcessPatientPortalRequests);
            _printMedicationCardCommand = new DelegateCommand(() => PrintPrescriptions(Infrastructure.DataContract.CDM.Enum.PrintingTemplateType.MedicationCardAlt));
            _printFilingCardNarcoticCommand = new DelegateCommand(() => PrintPrescriptions(Infrastructure.DataContract.CDM.Enum.PrintingTemplateType.NarcoticsRxFilingCardAlt));
            _printFilingCardTransferCommand = new DelegateCommand(() => PrintPrescriptions(Infrastructure.DataContract.CDM.Enum.PrintingTemplateType.TransferInFilingCardAlt));
            _printFilingCardCommand = new DelegateCommand<short?>(attribute => PrintPrescriptions(Infrastructure.DataContract.CDM.Enum.PrintingTemplateType.VerbalRxFilingCardAlt));
            _printFilingCardPharmaceuticalAssessmentOTCCommand = new DelegateCommand(() => PrintPrescriptions(Infrastructure.DataContract.CDM.Enum.PrintingTemplateType.PharmaceuticalAssessmentOtcFilingCard));
            _printDeliveryFormCommand = new DelegateCommand(ShowPrintDeliveryForm);
            _printCompliancePackCommand = new DelegateCommand(() => { _isCompliancePackAsked = true; EventManager.Publish(new Pharmacy.Presentation.PrismEvent.ShowPrescriptionCompliancePackParametersEvent { PrescriptionCompliancePackParametersDataContract = new PrescriptionCompliancePackParametersDataContract() }); });
            _printCompliancePackPreparationCommand = new DelegateCommand(() => { _isCompliancePackPreparationAsked = true; EventManager.Publish(new Pharmacy.Presentation.PrismEvent.ShowPrescriptionCompliancePackPreparationParametersEvent { PrescriptionCompliancePackParametersDataContract = new PrescriptionCompliancePackParametersDataContract() }); });
            _incidentCreateCommand = new DelegateCommand(CreateIncident);
            _attachNotesCommand = new DelegateCommand(AttachNotes);
            _importFromLinkedPharmaciesCommand = new DelegateCommand(() => EventManager.Publish(new Pharmacy.Presentation.PrismEvent.SearchInLinkedPharmaciesEvent { Patient = ViewModelFactory.ApplicationContext.ActivePatient }));
            _rxManageProviderCommand = new DelegateCommand(ShowManageProviders);
            _reactivateStoppedRxCommand = new DelegateCommand(ReactivateStoppedPrescriptions);
            _startStopRxCommand = new DelegateCommand<CloseDiscontinuationEvent>(StopPrescriptions);
            PrescriptionCommands.StartUpdateRxCommand.RegisterCommand(_startStopRxCommand);
            // The screen's save and cancel buttons (PrescriptionSaveCancelButtons) save or cancel the Rx workflow on screen.
            _savePrescriptionCommand = new DelegateCommand(SavePrescription, CanSavePrescription);
            _cancelSavePrescriptionCommand = new DelegateCommand(CancelSavePrescription, CanCancelSavePrescription);
            PrescriptionCommands.SavePrescriptionCompositeCommand.RegisterCommand(_savePrescriptionCommand);
            PrescriptionCommands.CancelSavePrescriptionCompositeCommand.RegisterCommand(_cancelSavePrescriptionCommand);
            // Ctrl+S and Ctrl+Q (ShellPrescriptionViewModel) save or cancel the same way.
            EventManager.Subscribe<SaveCancelPrescriptionEvent>(e => { if (e.IsCancel) CancelSavePrescription(); else SavePrescription(); });
            _submitDispensesToDisCommand = new DelegateCommand(SubmitDispensesToDis);
            _batchImportPrescriptionCommand = new DelegateCommand(ImportDisPrescriptionsLocally);
            _adaptRenewPrescriptionCommand = new DelegateCommand(AdaptRenewPrescriptions);
            _prescribePrescriptionCommand = new DelegateCommand(PrescribePrescription);
            _printPrescriptionListCommand = new DelegateCommand(() => ShowRibbonPopup(ShellRibbonMenuSmartPopupType.PrintDetailedRxList));
            _sendRxToDispenserCommand = new DelegateCommand(() => ShowRibbonPopup(ShellRibbonMenuSmartPopupType.SendRxToDispenserParameters));
            _applyAuthorizationCommand = new DelegateCommand(ApplyAuthorizations);
            _printRefillAuthorizationCommand = new DelegateCommand(ShowPrintRefillAuthorization);
            _patientPortalSendReadyToPickupCommand = new DelegateCommand(SendReadyToPickup);
            _rxPatientPortalPrintRefillAuthorizationCommand = new DelegateCommand(ShowPatientPortalPrintRefillAuthorization);
            _claimNihbCommand = new DelegateCommand(ResendClaimsNihb);
            _rxSignedOffCommand = new DelegateCommand(SignOffPrescriptions);
            _sendDispenseToAccountCommand = new DelegateCommand(ShowSendToAccount);
            _resendToPillCounterCommand = new DelegateCommand(ResendToPillCounter);
            _refusalCommand = new DelegateCommand(RefuseToDispense);
            AttachScannedImagesPrescriptionCommand = new DelegateCommand(AttachScannedImagesToPrescriptions);
            _printReceiptCommand = new DelegateCommand<CommandSourceParameter>(parameter => PrintReceipt(false, false));
            _printPatientFileNotesCommand = new DelegateCommand(() => ShowPrintParametersPopup(ShellRibbonMenuSmartPopupType.PrintPatientFileNotes));
            _printReceiptAdvancedOptionCommand = new DelegateCommand<bool?>(ShowPrintReceiptAdvancedOption);
            _createAppointmentCommand = new DelegateCommand(() => ShowAppointmentWindow(AppointmentCommunicationMethod.InPerson));
            _createVirtualVisitCommand = new DelegateCommand(() => ShowAppointmentWindow(AppointmentCommunicationMethod.VirtualVisit));
            _createTaskItemCommand = new DelegateCommand(CreateTaskItem);
            _labTestRxCreateCommand = new DelegateCommand(CreateLabTest);
            SubscribeRibbonAnswers();
        }

        /// <summary>Updates the patient when the Rx changes what the patient file holds.</summary>
        private readonly IUpdatePatientWorkflowProxy _updatePatientWorkflowProxy;

        /// <summary>Proxy of the workflows that the prescription module starts itself.</summary>
        private readonly IModulePrescriptionProxy _modulePrescriptionProxy;

        #endregion

        #region Prescription selection

        /// <summary>The Rx list of the screen.</summary>
        public IPrescriptionListViewModel PrescriptionList
        {
            get { return PrescriptionListLazy.Value; }
        }

        /// <summary>
        /// The Rx chosen in the list is read through the detail controller and shown; an empty
        /// choice keeps the screen as it is.
        /// </summary>
        private void OnPrescriptionListSelectedPrescription(PrescriptionListViewModelEvent.SelectedPrescription selectedPrescription)
        {
            var argument = selectedPrescription.Argument;
            Guid? prescriptionServiceUniqueId = argument == null ? null
                : argument.PrescriptionSummarySelected != null ? argument.PrescriptionSummarySelected.PrescriptionServiceUniqueId
                : argument.PrescriptionServiceSelected != null ? argument.PrescriptionServiceSelected.UniqueId
                : (Guid?)null;
            if (prescriptionServiceUniqueId == null)
            {
                return;
            }

            Loading = true;
            _prescriptionControllerFactory.Value.GetPrescriptionDataContext(
                new PrescriptionDataContextParameter(prescriptionServiceUniqueId.Value, null, null, false),
                prescriptionDataContext => Dispatcher.RunInUiThread(() =>
                {
                    PrescriptionDataContext = prescriptionDataContext;
                    Loading = false;
                }, DispatcherPriority.Normal));
        }

        #endregion

        #region Prescription data context

        /// <summary>The prescription as it was loaded; the sections that the screen does not edit come from it.</summary>
        protected PrescriptionDataContext CurrentPrescriptionDataContext
        {
            get { return _currentPrescriptionDataContext; }
        }

        /// <summary>
        /// The prescription that the screen shows, built from its sections; setting it loads each
        /// section, then lets the province view models follow.
        /// </summary>
        public PrescriptionDataContext PrescriptionDataContext
        {
            get
            {
                if (_currentPrescriptionDataContext == null)
                {
                    return null;
                }

                return new PrescriptionDataContext
                {
                    Detail = Detail,
                    Other = Other,
                    Transfer = AssignTransferTransferOut(_currentPrescriptionDataContext.Transfer),
                    DisDetail = DisDetail,
                    ExternalModule = ExternalModule,
                    ExternalCommunicationModule = ExternalCommunicationModule,
                    RefreshOptions = _currentPrescriptionDataContext.RefreshOptions
                };
            }
            set
            {
                _currentPrescriptionDataContext = value;
                if (value != null)
                {
                    _isPrescriptionDataContextChanging = true;
                    using (new PropertyContext(this, ContextViewModelEvent.DataContext))
                    {
                        Detail = value.Detail;
                        Other = value.Other;
                        LoadDetailPricingClaimTransactionViewModels();
                        DisDetail = value.DisDetail;
                        ExternalModule = value.ExternalModule;
                        ExternalCommunicationModule = value.ExternalCommunicationModule;
                        LoadTransferTransferOut(value.Transfer);
                        _isPrescriptionDataContextChanging = false;
                    }
                }

                ProvincePrescriptionDataContextChanged();
                LoadDetailLists();
                LoadDetailProductProductPackDescriptionText();
                LoadOtherDetailAccounts();
                ResetScrollPrescriptionView?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Converts the prescription to the prescription service that is saved.</summary>
        protected Pharmacy.DataContract.Converter.PrescriptionDataContextConverter Converter
        {
            get { return _converter; }
        }

        /// <summary>The prescription service of the screen as it stands, or null when no prescription is shown.</summary>
        protected PrescriptionServiceDataContract RebuildPrescriptionServiceBeforeSave()
        {
            if (_disDetailDisDetailsPrescriptionIndicationLazy.IsValueCreated)
            {
                (DisDetailDisDetailsPrescriptionIndication as PrescriptionIndicationViewModel)?.AssignPrescriptionDataContext();
            }
            var prescriptionDataContext = PrescriptionDataContext;
            return prescriptionDataContext == null
                ? null
                : Converter.ConvertTo(prescriptionDataContext, typeof(PrescriptionServiceDataContract)) as PrescriptionServiceDataContract;
        }

        /// <summary>Runs once a prescription is loaded: the view mode follows it.</summary>
        public virtual void ProvincePrescriptionDataContextChanged()
        {
            _viewMode = GetViewMode(_currentContext);
            RaisePropertyChanged("ViewMode");
            LoadPrescriptionLinksImagesAndEventsHistory();
        }

        public PrescriptionViewMode ViewMode
        {
            get { return _viewMode; }
        }

        /// <summary>With the DIS active, a loaded prescription shows its DIS view.</summary>
        protected virtual PrescriptionViewMode GetViewMode(IWorkflowDataContext context)
        {
            return _currentPrescriptionDataContext != null && IsDisBaseActivated ? PrescriptionViewMode.DisActive : PrescriptionViewMode.Normal;
        }

        /// <summary>Number of DIS dispense instructions, as shown on their tab.</summary>
        public virtual string DispenseInstructionsCount
        {
            get { return _dispenseInstructions.Count.ToString(); }
        }

        protected virtual bool IsAdministrationRouteRequired
        {
            get { return true; }
        }

        /// <summary>
        /// A product chosen in the detail's product search: its pack is read and becomes the Rx's product,
        /// and its supplier, markup, fees and prices go to the pricing.
        /// </summary>
        private void OnDetailProductProductSearchSelectionEvent(object sender, SearchResultChosenEventArgs e)
        {
            if (e.Choice == null || e.Choice.Value == null)
            {
                return;
            }

            var selectedProduct = (SearchProductResultDataContract)e.Choice.Value;
            DetailProductProductSearchViewModel.SetSearchStringValue(selectedProduct.ProductName);
            _prescriptionDetailControllerLazy.Value.ReadProductPack(new ReadProductPackDataContract
            {
                PackUniqueId = selectedProduct.PackUniqueId,
                Language = ViewModelFactory.ApplicationContext.ActivePatientLanguage,
                ServiceDate = DetailIdentificationServiceDate,
                DefaultCostBase = ViewModelFactory.ApplicationContext.GetConfiguration<PriceType>(ConfigurationProperty.DefaultCostBase)
            }, productPack => Dispatcher.RunInUiThread(() => SetDetailProductProductPack(productPack), DispatcherPriority.Normal));
        }

        /// <summary>The chosen pack becomes the Rx's product, then notifies its new prices.</summary>
        private void SetDetailProductProductPack(ProductPackDataContract productPack)
        {
            var product = DetailProduct;
            product.ProductIdentifier = productPack.ProductIdentifier;
            product.ProductName = productPack.Name;
            product.MedicationGenericName = productPack.GenericName;
            product.ProductPackUniqueId = productPack.PackUniqueId;
            product.ProductLegalStatus = productPack.LegalStatus == null ? (StandardLegalStatus?)null : productPack.LegalStatus.StandardValue;
            product.MedicationStrength = productPack.Strength;
            product.MedicationManuf = productPack.ManufacturerName == null ? null : productPack.ManufacturerName.Current;
            product.MedicationPackSize = productPack.PackFullDescription;
            product.MedicationFormUniqueId = productPack.FormUniqueId;
            product.MedicationForm = productPack.Form;
            product.ProductUniqueId = productPack.ProductUniqueId;
            product.GenericCode = productPack.GenericCode;
            product.OralSolid = productPack.OralSolid;
            product.PackCoverages = productPack.PackCoverages == null ? null : productPack.PackCoverages.ToArray();
            product.ProductCategories = productPack.ProductCategories;
            product.IsProductActive = productPack.ProductActive;
            product.IsPackActive = productPack.PackActive;
            product.IsRedirectPack = productPack.IsRedirectPack;
            product.RedirectionPackUniqueId = productPack.RedirectionPackUniqueId;
            product.PackDeactivationReason = productPack.PackDeactivationReason;
            product.HasInventoryDevice = productPack.HasInventoryDevice;
            product.ProductWarningCodes = productPack.ProductWarningCodes;
            product.InventoryManaged = productPack.InventoryManaged;
            DetailProduct = product;
            DetailProductProductPackDescriptionText = productPack.PackFullDescription;

            DetailProductNotifyPrescriptionDetailChanged(new PrescriptionDetailChangedArgument
            {
                SupplierUniqueId = productPack.SupplierUniqueId,
                SupplierName = productPack.SupplierName == null ? null : productPack.SupplierName.Current,
                MedicationForm = productPack.Form,
                Markup = productPack.Markup,
                FeeSession = productPack.FeeSession,
                FeeCode = productPack.FeeCode,
                Prices = productPack.Price,
                PriceByQuantity = productPack.PriceByQuantity,
                ProductPackUniqueId = productPack.PackUniqueId,
                ProductUniqueId = productPack.ProductUniqueId
            });
        }

        /// <summary>A new product or pack brings its acquisition code, supplier, markup, fees and prices.</summary>
        internal virtual void DetailProductNotifyPrescriptionDetailChanged(PrescriptionDetailChangedArgument prescriptionDetailChangedArgument)
        {
            IpDetailPricingAcquisitionCode = prescriptionDetailChangedArgument.AcquisitionCode;
            IpDetailPricingSupplierUniqueId = prescriptionDetailChangedArgument.SupplierUniqueId;
            IpDetailPricingSupplierName = prescriptionDetailChangedArgument.SupplierName;
            IpDetailPricingFeeMarkup = prescriptionDetailChangedArgument.Markup;
            IpDetailPricingProductFeeSession = prescriptionDetailChangedArgument.FeeSession;
            IpDetailPricingProductFeeCode = prescriptionDetailChangedArgument.FeeCode;
            IpDetailPricingPrices = prescriptionDetailChangedArgument.Prices;
            _detailPricingPricesByQuantity = prescriptionDetailChangedArgument.PriceByQuantity;
            UpdateDetailPricingBaseCostDescription();
            InternalUpdateDetailPricingUnitCost();
            UpdateAllPricingDetails(PricingCalculationComponents.None, true);
            if (prescriptionDetailChangedArgument.Prices != null && prescriptionDetailChangedArgument.Prices.All(p => p.PriceType != PriceType.Unitary || !p.PriceValue.HasValue))
            {
                _prescriptionDetailControllerLazy.Value.ReadPack(prescriptionDetailChangedArgument.ProductPackUniqueId, pack => Dispatcher.RunInUiThread(() => OpenPraModal(prescriptionDetailChangedArgument, pack), DispatcherPriority.Normal));
            }
        }

        /// <summary>
        /// A pack without a valued unitary price asks for its PRA, as the compound's ingredients do:
        /// the PRA popup opens over the pack, its formats and the Rx unit's format chosen.
        /// </summary>
        private void OpenPraModal(PrescriptionDetailChangedArgument prescriptionDetailChangedArgument, PackDataContract pack)
        {
            var praModal = DetailProductPrescriptionPraModalViewModel;
            praModal.CreatePRAValue = null;
            praModal.ProductPackUniqueId = prescriptionDetailChangedArgument.ProductPackUniqueId;
            praModal.ProductName = DetailProductProductName;
            praModal.ProductIdentifier = DetailProductProductIdentifier;
            praModal.MedicationPackSize = DetailProductMedicationPackSize;
            praModal.MedicationForm = prescriptionDetailChangedArgument.MedicationForm;
            praModal.MedicationStrength = DetailProductMedicationStrength;
            praModal.MedicationSupplier = prescriptionDetailChangedArgument.SupplierName;
            praModal.Formats = new ObservableCollection<EnumViewModel<PackSizeDataContract>>((pack.PackSizes ?? new PackSizeDataContract[0]).Select(p => new EnumViewModel<PackSizeDataContract> { Text = p.PackUnit.Name.Current, Value = p }));
            praModal.SelectedPackSize = praModal.Formats.First(p => p.Value.Level == pack.PrescriptionUnitLevel.Value).Value;
            praModal.BiggestPackSizeLevel = praModal.Formats.OrderBy(f => f.Value.Level).Last().Value;
            praModal.MedicationPackagingFormat = praModal.BiggestPackSizeLevel.PackUnit.Name.Current;
            DetailProductIsPraModalVisible = true;
        }

        #endregion

        #region Workflow

        protected IWorkflowDataContext CurrentContext
        {
            get { return _currentContext; }
        }

        protected WorkflowSlaveEntityProxyBase CurrentPrescriptionProxy
        {
            get { return _currentPrescriptionProxy; }
        }

        protected bool IsInCreatePrescriptionWorkflow()
        {
            return _currentContext != null && _currentContext.WorkflowType == WorkflowType.CreatePrescription;
        }

        protected bool IsInUpdatePrescriptionServiceWorkflow()
        {
            return _currentContext != null && _currentContext.WorkflowType == WorkflowType.UpdatePrescriptionService;
        }

        protected bool IsInRefillPrescriptionWorkflow()
        {
            return _currentContext != null && _currentContext.WorkflowType == WorkflowType.RefillPrescription;
        }

        /// <summary>
        /// A prescription workflow asks for its request data: the workflow becomes the current one
        /// and receives the prescription service of the screen.
        /// </summary>
        protected virtual void InternalInitializePrescriptionRequestData(object sender, InitializeRequestDataEventArgs e)
        {
            _currentContext = e.WorkflowDataContext;
            _currentPrescriptionProxy = sender as WorkflowSlaveEntityProxyBase;
            // The claim asks for its waives and discount: the waive popup shows one item per live claim.
            var waiveClaimRequest = e.WorkflowNotification != null ? e.WorkflowNotification.NotificationObject as WaiveClaimRequestDataContract : null;
            if (e.RequestName == "Claim.Claim.AskWaiveAndDiscountRequest" && waiveClaimRequest != null)
            {
                _claimingWaiveWorkflowNotification = e.WorkflowNotification;
                _waiveAndDiscountHelper.Value.ShowClaimingWaive(waiveClaimRequest, _insuranceDataHandlerLazy.Value, e.WorkflowDataContext.WorkflowType, e.WorkflowDataContext.Tags, out _claimingWaives);
                RaisePropertyChanged("ClaimingWaives");
                IsDetailPricingClaimingWaiveVisible = true;
                return;
            }

            // The claim asks to preview its request or its response: the preview window shows it, and its closing hands it back to the claim.
            var isPreviewClaimRequest = e.RequestName == ProviderClaimWorkflowDefinition.PreviewClaimRequestRequest || e.RequestName == ReversalClaimWorkflowDefinition.PreviewClaimRequestRequest;
            if (isPreviewClaimRequest || e.RequestName == ProviderClaimWorkflowDefinition.PreviewClaimResponseRequest || e.RequestName == ReversalClaimWorkflowDefinition.PreviewClaimResponseRequest)
            {
                var previewData = e.RequestDataContract != null ? e.RequestDataContract.DefaultValue : null;
                var workflowDataContext = e.WorkflowDataContext;
                var requestName = e.RequestName;
                EventManager.Publish(new Pharmacy.Presentation.PrismEvent.CommunicationPreviewEvent
                {
                    CommunicationPreviewEventDataContract = new Pharmacy.DataContract.Communication.CommunicationPreviewEventDataContract
                    {
                        CommunicationPreviewType = isPreviewClaimRequest ? CommunicationPreviewType.ClaimRequest : CommunicationPreviewType.ClaimResponse,
                        ClaimMessageDataContract = previewData as ClaimMessageDataContract,
                        ClaimResponseDataContract = previewData as ClaimResponseDataContract
                    },
                    CallBackCompleted = () => workflowDataContext.TryAddRequestData(requestName, previewData)
                });
                return;
            }

            // The new Rx asks which notes of the previous one to copy: the selection of notes shows them, and its apply or cancel answers the workflow.
            var askToCopyNotesRequest = e.RequestDataContract != null ? e.RequestDataContract.DefaultValue as AskToCopyNotesRequestDataContract : null;
            if (e.RequestName == Pharmacy.DataContract.Workflow.Definition.Prescription.CreatePrescriptionWorkflowDefinition.AskToCopyNotesRequest && askToCopyNotesRequest != null)
            {
                var workflowDataContext = e.WorkflowDataContext;
                var requestName = e.RequestName;
                EventManager.Publish(new Pharmacy.Presentation.PrismEvent.ShowSelectionNoteEvent
                {
                    AskToCopyNotesRequest = askToCopyNotesRequest,
                    ResponseCallback = response => workflowDataContext.TryAddRequestData(requestName, response)
                });
                return;
            }

            // The Rx workflow asks to adjust the compound's preparation: the adjustment popup shows the old and new quantities, and its save or cancel answers the workflow.
            var preparationAdjustmentRequest = e.RequestDataContract != null ? e.RequestDataContract.DefaultValue as PreparationAdjustmentRequestDataContract : null;
            if (e.RequestName == Pharmacy.DataContract.Workflow.Definition.Prescription.PrescriptionServiceWorkflowDefinitionBase.PreparationAdjustmentRequest && preparationAdjustmentRequest != null)
            {
                var workflowDataContext = e.WorkflowDataContext;
                var requestName = e.RequestName;
                _preparationAdjustmentViewModelLazy.Value.ShowPreparationAdjustment(preparationAdjustmentRequest, response => workflowDataContext.TryAddRequestData(requestName, response));
                return;
            }

            if (AnswerPrescriptionCheckRequest(e))
            {
                return;
            }

            var prescriptionService = RebuildPrescriptionServiceBeforeSave();
            if (prescriptionService != null)
            {
                e.WorkflowDataContext.TryAddRequestData(e.RequestName, prescriptionService);
            }
            RefreshSaveCancel();
        }

        /// <summary>The waive items of the claims, shown by the claiming waive popup.</summary>
        public ObservableCollection<PrescriptionClaimingWaiveItemViewModel> ClaimingWaives
        {
            get { return _claimingWaives; }
        }

        /// <summary>
        /// Whether the claiming waive popup is open; its closing sends the user's waives and
        /// discount back to the claim that asked for them.
        /// </summary>
        public bool IsDetailPricingClaimingWaiveVisible
        {
            get { return _isDetailPricingClaimingWaiveVisible; }
            set
            {
                if (_isDetailPricingClaimingWaiveVisible == value)
                {
                    return;
                }
                _isDetailPricingClaimingWaiveVisible = value;
                RaisePropertyChanged("IsDetailPricingClaimingWaiveVisible");
                if (!value)
                {
                    AnswerClaimingWaive();
                }
            }
        }

        /// <summary>Closes the claiming waive popup, which answers the claim.</summary>
        public DelegateCommand ConfirmClaimingWaiveCommand
        {
            get { return _confirmClaimingWaiveCommand ?? (_confirmClaimingWaiveCommand = new DelegateCommand(() => IsDetailPricingClaimingWaiveVisible = false)); }
        }

        private DelegateCommand _confirmClaimingWaiveCommand;

        private void AnswerClaimingWaive()
        {
            _currentContext.ManageNotificationAsync(GetClaimingWaiveAnswer(_claimingWaives, _claimingWaiveWorkflowNotification));
        }

        /// <summary>
        /// The answer to the claim's AskWaiveAndDiscountRequest notification: the waives of the first
        /// accepted claim and the discount of the last claim.
        /// </summary>
        internal static WorkflowManageNotificationRequest GetClaimingWaiveAnswer(IEnumerable<PrescriptionClaimingWaiveItemViewModel> claimingWaives, WorkflowNotification claimingWaiveWorkflowNotification)
        {
            var waivedClaim = claimingWaives.FirstOrDefault(w => w.IsFirstAcceptedClaim);
            var discountedClaim = claimingWaives.LastOrDefault(w => w.IsTotalDiscountVisible);
            var waiveClaimResponse = new WaiveClaimResponseDataContract
            {
                IsDrugCostWaived = waivedClaim != null && waivedClaim.IsDrugCostWaived,
                IsCostUpchargeWaived = waivedClaim != null && waivedClaim.IsCostUpchargeWaived,
                IsProfessionalFeeWaived = waivedClaim != null && waivedClaim.IsProfessionalFeeWaived,
                IsCompoundChargeWaived = waivedClaim != null && waivedClaim.IsCompoundChargeWaived,
                IsSpecialServicesFeeWaived = waivedClaim != null && waivedClaim.IsSpecialServicesFeeWaived,
                Discount = discountedClaim != null ? discountedClaim.TotalDiscount : null,
            };

            return new WorkflowManageNotificationRequest
            {
                WorkflowInstanceId = claimingWaiveWorkflowNotification.WorkflowInstanceId,
                DataContract = new WorkflowNotificationResponse<WaiveClaimResponseDataContract>(waiveClaimResponse)
                {
                    NotificationId = claimingWaiveWorkflowNotification.NotificationId,
                }
            };
        }

        /// <summary>The workflow proxy (create, update or refill) of the Rx on screen.</summary>
        private IPrescriptionWorkflowProxy CurrentPrescriptionWorkflowProxy
        {
            get { return _currentPrescriptionProxy as IPrescriptionWorkflowProxy; }
        }

        private bool CanSavePrescription()
        {
            return CurrentPrescriptionWorkflowProxy != null && CurrentPrescriptionWorkflowProxy.CanSavePrescription(_currentContext);
        }

        /// <summary>The prescription service of the screen as it stands answers the workflow's request, which is then saved.</summary>
        private void SavePrescription()
        {
            if (!CanSavePrescription())
            {
                return;
            }
            var prescriptionService = RebuildPrescriptionServiceBeforeSave();
            if (prescriptionService != null)
            {
                _currentContext.TryAddRequestData(CurrentPrescriptionWorkflowProxy.GetPrescriptionServiceDataContractRequest(_currentContext), prescriptionService);
            }
            CurrentPrescriptionWorkflowProxy.SavePrescription(_currentContext);
        }

        /// <summary>The Rx workflow on screen (create, update or refill) can be cancelled.</summary>
        private bool CanCancelPrescriptionWorkflow()
        {
            return CurrentPrescriptionWorkflowProxy != null && CurrentPrescriptionWorkflowProxy.CanCancelPrescription(_currentContext);
        }

        private bool CanCancelSavePrescription()
        {
            return CanCancelPrescriptionWorkflow() || _consultPrescriptionContext != null;
        }

        private void CancelSavePrescription()
        {
            if (CanCancelPrescriptionWorkflow())
            {
                CurrentPrescriptionWorkflowProxy.CancelSavePrescription(_currentContext);
            }
            else
            {
                CancelConsultPrescription();
            }
        }

        /// <summary>A refresh of the Rx workflow on screen refreshes its save and cancel buttons.</summary>
        public override void OnRefreshState(object sender, WorkflowRefreshEventArgs e)
        {
            RefreshSaveCancel();
        }

        /// <summary>The save and cancel commands and the toolbar that shows them (PrescriptionSaveCancelButtonsViewModel) read their state again.</summary>
        private void RefreshSaveCancel()
        {
            _savePrescriptionCommand.RaiseCanExecuteChanged();
            _cancelSavePrescriptionCommand.RaiseCanExecuteChanged();
            EventManager.Publish(new PrescriptionSaveCancelCanExecuteChangedEvent());
        }

        /// <summary>The French and English text of a message of the prescription screen.</summary>
        protected SoftwareLanguageDictionary GetLocalizedMessage(string key)
        {
            return SoftwareLanguageDictionary.GetLocalizedMessage(CompositeViewModels.Resources.PrescriptionDetailCompositeViewModel.ResourceManager, key);
        }

        #endregion

        #region External module

        protected bool IpExternalModuleIsNmsTabVisible
        {
            set
            {
                if (value == _externalModuleIsNmsTabVisible) return;
                PropertyContext propertyContext;
                var needToDispose = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.RefreshState);
                propertyContext.Add("ExternalModuleIsNmsTabVisible");
                _externalModuleIsNmsTabVisible = value;
                if (needToDispose) propertyContext.Dispose();
            }
        }

        /// <summary>The NMS panel; its events are followed from its first use.</summary>
        public INmsExternalModuleViewModel ExternalModuleNmsViewModel
        {
            get
            {
                if (!_externalModuleNmsViewModelLazy.IsValueCreated)
                {
                    Subscribe<NmsExternalModuleViewModelEvent.GetNmsDuAlertsEvent>(_externalModuleNmsViewModelLazy.Value, OnGetNmsDuAlertsEvent);
                    Subscribe<NmsExternalModuleViewModelEvent.IsNmsTransmittedChangedEvent>(_externalModuleNmsViewModelLazy.Value, OnIsNmsTransmittedChangedEvent);
                }

                return _externalModuleNmsViewModelLazy.Value;
            }
        }

        /// <summary>Only the Ontario screen sends the NMS drug-use review; the others ignore the request.</summary>
        protected virtual void OnGetNmsDuAlertsEvent(NmsExternalModuleViewModelEvent.GetNmsDuAlertsEvent obj)
        {
        }

        protected virtual void OnIsNmsTransmittedChangedEvent(NmsExternalModuleViewModelEvent.IsNmsTransmittedChangedEvent obj)
        {
        }

        #endregion

        #region Links, scanned images and events history

        /// <summary>The Rx's links (its source Rx, professional services, care plan notes, follow-ups and work orders).</summary>
        public IPrescriptionLinksViewModel PrescriptionLinksViewModel
        {
            get
            {
                if (!_prescriptionLinksViewModelLazy.IsValueCreated)
                {
                    Subscribe<PrescriptionLinksViewModelEvent.PrescriptionLinksEvent>(_prescriptionLinksViewModelLazy.Value, OnPrescriptionLinksEvent);
                }

                return _prescriptionLinksViewModelLazy.Value;
            }
        }

        /// <summary>
        /// A clicked link opens, in the active patient's file, what it links to: the source Rx, the professional service,
        /// the care plan note, the task items tab, or the work order (on its invoice when the order's description is clicked).
        /// </summary>
        private void OnPrescriptionLinksEvent(PrescriptionLinksViewModelEvent.PrescriptionLinksEvent e)
        {
            var patient = ViewModelFactory.ApplicationContext.ActivePatient;
            if (e.Argument == null || e.Argument.PrescriptionLinked == null || patient == null)
            {
                return;
            }

            var parameter = new ConsultationPatientFileParameter(patient.UniqueId) { ShowPatientFile = false };
            var linked = e.Argument.PrescriptionLinked;
            if (linked is PrescriptionLinkedRxDataContract && linked.LinkUniqueId.HasValue)
            {
                parameter.ShowPrescription = true;
                parameter.PrescriptionIdentifier = linked.LinkUniqueId.Value;
                parameter.PrescriptionServiceUniqueId = Guid.Empty;
                parameter.ForceSelectionPrescription = true;
            }
            else if (linked is PrescriptionLinkedProfessionalServiceDataContract professionalService)
            {
                parameter.ShowProfessionalService = true;
                parameter.ProfessionalServiceUniqueId = professionalService.ProfessionalServiceUniqueId;
            }
            else if (linked is PrescriptionLinkedCarePlanNoteDataContract carePlanNote)
            {
                parameter.ShowCarePlanNote = true;
                parameter.CarePlanNoteUniqueId = carePlanNote.CarePlanNoteUniqueId;
            }
            else if (linked is PrescriptionLinkedTaskItemFollowUpDataContract)
            {
                parameter.ShowPatientFile = true;
                parameter.PatientTabIndex = Pharmacy.Presentation.ViewModel.PatientTabIndex.TaskItemsTabIndex;
            }
            else if (linked is PrescriptionLinkedWorkOrderDataContract workOrder && workOrder.WorkOrderUniqueId.HasValue)
            {
                parameter.ShowPayments = true;
                parameter.WorkOrderUniqueId = workOrder.WorkOrderUniqueId;
                parameter.InvoiceUniqueId = e.Argument.DescriptionSelected ? workOrder.InvoiceUniqueId : null;
            }
            else
            {
                return;
            }

            WorkflowClientController.StartConsultationPatientFile(parameter);
        }

        /// <summary>The Rx's scanned images; the images saved or deleted there are attached to or detached from the Rx.</summary>
        public IPrescriptionScannedImagesBrowserViewModel OtherScannedImagesBrowserViewModel
        {
            get
            {
                if (!_otherScannedImagesBrowserViewModelLazy.IsValueCreated)
                {
                    Subscribe<PrescriptionScannedImagesBrowserViewModelEvent.SaveImageEvent>(_otherScannedImagesBrowserViewModelLazy.Value, e => _prescriptionScannedImagesControllerLazy.Value.AttachImages(GetPrescriptionAttachedImages(e.Argument), OnScannedImagesChanged));
                    Subscribe<PrescriptionScannedImagesBrowserViewModelEvent.DeleteImageEvent>(_otherScannedImagesBrowserViewModelLazy.Value, e => _prescriptionScannedImagesControllerLazy.Value.DetachImages(GetPrescriptionAttachedImages(new List<Pharmacy.Presentation.Model.ImageInfo> { e.Argument }), OnScannedImagesChanged));
                }

                return _otherScannedImagesBrowserViewModelLazy.Value;
            }
        }

        /// <summary>The events history of the Rx.</summary>
        public IEventsHistoryViewModel RxEventsHistory
        {
            get { return _rxEventsHistory.Value; }
        }

        /// <summary>The loaded Rx's links, scanned images and events history.</summary>
        private void LoadPrescriptionLinksImagesAndEventsHistory()
        {
            var links = new List<PrescriptionLinkedBaseDataContract>();
            if (DetailIdentificationPrescriptionLinkedSourceRx != null)
            {
                links.Add(DetailIdentificationPrescriptionLinkedSourceRx);
            }
            foreach (var linked in new IEnumerable<PrescriptionLinkedBaseDataContract>[] { DetailIdentificationPrescriptionLinkedProfessionalServices, DetailIdentificationPrescriptionLinkedCarePlanNotes, DetailIdentificationPrescriptionLinkedTaskItemFollowUps, DetailIdentificationPrescriptionLinkedWorkOrders }.Where(l => l != null))
            {
                links.AddRange(linked);
            }
            PrescriptionLinksViewModel.Load(_currentPrescriptionDataContext == null ? null : links);

            var prescriptionServiceUniqueId = _currentPrescriptionDataContext == null ? Guid.Empty : _currentPrescriptionDataContext.UniqueId;
            OtherScannedImagesBrowserViewModel.SetPrescriptionScannedImagesBrowserViewModelData(null, null);
            if (prescriptionServiceUniqueId != Guid.Empty)
            {
                _prescriptionScannedImagesControllerLazy.Value.GetAttachedImages(DetailOriginalRxUniqueId, prescriptionServiceUniqueId,
                    images => Dispatcher.RunInUiThread(() => OtherScannedImagesBrowserViewModel.SetPrescriptionScannedImagesBrowserViewModelData(images == null ? null : images.ToArray(), null), DispatcherPriority.Normal));
            }

            DisDetailDisDetailsPrescriptionIndication.SetPrescriptionIndicationData(_currentPrescriptionDataContext);
            LoadERarPrescriptions();
            RxEventsHistory.SetEventsHistoryData(Infrastructure.DataContract.EventsHistory.Enum.ReferenceType.PrescriptionService, _currentPrescriptionDataContext == null ? Guid.Empty : DetailOriginalRxUniqueId);
        }

        /// <summary>The Rx's images to attach or detach.</summary>
        private PrescriptionAttachedImagesDataContract GetPrescriptionAttachedImages(List<Pharmacy.Presentation.Model.ImageInfo> images)
        {
            return new PrescriptionAttachedImagesDataContract
            {
                RxNumber = DetailIdentificationRxNumber,
                TxNumber = DetailIdentificationTxNumber,
                TableReference = Pharmacy.DataContract.File.Enum.FileAssociationTableReference.PrescriptionService,
                AttachedImages = images.Select(i => i.FileInfoDataContract.UniqueId).ToArray(),
                AttachedDate = DateTime.Now
            };
        }

        /// <summary>Once attached or detached, the images shown are refreshed.</summary>
        private void OnScannedImagesChanged(bool done)
        {
            if (done)
            {
                OtherScannedImagesBrowserViewModel.RefreshPrescriptionScannedImagesBrowserViewModelData();
            }
        }

        #endregion

        #region Views

        /// <summary>Raised when a prescription is loaded, so the detail view goes back to its top.</summary>
        public event ResetScrollPrescriptionViewEventHandler ResetScrollPrescriptionView;

        /// <summary>The field of a new Rx that takes the keys typed before the screen was ready.</summary>
        public RxCreationFocusField RxCreationFocusField { get; set; }

        /// <summary>The workflow of the Rx on screen; its key names the typed keys kept for it.</summary>
        public IWorkflowDataContext ActiveWorkflow
        {
            get { return _currentContext; }
        }

        /// <summary>The keys typed before the prescription screen could take them.</summary>
        public KeysBuffer GetKeysBuffer()
        {
            return ViewModelFactory.ApplicationContext.KeysBuffer;
        }

        public bool IsDetailDosageDropDownOpen
        {
            get { return _isDetailDosageDropDownOpen; }
            set
            {
                if (_isDetailDosageDropDownOpen == value)
                {
                    return;
                }

                _isDetailDosageDropDownOpen = value;
                RaisePropertyChanged("IsDetailDosageDropDownOpen");
            }
        }

        #region Popups of the Rx detail

        /// <summary>Opens the detail's stop reason popup.</summary>
        public bool DetailIdentificationShowDiscontinuationReason
        {
            get { return _detailIdentificationShowDiscontinuationReason; }
            set
            {
                if (_detailIdentificationShowDiscontinuationReason == value) return;
                _detailIdentificationShowDiscontinuationReason = value;
                RaisePropertyChanged("DetailIdentificationShowDiscontinuationReason");
            }
        }

        /// <summary>Opens the compound popup over the product's compound.</summary>
        public bool ShowCompoundDetails
        {
            get { return _showCompoundDetails; }
            set
            {
                if (_showCompoundDetails == value) return;
                _showCompoundDetails = value;
                RaisePropertyChanged("ShowCompoundDetails");
            }
        }

        /// <summary>Opens the PRA popup of the product.</summary>
        public bool DetailProductIsPraModalVisible
        {
            get { return _detailProductIsPraModalVisible; }
            set
            {
                if (_detailProductIsPraModalVisible == value) return;
                _detailProductIsPraModalVisible = value;
                RaisePropertyChanged("DetailProductIsPraModalVisible");
            }
        }

        /// <summary>Opens the prescriber's establishment search popup.</summary>
        public bool DetailPrescriberShowSearchEstablishment
        {
            get { return _detailPrescriberShowSearchEstablishment; }
            set
            {
                if (_detailPrescriberShowSearchEstablishment == value) return;
                _detailPrescriberShowSearchEstablishment = value;
                RaisePropertyChanged("DetailPrescriberShowSearchEstablishment");
            }
        }

        /// <summary>Opens the care provider editor popup.</summary>
        public bool IsShowAddCareProvider
        {
            get { return _isShowAddCareProvider; }
            set
            {
                if (_isShowAddCareProvider == value) return;
                _isShowAddCareProvider = value;
                RaisePropertyChanged("IsShowAddCareProvider");
            }
        }

        /// <summary>Opens the pricing details popup.</summary>
        public bool IsDetailPricingPricingDetailsVisible
        {
            get { return _isDetailPricingPricingDetailsVisible; }
            set
            {
                if (_isDetailPricingPricingDetailsVisible == value) return;
                _isDetailPricingPricingDetailsVisible = value;
                RaisePropertyChanged("IsDetailPricingPricingDetailsVisible");
            }
        }

        /// <summary>Opens the balance owing popup.</summary>
        public bool IsDetailQuantitiesBalanceOwingOpen
        {
            get { return _isDetailQuantitiesBalanceOwingOpen; }
            set
            {
                if (_isDetailQuantitiesBalanceOwingOpen == value) return;
                _isDetailQuantitiesBalanceOwingOpen = value;
                RaisePropertyChanged("IsDetailQuantitiesBalanceOwingOpen");
            }
        }

        /// <summary>Opens the DIS import options popup.</summary>
        public bool DisDetailInformationIsShowImportOption
        {
            get { return _disDetailInformationIsShowImportOption; }
            set
            {
                if (_disDetailInformationIsShowImportOption == value) return;
                _disDetailInformationIsShowImportOption = value;
                RaisePropertyChanged("DisDetailInformationIsShowImportOption");
            }
        }

        /// <summary>Opens the DIS dispenses editor popup.</summary>
        public bool DisDetailInformationIsDispenseEditorVisible
        {
            get { return _disDetailInformationIsDispenseEditorVisible; }
            set
            {
                if (_disDetailInformationIsDispenseEditorVisible == value) return;
                _disDetailInformationIsDispenseEditorVisible = value;
                RaisePropertyChanged("DisDetailInformationIsDispenseEditorVisible");
            }
        }

        /// <summary>The compound that the compound popup shows; its close and cancel close the popup.</summary>
        public IPrescriptionCompoundGridViewModel DetailProductCompoundViewModel
        {
            get
            {
                if (!_detailProductCompoundViewModelLazy.IsValueCreated)
                {
                    Subscribe<PrescriptionCompoundGridViewModelEvent.CloseViewEvent>(_detailProductCompoundViewModelLazy.Value, e => ShowCompoundDetails = false);
                    Subscribe<PrescriptionCompoundGridViewModelEvent.CancelEvent>(_detailProductCompoundViewModelLazy.Value, e => ShowCompoundDetails = false);
                }

                return _detailProductCompoundViewModelLazy.Value;
            }
        }

        /// <summary>The PRA that the PRA popup shows; its save and cancel close the popup.</summary>
        public IPrescriptionPRAModalViewModel DetailProductPrescriptionPraModalViewModel
        {
            get
            {
                if (!_detailProductPrescriptionPraModalViewModelLazy.IsValueCreated)
                {
                    Subscribe<PrescriptionPRAModalViewModelEvent.SaveEvent>(_detailProductPrescriptionPraModalViewModelLazy.Value, e => DetailProductIsPraModalVisible = false);
                    Subscribe<PrescriptionPRAModalViewModelEvent.CancelEvent>(_detailProductPrescriptionPraModalViewModelLazy.Value, e => DetailProductIsPraModalVisible = false);
                }

                return _detailProductPrescriptionPraModalViewModelLazy.Value;
            }
        }

        /// <summary>The health professional that the care provider editor popup creates.</summary>
        public IPrescriberCreateViewModel DetailPrescriberPrescriberCreateViewModel => _prescriberCreateViewModelLazy.Value;

        /// <summary>The DIS dispense that the dispenses editor popup shows; its close closes the popup.</summary>
        public IPrescriptionDispensesEditorViewModel PrescriptionDispensesEditorViewModel
        {
            get
            {
                if (!_prescriptionDispensesEditorViewModelLazy.IsValueCreated)
                {
                    Subscribe<PrescriptionDispensesEditorViewModelEvent.CloseViewEvent>(_prescriptionDispensesEditorViewModelLazy.Value, e => DisDetailInformationIsDispenseEditorVisible = false);
                }

                return _prescriptionDispensesEditorViewModelLazy.Value;
            }
        }

        /// <summary>Opens the schedule popup over the HOA grid.</summary>
        public bool IsDetailDosageScheduleOpen
        {
            get { return _isDetailDosageScheduleOpen; }
            set
            {
                if (_isDetailDosageScheduleOpen == value) return;
                _isDetailDosageScheduleOpen = value;
                RaisePropertyChanged("IsDetailDosageScheduleOpen");
            }
        }

        /// <summary>The HOA grid that the schedule popup edits.</summary>
        public IHoaGridManager DetailDosageHoaGridManager => _detailDosageHoaGridManagerLazy.Value;

        private DelegateCommand _editCompositeCommand;

        /// <summary>Opens the compound popup over the compound of the Rx.</summary>
        public DelegateCommand EditCompositeCommand
        {
            get
            {
                return _editCompositeCommand ?? (_editCompositeCommand = new DelegateCommand(() =>
                {
                    DetailProductCompoundViewModel.AssignBinding(_currentPrescriptionDataContext);
                    ShowCompoundDetails = true;
                }));
            }
        }

        private DelegateCommand _addCareProviderCommand;

        /// <summary>Opens the care provider editor on a new health professional; its save and cancel close it.</summary>
        public DelegateCommand AddCareProviderCommand
        {
            get
            {
                return _addCareProviderCommand ?? (_addCareProviderCommand = new DelegateCommand(() =>
                {
                    DetailPrescriberPrescriberCreateViewModel.PromptForCreation(null, () => IsShowAddCareProvider = false, () => IsShowAddCareProvider = false);
                    IsShowAddCareProvider = true;
                }));
            }
        }

        private DelegateCommand _viewPricingDetailsCommand;

        /// <summary>Opens the pricing details popup.</summary>
        public DelegateCommand ViewPricingDetailsCommand
        {
            get { return _viewPricingDetailsCommand ?? (_viewPricingDetailsCommand = new DelegateCommand(() => IsDetailPricingPricingDetailsVisible = true)); }
        }

        private DelegateCommand _calendarEditCommand;

        /// <summary>Opens the schedule popup over the HOA grid, filled with the dosage's calendar.</summary>
        public DelegateCommand CalendarEditCommand
        {
            get
            {
                return _calendarEditCommand ?? (_calendarEditCommand = new DelegateCommand(() =>
                {
                    if (DetailDosageHoaCalendar != null)
                    {
                        DetailDosageHoaGridManager.ClearColumns();
                        DetailDosageHoaGridManager.InitHoas(this);
                        DetailDosageHoaGridManager.SetData(this);
                    }
                    IsDetailDosageScheduleOpen = true;
                }));
            }
        }

        private DelegateCommand _cancelScheduleCommand;

        /// <summary>Closes the schedule popup without saving the schedule.</summary>
        public DelegateCommand CancelScheduleCommand
        {
            get { return _cancelScheduleCommand ?? (_cancelScheduleCommand = new DelegateCommand(() => IsDetailDosageScheduleOpen = false)); }
        }

        #endregion

        private DelegateCommand _detailDosageSaveScheduleCommand;

        /// <summary>Saves the schedule of the HOA grid as the calendar of the dosage; the grid must be valid.</summary>
        public DelegateCommand DetailDosageSaveScheduleCommand
        {
            get
            {
                return _detailDosageSaveScheduleCommand ??
                       (_detailDosageSaveScheduleCommand = new DelegateCommand(DetailDosageSaveSchedule, () => _detailDosageHoaGridManagerLazy.Value.IsValid()));
            }
        }

        private void DetailDosageSaveSchedule()
        {
            var grid = _detailDosageHoaGridManagerLazy.Value;
            grid.AcceptEdit();
            grid.RemoveEmptyCycleLengths();

            var calendar = new HoaCalendarDataContract
            {
                StartDate = grid.StartDate,
                Type = DetailDosageHoaSelectedCalendarType,
                CompliancePackInstructions = grid.CompliancePackInstructions,
                EvenOddDay = grid.HoaCalendarEvenOddDay,
                Columns = new HoaCalendarColumns(),
                Rows = new HoaCalendarRows(),
                Values = new HoaCalendarValues()
            };

            // Columns in the order shown; each header knows the index of its dose in the rows.
            var headers = grid.HoaColumnHeaders.OrderBy(h => h.DisplayIndex).ToList();
            var columns = headers.Select(h => new HoaCalendarColumn { Hour = h.Value }).ToList();
            calendar.Columns.AddRange(columns);
            for (var rowIndex = 0; rowIndex < grid.Hoas.Count; rowIndex++)
            {
                var hoa = grid.Hoas[rowIndex];
                var row = new HoaCalendarRow { RowIndex = rowIndex, CycleLength = hoa.CycleLength };
                calendar.Rows.Add(row);
                for (var columnIndex = 0; columnIndex < headers.Count; columnIndex++)
                {
                    var dose = headers[columnIndex].Index < hoa.Columns.Count ? hoa.Columns[headers[columnIndex].Index] : null;
                    if (dose.HasValue)
                    {
                        calendar.Values.Add(new HoaCalendarValue { Row = row, Column = columns[columnIndex], Value = dose });
                    }
                }
            }

            DetailDosageHoaCycleLength = grid.CycleLength;
            DetailDosageHoaCalendar = calendar;
            IsDetailDosageScheduleOpen = false;
        }

        #endregion

        #region IContextViewModel

        /// <summary>
        /// Called for each property that a closing property context recorded; the setters have
        /// already stored the value and run their own change handlers, so only the binding is told.
        /// </summary>
        public void UpdateProperty(string property)
        {
            RaisePropertyChanged(property);
        }

        #endregion

        #region IPrescriptionViewModel

        /// <summary>The dispensing option grid of the Rx; it reports its changes back to this screen.</summary>
        public IDispensingOptionPrescriptionGridViewModel OtherDispensingOptionGrid
        {
            get
            {
                if (!_otherDispensingOptionGridLazy.IsValueCreated)
                {
                    _otherDispensingOptionGridLazy.Value.PrescriptionViewModel = this;
                }

                return _otherDispensingOptionGridLazy.Value;
            }
        }

        /// <summary>The special considerations grid of the Rx; it reports its rows back to this screen.</summary>
        public IPrescriptionThirdPartySettingsGridViewModel OtherSpecialConsiderationsGrid
        {
            get
            {
                if (!_otherSpecialConsiderationsGridViewModelLazy.IsValueCreated)
                {
                    _otherSpecialConsiderationsGridViewModelLazy.Value.DataModelItemsUpdatedFunc += items =>
                    {
                        OtherSpecialConsiderationsSpecialConsiderations = items;
                        return true;
                    };
                    RefreshOtherSpecialConsiderationsGrid();
                }

                return _otherSpecialConsiderationsGridViewModelLazy.Value;
            }
        }

        /// <summary>Ingredients of the DIS product; empty until a DIS product is shown.</summary>
        private readonly ObservableConcurrentCollection<IDisIngredientItemViewModel> _disDetailInformationDisDrugIngredients = new ObservableConcurrentCollection<IDisIngredientItemViewModel>();

        public string DisDetailInformationDisDrugName
        {
            get { return _disDetailInformationDisDrugName; }
        }

        public string DisDetailInformationDisProductIdentifier
        {
            get { return _disDetailInformationDisProductIdentifier; }
        }

        public string DisDetailInformationDisDrugContainerQuantity
        {
            get { return _disDetailInformationDisDrugContainerQuantity; }
        }

        public string DisDetailInformationDisDrugContainerType
        {
            get { return _disDetailInformationDisDrugContainerType; }
        }

        public string DisDetailInformationDisDrugFormDescription
        {
            get { return _disDetailInformationDisDrugForm; }
        }

        public string DisDetailInformationDisDrugDescription
        {
            get { return _disDetailInformationDisDrugDescription; }
        }

        public bool DisDetailInformationIsDisProductCompositionVisible
        {
            get { return _disDetailInformationIsDisProductCompositionVisible; }
        }

        public bool DisDetailInformationIsDisProductCompound
        {
            get { return _disDetailInformationIsDisProductCompound; }
        }

        public IEnumerable<IDisIngredientItemViewModel> DisDetailInformationDisDrugIngredientInterfaces
        {
            get { return _disDetailInformationDisDrugIngredients; }
        }

        /// <summary>
        /// A compliance pack chosen in the dispensing option grid puts the Rx in the compliance
        /// pack; choosing none takes it out.
        /// </summary>
        public void OtherDispensingOptionGridSelectedCompliancePackChanged(CompliancePackTypeModel compliancePackTypeModel)
        {
            OtherDetailIsIncludedInCompliancePack = compliancePackTypeModel != null && compliancePackTypeModel.Value != StandardDispensingOption.None;
        }

        /// <summary>
        /// Once the grid has changed an option, the options of this Rx are its own and no longer
        /// the patient profile's.
        /// </summary>
        public void EvaluateDispensingOptionSource()
        {
            IpOtherDetailIsDispensingOptionsFromPrescription = true;
        }

        /// <summary>The grid's options become the Rx's dispensing options.</summary>
        public void UpdateDispensingOptions(ClinicalInformationItemDataContract[] clinicalInformationItems)
        {
            OtherDispensingOptionsPharmacyDispensingOptions = (clinicalInformationItems ?? new ClinicalInformationItemDataContract[0])
                .OfType<PharmacyDispensingOptionDataContract>()
                .ToArray();
        }

        #endregion

        #region INavigationService

        public bool Loading
        {
            get { return _isPrescriptionDataContextLoading; }
            set
            {
                if (_isPrescriptionDataContextLoading == value)
                {
                    return;
                }

                _isPrescriptionDataContextLoading = value;
                RaisePropertyChanged("Loading");
            }
        }

        /// <summary>
        /// The prescription screen accepts every navigation request; shown or refreshed, it takes
        /// the buttons of the Rx ribbon.
        /// </summary>
        public NavigationResult RequestNavigate(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            if (requestType == NavigationRequestType.Navigate || requestType == NavigationRequestType.Refresh)
            {
                RegisterCommands(this, ButtonCommandContext.Rx);
            }

            return new NavigationResult(true, null);
        }

        public void AsyncRequestNavigate(NavigationRequestType requestType, ViewParameterCollection parameterCollection, Action<NavigationResult> navigationResultCallback)
        {
            navigationResultCallback?.Invoke(RequestNavigate(requestType, parameterCollection));
        }

        #endregion

        #region IDashboardEventProvider

        public bool Subscribed { get; set; }

        /// <summary>The screen follows the refreshes of the workflow of the Rx it shows.</summary>
        public SubscriptionType SubscriptionType
        {
            get { return SubscriptionType.WorkflowRefresh; }
        }

        public void OnWorkflowItemCollectionUpdated(object sender, List<IWorkflowDataContext> workflowDataContexts)
        {
        }

        public void OnMilestoneUpdated(object sender, MilestoneUpdateArgument milestoneUpdateArgument)
        {
        }

        public void OnWorkflowCreated(object sender, WorkflowCreateEventArgs e)
        {
        }

        public void OnWorkflowDeleted(object sender, WorkflowDeleteEventArgs e)
        {
        }

        /// <summary>A refresh of the workflow of the shown Rx refreshes the screen's state.</summary>
        public void OnWorkflowRefresh(object sender, WorkflowRefreshEventArgs e)
        {
            if (e != null && e.DataContext != null && _currentContext != null && _currentContext.InstanceId == e.DataContext.InstanceId)
            {
                OnRefreshState(sender, e);
            }
        }

        public void OnWorkflowRefreshNotifications(object sender, WorkflowRefreshEventArgs e)
        {
        }

        public void OnPrescriptionServicePersisted(object sender, PrescriptionServiceDataContract prescriptionService)
        {
        }

        #endregion

        private const ContextViewModelEvent AllContextViewModelEvents = ContextViewModelEvent.All;
        private const ContextViewModelEvent AllEvents = ContextViewModelEvent.AllEvents;

        #region Pricing updates

        /// <summary>
        /// Pricing snapshot taken before an edit; cleared when a new pricing block is loaded.
        /// </summary>
        private RxPricing DetailPricingRestorePoint { get; set; }

        /// <summary>Sum of the fees added to the selling cost.</summary>
        public decimal DetailPricingTotalFee
        {
            get { return _detailPricingTotalFee; }
        }

        /// <summary>Amount the patient pays once the coverages have paid their part.</summary>
        public decimal? DetailPricingPatientPaysAmount
        {
            get { return _detailPricingPatientPaysAmount; }
        }

        /// <summary>Amount paid by the coverages of the claim transactions.</summary>
        public decimal? DetailPricingCoveragePaidAmount
        {
            get { return _detailPricingCoveragePaidAmount; }
        }

        /// <summary>Amount that no coverage paid.</summary>
        public decimal? DetailPricingNotCoveredAmount
        {
            get { return _detailPricingNotCoveredAmount; }
        }

        public bool DetailPricingIsAllClaimRefused
        {
            get { return _detailPricingIsAllClaimRefused; }
        }

        public bool DetailPricingIsEditorEnabled
        {
            get { return _detailPricingIsEditorEnabled; }
        }

        public string DetailPricingApplicableTaxesAbbreviation
        {
            get { return _detailPricingApplicableTaxesAbbreviation; }
        }

        public decimal DetailPricingBaseCostTaxAmount
        {
            get { return _detailPricingBaseCostTaxAmount; }
        }

        public string DetailPricingBaseCostDescription
        {
            get { return _detailPricingBaseCostDescription; }
        }

        public string DetailPricingMarkupDescription
        {
            get { return _detailPricingMarkupDescription; }
        }

        public BaseClaimTransactionDataContract DetailPricingCashTransaction
        {
            get { return _detailPricingCashTransaction; }
        }

        public bool IsDetailPricingPpbVisible
        {
            get { return _isDetailPricingPpbVisible; }
        }

        /// <summary>
        /// Recomputes the figures that follow from the unit cost and the fees. The total cost (the
        /// unit cost, which carries the markup, times the quantity issued, plus the upcharge) is
        /// recomputed when it is the changed component or when none is named.
        /// </summary>
        private void UpdateAllPricingDetails(PricingCalculationComponents changedComponent, bool updatePatientPays)
        {
            if (changedComponent == PricingCalculationComponents.None || changedComponent == PricingCalculationComponents.TotalCost)
            {
                IpDetailPricingTotalCost = Math.Round(DetailPricingUnitCost * DetailQuantitiesQtyIssued.GetValueOrDefault(), 2) + DetailPricingFeeUpCharge;
            }

            UpdateDetailPricingTotalFee();
            IpDetailPricingProfit = DetailPricingTotalCost + _detailPricingTotalFee - DetailPricingRxCost;
            UpdateDetailPricingBaseCostTaxAmount();

            if (updatePatientPays)
            {
                UpdateDetailPricingPatientPaysAmount();
            }
        }

        /// <summary>The unit cost is the cost with its markup, spread over the quantity issued.</summary>
        private void InternalUpdateDetailPricingUnitCost()
        {
            var quantity = DetailQuantitiesQtyIssued.GetValueOrDefault();
            IpDetailPricingUnitCost = quantity > 0
                ? Math.Round((DetailPricingRxCost + DetailPricingFeeMarkup) / quantity, 4)
                : DetailPricingInitialUnitCost;
        }

        private void UpdateDetailPricingTotalFee()
        {
            _detailPricingTotalFee = DetailPricingPharmacistFee
                                     + DetailPricingCompliancePackFee.GetValueOrDefault()
                                     + DetailPricingCompoundingCharge
                                     + DetailPricingSpecialServiceFee
                                     + DetailPricingAdditionalFee;
            RaisePropertyChanged("DetailPricingTotalFee");
        }

        private void UpdateDetailPricingMarkupDescription()
        {
            _detailPricingMarkupDescription = DetailPricingFeeUpCharge != 0M
                ? string.Format("{0:C} + {1:C}", DetailPricingFeeMarkup, DetailPricingFeeUpCharge)
                : string.Format("{0:C}", DetailPricingFeeMarkup);
            RaisePropertyChanged("DetailPricingMarkupDescription");
        }

        private void UpdateDetailPricingBaseCostDescription()
        {
            _detailPricingBaseCostDescription = string.Join(" - ", new[] { DetailPricingAcquisitionCode, DetailPricingSupplierName }.Where(s => !string.IsNullOrEmpty(s)));
            RaisePropertyChanged("DetailPricingBaseCostDescription");
        }

        private void UpdateDetailPricingApplicableTaxesAbbreviation()
        {
            _detailPricingApplicableTaxesAbbreviation = DetailPricingTaxableAttribute.GetTaxableAbbreviation() ?? string.Empty;
            RaisePropertyChanged("DetailPricingApplicableTaxesAbbreviation");
        }

        /// <summary>Tax on the selling cost at the rates that apply to the taxable attribute.</summary>
        private void UpdateDetailPricingBaseCostTaxAmount()
        {
            var taxes = _detailPricingTaxesHelperLazy.Value.CalcuteSalesTaxes(DetailPricingTotalCost, ViewModelFactory.ApplicationContext.ActiveProvince, DetailPricingTaxableAttribute);
            _detailPricingBaseCostTaxAmount = taxes == null ? 0M : taxes.TotalTax;
            RaisePropertyChanged("DetailPricingBaseCostTaxAmount");
        }

        /// <summary>The cash transaction is the claim that the patient pays in cash.</summary>
        private void UpdateDetailPricingCashTransaction()
        {
            _detailPricingCashTransaction = (DetailPricingClaimTransactions ?? new BaseClaimTransactionDataContract[0])
                .FirstOrDefault(c => c.ClaimStatus == ClaimStatus.PayCash);
            RaisePropertyChanged("DetailPricingCashTransaction");
            UpdateDetailPricingPatientPaysAmount();
        }

        private void UpdateDetailPricingPatientPaysAmount()
        {
            var total = DetailPricingTotalCost + _detailPricingTotalFee + _detailPricingBaseCostTaxAmount - DetailPricingDiscount.GetValueOrDefault();
            _detailPricingPatientPaysAmount = total - _detailPricingCoveragePaidAmount.GetValueOrDefault();
            RaisePropertyChanged("DetailPricingPatientPaysAmount");
        }

        /// <summary>The pricing editor is open while the pricing section is and no claim has been accepted.</summary>
        private void UpdateDetailPricingIsEditorEnabled()
        {
            var claims = DetailPricingClaimTransactions ?? new BaseClaimTransactionDataContract[0];
            _detailPricingIsEditorEnabled = IsDetailPricingEnabled && claims.All(c => c.ClaimStatus != ClaimStatus.Accepted);
            RaisePropertyChanged("DetailPricingIsEditorEnabled");
        }

        /// <summary>
        /// Sums what the accepted claims paid and what is left uncovered; the claim results are
        /// kept for the claim result grid.
        /// </summary>
        private void UpdateClaimInformations(BaseClaimTransactionDataContract[] claimTransactions, PrescriptionServiceClaimResultDataContract[] claimResults)
        {
            var accepted = claimTransactions.Where(c => c.ClaimStatus == ClaimStatus.Accepted).ToArray();
            _detailPricingIsAllClaimRefused = claimTransactions.Length > 0 && claimTransactions.All(c => c.ClaimStatus == ClaimStatus.Rejected);
            _detailPricingCoveragePaidAmount = claimTransactions.Length == 0 ? (decimal?)null : accepted.Sum(c => c.PlanPays.GetValueOrDefault());
            _detailPricingNotCoveredAmount = claimTransactions.Length == 0 ? (decimal?)null
                : accepted.Sum(c => c.CopayToCollect.GetValueOrDefault() + c.DeductibleToCollect.GetValueOrDefault() + c.CoInsuranceToCollect.GetValueOrDefault());
            _detailPricingIsNotCoveredAmountRxDisplayVisible = _detailPricingNotCoveredAmount.GetValueOrDefault() != 0M;
            RaisePropertyChanged("DetailPricingIsAllClaimRefused");
            RaisePropertyChanged("DetailPricingCoveragePaidAmount");
            RaisePropertyChanged("DetailPricingNotCoveredAmount");
            UpdateDetailPricingCashTransaction();
        }

        /// <summary>Shows the PPB indicator when the product is known to be PPB; null hides it.</summary>
        private void DisplayPpbIndicator(bool? isPpb)
        {
            _isDetailPricingPpbVisible = isPpb == true;
            RaisePropertyChanged("IsDetailPricingPpbVisible");
        }

        /// <summary>
        /// The price code of the current pricing with its edited cost, markup, upcharge and fee:
        /// the customized price code.
        /// </summary>
        private PricingPolicyDataContract GetCustomizedPriceCodeSearchResultDataContract()
        {
            return new PricingPolicyDataContract
            {
                PriceCode = Infrastructure.DataContract.Resources.CDM.PricingPolicyDataContractRes.CustomizedPricingPolicyPriceCode,
                FeeType = _detailPricingPriceCodeFeeType,
                FeeCode = DetailPricingFeeCode,
                FeeSession = DetailPricingProductFeeSession,
                FixedFee = DetailPricingPharmacistFee,
                Markup = DetailPricingFeeMarkup,
                Upcharge = DetailPricingFeeUpCharge,
                UnitaryPrice = DetailPricingUnitCost
            };
        }

        /// <summary>Takes the given price code as the current one, unless the price code is locked.</summary>
        private void DetailPricingRefreshCurrentPriceCode(PricingPolicyDataContract priceCode, bool isCustomized)
        {
            if (priceCode == null || DetailPricingIsPriceCodeLocked)
            {
                return;
            }

            IpDetailPricingPriceCode = priceCode.PriceCode;
            IpDetailPricingPriceCodeDescription = isCustomized ? priceCode.PriceCode : (priceCode.Name == null ? null : priceCode.Name.ToString());
            _detailPricingPriceCodeFeeType = priceCode.FeeType;
            _detailPricingIsPriceCodeSelected = true;
        }

        /// <summary>A new quantity changes the cost of the Rx: the unit cost and every total follow.</summary>
        private void DetailPricingCalculatePricingOnDetailQuantitiesChanged()
        {
            if (_isPrescriptionDataContextChanging)
            {
                return;
            }

            IpDetailPricingRxCost = Math.Round(DetailPricingInitialUnitCost * DetailQuantitiesQtyIssued.GetValueOrDefault(), 2);
            InternalUpdateDetailPricingUnitCost();
            UpdateAllPricingDetails(PricingCalculationComponents.None, true);
        }

        /// <summary>The compliance pack fee applies only while the Rx is included in a compliance pack.</summary>
        private void UpdateCompliancePackPricing()
        {
            if (OtherDetailIsIncludedInCompliancePack != true)
            {
                IpDetailPricingCompliancePackFee = null;
            }

            UpdateAllPricingDetails(PricingCalculationComponents.CompliancePackFee, true);
        }

        #endregion

        #region Detail updates

        /// <summary>The HOA calendar as the dosage grid shows it: its type, its start and its cycle.</summary>
        public HoaCalendarType DetailDosageHoaSelectedCalendarType
        {
            get { return _detailDosageHoaSelectedCalendarType; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailDosageHoaSelectedCalendarType)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailDosageHoaSelectedCalendarType");
                    _detailDosageHoaSelectedCalendarType = value;
                }
            }
        }

        public DateTime? DetailDosageHoaStartDate
        {
            get { return _detailDosageHoaStartDate; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailDosageHoaStartDate)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailDosageHoaStartDate");
                    _detailDosageHoaStartDate = value;
                }
            }
        }

        public uint DetailDosageHoaCycleLength
        {
            get { return _detailDosageHoaCycleLength; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailDosageHoaCycleLength)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailDosageHoaCycleLength");
                    _detailDosageHoaCycleLength = value;
                }
            }
        }

        /// <summary>Refill detail shown beside the number of refills: refills remaining out of refills prescribed.</summary>
        public string DetailQuantitiesNumberRefillsDetail
        {
            get
            {
                return DetailQuantitiesNumberOfRefills.HasValue
                    ? string.Format("{0} / {1}", _detailQuantitiesRefillsRemaining ?? DetailQuantitiesNumberOfRefills.Value.ToString(), DetailQuantitiesNumberOfRefills.Value)
                    : _detailQuantitiesNumberOfRefillsString;
            }
        }

        /// <summary>Quantity left to issue, as UpdateDetailQuantitiesRemainingQuantities last computed it.</summary>
        public decimal? DetailQuantitiesRemainingQty
        {
            get { return _detailQuantitiesRemainingQty; }
        }

        /// <summary>The remaining quantity and days follow the quantities prescribed and issued.</summary>
        private void UpdateDetailQuantitiesRemainingQuantities()
        {
            var prescribed = DetailQuantitiesTotalQtyPrescribed ?? DetailQuantitiesQtyPrescribed * (1 + DetailQuantitiesNumberOfRefills.GetValueOrDefault());
            _detailQuantitiesRemainingQty = Math.Max(0M, prescribed - DetailQuantitiesQtyTotalIssued);
            RaisePropertyChanged("DetailQuantitiesRemainingQty");
            RaisePropertyChanged("DetailQuantitiesNumberRefillsDetail");
        }

        /// <summary>A Rx whose refills are not indicated shows the not-indicated marker.</summary>
        private void SetDetailQuantitiesNumberOfRefills()
        {
            _detailQuantitiesNumberOfRefillsString = DetailQuantitiesNumberOfRefills.HasValue
                ? DetailQuantitiesNumberOfRefills.Value.ToString()
                : NumberOfRefillsNotIndicated;
            RaisePropertyChanged("DetailQuantitiesNumberOfRefillsString");
            RaisePropertyChanged("DetailQuantitiesNumberRefillsDetail");
        }

        /// <summary>The refill count can be typed only while the quantities section is enabled.</summary>
        private void UpdateIsDetailQuantitiesNumberOfRefillsStringEnabled()
        {
            _isdetailQuantitiesNumberOfRefillsStringEnabled = IsDetailQuantitiesEnabled;
            RaisePropertyChanged("IsDetailQuantitiesNumberOfRefillsStringEnabled");
        }

        private void DetailProductSetRxLegalStatusText()
        {
            _detailProductRxLegalStatusText = EnumHelper.GetLocalizedText(DetailProductRxLegalStatus);
            RaisePropertyChanged("DetailProductRxLegalStatusText");
        }

        /// <summary>A decoded sig depends on the product form: its bindings are read again.</summary>
        private void DetailDosageOnSigRelatedChange()
        {
            RaisePropertyChanged("DetailDosageSig");
            RaisePropertyChanged("DetailDosageSigDecoded");
            RaisePropertyChanged("DetailDosageSigDecodedNonLatin");
        }

        private void DetailDosageProductCategoriesChanged()
        {
            DetailDosageOnSigRelatedChange();
        }

        /// <summary>The pharmaco profile section shows for a profile transmission product.</summary>
        private void UpdateDetailAdminServPharmacoProfileVisibility()
        {
            IsDetailAdminServPharmacoProfileVisible = DetailProductProductCategories != null &&
                DetailProductProductCategories.Any(c => c.Category == ProductCategory.ProfileTransmission);
        }

        /// <summary>True when the product of the Rx is a compound.</summary>
        public bool DetailProductIsCompound
        {
            get { return _detailProductIsCompound; }
        }

        /// <summary>The compound totals and expiration are read again from the compound of the product.</summary>
        private void ReloadDetailProductCompoundDataPresentation()
        {
            var compound = DetailProductCompound;
            _detailProductIsCompound = compound != null;
            RaisePropertyChanged("DetailProductIsCompound");
            RaisePropertyChanged("DetailProductCompoundTotalBilled");
            RaisePropertyChanged("DetailProductCompoundTotalPrepared");
            RaisePropertyChanged("DetailProductCompoundRxCost");
            RaisePropertyChanged("DetailProductCompoundExpirationDate");
        }

        /// <summary>The special considerations grid follows the product of the Rx.</summary>
        private void OtherSpecialConsiderationsOnProductUniqueIdChanged()
        {
            if (_otherSpecialConsiderationsGridViewModelLazy.IsValueCreated)
            {
                RaisePropertyChanged("OtherSpecialConsiderations");
                RefreshOtherSpecialConsiderationsGrid();
            }
        }

        /// <summary>The grid shows the Rx's special considerations, for the Rx's product.</summary>
        private void RefreshOtherSpecialConsiderationsGrid()
        {
            _otherSpecialConsiderationsGridViewModelLazy.Value.CurrentProductUniqueId = DetailProductProductUniqueId ?? Guid.Empty;
            _otherSpecialConsiderationsGridViewModelLazy.Value.AssignDataContractCollection(OtherSpecialConsiderationsSpecialConsiderations);
        }

        /// <summary>The grid, once shown, shows the Rx's dispensing options and compliance pack choice again.</summary>
        private void RefreshOtherDispensingOptionGrid()
        {
            if (_otherDispensingOptionGridLazy.IsValueCreated)
            {
                OtherDispensingOptionGrid.SetCurrentClinicalInformation(
                    OtherDispensingOptionsPharmacyDispensingOptions,
                    OtherDetailIsIncludedInCompliancePack,
                    OtherDetailIsExcludedInCompliancePack,
                    OtherDetailIsDispensingOptionsFromPrescription,
                    null,
                    false,
                    DetailPricingCompliancePackFee,
                    null);
            }
        }

        /// <summary>Removes the signatures of the given stakeholder type.</summary>
        private void DeleteStakeHolder(StakeholderType stakeholderType)
        {
            var stakeholders = OtherStakeholdersStakeholders;
            if (stakeholders == null || stakeholders.All(s => s.Type != stakeholderType))
            {
                return;
            }

            OtherStakeholdersStakeholders = stakeholders.Where(s => s.Type != stakeholderType).ToArray();
        }

        #endregion

        #region Sections, flags and fields that the pieces name

        public RxAdminServDetail DetailAdminServDetail
        {
            get
            {
                return new RxAdminServDetail();
            }
            [NotifyWhenDirty]
            set
            {
                if (value == null)
                {
                    value = new RxAdminServDetail();
                }

                using (new PropertyContext(this, ContextViewModelEvent.All))
                {
                }
            }
        }

        [DataContractAssociation(typeof(RxAdminServEmergencyTransport), "EmergencyTransportPrescriptionServiceUniqueId")]
        public Nullable<Guid> DetailAdminServEmergencyTransportEmergencyTransportPrescriptionServiceUniqueId
        {
            get { return _detailAdminServEmergencyTransportEmergencyTransportPrescriptionServiceUniqueId; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailAdminServEmergencyTransportEmergencyTransportPrescriptionServiceUniqueId)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailAdminServEmergencyTransportEmergencyTransportPrescriptionServiceUniqueId");
                    _detailAdminServEmergencyTransportEmergencyTransportPrescriptionServiceUniqueId = value;
                }
            }
        }

        public bool IsDetailAdminServEmergencyTransportEnabled
        {
            get { return _isdetailAdminServEmergencyTransportEnabled && IsDetailEnabled; }
            set
            {
                if (_isdetailAdminServEmergencyTransportEnabled == value)
                {
                    return;
                }

                _isdetailAdminServEmergencyTransportEnabled = value;
                RaiseIsDetailAdminServEmergencyTransportEnabled();
            }
        }

        private void RaiseIsDetailAdminServEmergencyTransportEnabled()
        {
            RaisePropertyChanged("IsDetailAdminServEmergencyTransportEnabled");
        }

        public bool IsDetailAdminServEmergencyTransportVisible
        {
            get { return _isdetailAdminServEmergencyTransportVisible && IsDetailVisible; }
            set
            {
                if (_isdetailAdminServEmergencyTransportVisible == value)
                {
                    return;
                }

                _isdetailAdminServEmergencyTransportVisible = value;
                RaiseIsDetailAdminServEmergencyTransportVisible();
            }
        }

        private void RaiseIsDetailAdminServEmergencyTransportVisible()
        {
            RaisePropertyChanged("IsDetailAdminServEmergencyTransportVisible");
        }

        public RxAdminServEmergencyTransport DetailAdminServEmergencyTransport
        {
            get
            {
                return new RxAdminServEmergencyTransport
                {
                    EmergencyTransportPrescriptionServiceUniqueId = DetailAdminServEmergencyTransportEmergencyTransportPrescriptionServiceUniqueId
                };
            }
            [NotifyWhenDirty]
            set
            {
                if (value == null)
                {
                    value = new RxAdminServEmergencyTransport();
                }

                _isDetailAdminServEmergencyTransportChanging = true;
                using (new PropertyContext(this, ContextViewModelEvent.All))
                {
                    DetailAdminServEmergencyTransportEmergencyTransportPrescriptionServiceUniqueId = value.EmergencyTransportPrescriptionServiceUniqueId;
                    _isDetailAdminServEmergencyTransportChanging = false;
                }
            }
        }

        [DataContractAssociation(typeof(RxAdminServPackagingFee), "PackagingFeePrescriptionServiceUniqueId")]
        public Nullable<Guid> DetailAdminServPackagingFeePackagingFeePrescriptionServiceUniqueId
        {
            get { return _detailAdminServPackagingFeePackagingFeePrescriptionServiceUniqueId; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailAdminServPackagingFeePackagingFeePrescriptionServiceUniqueId)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailAdminServPackagingFeePackagingFeePrescriptionServiceUniqueId");
                    _detailAdminServPackagingFeePackagingFeePrescriptionServiceUniqueId = value;
                }
            }
        }

        public bool IsDetailAdminServPackagingFeeEnabled
        {
            get { return _isdetailAdminServPackagingFeeEnabled && IsDetailEnabled; }
            set
            {
                if (_isdetailAdminServPackagingFeeEnabled == value)
                {
                    return;
                }

                _isdetailAdminServPackagingFeeEnabled = value;
                RaiseIsDetailAdminServPackagingFeeEnabled();
            }
        }

        private void RaiseIsDetailAdminServPackagingFeeEnabled()
        {
            RaisePropertyChanged("IsDetailAdminServPackagingFeeEnabled");
        }

        public bool IsDetailAdminServPackagingFeeVisible
        {
            get { return _isdetailAdminServPackagingFeeVisible && IsDetailVisible; }
            set
            {
                if (_isdetailAdminServPackagingFeeVisible == value)
                {
                    return;
                }

                _isdetailAdminServPackagingFeeVisible = value;
                RaiseIsDetailAdminServPackagingFeeVisible();
            }
        }

        private void RaiseIsDetailAdminServPackagingFeeVisible()
        {
            RaisePropertyChanged("IsDetailAdminServPackagingFeeVisible");
        }

        public RxAdminServPackagingFee DetailAdminServPackagingFee
        {
            get
            {
                return new RxAdminServPackagingFee
                {
                    PackagingFeePrescriptionServiceUniqueId = DetailAdminServPackagingFeePackagingFeePrescriptionServiceUniqueId
                };
            }
            [NotifyWhenDirty]
            set
            {
                if (value == null)
                {
                    value = new RxAdminServPackagingFee();
                }

                _isDetailAdminServPackagingFeeChanging = true;
                using (new PropertyContext(this, ContextViewModelEvent.All))
                {
                    DetailAdminServPackagingFeePackagingFeePrescriptionServiceUniqueId = value.PackagingFeePrescriptionServiceUniqueId;
                    _isDetailAdminServPackagingFeeChanging = false;
                }
            }
        }

        [DataContractAssociation(typeof(RxAdminServPharmaceuticalAssessmentOTC), "PharmaceuticalAssessmentOTCListPrescriptionServiceUniqueId")]
        public List<Guid> DetailAdminServPharmaceuticalAssessmentOTCPharmaceuticalAssessmentOTCListPrescriptionServiceUniqueId
        {
            get { return _detailAdminServPharmaceuticalAssessmentOTCPharmaceuticalAssessmentOTCListPrescriptionServiceUniqueId; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailAdminServPharmaceuticalAssessmentOTCPharmaceuticalAssessmentOTCListPrescriptionServiceUniqueId)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailAdminServPharmaceuticalAssessmentOTCPharmaceuticalAssessmentOTCListPrescriptionServiceUniqueId");
                    _detailAdminServPharmaceuticalAssessmentOTCPharmaceuticalAssessmentOTCListPrescriptionServiceUniqueId = value;
                }
            }
        }

        public bool IsDetailAdminServPharmaceuticalAssessmentOTCEnabled
        {
            get { return _isdetailAdminServPharmaceuticalAssessmentOTCEnabled && IsDetailEnabled; }
            set
            {
                if (_isdetailAdminServPharmaceuticalAssessmentOTCEnabled == value)
                {
                    return;
                }

                _isdetailAdminServPharmaceuticalAssessmentOTCEnabled = value;
                RaiseIsDetailAdminServPharmaceuticalAssessmentOTCEnabled();
            }
        }

        private void RaiseIsDetailAdminServPharmaceuticalAssessmentOTCEnabled()
        {
            RaisePropertyChanged("IsDetailAdminServPharmaceuticalAssessmentOTCEnabled");
        }

        public bool IsDetailAdminServPharmaceuticalAssessmentOTCVisible
        {
            get { return _isdetailAdminServPharmaceuticalAssessmentOTCVisible && IsDetailVisible; }
            set
            {
                if (_isdetailAdminServPharmaceuticalAssessmentOTCVisible == value)
                {
                    return;
                }

                _isdetailAdminServPharmaceuticalAssessmentOTCVisible = value;
                RaiseIsDetailAdminServPharmaceuticalAssessmentOTCVisible();
            }
        }

        private void RaiseIsDetailAdminServPharmaceuticalAssessmentOTCVisible()
        {
            RaisePropertyChanged("IsDetailAdminServPharmaceuticalAssessmentOTCVisible");
        }

        public RxAdminServPharmaceuticalAssessmentOTC DetailAdminServPharmaceuticalAssessmentOTC
        {
            get
            {
                return new RxAdminServPharmaceuticalAssessmentOTC
                {
                    PharmaceuticalAssessmentOTCListPrescriptionServiceUniqueId = DetailAdminServPharmaceuticalAssessmentOTCPharmaceuticalAssessmentOTCListPrescriptionServiceUniqueId
                };
            }
            [NotifyWhenDirty]
            set
            {
                if (value == null)
                {
                    value = new RxAdminServPharmaceuticalAssessmentOTC();
                }

                _isDetailAdminServPharmaceuticalAssessmentOTCChanging = true;
                using (new PropertyContext(this, ContextViewModelEvent.All))
                {
                    DetailAdminServPharmaceuticalAssessmentOTCPharmaceuticalAssessmentOTCListPrescriptionServiceUniqueId = value.PharmaceuticalAssessmentOTCListPrescriptionServiceUniqueId;
                    _isDetailAdminServPharmaceuticalAssessmentOTCChanging = false;
                }
            }
        }

        public bool IsDetailAdminServPharmacoProfileEnabled
        {
            get { return _isdetailAdminServPharmacoProfileEnabled && IsDetailEnabled; }
            set
            {
                if (_isdetailAdminServPharmacoProfileEnabled == value)
                {
                    return;
                }

                _isdetailAdminServPharmacoProfileEnabled = value;
                RaiseIsDetailAdminServPharmacoProfileEnabled();
            }
        }

        private void RaiseIsDetailAdminServPharmacoProfileEnabled()
        {
            RaisePropertyChanged("IsDetailAdminServPharmacoProfileEnabled");
        }

        public bool IsDetailAdminServPharmacoProfileVisible
        {
            get { return _isdetailAdminServPharmacoProfileVisible && IsDetailVisible; }
            set
            {
                if (_isdetailAdminServPharmacoProfileVisible == value)
                {
                    return;
                }

                _isdetailAdminServPharmacoProfileVisible = value;
                RaiseIsDetailAdminServPharmacoProfileVisible();
            }
        }

        private void RaiseIsDetailAdminServPharmacoProfileVisible()
        {
            RaisePropertyChanged("IsDetailAdminServPharmacoProfileVisible");
        }

        public RxAdminServPharmacoProfile DetailAdminServPharmacoProfile
        {
            get
            {
                return new RxAdminServPharmacoProfile();
            }
            [NotifyWhenDirty]
            set
            {
                if (value == null)
                {
                    value = new RxAdminServPharmacoProfile();
                }

                using (new PropertyContext(this, ContextViewModelEvent.All))
                {
                }
            }
        }

        [DataContractAssociation(typeof(RxDosage), "Sig")]
        public string DetailDosageSig
        {
            get { return _detailDosageSig; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailDosageSig)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailDosageSig");
                    _detailDosageSig = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxDosage), "SigDecoded")]
        public string DetailDosageSigDecoded
        {
            get { return _detailDosageSigDecoded; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailDosageSigDecoded)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailDosageSigDecoded");
                    _detailDosageSigDecoded = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxDosage), "SigDecodedNonLatin")]
        public string DetailDosageSigDecodedNonLatin
        {
            get { return _detailDosageSigDecodedNonLatin; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailDosageSigDecodedNonLatin)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailDosageSigDecodedNonLatin");
                    _detailDosageSigDecodedNonLatin = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxDosage), "Indication")]
        public string DetailDosageIndication
        {
            get { return _detailDosageIndication; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailDosageIndication)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailDosageIndication");
                    _detailDosageIndication = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxDosage), "IndicationDecoded")]
        public string DetailDosageIndicationDecoded
        {
            get { return _detailDosageIndicationDecoded; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailDosageIndicationDecoded)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailDosageIndicationDecoded");
                    _detailDosageIndicationDecoded = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxDosage), "IsPrn")]
        public bool DetailDosageIsPrn
        {
            get { return _detailDosageIsPrn; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailDosageIsPrn)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailDosageIsPrn");
                    _detailDosageIsPrn = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxDosage), "HoaCalendar")]
        public HoaCalendarDataContract DetailDosageHoaCalendar
        {
            get { return _detailDosageHoaCalendar; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailDosageHoaCalendar)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailDosageHoaCalendar");
                    _detailDosageHoaCalendar = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxDosage), "AdministrationRouteUniqueId")]
        public Guid DetailDosageAdministrationRouteUniqueId
        {
            get { return _detailDosageAdministrationRouteUniqueId; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailDosageAdministrationRouteUniqueId)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailDosageAdministrationRouteUniqueId");
                    _detailDosageAdministrationRouteUniqueId = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxDosage), "AdministrationRouteName")]
        public string DetailDosageAdministrationRouteName
        {
            get { return _detailDosageAdministrationRouteName; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailDosageAdministrationRouteName)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailDosageAdministrationRouteName");
                    _detailDosageAdministrationRouteName = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxDosage), "ProductSigs")]
        public ProductSigDataContract[] DetailDosageProductSigs
        {
            get { return _detailDosageProductSigs; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailDosageProductSigs)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailDosageProductSigs");
                    _detailDosageProductSigs = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxDosage), "PrescriptionServiceIngestions")]
        public PrescriptionServiceIngestionDataContract[] DetailDosagePrescriptionServiceIngestions
        {
            get { return _detailDosagePrescriptionServiceIngestions; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailDosagePrescriptionServiceIngestions)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailDosagePrescriptionServiceIngestions");
                    _detailDosagePrescriptionServiceIngestions = value;
                }
            }
        }

        public bool IsDetailDosageEnabled
        {
            get { return _isdetailDosageEnabled && IsDetailEnabled; }
            set
            {
                if (_isdetailDosageEnabled == value)
                {
                    return;
                }

                _isdetailDosageEnabled = value;
                RaiseIsDetailDosageEnabled();
            }
        }

        private void RaiseIsDetailDosageEnabled()
        {
            RaisePropertyChanged("IsDetailDosageEnabled");
        }

        public bool IsDetailDosageVisible
        {
            get { return _isdetailDosageVisible && IsDetailVisible; }
            set
            {
                if (_isdetailDosageVisible == value)
                {
                    return;
                }

                _isdetailDosageVisible = value;
                RaiseIsDetailDosageVisible();
            }
        }

        private void RaiseIsDetailDosageVisible()
        {
            RaisePropertyChanged("IsDetailDosageVisible");
        }

        public RxDosage DetailDosage
        {
            get
            {
                return new RxDosage
                {
                    Sig = DetailDosageSig,
                    SigDecoded = DetailDosageSigDecoded,
                    SigDecodedNonLatin = DetailDosageSigDecodedNonLatin,
                    Indication = DetailDosageIndication,
                    IndicationDecoded = DetailDosageIndicationDecoded,
                    IsPrn = DetailDosageIsPrn,
                    HoaCalendar = DetailDosageHoaCalendar,
                    AdministrationRouteUniqueId = DetailDosageAdministrationRouteUniqueId,
                    AdministrationRouteName = DetailDosageAdministrationRouteName,
                    ProductSigs = DetailDosageProductSigs,
                    PrescriptionServiceIngestions = DetailDosagePrescriptionServiceIngestions
                };
            }
            [NotifyWhenDirty]
            set
            {
                if (value == null)
                {
                    value = new RxDosage();
                }

                _isDetailDosageChanging = true;
                using (new PropertyContext(this, ContextViewModelEvent.All))
                {
                    DetailDosageSig = value.Sig;
                    DetailDosageSigDecoded = value.SigDecoded;
                    DetailDosageSigDecodedNonLatin = value.SigDecodedNonLatin;
                    DetailDosageIndication = value.Indication;
                    DetailDosageIndicationDecoded = value.IndicationDecoded;
                    DetailDosageIsPrn = value.IsPrn;
                    DetailDosageHoaCalendar = value.HoaCalendar;
                    DetailDosageAdministrationRouteUniqueId = value.AdministrationRouteUniqueId;
                    DetailDosageAdministrationRouteName = value.AdministrationRouteName;
                    DetailDosageProductSigs = value.ProductSigs;
                    DetailDosagePrescriptionServiceIngestions = value.PrescriptionServiceIngestions;
                    _isDetailDosageChanging = false;
                }
            }
        }

        [DataContractAssociation(typeof(RxIdentification), "PatientUniqueId")]
        public Guid DetailIdentificationPatientUniqueId
        {
            get { return _detailIdentificationPatientUniqueId; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailIdentificationPatientUniqueId)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailIdentificationPatientUniqueId");
                    _detailIdentificationPatientUniqueId = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxIdentification), "RxNumber")]
        public RxNumber DetailIdentificationRxNumber
        {
            get { return _detailIdentificationRxNumber; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailIdentificationRxNumber)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailIdentificationRxNumber");
                    _detailIdentificationRxNumber = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxIdentification), "TxNumber")]
        public TxNumber DetailIdentificationTxNumber
        {
            get { return _detailIdentificationTxNumber; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailIdentificationTxNumber)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailIdentificationTxNumber");
                    _detailIdentificationTxNumber = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxIdentification), "OriginalRxNumber")]
        public RxNumber DetailIdentificationOriginalRxNumber
        {
            get { return _detailIdentificationOriginalRxNumber; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailIdentificationOriginalRxNumber)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailIdentificationOriginalRxNumber");
                    _detailIdentificationOriginalRxNumber = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxIdentification), "WrittenDate")]
        public DateTime? DetailIdentificationWrittenDate
        {
            get { return _detailIdentificationWrittenDate; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailIdentificationWrittenDate)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailIdentificationWrittenDate");
                    _detailIdentificationWrittenDate = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxIdentification), "ServiceDate")]
        public DateTime? DetailIdentificationServiceDate
        {
            get { return _detailIdentificationServiceDate; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailIdentificationServiceDate)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailIdentificationServiceDate");
                    _detailIdentificationServiceDate = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxIdentification), "RxExpiryDate")]
        public DateTime? DetailIdentificationRxExpiryDate
        {
            get { return _detailIdentificationRxExpiryDate; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailIdentificationRxExpiryDate)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailIdentificationRxExpiryDate");
                    _detailIdentificationRxExpiryDate = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxIdentification), "Attribute")]
        public PrescriptionAttribute DetailIdentificationAttribute
        {
            get { return _detailIdentificationAttribute; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailIdentificationAttribute)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailIdentificationAttribute");
                    _detailIdentificationAttribute = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxIdentification), "DUROptions")]
        public DUROptions DetailIdentificationDUROptions
        {
            get { return _detailIdentificationDUROptions; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailIdentificationDUROptions)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailIdentificationDUROptions");
                    _detailIdentificationDUROptions = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxIdentification), "ProductSelection")]
        public ProductSelection DetailIdentificationProductSelection
        {
            get { return _detailIdentificationProductSelection; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailIdentificationProductSelection)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailIdentificationProductSelection");
                    _detailIdentificationProductSelection = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxIdentification), "ProductSubstitutionReason")]
        public ProductSubstitutionReason DetailIdentificationProductSubstitutionReason
        {
            get { return _detailIdentificationProductSubstitutionReason; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailIdentificationProductSubstitutionReason)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailIdentificationProductSubstitutionReason");
                    _detailIdentificationProductSubstitutionReason = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxIdentification), "ProductSubstitution")]
        public ProductSubstitution? DetailIdentificationProductSubstitution
        {
            get { return _detailIdentificationProductSubstitution; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailIdentificationProductSubstitution)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailIdentificationProductSubstitution");
                    _detailIdentificationProductSubstitution = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxIdentification), "RxStatus")]
        public RxStatus DetailIdentificationRxStatus
        {
            get { return _detailIdentificationRxStatus; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailIdentificationRxStatus)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailIdentificationRxStatus");
                    _detailIdentificationRxStatus = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxIdentification), "RxStatusDetail")]
        public Nullable<Guid> DetailIdentificationRxStatusDetail
        {
            get { return _detailIdentificationRxStatusDetail; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailIdentificationRxStatusDetail)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailIdentificationRxStatusDetail");
                    _detailIdentificationRxStatusDetail = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxIdentification), "RxStatusDateTime")]
        public Nullable<DateTime> DetailIdentificationRxStatusDateTime
        {
            get { return _detailIdentificationRxStatusDateTime; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailIdentificationRxStatusDateTime)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailIdentificationRxStatusDateTime");
                    _detailIdentificationRxStatusDateTime = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxIdentification), "RxStatusPrescriber")]
        public HealthProfessionalDataContract DetailIdentificationRxStatusPrescriber
        {
            get { return _detailIdentificationRxStatusPrescriber; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailIdentificationRxStatusPrescriber)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailIdentificationRxStatusPrescriber");
                    _detailIdentificationRxStatusPrescriber = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxIdentification), "RxStatusNote")]
        public NoteDataContract DetailIdentificationRxStatusNote
        {
            get { return _detailIdentificationRxStatusNote; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailIdentificationRxStatusNote)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailIdentificationRxStatusNote");
                    _detailIdentificationRxStatusNote = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxIdentification), "IsIncludedInDurAnalysis")]
        public bool DetailIdentificationIsIncludedInDurAnalysis
        {
            get { return _detailIdentificationIsIncludedInDurAnalysis; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailIdentificationIsIncludedInDurAnalysis)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailIdentificationIsIncludedInDurAnalysis");
                    _detailIdentificationIsIncludedInDurAnalysis = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxIdentification), "TransferredToEstablishmentUniqueId")]
        public Nullable<Guid> DetailIdentificationTransferredToEstablishmentUniqueId
        {
            get { return _detailIdentificationTransferredToEstablishmentUniqueId; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailIdentificationTransferredToEstablishmentUniqueId)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailIdentificationTransferredToEstablishmentUniqueId");
                    _detailIdentificationTransferredToEstablishmentUniqueId = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxIdentification), "ServiceIndex")]
        public int DetailIdentificationServiceIndex
        {
            get { return _detailIdentificationServiceIndex; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailIdentificationServiceIndex)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailIdentificationServiceIndex");
                    _detailIdentificationServiceIndex = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxIdentification), "CreationDate")]
        public DateTime DetailIdentificationCreationDate
        {
            get { return _detailIdentificationCreationDate; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailIdentificationCreationDate)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailIdentificationCreationDate");
                    _detailIdentificationCreationDate = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxIdentification), "CreationUserUniqueId")]
        public Guid DetailIdentificationCreationUserUniqueId
        {
            get { return _detailIdentificationCreationUserUniqueId; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailIdentificationCreationUserUniqueId)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailIdentificationCreationUserUniqueId");
                    _detailIdentificationCreationUserUniqueId = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxIdentification), "PrescriptionIdentifier")]
        public Guid DetailIdentificationPrescriptionIdentifier
        {
            get { return _detailIdentificationPrescriptionIdentifier; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailIdentificationPrescriptionIdentifier)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailIdentificationPrescriptionIdentifier");
                    _detailIdentificationPrescriptionIdentifier = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxIdentification), "CanDeleteService")]
        public bool DetailIdentificationCanDeleteService
        {
            get { return _detailIdentificationCanDeleteService; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailIdentificationCanDeleteService)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailIdentificationCanDeleteService");
                    _detailIdentificationCanDeleteService = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxIdentification), "CanDeleteOriginal")]
        public bool DetailIdentificationCanDeleteOriginal
        {
            get { return _detailIdentificationCanDeleteOriginal; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailIdentificationCanDeleteOriginal)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailIdentificationCanDeleteOriginal");
                    _detailIdentificationCanDeleteOriginal = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxIdentification), "AttachedImages")]
        public AttachedImageDataContract[] DetailIdentificationAttachedImages
        {
            get { return _detailIdentificationAttachedImages; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailIdentificationAttachedImages)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailIdentificationAttachedImages");
                    _detailIdentificationAttachedImages = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxIdentification), "TreatmentTypeUniqueId")]
        public Nullable<Guid> DetailIdentificationTreatmentTypeUniqueId
        {
            get { return _detailIdentificationTreatmentTypeUniqueId; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailIdentificationTreatmentTypeUniqueId)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailIdentificationTreatmentTypeUniqueId");
                    _detailIdentificationTreatmentTypeUniqueId = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxIdentification), "PrescriptionLinkedWorkOrders")]
        public PrescriptionLinkedWorkOrdersDataContract DetailIdentificationPrescriptionLinkedWorkOrders
        {
            get { return _detailIdentificationPrescriptionLinkedWorkOrders; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailIdentificationPrescriptionLinkedWorkOrders)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailIdentificationPrescriptionLinkedWorkOrders");
                    _detailIdentificationPrescriptionLinkedWorkOrders = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxIdentification), "ServiceId")]
        public long DetailIdentificationServiceId
        {
            get { return _detailIdentificationServiceId; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailIdentificationServiceId)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailIdentificationServiceId");
                    _detailIdentificationServiceId = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxIdentification), "LastPrescriptionServiceId")]
        public Nullable<long> DetailIdentificationLastPrescriptionServiceId
        {
            get { return _detailIdentificationLastPrescriptionServiceId; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailIdentificationLastPrescriptionServiceId)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailIdentificationLastPrescriptionServiceId");
                    _detailIdentificationLastPrescriptionServiceId = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxIdentification), "OriginalTxNumber")]
        public TxNumber DetailIdentificationOriginalTxNumber
        {
            get { return _detailIdentificationOriginalTxNumber; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailIdentificationOriginalTxNumber)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailIdentificationOriginalTxNumber");
                    _detailIdentificationOriginalTxNumber = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxIdentification), "LinkedVaccinationUniqueId")]
        public Nullable<Guid> DetailIdentificationLinkedVaccinationUniqueId
        {
            get { return _detailIdentificationLinkedVaccinationUniqueId; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailIdentificationLinkedVaccinationUniqueId)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailIdentificationLinkedVaccinationUniqueId");
                    _detailIdentificationLinkedVaccinationUniqueId = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxIdentification), "LinkedEmergencyDrugAdministration")]
        public PrescriptionLinkedEmergencyDrugAdministrationDataContract DetailIdentificationLinkedEmergencyDrugAdministration
        {
            get { return _detailIdentificationLinkedEmergencyDrugAdministration; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailIdentificationLinkedEmergencyDrugAdministration)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailIdentificationLinkedEmergencyDrugAdministration");
                    _detailIdentificationLinkedEmergencyDrugAdministration = value;
                }
            }
        }

        public bool IsDetailIdentificationEnabled
        {
            get { return _isdetailIdentificationEnabled && IsDetailEnabled; }
            set
            {
                if (_isdetailIdentificationEnabled == value)
                {
                    return;
                }

                _isdetailIdentificationEnabled = value;
                RaiseIsDetailIdentificationEnabled();
            }
        }

        private void RaiseIsDetailIdentificationEnabled()
        {
            RaisePropertyChanged("IsDetailIdentificationEnabled");
            RaiseIsDetailIdentificationDispenserTransmissionNumberEnabled();
            RaiseIsDetailIdentificationServiceAttachedImagesEnabled();
            RaiseIsDetailIdentificationStatusEnabled();
            RaiseIsDetailIdentificationStatusDateTimeEnabled();
            RaiseIsDetailIdentificationStatusUserUniqueIdEnabled();
            RaiseIsDetailIdentificationStatusReasonEnabled();
            RaiseIsDetailIdentificationStatusUserNameEnabled();
            RaiseIsDetailIdentificationRxStatusReleaseDateTimeEnabled();
            RaiseIsDetailIdentificationPrescriptionLinkedProfessionalServicesEnabled();
            RaiseIsDetailIdentificationPrescriptionLinkedSourceRxEnabled();
            RaiseIsDetailIdentificationPrescriptionLinkedCarePlanNotesEnabled();
            RaiseIsDetailIdentificationPrescriptionLinkedTaskItemFollowUpsEnabled();
            RaiseIsDetailIdentificationPrescriptionLinkedWorkOrdersEnabled();
        }

        public bool IsDetailIdentificationVisible
        {
            get { return _isdetailIdentificationVisible && IsDetailVisible; }
            set
            {
                if (_isdetailIdentificationVisible == value)
                {
                    return;
                }

                _isdetailIdentificationVisible = value;
                RaiseIsDetailIdentificationVisible();
            }
        }

        private void RaiseIsDetailIdentificationVisible()
        {
            RaisePropertyChanged("IsDetailIdentificationVisible");
        }

        public RxIdentification DetailIdentification
        {
            get
            {
                return new RxIdentification
                {
                    PatientUniqueId = DetailIdentificationPatientUniqueId,
                    RxNumber = DetailIdentificationRxNumber,
                    TxNumber = DetailIdentificationTxNumber,
                    OriginalRxNumber = DetailIdentificationOriginalRxNumber,
                    WrittenDate = DetailIdentificationWrittenDate,
                    ServiceDate = DetailIdentificationIsDeferred ? null : DetailIdentificationServiceDate,
                    RxExpiryDate = DetailIdentificationRxExpiryDate,
                    Attribute = DetailIdentificationAttribute,
                    DUROptions = DetailIdentificationDUROptions,
                    ProductSelection = DetailIdentificationProductSelection,
                    ProductSubstitutionReason = DetailIdentificationProductSubstitutionReason,
                    ProductSubstitution = DetailIdentificationProductSubstitution,
                    RxStatus = DetailIdentificationRxStatus,
                    RxStatusDetail = DetailIdentificationRxStatusDetail,
                    RxStatusDateTime = DetailIdentificationRxStatusDateTime,
                    RxStatusPrescriber = DetailIdentificationRxStatusPrescriber,
                    RxStatusNote = DetailIdentificationRxStatusNote,
                    IsIncludedInDurAnalysis = DetailIdentificationIsIncludedInDurAnalysis,
                    TransferredToEstablishmentUniqueId = DetailIdentificationTransferredToEstablishmentUniqueId,
                    ServiceIndex = DetailIdentificationServiceIndex,
                    CreationDate = DetailIdentificationCreationDate,
                    CreationUserUniqueId = DetailIdentificationCreationUserUniqueId,
                    PrescriptionIdentifier = DetailIdentificationPrescriptionIdentifier,
                    CanDeleteService = DetailIdentificationCanDeleteService,
                    CanDeleteOriginal = DetailIdentificationCanDeleteOriginal,
                    AttachedImages = DetailIdentificationAttachedImages,
                    TreatmentTypeUniqueId = DetailIdentificationTreatmentTypeUniqueId,
                    DispenserTransmissionNumber = DetailIdentificationDispenserTransmissionNumber,
                    ServiceAttachedImages = DetailIdentificationServiceAttachedImages,
                    Status = DetailIdentificationStatus,
                    StatusDateTime = DetailIdentificationStatusDateTime,
                    StatusUserUniqueId = DetailIdentificationStatusUserUniqueId,
                    StatusReason = DetailIdentificationStatusReason,
                    StatusUserName = DetailIdentificationStatusUserName,
                    RxStatusReleaseDateTime = DetailIdentificationRxStatusReleaseDateTime,
                    PrescriptionLinkedProfessionalServices = DetailIdentificationPrescriptionLinkedProfessionalServices,
                    PrescriptionLinkedSourceRx = DetailIdentificationPrescriptionLinkedSourceRx,
                    PrescriptionLinkedCarePlanNotes = DetailIdentificationPrescriptionLinkedCarePlanNotes,
                    PrescriptionLinkedTaskItemFollowUps = DetailIdentificationPrescriptionLinkedTaskItemFollowUps,
                    PrescriptionLinkedWorkOrders = DetailIdentificationPrescriptionLinkedWorkOrders,
                    ServiceId = DetailIdentificationServiceId,
                    LastPrescriptionServiceId = DetailIdentificationLastPrescriptionServiceId,
                    OriginalTxNumber = DetailIdentificationOriginalTxNumber,
                    LinkedVaccinationUniqueId = DetailIdentificationLinkedVaccinationUniqueId,
                    LinkedEmergencyDrugAdministration = DetailIdentificationLinkedEmergencyDrugAdministration
                };
            }
            [NotifyWhenDirty]
            set
            {
                if (value == null)
                {
                    value = new RxIdentification();
                }

                _isDetailIdentificationChanging = true;
                using (new PropertyContext(this, ContextViewModelEvent.All))
                {
                    DetailIdentificationPatientUniqueId = value.PatientUniqueId;
                    DetailIdentificationRxNumber = value.RxNumber;
                    DetailIdentificationTxNumber = value.TxNumber;
                    DetailIdentificationOriginalRxNumber = value.OriginalRxNumber;
                    DetailIdentificationWrittenDate = value.WrittenDate;
                    DetailIdentificationServiceDate = value.ServiceDate;
                    DetailIdentificationRxExpiryDate = value.RxExpiryDate;
                    DetailIdentificationAttribute = value.Attribute;
                    DetailIdentificationDUROptions = value.DUROptions;
                    DetailIdentificationProductSelection = value.ProductSelection;
                    DetailIdentificationProductSubstitutionReason = value.ProductSubstitutionReason;
                    DetailIdentificationProductSubstitution = value.ProductSubstitution;
                    DetailIdentificationRxStatus = value.RxStatus;
                    DetailIdentificationIsDeferred = !value.ServiceDate.HasValue;
                    _isRxStopped = value.RxStatus == RxStatus.Stopped;
                    RaisePropertyChanged("IsRxStopped");
                    DetailIdentificationRxStatusDetail = value.RxStatusDetail;
                    DetailIdentificationRxStatusDateTime = value.RxStatusDateTime;
                    DetailIdentificationRxStatusPrescriber = value.RxStatusPrescriber;
                    DetailIdentificationRxStatusNote = value.RxStatusNote;
                    DetailIdentificationIsIncludedInDurAnalysis = value.IsIncludedInDurAnalysis;
                    DetailIdentificationTransferredToEstablishmentUniqueId = value.TransferredToEstablishmentUniqueId;
                    DetailIdentificationServiceIndex = value.ServiceIndex;
                    DetailIdentificationCreationDate = value.CreationDate;
                    DetailIdentificationCreationUserUniqueId = value.CreationUserUniqueId;
                    DetailIdentificationPrescriptionIdentifier = value.PrescriptionIdentifier;
                    DetailIdentificationCanDeleteService = value.CanDeleteService;
                    DetailIdentificationCanDeleteOriginal = value.CanDeleteOriginal;
                    DetailIdentificationAttachedImages = value.AttachedImages;
                    DetailIdentificationTreatmentTypeUniqueId = value.TreatmentTypeUniqueId;
                    DetailIdentificationDispenserTransmissionNumber = value.DispenserTransmissionNumber;
                    DetailIdentificationServiceAttachedImages = value.ServiceAttachedImages;
                    DetailIdentificationStatus = value.Status;
                    DetailIdentificationStatusDateTime = value.StatusDateTime;
                    DetailIdentificationStatusUserUniqueId = value.StatusUserUniqueId;
                    DetailIdentificationStatusReason = value.StatusReason;
                    DetailIdentificationStatusUserName = value.StatusUserName;
                    DetailIdentificationRxStatusReleaseDateTime = value.RxStatusReleaseDateTime;
                    DetailIdentificationPrescriptionLinkedProfessionalServices = value.PrescriptionLinkedProfessionalServices;
                    DetailIdentificationPrescriptionLinkedSourceRx = value.PrescriptionLinkedSourceRx;
                    DetailIdentificationPrescriptionLinkedCarePlanNotes = value.PrescriptionLinkedCarePlanNotes;
                    DetailIdentificationPrescriptionLinkedTaskItemFollowUps = value.PrescriptionLinkedTaskItemFollowUps;
                    DetailIdentificationPrescriptionLinkedWorkOrders = value.PrescriptionLinkedWorkOrders;
                    DetailIdentificationServiceId = value.ServiceId;
                    DetailIdentificationLastPrescriptionServiceId = value.LastPrescriptionServiceId;
                    DetailIdentificationOriginalTxNumber = value.OriginalTxNumber;
                    DetailIdentificationLinkedVaccinationUniqueId = value.LinkedVaccinationUniqueId;
                    DetailIdentificationLinkedEmergencyDrugAdministration = value.LinkedEmergencyDrugAdministration;
                    _isDetailIdentificationChanging = false;
                }
            }
        }

        [DataContractAssociation(typeof(RxQuantities), "QtyPrescribed")]
        public decimal DetailQuantitiesQtyPrescribed
        {
            get { return _detailQuantitiesQtyPrescribed; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailQuantitiesQtyPrescribed)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailQuantitiesQtyPrescribed");
                    _detailQuantitiesQtyPrescribed = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxQuantities), "NumberOfRefills")]
        public Nullable<int> DetailQuantitiesNumberOfRefills
        {
            get { return _detailQuantitiesNumberOfRefills; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailQuantitiesNumberOfRefills)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailQuantitiesNumberOfRefills");
                    _detailQuantitiesNumberOfRefills = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxQuantities), "StopDate")]
        public Nullable<DateTime> DetailQuantitiesStopDate
        {
            get { return _detailQuantitiesStopDate; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailQuantitiesStopDate)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailQuantitiesStopDate");
                    _detailQuantitiesStopDate = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxQuantities), "QtyIssued")]
        public Nullable<decimal> DetailQuantitiesQtyIssued
        {
            get { return _detailQuantitiesQtyIssued; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailQuantitiesQtyIssued)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailQuantitiesQtyIssued");
                    _detailQuantitiesQtyIssued = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxQuantities), "PackSizeQuantity")]
        public Nullable<decimal> DetailQuantitiesPackSizeQuantity
        {
            get { return _detailQuantitiesPackSizeQuantity; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailQuantitiesPackSizeQuantity)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailQuantitiesPackSizeQuantity");
                    _detailQuantitiesPackSizeQuantity = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxQuantities), "PackSizeLevel")]
        public Nullable<PackSizeLevel> DetailQuantitiesPackSizeLevel
        {
            get { return _detailQuantitiesPackSizeLevel; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailQuantitiesPackSizeLevel)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailQuantitiesPackSizeLevel");
                    _detailQuantitiesPackSizeLevel = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxQuantities), "PackUnit")]
        public String DetailQuantitiesPackUnit
        {
            get { return _detailQuantitiesPackUnit; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailQuantitiesPackUnit)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailQuantitiesPackUnit");
                    _detailQuantitiesPackUnit = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxQuantities), "InventorySource")]
        public Nullable<InventorySource> DetailQuantitiesInventorySource
        {
            get { return _detailQuantitiesInventorySource; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailQuantitiesInventorySource)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailQuantitiesInventorySource");
                    _detailQuantitiesInventorySource = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxQuantities), "DaysSupply")]
        public Nullable<short> DetailQuantitiesDaysSupply
        {
            get { return _detailQuantitiesDaysSupply; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailQuantitiesDaysSupply)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailQuantitiesDaysSupply");
                    _detailQuantitiesDaysSupply = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxQuantities), "TotalDaysSupply")]
        public Nullable<int> DetailQuantitiesTotalDaysSupply
        {
            get { return _detailQuantitiesTotalDaysSupply; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailQuantitiesTotalDaysSupply)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailQuantitiesTotalDaysSupply");
                    _detailQuantitiesTotalDaysSupply = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxQuantities), "TotalQtyPrescribed")]
        public Nullable<decimal> DetailQuantitiesTotalQtyPrescribed
        {
            get { return _detailQuantitiesTotalQtyPrescribed; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailQuantitiesTotalQtyPrescribed)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailQuantitiesTotalQtyPrescribed");
                    _detailQuantitiesTotalQtyPrescribed = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxQuantities), "QtyTotalIssued")]
        public decimal DetailQuantitiesQtyTotalIssued
        {
            get { return _detailQuantitiesQtyTotalIssued; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailQuantitiesQtyTotalIssued)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailQuantitiesQtyTotalIssued");
                    _detailQuantitiesQtyTotalIssued = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxQuantities), "RemainingDays")]
        public Nullable<int> DetailQuantitiesRemainingDays
        {
            get { return _detailQuantitiesRemainingDays; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailQuantitiesRemainingDays)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailQuantitiesRemainingDays");
                    _detailQuantitiesRemainingDays = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxQuantities), "RemainingDaysBasedOnNextRefillDate")]
        public Nullable<int> DetailQuantitiesRemainingDaysBasedOnNextRefillDate
        {
            get { return _detailQuantitiesRemainingDaysBasedOnNextRefillDate; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailQuantitiesRemainingDaysBasedOnNextRefillDate)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailQuantitiesRemainingDaysBasedOnNextRefillDate");
                    _detailQuantitiesRemainingDaysBasedOnNextRefillDate = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxQuantities), "QtyMaxIssuedByService")]
        public Nullable<decimal> DetailQuantitiesQtyMaxIssuedByService
        {
            get { return _detailQuantitiesQtyMaxIssuedByService; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailQuantitiesQtyMaxIssuedByService)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailQuantitiesQtyMaxIssuedByService");
                    _detailQuantitiesQtyMaxIssuedByService = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxQuantities), "NextQtyIssued")]
        public Nullable<decimal> DetailQuantitiesNextQtyIssued
        {
            get { return _detailQuantitiesNextQtyIssued; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailQuantitiesNextQtyIssued)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailQuantitiesNextQtyIssued");
                    _detailQuantitiesNextQtyIssued = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxQuantities), "NextDaysSupply")]
        public Nullable<short> DetailQuantitiesNextDaysSupply
        {
            get { return _detailQuantitiesNextDaysSupply; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailQuantitiesNextDaysSupply)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailQuantitiesNextDaysSupply");
                    _detailQuantitiesNextDaysSupply = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxQuantities), "MinimumRefillInterval")]
        public Nullable<short> DetailQuantitiesMinimumRefillInterval
        {
            get { return _detailQuantitiesMinimumRefillInterval; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailQuantitiesMinimumRefillInterval)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailQuantitiesMinimumRefillInterval");
                    _detailQuantitiesMinimumRefillInterval = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxQuantities), "TransferredInQty")]
        public Nullable<decimal> DetailQuantitiesTransferredInQty
        {
            get { return _detailQuantitiesTransferredInQty; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailQuantitiesTransferredInQty)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailQuantitiesTransferredInQty");
                    _detailQuantitiesTransferredInQty = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxQuantities), "SpecialFlag")]
        public SpecialFlag DetailQuantitiesSpecialFlag
        {
            get { return _detailQuantitiesSpecialFlag; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailQuantitiesSpecialFlag)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailQuantitiesSpecialFlag");
                    _detailQuantitiesSpecialFlag = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxQuantities), "CompleteTransferOutDate")]
        public Nullable<DateTime> DetailQuantitiesCompleteTransferOutDate
        {
            get { return _detailQuantitiesCompleteTransferOutDate; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailQuantitiesCompleteTransferOutDate)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailQuantitiesCompleteTransferOutDate");
                    _detailQuantitiesCompleteTransferOutDate = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxQuantities), "ConversionSource")]
        public ConversionSources DetailQuantitiesConversionSource
        {
            get { return _detailQuantitiesConversionSource; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailQuantitiesConversionSource)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailQuantitiesConversionSource");
                    _detailQuantitiesConversionSource = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxQuantities), "BalanceOwingStatus")]
        public BalanceOwingStatus DetailQuantitiesBalanceOwingStatus
        {
            get { return _detailQuantitiesBalanceOwingStatus; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailQuantitiesBalanceOwingStatus)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailQuantitiesBalanceOwingStatus");
                    _detailQuantitiesBalanceOwingStatus = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxQuantities), "BalanceOwingTotalQtyIssued")]
        public decimal DetailQuantitiesBalanceOwingTotalQtyIssued
        {
            get { return _detailQuantitiesBalanceOwingTotalQtyIssued; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailQuantitiesBalanceOwingTotalQtyIssued)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailQuantitiesBalanceOwingTotalQtyIssued");
                    _detailQuantitiesBalanceOwingTotalQtyIssued = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxQuantities), "BalanceOwing")]
        public PrescriptionServiceBalanceOwingDataContract DetailQuantitiesBalanceOwing
        {
            get { return _detailQuantitiesBalanceOwing; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailQuantitiesBalanceOwing)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailQuantitiesBalanceOwing");
                    _detailQuantitiesBalanceOwing = value;
                }
            }
        }

        public bool IsDetailQuantitiesEnabled
        {
            get { return _isdetailQuantitiesEnabled && IsDetailEnabled; }
            set
            {
                if (_isdetailQuantitiesEnabled == value)
                {
                    return;
                }

                _isdetailQuantitiesEnabled = value;
                RaiseIsDetailQuantitiesEnabled();
            }
        }

        private void RaiseIsDetailQuantitiesEnabled()
        {
            RaisePropertyChanged("IsDetailQuantitiesEnabled");
        }

        public bool IsDetailQuantitiesVisible
        {
            get { return _isdetailQuantitiesVisible && IsDetailVisible; }
            set
            {
                if (_isdetailQuantitiesVisible == value)
                {
                    return;
                }

                _isdetailQuantitiesVisible = value;
                RaiseIsDetailQuantitiesVisible();
            }
        }

        private void RaiseIsDetailQuantitiesVisible()
        {
            RaisePropertyChanged("IsDetailQuantitiesVisible");
        }

        public RxQuantities DetailQuantities
        {
            get
            {
                return new RxQuantities
                {
                    QtyPrescribed = DetailQuantitiesQtyPrescribed,
                    NumberOfRefills = DetailQuantitiesNumberOfRefills,
                    StopDate = DetailQuantitiesStopDate,
                    QtyIssued = DetailQuantitiesQtyIssued,
                    PackSizeQuantity = DetailQuantitiesPackSizeQuantity,
                    PackSizeLevel = DetailQuantitiesPackSizeLevel,
                    PackUnit = DetailQuantitiesPackUnit,
                    InventorySource = DetailQuantitiesInventorySource,
                    DaysSupply = DetailQuantitiesDaysSupply,
                    TotalDaysSupply = DetailQuantitiesTotalDaysSupply,
                    TotalQtyPrescribed = DetailQuantitiesTotalQtyPrescribed,
                    QtyTotalIssued = DetailQuantitiesQtyTotalIssued,
                    RemainingDays = DetailQuantitiesRemainingDays,
                    RemainingDaysBasedOnNextRefillDate = DetailQuantitiesRemainingDaysBasedOnNextRefillDate,
                    QtyMaxIssuedByService = DetailQuantitiesQtyMaxIssuedByService,
                    NextQtyIssued = DetailQuantitiesNextQtyIssued,
                    NextDaysSupply = DetailQuantitiesNextDaysSupply,
                    MinimumRefillInterval = DetailQuantitiesMinimumRefillInterval,
                    TransferredInQty = DetailQuantitiesTransferredInQty,
                    SpecialFlag = DetailQuantitiesSpecialFlag,
                    CompleteTransferOutDate = DetailQuantitiesCompleteTransferOutDate,
                    ConversionSource = DetailQuantitiesConversionSource,
                    BalanceOwingStatus = DetailQuantitiesBalanceOwingStatus,
                    BalanceOwingTotalQtyIssued = DetailQuantitiesBalanceOwingTotalQtyIssued,
                    BalanceOwing = DetailQuantitiesBalanceOwing
                };
            }
            [NotifyWhenDirty]
            set
            {
                if (value == null)
                {
                    value = new RxQuantities();
                }

                _isDetailQuantitiesChanging = true;
                using (new PropertyContext(this, ContextViewModelEvent.All))
                {
                    DetailQuantitiesQtyPrescribed = value.QtyPrescribed;
                    DetailQuantitiesNumberOfRefills = value.NumberOfRefills;
                    DetailQuantitiesStopDate = value.StopDate;
                    DetailQuantitiesQtyIssued = value.QtyIssued;
                    DetailQuantitiesPackSizeQuantity = value.PackSizeQuantity;
                    DetailQuantitiesPackSizeLevel = value.PackSizeLevel;
                    DetailQuantitiesPackUnit = value.PackUnit;
                    DetailQuantitiesInventorySource = value.InventorySource;
                    DetailQuantitiesDaysSupply = value.DaysSupply;
                    DetailQuantitiesTotalDaysSupply = value.TotalDaysSupply;
                    DetailQuantitiesTotalQtyPrescribed = value.TotalQtyPrescribed;
                    DetailQuantitiesQtyTotalIssued = value.QtyTotalIssued;
                    DetailQuantitiesRemainingDays = value.RemainingDays;
                    DetailQuantitiesRemainingDaysBasedOnNextRefillDate = value.RemainingDaysBasedOnNextRefillDate;
                    DetailQuantitiesQtyMaxIssuedByService = value.QtyMaxIssuedByService;
                    DetailQuantitiesNextQtyIssued = value.NextQtyIssued;
                    DetailQuantitiesNextDaysSupply = value.NextDaysSupply;
                    DetailQuantitiesMinimumRefillInterval = value.MinimumRefillInterval;
                    DetailQuantitiesTransferredInQty = value.TransferredInQty;
                    DetailQuantitiesSpecialFlag = value.SpecialFlag;
                    DetailQuantitiesCompleteTransferOutDate = value.CompleteTransferOutDate;
                    DetailQuantitiesConversionSource = value.ConversionSource;
                    DetailQuantitiesBalanceOwingStatus = value.BalanceOwingStatus;
                    DetailQuantitiesBalanceOwingTotalQtyIssued = value.BalanceOwingTotalQtyIssued;
                    DetailQuantitiesBalanceOwing = value.BalanceOwing;
                    _isDetailQuantitiesChanging = false;
                }
            }
        }

        public bool IsOtherDetailEnabled
        {
            get { return _isotherDetailEnabled && IsOtherEnabled; }
            set
            {
                if (_isotherDetailEnabled == value)
                {
                    return;
                }

                _isotherDetailEnabled = value;
                RaiseIsOtherDetailEnabled();
            }
        }

        private void RaiseIsOtherDetailEnabled()
        {
            RaisePropertyChanged("IsOtherDetailEnabled");
            RaiseIsOtherDetailCreationIdentifierEnabled();
            RaiseIsOtherDetailPharmacistUniqueIdEnabled();
            RaiseIsOtherDetailAdjudicationDateEnabled();
            RaiseIsOtherDetailProfessionalServiceIdEnabled();
            RaiseIsOtherDetailReleaseStatusEnabled();
            RaiseIsOtherDetailAccountEnabled();
            RaiseIsOtherDetailIsDispensingOptionsFromPrescriptionEnabled();
            RaiseIsOtherDetailCanDeleteServiceEnabled();
            RaiseIsOtherDetailServiceTypeEnabled();
            RaiseIsOtherDetailBatchManagementStatusEnabled();
            RaiseIsOtherDetailPrintOptionNbLabelEnabled();
            RaiseIsOtherDetailIsIncludedInCompliancePackEnabled();
            RaiseIsOtherDetailIsExcludedInCompliancePackEnabled();
            RaiseIsOtherDetailIncludeInMarEnabled();
            RaiseIsOtherDetailExternalProvidersEnabled();
            RaiseIsOtherDetailAutoRefillEnabled();
            RaiseIsOtherDetailAutoRefillUniqueIdEnabled();
        }

        public bool IsOtherDetailVisible
        {
            get { return _isotherDetailVisible && IsOtherVisible; }
            set
            {
                if (_isotherDetailVisible == value)
                {
                    return;
                }

                _isotherDetailVisible = value;
                RaiseIsOtherDetailVisible();
            }
        }

        private void RaiseIsOtherDetailVisible()
        {
            RaisePropertyChanged("IsOtherDetailVisible");
        }

        public RxOtherDetails OtherDetail
        {
            get
            {
                return new RxOtherDetails
                {
                    CreationIdentifier = OtherDetailCreationIdentifier,
                    PharmacistUniqueId = OtherDetailPharmacistUniqueId,
                    AdjudicationDate = OtherDetailAdjudicationDate,
                    ProfessionalServiceId = OtherDetailProfessionalServiceId,
                    ReleaseStatus = OtherDetailReleaseStatus,
                    Account = OtherDetailAccount,
                    IsDispensingOptionsFromPrescription = OtherDetailIsDispensingOptionsFromPrescription,
                    CanDeleteService = OtherDetailCanDeleteService,
                    ServiceType = OtherDetailServiceType,
                    BatchManagementStatus = OtherDetailBatchManagementStatus,
                    PrintOptionNbLabel = OtherDetailPrintOptionNbLabel,
                    IsIncludedInCompliancePack = OtherDetailIsIncludedInCompliancePack,
                    IsExcludedInCompliancePack = OtherDetailIsExcludedInCompliancePack,
                    IncludeInMar = OtherDetailIncludeInMar,
                    ExternalProviders = OtherDetailExternalProviders,
                    AutoRefill = OtherDetailAutoRefill,
                    AutoRefillUniqueId = OtherDetailAutoRefillUniqueId
                };
            }
            [NotifyWhenDirty]
            set
            {
                if (value == null)
                {
                    value = new RxOtherDetails();
                }

                _isOtherDetailChanging = true;
                using (new PropertyContext(this, ContextViewModelEvent.All))
                {
                    OtherDetailCreationIdentifier = value.CreationIdentifier;
                    OtherDetailPharmacistUniqueId = value.PharmacistUniqueId;
                    OtherDetailAdjudicationDate = value.AdjudicationDate;
                    OtherDetailProfessionalServiceId = value.ProfessionalServiceId;
                    OtherDetailReleaseStatus = value.ReleaseStatus;
                    OtherDetailAccount = value.Account;
                    OtherDetailIsDispensingOptionsFromPrescription = value.IsDispensingOptionsFromPrescription;
                    OtherDetailCanDeleteService = value.CanDeleteService;
                    OtherDetailServiceType = value.ServiceType;
                    OtherDetailBatchManagementStatus = value.BatchManagementStatus;
                    OtherDetailPrintOptionNbLabel = value.PrintOptionNbLabel;
                    OtherDetailIsIncludedInCompliancePack = value.IsIncludedInCompliancePack;
                    OtherDetailIsExcludedInCompliancePack = value.IsExcludedInCompliancePack;
                    OtherDetailIncludeInMar = value.IncludeInMar;
                    OtherDetailExternalProviders = value.ExternalProviders;
                    OtherDetailAutoRefill = value.AutoRefill;
                    OtherDetailAutoRefillUniqueId = value.AutoRefillUniqueId;
                    _isOtherDetailChanging = false;
                }
            }
        }

        [DataContractAssociation(typeof(RxPrescriptionServiceClaimResult), "PrescriptionServiceClaimResult")]
        public PrescriptionServiceClaimResultDataContract[] OtherPrescriptionServiceClaimResultPrescriptionServiceClaimResult
        {
            get { return _otherPrescriptionServiceClaimResultPrescriptionServiceClaimResult; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _otherPrescriptionServiceClaimResultPrescriptionServiceClaimResult)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("OtherPrescriptionServiceClaimResultPrescriptionServiceClaimResult");
                    _otherPrescriptionServiceClaimResultPrescriptionServiceClaimResult = value;
                }
            }
        }

        public bool IsOtherPrescriptionServiceClaimResultEnabled
        {
            get { return _isotherPrescriptionServiceClaimResultEnabled && IsOtherEnabled; }
            set
            {
                if (_isotherPrescriptionServiceClaimResultEnabled == value)
                {
                    return;
                }

                _isotherPrescriptionServiceClaimResultEnabled = value;
                RaiseIsOtherPrescriptionServiceClaimResultEnabled();
            }
        }

        private void RaiseIsOtherPrescriptionServiceClaimResultEnabled()
        {
            RaisePropertyChanged("IsOtherPrescriptionServiceClaimResultEnabled");
        }

        public bool IsOtherPrescriptionServiceClaimResultVisible
        {
            get { return _isotherPrescriptionServiceClaimResultVisible && IsOtherVisible; }
            set
            {
                if (_isotherPrescriptionServiceClaimResultVisible == value)
                {
                    return;
                }

                _isotherPrescriptionServiceClaimResultVisible = value;
                RaiseIsOtherPrescriptionServiceClaimResultVisible();
            }
        }

        private void RaiseIsOtherPrescriptionServiceClaimResultVisible()
        {
            RaisePropertyChanged("IsOtherPrescriptionServiceClaimResultVisible");
        }

        public RxPrescriptionServiceClaimResult OtherPrescriptionServiceClaimResult
        {
            get
            {
                return new RxPrescriptionServiceClaimResult
                {
                    PrescriptionServiceClaimResult = OtherPrescriptionServiceClaimResultPrescriptionServiceClaimResult
                };
            }
            [NotifyWhenDirty]
            set
            {
                if (value == null)
                {
                    value = new RxPrescriptionServiceClaimResult();
                }

                _isOtherPrescriptionServiceClaimResultChanging = true;
                using (new PropertyContext(this, ContextViewModelEvent.All))
                {
                    OtherPrescriptionServiceClaimResultPrescriptionServiceClaimResult = value.PrescriptionServiceClaimResult;
                    _isOtherPrescriptionServiceClaimResultChanging = false;
                }
            }
        }

        [DataContractAssociation(typeof(RxPrescriptionServiceClaimStatus), "PrescriptionServiceClaimStatus")]
        public PrescriptionServiceClaimStatusDataContract[] OtherPrescriptionServiceClaimStatusPrescriptionServiceClaimStatus
        {
            get { return _otherPrescriptionServiceClaimStatusPrescriptionServiceClaimStatus; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _otherPrescriptionServiceClaimStatusPrescriptionServiceClaimStatus)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("OtherPrescriptionServiceClaimStatusPrescriptionServiceClaimStatus");
                    _otherPrescriptionServiceClaimStatusPrescriptionServiceClaimStatus = value;
                }
            }
        }

        public bool IsOtherPrescriptionServiceClaimStatusEnabled
        {
            get { return _isotherPrescriptionServiceClaimStatusEnabled && IsOtherEnabled; }
            set
            {
                if (_isotherPrescriptionServiceClaimStatusEnabled == value)
                {
                    return;
                }

                _isotherPrescriptionServiceClaimStatusEnabled = value;
                RaiseIsOtherPrescriptionServiceClaimStatusEnabled();
            }
        }

        private void RaiseIsOtherPrescriptionServiceClaimStatusEnabled()
        {
            RaisePropertyChanged("IsOtherPrescriptionServiceClaimStatusEnabled");
        }

        public bool IsOtherPrescriptionServiceClaimStatusVisible
        {
            get { return _isotherPrescriptionServiceClaimStatusVisible && IsOtherVisible; }
            set
            {
                if (_isotherPrescriptionServiceClaimStatusVisible == value)
                {
                    return;
                }

                _isotherPrescriptionServiceClaimStatusVisible = value;
                RaiseIsOtherPrescriptionServiceClaimStatusVisible();
            }
        }

        private void RaiseIsOtherPrescriptionServiceClaimStatusVisible()
        {
            RaisePropertyChanged("IsOtherPrescriptionServiceClaimStatusVisible");
        }

        public RxPrescriptionServiceClaimStatus OtherPrescriptionServiceClaimStatus
        {
            get
            {
                return new RxPrescriptionServiceClaimStatus
                {
                    PrescriptionServiceClaimStatus = OtherPrescriptionServiceClaimStatusPrescriptionServiceClaimStatus
                };
            }
            [NotifyWhenDirty]
            set
            {
                if (value == null)
                {
                    value = new RxPrescriptionServiceClaimStatus();
                }

                _isOtherPrescriptionServiceClaimStatusChanging = true;
                using (new PropertyContext(this, ContextViewModelEvent.All))
                {
                    OtherPrescriptionServiceClaimStatusPrescriptionServiceClaimStatus = value.PrescriptionServiceClaimStatus;
                    _isOtherPrescriptionServiceClaimStatusChanging = false;
                }
            }
        }

        [DataContractAssociation(typeof(RxThirdPartySpecialConsiderations), "SpecialConsiderations")]
        public ThirdPartySpecialConsiderationDataContract[] OtherSpecialConsiderationsSpecialConsiderations
        {
            get { return _otherSpecialConsiderationsSpecialConsiderations; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _otherSpecialConsiderationsSpecialConsiderations)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("OtherSpecialConsiderationsSpecialConsiderations");
                    _otherSpecialConsiderationsSpecialConsiderations = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxThirdPartySpecialConsiderations), "ApplicableCoverageCards")]
        public IEnumerable<PatientCardDataContract> OtherSpecialConsiderationsApplicableCoverageCards
        {
            get { return _otherSpecialConsiderationsApplicableCoverageCards; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _otherSpecialConsiderationsApplicableCoverageCards)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("OtherSpecialConsiderationsApplicableCoverageCards");
                    _otherSpecialConsiderationsApplicableCoverageCards = value;
                }
            }
        }

        public bool IsOtherSpecialConsiderationsEnabled
        {
            get { return _isotherSpecialConsiderationsEnabled && IsOtherEnabled; }
            set
            {
                if (_isotherSpecialConsiderationsEnabled == value)
                {
                    return;
                }

                _isotherSpecialConsiderationsEnabled = value;
                RaiseIsOtherSpecialConsiderationsEnabled();
            }
        }

        private void RaiseIsOtherSpecialConsiderationsEnabled()
        {
            RaisePropertyChanged("IsOtherSpecialConsiderationsEnabled");
        }

        public bool IsOtherSpecialConsiderationsVisible
        {
            get { return _isotherSpecialConsiderationsVisible && IsOtherVisible; }
            set
            {
                if (_isotherSpecialConsiderationsVisible == value)
                {
                    return;
                }

                _isotherSpecialConsiderationsVisible = value;
                RaiseIsOtherSpecialConsiderationsVisible();
            }
        }

        private void RaiseIsOtherSpecialConsiderationsVisible()
        {
            RaisePropertyChanged("IsOtherSpecialConsiderationsVisible");
        }

        public RxThirdPartySpecialConsiderations OtherSpecialConsiderations
        {
            get
            {
                return new RxThirdPartySpecialConsiderations
                {
                    SpecialConsiderations = OtherSpecialConsiderationsSpecialConsiderations,
                    ApplicableCoverageCards = OtherSpecialConsiderationsApplicableCoverageCards
                };
            }
            [NotifyWhenDirty]
            set
            {
                if (value == null)
                {
                    value = new RxThirdPartySpecialConsiderations();
                }

                _isOtherSpecialConsiderationsChanging = true;
                using (new PropertyContext(this, ContextViewModelEvent.All))
                {
                    OtherSpecialConsiderationsSpecialConsiderations = value.SpecialConsiderations;
                    OtherSpecialConsiderationsApplicableCoverageCards = value.ApplicableCoverageCards;
                    _isOtherSpecialConsiderationsChanging = false;
                }

                if (_otherSpecialConsiderationsGridViewModelLazy.IsValueCreated)
                {
                    RefreshOtherSpecialConsiderationsGrid();
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "Attribute")]
        public PrescriptionAttribute DetailOriginalRxAttribute
        {
            get { return _detailOriginalRxAttribute; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxAttribute)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxAttribute");
                    _detailOriginalRxAttribute = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "CreationDate")]
        public DateTime DetailOriginalRxCreationDate
        {
            get { return _detailOriginalRxCreationDate; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxCreationDate)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxCreationDate");
                    _detailOriginalRxCreationDate = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "CreationUserUniqueId")]
        public Guid DetailOriginalRxCreationUserUniqueId
        {
            get { return _detailOriginalRxCreationUserUniqueId; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxCreationUserUniqueId)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxCreationUserUniqueId");
                    _detailOriginalRxCreationUserUniqueId = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "DUROptions")]
        public DUROptions DetailOriginalRxDUROptions
        {
            get { return _detailOriginalRxDUROptions; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxDUROptions)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxDUROptions");
                    _detailOriginalRxDUROptions = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "DisOriginalTxNumber")]
        public string DetailOriginalRxDisOriginalTxNumber
        {
            get { return _detailOriginalRxDisOriginalTxNumber; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxDisOriginalTxNumber)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxDisOriginalTxNumber");
                    _detailOriginalRxDisOriginalTxNumber = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "ExpectedServiceDate")]
        public Nullable<DateTime> DetailOriginalRxExpectedServiceDate
        {
            get { return _detailOriginalRxExpectedServiceDate; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxExpectedServiceDate)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxExpectedServiceDate");
                    _detailOriginalRxExpectedServiceDate = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "HealthProfessional")]
        public HealthProfessionalDataContract DetailOriginalRxHealthProfessional
        {
            get { return _detailOriginalRxHealthProfessional; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxHealthProfessional)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxHealthProfessional");
                    _detailOriginalRxHealthProfessional = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "HealthProfessionalEstablishments")]
        public HealthProfessionalEstablishmentDataContract[] DetailOriginalRxHealthProfessionalEstablishments
        {
            get { return _detailOriginalRxHealthProfessionalEstablishments; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxHealthProfessionalEstablishments)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxHealthProfessionalEstablishments");
                    _detailOriginalRxHealthProfessionalEstablishments = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "HealthProfessionalRestrictions")]
        public HealthProfessionalRestrictionDataContract[] DetailOriginalRxHealthProfessionalRestrictions
        {
            get { return _detailOriginalRxHealthProfessionalRestrictions; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxHealthProfessionalRestrictions)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxHealthProfessionalRestrictions");
                    _detailOriginalRxHealthProfessionalRestrictions = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "HoaCalendar")]
        public HoaCalendarDataContract DetailOriginalRxHoaCalendar
        {
            get { return _detailOriginalRxHoaCalendar; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxHoaCalendar)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxHoaCalendar");
                    _detailOriginalRxHoaCalendar = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "ImageUniqueId")]
        public Nullable<Guid> DetailOriginalRxImageUniqueId
        {
            get { return _detailOriginalRxImageUniqueId; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxImageUniqueId)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxImageUniqueId");
                    _detailOriginalRxImageUniqueId = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "Indications")]
        public PrescriptionIndicationsDataContract DetailOriginalRxIndications
        {
            get { return _detailOriginalRxIndications; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxIndications)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxIndications");
                    _detailOriginalRxIndications = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "MedicationGenericName")]
        public string DetailOriginalRxMedicationGenericName
        {
            get { return _detailOriginalRxMedicationGenericName; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxMedicationGenericName)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxMedicationGenericName");
                    _detailOriginalRxMedicationGenericName = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "MedicationStrength")]
        public string DetailOriginalRxMedicationStrength
        {
            get { return _detailOriginalRxMedicationStrength; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxMedicationStrength)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxMedicationStrength");
                    _detailOriginalRxMedicationStrength = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "NumberOfRefills")]
        public Nullable<int> DetailOriginalRxNumberOfRefills
        {
            get { return _detailOriginalRxNumberOfRefills; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxNumberOfRefills)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxNumberOfRefills");
                    _detailOriginalRxNumberOfRefills = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "OriginalAdministrationRouteName")]
        public String DetailOriginalRxOriginalAdministrationRouteName
        {
            get { return _detailOriginalRxOriginalAdministrationRouteName; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxOriginalAdministrationRouteName)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxOriginalAdministrationRouteName");
                    _detailOriginalRxOriginalAdministrationRouteName = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "OriginalAdministrationRouteUniqueId")]
        public Nullable<Guid> DetailOriginalRxOriginalAdministrationRouteUniqueId
        {
            get { return _detailOriginalRxOriginalAdministrationRouteUniqueId; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxOriginalAdministrationRouteUniqueId)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxOriginalAdministrationRouteUniqueId");
                    _detailOriginalRxOriginalAdministrationRouteUniqueId = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "OriginalMinimumRefillInterval")]
        public Nullable<short> DetailOriginalRxOriginalMinimumRefillInterval
        {
            get { return _detailOriginalRxOriginalMinimumRefillInterval; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxOriginalMinimumRefillInterval)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxOriginalMinimumRefillInterval");
                    _detailOriginalRxOriginalMinimumRefillInterval = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "OriginalNumberOfRefills")]
        public Nullable<int> DetailOriginalRxOriginalNumberOfRefills
        {
            get { return _detailOriginalRxOriginalNumberOfRefills; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxOriginalNumberOfRefills)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxOriginalNumberOfRefills");
                    _detailOriginalRxOriginalNumberOfRefills = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "OriginalQtyPrescribed")]
        public Nullable<decimal> DetailOriginalRxOriginalQtyPrescribed
        {
            get { return _detailOriginalRxOriginalQtyPrescribed; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxOriginalQtyPrescribed)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxOriginalQtyPrescribed");
                    _detailOriginalRxOriginalQtyPrescribed = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "OriginalRxNumber")]
        public RxNumber DetailOriginalRxOriginalRxNumber
        {
            get { return _detailOriginalRxOriginalRxNumber; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxOriginalRxNumber)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxOriginalRxNumber");
                    _detailOriginalRxOriginalRxNumber = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "OriginalTotalQtyPrescribed")]
        public Nullable<decimal> DetailOriginalRxOriginalTotalQtyPrescribed
        {
            get { return _detailOriginalRxOriginalTotalQtyPrescribed; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxOriginalTotalQtyPrescribed)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxOriginalTotalQtyPrescribed");
                    _detailOriginalRxOriginalTotalQtyPrescribed = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "PatientUniqueId")]
        public Guid DetailOriginalRxPatientUniqueId
        {
            get { return _detailOriginalRxPatientUniqueId; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxPatientUniqueId)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxPatientUniqueId");
                    _detailOriginalRxPatientUniqueId = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "PrescriberEstablishmentUniqueId")]
        public Nullable<Guid> DetailOriginalRxPrescriberEstablishmentUniqueId
        {
            get { return _detailOriginalRxPrescriberEstablishmentUniqueId; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxPrescriberEstablishmentUniqueId)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxPrescriberEstablishmentUniqueId");
                    _detailOriginalRxPrescriberEstablishmentUniqueId = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "PrescriberProfessionalType")]
        public ProfessionalTypeDataContract DetailOriginalRxPrescriberProfessionalType
        {
            get { return _detailOriginalRxPrescriberProfessionalType; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxPrescriberProfessionalType)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxPrescriberProfessionalType");
                    _detailOriginalRxPrescriberProfessionalType = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "PrescriberUniqueId")]
        public Guid DetailOriginalRxPrescriberUniqueId
        {
            get { return _detailOriginalRxPrescriberUniqueId; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxPrescriberUniqueId)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxPrescriberUniqueId");
                    _detailOriginalRxPrescriberUniqueId = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "PrescriptionId")]
        public long DetailOriginalRxPrescriptionId
        {
            get { return _detailOriginalRxPrescriptionId; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxPrescriptionId)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxPrescriptionId");
                    _detailOriginalRxPrescriptionId = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "PrescriptionIdentifier")]
        public Guid DetailOriginalRxPrescriptionIdentifier
        {
            get { return _detailOriginalRxPrescriptionIdentifier; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxPrescriptionIdentifier)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxPrescriptionIdentifier");
                    _detailOriginalRxPrescriptionIdentifier = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "ProductIdentifier")]
        public String DetailOriginalRxProductIdentifier
        {
            get { return _detailOriginalRxProductIdentifier; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxProductIdentifier)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxProductIdentifier");
                    _detailOriginalRxProductIdentifier = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "ProductName")]
        public String DetailOriginalRxProductName
        {
            get { return _detailOriginalRxProductName; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxProductName)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxProductName");
                    _detailOriginalRxProductName = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "ProductPackUniqueId")]
        public Guid DetailOriginalRxProductPackUniqueId
        {
            get { return _detailOriginalRxProductPackUniqueId; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxProductPackUniqueId)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxProductPackUniqueId");
                    _detailOriginalRxProductPackUniqueId = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "ProductSelection")]
        public ProductSelection DetailOriginalRxProductSelection
        {
            get { return _detailOriginalRxProductSelection; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxProductSelection)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxProductSelection");
                    _detailOriginalRxProductSelection = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "ProductUniqueId")]
        public Nullable<Guid> DetailOriginalRxProductUniqueId
        {
            get { return _detailOriginalRxProductUniqueId; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxProductUniqueId)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxProductUniqueId");
                    _detailOriginalRxProductUniqueId = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "QtyMaxIssuedByService")]
        public Nullable<decimal> DetailOriginalRxQtyMaxIssuedByService
        {
            get { return _detailOriginalRxQtyMaxIssuedByService; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxQtyMaxIssuedByService)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxQtyMaxIssuedByService");
                    _detailOriginalRxQtyMaxIssuedByService = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "QtyPrescribed")]
        public decimal DetailOriginalRxQtyPrescribed
        {
            get { return _detailOriginalRxQtyPrescribed; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxQtyPrescribed)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxQtyPrescribed");
                    _detailOriginalRxQtyPrescribed = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "RxAuthoritativeSource")]
        public RxAuthoritativeSource DetailOriginalRxRxAuthoritativeSource
        {
            get { return _detailOriginalRxRxAuthoritativeSource; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxRxAuthoritativeSource)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxRxAuthoritativeSource");
                    _detailOriginalRxRxAuthoritativeSource = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "RxDisNumber")]
        public string DetailOriginalRxRxDisNumber
        {
            get { return _detailOriginalRxRxDisNumber; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxRxDisNumber)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxRxDisNumber");
                    _detailOriginalRxRxDisNumber = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "RxExpiryDate")]
        public Nullable<DateTime> DetailOriginalRxRxExpiryDate
        {
            get { return _detailOriginalRxRxExpiryDate; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxRxExpiryDate)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxRxExpiryDate");
                    _detailOriginalRxRxExpiryDate = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "RxLegalStatus")]
        public RxLegalStatus DetailOriginalRxRxLegalStatus
        {
            get { return _detailOriginalRxRxLegalStatus; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxRxLegalStatus)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxRxLegalStatus");
                    _detailOriginalRxRxLegalStatus = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "RxNumber")]
        public RxNumber DetailOriginalRxRxNumber
        {
            get { return _detailOriginalRxRxNumber; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxRxNumber)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxRxNumber");
                    _detailOriginalRxRxNumber = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "RxPrescriberType")]
        public RxPrescriberType DetailOriginalRxRxPrescriberType
        {
            get { return _detailOriginalRxRxPrescriberType; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxRxPrescriberType)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxRxPrescriberType");
                    _detailOriginalRxRxPrescriberType = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "RxReleaseDetail")]
        public Guid DetailOriginalRxRxReleaseDetail
        {
            get { return _detailOriginalRxRxReleaseDetail; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxRxReleaseDetail)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxRxReleaseDetail");
                    _detailOriginalRxRxReleaseDetail = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "RxStatus")]
        public RxStatus DetailOriginalRxRxStatus
        {
            get { return _detailOriginalRxRxStatus; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxRxStatus)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxRxStatus");
                    _detailOriginalRxRxStatus = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "RxStatusDetail")]
        public Nullable<Guid> DetailOriginalRxRxStatusDetail
        {
            get { return _detailOriginalRxRxStatusDetail; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxRxStatusDetail)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxRxStatusDetail");
                    _detailOriginalRxRxStatusDetail = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "RxStatusNote")]
        public NoteDataContract DetailOriginalRxRxStatusNote
        {
            get { return _detailOriginalRxRxStatusNote; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxRxStatusNote)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxRxStatusNote");
                    _detailOriginalRxRxStatusNote = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "RxStatusPrescriber")]
        public Nullable<Guid> DetailOriginalRxRxStatusPrescriber
        {
            get { return _detailOriginalRxRxStatusPrescriber; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxRxStatusPrescriber)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxRxStatusPrescriber");
                    _detailOriginalRxRxStatusPrescriber = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "StopDate")]
        public Nullable<DateTime> DetailOriginalRxStopDate
        {
            get { return _detailOriginalRxStopDate; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxStopDate)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxStopDate");
                    _detailOriginalRxStopDate = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "TotalQtyPrescribed")]
        public Nullable<decimal> DetailOriginalRxTotalQtyPrescribed
        {
            get { return _detailOriginalRxTotalQtyPrescribed; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxTotalQtyPrescribed)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxTotalQtyPrescribed");
                    _detailOriginalRxTotalQtyPrescribed = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "Transfer")]
        public TransferDataContract DetailOriginalRxTransfer
        {
            get { return _detailOriginalRxTransfer; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxTransfer)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxTransfer");
                    _detailOriginalRxTransfer = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "TransferIN")]
        public TransferDataContract DetailOriginalRxTransferIN
        {
            get { return _detailOriginalRxTransferIN; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxTransferIN)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxTransferIN");
                    _detailOriginalRxTransferIN = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "TransferredInQty")]
        public Nullable<decimal> DetailOriginalRxTransferredInQty
        {
            get { return _detailOriginalRxTransferredInQty; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxTransferredInQty)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxTransferredInQty");
                    _detailOriginalRxTransferredInQty = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "TreatmentTypeUniqueId")]
        public Nullable<Guid> DetailOriginalRxTreatmentTypeUniqueId
        {
            get { return _detailOriginalRxTreatmentTypeUniqueId; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxTreatmentTypeUniqueId)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxTreatmentTypeUniqueId");
                    _detailOriginalRxTreatmentTypeUniqueId = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "UniqueId")]
        public Guid DetailOriginalRxUniqueId
        {
            get { return _detailOriginalRxUniqueId; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxUniqueId)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxUniqueId");
                    _detailOriginalRxUniqueId = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxOriginalPrescription), "WrittenDate")]
        public DateTime DetailOriginalRxWrittenDate
        {
            get { return _detailOriginalRxWrittenDate; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailOriginalRxWrittenDate)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailOriginalRxWrittenDate");
                    _detailOriginalRxWrittenDate = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxPrescriber), "PrescriberEstablishmentUniqueId")]
        public Nullable<Guid> DetailPrescriberPrescriberEstablishmentUniqueId
        {
            get { return _detailPrescriberPrescriberEstablishmentUniqueId; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailPrescriberPrescriberEstablishmentUniqueId)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailPrescriberPrescriberEstablishmentUniqueId");
                    _detailPrescriberPrescriberEstablishmentUniqueId = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxPrescriber), "PrescriberProfessionalType")]
        public ProfessionalTypeDataContract DetailPrescriberPrescriberProfessionalType
        {
            get { return _detailPrescriberPrescriberProfessionalType; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailPrescriberPrescriberProfessionalType)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailPrescriberPrescriberProfessionalType");
                    _detailPrescriberPrescriberProfessionalType = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxPrescriber), "PrescriberUniqueId")]
        public Guid DetailPrescriberPrescriberUniqueId
        {
            get { return _detailPrescriberPrescriberUniqueId; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailPrescriberPrescriberUniqueId)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailPrescriberPrescriberUniqueId");
                    _detailPrescriberPrescriberUniqueId = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxPrescriber), "RxPrescriberType")]
        public RxPrescriberType DetailPrescriberRxPrescriberType
        {
            get { return _detailPrescriberRxPrescriberType; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailPrescriberRxPrescriberType)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailPrescriberRxPrescriberType");
                    _detailPrescriberRxPrescriberType = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxPrescriber), "RxStatusPrescriber")]
        public Nullable<Guid> DetailPrescriberRxStatusPrescriber
        {
            get { return _detailPrescriberRxStatusPrescriber; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailPrescriberRxStatusPrescriber)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailPrescriberRxStatusPrescriber");
                    _detailPrescriberRxStatusPrescriber = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxProduct), "MedicationGenericName")]
        public string DetailProductMedicationGenericName
        {
            get { return _detailProductMedicationGenericName; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailProductMedicationGenericName)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailProductMedicationGenericName");
                    _detailProductMedicationGenericName = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxProduct), "MedicationManuf")]
        public string DetailProductMedicationManuf
        {
            get { return _detailProductMedicationManuf; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailProductMedicationManuf)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailProductMedicationManuf");
                    _detailProductMedicationManuf = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxProduct), "MedicationStrength")]
        public string DetailProductMedicationStrength
        {
            get { return _detailProductMedicationStrength; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailProductMedicationStrength)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailProductMedicationStrength");
                    _detailProductMedicationStrength = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxProduct), "ProductIdentifier")]
        public String DetailProductProductIdentifier
        {
            get { return _detailProductProductIdentifier; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailProductProductIdentifier)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailProductProductIdentifier");
                    _detailProductProductIdentifier = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxProduct), "ProductLegalStatus")]
        public StandardLegalStatus? DetailProductProductLegalStatus
        {
            get { return _detailProductProductLegalStatus; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailProductProductLegalStatus)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailProductProductLegalStatus");
                    _detailProductProductLegalStatus = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxProduct), "ProductName")]
        public String DetailProductProductName
        {
            get { return _detailProductProductName; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailProductProductName)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailProductProductName");
                    _detailProductProductName = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxProduct), "ProductPackUniqueId")]
        public Guid DetailProductProductPackUniqueId
        {
            get { return _detailProductProductPackUniqueId; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailProductProductPackUniqueId)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailProductProductPackUniqueId");
                    _detailProductProductPackUniqueId = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxProduct), "ProductPackUnitUniqueId")]
        public Guid DetailProductProductPackUnitUniqueId
        {
            get { return _detailProductProductPackUnitUniqueId; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailProductProductPackUnitUniqueId)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailProductProductPackUnitUniqueId");
                    _detailProductProductPackUnitUniqueId = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxDisSummary), "RxDisNumber")]
        public String DisDetailDisSummaryRxDisNumber
        {
            get { return _disDetailDisSummaryRxDisNumber; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _disDetailDisSummaryRxDisNumber)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DisDetailDisSummaryRxDisNumber");
                    _disDetailDisSummaryRxDisNumber = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxDisSummary), "TxDisNumber")]
        public String DisDetailDisSummaryTxDisNumber
        {
            get { return _disDetailDisSummaryTxDisNumber; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _disDetailDisSummaryTxDisNumber)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DisDetailDisSummaryTxDisNumber");
                    _disDetailDisSummaryTxDisNumber = value;
                }
            }
        }

        [DataContractAssociation(typeof(RxDispensingOptions), "PharmacyDispensingOptions")]
        public PharmacyDispensingOptionDataContract[] OtherDispensingOptionsPharmacyDispensingOptions
        {
            get { return _otherDispensingOptionsPharmacyDispensingOptions; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _otherDispensingOptionsPharmacyDispensingOptions)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("OtherDispensingOptionsPharmacyDispensingOptions");
                    _otherDispensingOptionsPharmacyDispensingOptions = value;
                }
            }
        }

        protected RxNumber IpDetailIdentificationOriginalRxNumber
        {
            set
            {
                if (Equals(value, _detailIdentificationOriginalRxNumber)) return;
                PropertyContext propertyContext;
                var needToDispose = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.RefreshState);
                propertyContext.Add("DetailIdentificationOriginalRxNumber");
                _detailIdentificationOriginalRxNumber = value;
                if (needToDispose) propertyContext.Dispose();
            }
        }

        protected DateTime? IpDetailIdentificationWrittenDate
        {
            set
            {
                if (Equals(value, _detailIdentificationWrittenDate)) return;
                PropertyContext propertyContext;
                var needToDispose = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.RefreshState);
                propertyContext.Add("DetailIdentificationWrittenDate");
                _detailIdentificationWrittenDate = value;
                if (needToDispose) propertyContext.Dispose();
            }
        }

        protected DateTime? IpTransferOriginalRxInformationFirstServiceDate
        {
            set
            {
                if (Equals(value, _transferOriginalRxInformationFirstServiceDate)) return;
                PropertyContext propertyContext;
                var needToDispose = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.RefreshState);
                propertyContext.Add("TransferOriginalRxInformationFirstServiceDate");
                _transferOriginalRxInformationFirstServiceDate = value;
                if (needToDispose) propertyContext.Dispose();
            }
        }

        protected DateTime? IpTransferOriginalRxInformationLastServiceDate
        {
            set
            {
                if (Equals(value, _transferOriginalRxInformationLastServiceDate)) return;
                PropertyContext propertyContext;
                var needToDispose = PropertyContext.GetSafeContext(this, out propertyContext, ContextViewModelEvent.RefreshState);
                propertyContext.Add("TransferOriginalRxInformationLastServiceDate");
                _transferOriginalRxInformationLastServiceDate = value;
                if (needToDispose) propertyContext.Dispose();
            }
        }

        public bool IsPrescriptionDataContextEnabled
        {
            get { return _isprescriptionDataContextEnabled; }
            set
            {
                if (_isprescriptionDataContextEnabled == value)
                {
                    return;
                }

                _isprescriptionDataContextEnabled = value;
                RaiseIsPrescriptionDataContextEnabled();
            }
        }

        private void RaiseIsPrescriptionDataContextEnabled()
        {
            RaisePropertyChanged("IsPrescriptionDataContextEnabled");
            RaiseIsDetailEnabled();
            RaiseIsDisDetailEnabled();
            RaiseIsExternalModuleEnabled();
            RaiseIsExternalCommunicationModuleEnabled();
            RaiseIsOtherEnabled();
            RaiseIsRefreshOptionsEnabled();
        }

        public bool IsPrescriptionDataContextVisible
        {
            get { return _isprescriptionDataContextVisible; }
            set
            {
                if (_isprescriptionDataContextVisible == value)
                {
                    return;
                }

                _isprescriptionDataContextVisible = value;
                RaiseIsPrescriptionDataContextVisible();
            }
        }

        private void RaiseIsPrescriptionDataContextVisible()
        {
            RaisePropertyChanged("IsPrescriptionDataContextVisible");
            RaiseIsDetailVisible();
            RaiseIsDisDetailVisible();
            RaiseIsExternalModuleVisible();
            RaiseIsExternalCommunicationModuleVisible();
            RaiseIsOtherVisible();
            RaiseIsRefreshOptionsVisible();
        }

        public bool IsTransferOriginalRxInformationEnabled
        {
            get { return _istransferOriginalRxInformationEnabled && IsPrescriptionDataContextEnabled; }
            set
            {
                if (_istransferOriginalRxInformationEnabled == value)
                {
                    return;
                }

                _istransferOriginalRxInformationEnabled = value;
                RaiseIsTransferOriginalRxInformationEnabled();
            }
        }

        private void RaiseIsTransferOriginalRxInformationEnabled()
        {
            RaisePropertyChanged("IsTransferOriginalRxInformationEnabled");
        }

        public bool IsDetailAdminServDeprescribingAdminDeprescribingServiceEnabled
        {
            get { return _isdetailAdminServDeprescribingAdminDeprescribingServiceEnabled && IsDetailAdminServDeprescribingEnabled; }
            set
            {
                if (_isdetailAdminServDeprescribingAdminDeprescribingServiceEnabled == value)
                {
                    return;
                }

                _isdetailAdminServDeprescribingAdminDeprescribingServiceEnabled = value;
                RaiseIsDetailAdminServDeprescribingAdminDeprescribingServiceEnabled();
            }
        }

        private void RaiseIsDetailAdminServDeprescribingAdminDeprescribingServiceEnabled()
        {
            RaisePropertyChanged("IsDetailAdminServDeprescribingAdminDeprescribingServiceEnabled");
        }

        public bool IsDetailAdminServDeprescribingAdminDeprescribingServiceListEnabled
        {
            get { return _isdetailAdminServDeprescribingAdminDeprescribingServiceListEnabled && IsDetailAdminServDeprescribingEnabled; }
            set
            {
                if (_isdetailAdminServDeprescribingAdminDeprescribingServiceListEnabled == value)
                {
                    return;
                }

                _isdetailAdminServDeprescribingAdminDeprescribingServiceListEnabled = value;
                RaiseIsDetailAdminServDeprescribingAdminDeprescribingServiceListEnabled();
            }
        }

        private void RaiseIsDetailAdminServDeprescribingAdminDeprescribingServiceListEnabled()
        {
            RaisePropertyChanged("IsDetailAdminServDeprescribingAdminDeprescribingServiceListEnabled");
        }

        public bool IsDetailAdminServPatientSupportProgramSupportProgramEnabled
        {
            get { return _isdetailAdminServPatientSupportProgramSupportProgramEnabled && IsDetailAdminServPatientSupportProgramEnabled; }
            set
            {
                if (_isdetailAdminServPatientSupportProgramSupportProgramEnabled == value)
                {
                    return;
                }

                _isdetailAdminServPatientSupportProgramSupportProgramEnabled = value;
                RaiseIsDetailAdminServPatientSupportProgramSupportProgramEnabled();
            }
        }

        private void RaiseIsDetailAdminServPatientSupportProgramSupportProgramEnabled()
        {
            RaisePropertyChanged("IsDetailAdminServPatientSupportProgramSupportProgramEnabled");
        }

        public bool IsDetailAdminServPatientSupportProgramSupportProgramListEnabled
        {
            get { return _isdetailAdminServPatientSupportProgramSupportProgramListEnabled && IsDetailAdminServPatientSupportProgramEnabled; }
            set
            {
                if (_isdetailAdminServPatientSupportProgramSupportProgramListEnabled == value)
                {
                    return;
                }

                _isdetailAdminServPatientSupportProgramSupportProgramListEnabled = value;
                RaiseIsDetailAdminServPatientSupportProgramSupportProgramListEnabled();
            }
        }

        private void RaiseIsDetailAdminServPatientSupportProgramSupportProgramListEnabled()
        {
            RaisePropertyChanged("IsDetailAdminServPatientSupportProgramSupportProgramListEnabled");
        }

        public bool IsDetailAdminServTrainingAdminTrainingServiceEnabled
        {
            get { return _isdetailAdminServTrainingAdminTrainingServiceEnabled && IsDetailAdminServTrainingEnabled; }
            set
            {
                if (_isdetailAdminServTrainingAdminTrainingServiceEnabled == value)
                {
                    return;
                }

                _isdetailAdminServTrainingAdminTrainingServiceEnabled = value;
                RaiseIsDetailAdminServTrainingAdminTrainingServiceEnabled();
            }
        }

        private void RaiseIsDetailAdminServTrainingAdminTrainingServiceEnabled()
        {
            RaisePropertyChanged("IsDetailAdminServTrainingAdminTrainingServiceEnabled");
        }

        public bool IsDetailAdminServTrainingAdminTrainingServiceListEnabled
        {
            get { return _isdetailAdminServTrainingAdminTrainingServiceListEnabled && IsDetailAdminServTrainingEnabled; }
            set
            {
                if (_isdetailAdminServTrainingAdminTrainingServiceListEnabled == value)
                {
                    return;
                }

                _isdetailAdminServTrainingAdminTrainingServiceListEnabled = value;
                RaiseIsDetailAdminServTrainingAdminTrainingServiceListEnabled();
            }
        }

        private void RaiseIsDetailAdminServTrainingAdminTrainingServiceListEnabled()
        {
            RaisePropertyChanged("IsDetailAdminServTrainingAdminTrainingServiceListEnabled");
        }

        public bool IsDetailAdminServVaccineAdministeredVaccineEnabled
        {
            get { return _isdetailAdminServVaccineAdministeredVaccineEnabled && IsDetailAdminServVaccineEnabled; }
            set
            {
                if (_isdetailAdminServVaccineAdministeredVaccineEnabled == value)
                {
                    return;
                }

                _isdetailAdminServVaccineAdministeredVaccineEnabled = value;
                RaiseIsDetailAdminServVaccineAdministeredVaccineEnabled();
            }
        }

        private void RaiseIsDetailAdminServVaccineAdministeredVaccineEnabled()
        {
            RaisePropertyChanged("IsDetailAdminServVaccineAdministeredVaccineEnabled");
        }

        public bool IsDetailAdminServVaccineAdministeredVaccineListEnabled
        {
            get { return _isdetailAdminServVaccineAdministeredVaccineListEnabled && IsDetailAdminServVaccineEnabled; }
            set
            {
                if (_isdetailAdminServVaccineAdministeredVaccineListEnabled == value)
                {
                    return;
                }

                _isdetailAdminServVaccineAdministeredVaccineListEnabled = value;
                RaiseIsDetailAdminServVaccineAdministeredVaccineListEnabled();
            }
        }

        private void RaiseIsDetailAdminServVaccineAdministeredVaccineListEnabled()
        {
            RaisePropertyChanged("IsDetailAdminServVaccineAdministeredVaccineListEnabled");
        }

        private void RaiseIsDetailIdentificationPrescriptionLinkedWorkOrdersEnabled()
        {
            RaisePropertyChanged("IsDetailIdentificationPrescriptionLinkedWorkOrdersEnabled");
        }

        public bool IsDetailOriginalRxAttributeEnabled
        {
            get { return _isdetailOriginalRxAttributeEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxAttributeEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxAttributeEnabled = value;
                RaiseIsDetailOriginalRxAttributeEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxAttributeEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxAttributeEnabled");
        }

        public bool IsDetailOriginalRxCreationDateEnabled
        {
            get { return _isdetailOriginalRxCreationDateEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxCreationDateEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxCreationDateEnabled = value;
                RaiseIsDetailOriginalRxCreationDateEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxCreationDateEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxCreationDateEnabled");
        }

        public bool IsDetailOriginalRxCreationUserUniqueIdEnabled
        {
            get { return _isdetailOriginalRxCreationUserUniqueIdEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxCreationUserUniqueIdEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxCreationUserUniqueIdEnabled = value;
                RaiseIsDetailOriginalRxCreationUserUniqueIdEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxCreationUserUniqueIdEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxCreationUserUniqueIdEnabled");
        }

        public bool IsDetailOriginalRxCustomSigEnabled
        {
            get { return _isdetailOriginalRxCustomSigEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxCustomSigEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxCustomSigEnabled = value;
                RaiseIsDetailOriginalRxCustomSigEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxCustomSigEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxCustomSigEnabled");
        }

        public bool IsDetailOriginalRxDUROptionsEnabled
        {
            get { return _isdetailOriginalRxDUROptionsEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxDUROptionsEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxDUROptionsEnabled = value;
                RaiseIsDetailOriginalRxDUROptionsEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxDUROptionsEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxDUROptionsEnabled");
        }

        public bool IsDetailOriginalRxDisOriginalTxNumberEnabled
        {
            get { return _isdetailOriginalRxDisOriginalTxNumberEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxDisOriginalTxNumberEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxDisOriginalTxNumberEnabled = value;
                RaiseIsDetailOriginalRxDisOriginalTxNumberEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxDisOriginalTxNumberEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxDisOriginalTxNumberEnabled");
        }

        public bool IsDetailOriginalRxEditionModeEnabled
        {
            get { return _isdetailOriginalRxEditionModeEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxEditionModeEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxEditionModeEnabled = value;
                RaiseIsDetailOriginalRxEditionModeEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxEditionModeEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxEditionModeEnabled");
        }

        public bool IsDetailOriginalRxExpectedServiceDateEnabled
        {
            get { return _isdetailOriginalRxExpectedServiceDateEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxExpectedServiceDateEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxExpectedServiceDateEnabled = value;
                RaiseIsDetailOriginalRxExpectedServiceDateEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxExpectedServiceDateEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxExpectedServiceDateEnabled");
        }

        public bool IsDetailOriginalRxHealthProfessionalEnabled
        {
            get { return _isdetailOriginalRxHealthProfessionalEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxHealthProfessionalEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxHealthProfessionalEnabled = value;
                RaiseIsDetailOriginalRxHealthProfessionalEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxHealthProfessionalEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxHealthProfessionalEnabled");
        }

        public bool IsDetailOriginalRxHealthProfessionalEstablishmentsEnabled
        {
            get { return _isdetailOriginalRxHealthProfessionalEstablishmentsEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxHealthProfessionalEstablishmentsEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxHealthProfessionalEstablishmentsEnabled = value;
                RaiseIsDetailOriginalRxHealthProfessionalEstablishmentsEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxHealthProfessionalEstablishmentsEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxHealthProfessionalEstablishmentsEnabled");
        }

        public bool IsDetailOriginalRxHealthProfessionalRestrictionsEnabled
        {
            get { return _isdetailOriginalRxHealthProfessionalRestrictionsEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxHealthProfessionalRestrictionsEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxHealthProfessionalRestrictionsEnabled = value;
                RaiseIsDetailOriginalRxHealthProfessionalRestrictionsEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxHealthProfessionalRestrictionsEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxHealthProfessionalRestrictionsEnabled");
        }

        public bool IsDetailOriginalRxHoaCalendarEnabled
        {
            get { return _isdetailOriginalRxHoaCalendarEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxHoaCalendarEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxHoaCalendarEnabled = value;
                RaiseIsDetailOriginalRxHoaCalendarEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxHoaCalendarEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxHoaCalendarEnabled");
        }

        public bool IsDetailOriginalRxImageUniqueIdEnabled
        {
            get { return _isdetailOriginalRxImageUniqueIdEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxImageUniqueIdEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxImageUniqueIdEnabled = value;
                RaiseIsDetailOriginalRxImageUniqueIdEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxImageUniqueIdEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxImageUniqueIdEnabled");
        }

        public bool IsDetailOriginalRxIndicationsEnabled
        {
            get { return _isdetailOriginalRxIndicationsEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxIndicationsEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxIndicationsEnabled = value;
                RaiseIsDetailOriginalRxIndicationsEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxIndicationsEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxIndicationsEnabled");
        }

        public bool IsDetailOriginalRxMedicationBrandNameEnabled
        {
            get { return _isdetailOriginalRxMedicationBrandNameEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxMedicationBrandNameEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxMedicationBrandNameEnabled = value;
                RaiseIsDetailOriginalRxMedicationBrandNameEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxMedicationBrandNameEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxMedicationBrandNameEnabled");
        }

        public bool IsDetailOriginalRxMedicationGenericNameEnabled
        {
            get { return _isdetailOriginalRxMedicationGenericNameEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxMedicationGenericNameEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxMedicationGenericNameEnabled = value;
                RaiseIsDetailOriginalRxMedicationGenericNameEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxMedicationGenericNameEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxMedicationGenericNameEnabled");
        }

        public bool IsDetailOriginalRxMedicationStrengthEnabled
        {
            get { return _isdetailOriginalRxMedicationStrengthEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxMedicationStrengthEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxMedicationStrengthEnabled = value;
                RaiseIsDetailOriginalRxMedicationStrengthEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxMedicationStrengthEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxMedicationStrengthEnabled");
        }

        public bool IsDetailOriginalRxNumberOfRefillsEnabled
        {
            get { return _isdetailOriginalRxNumberOfRefillsEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxNumberOfRefillsEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxNumberOfRefillsEnabled = value;
                RaiseIsDetailOriginalRxNumberOfRefillsEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxNumberOfRefillsEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxNumberOfRefillsEnabled");
        }

        public bool IsDetailOriginalRxOriginalAdministrationRouteNameEnabled
        {
            get { return _isdetailOriginalRxOriginalAdministrationRouteNameEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxOriginalAdministrationRouteNameEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxOriginalAdministrationRouteNameEnabled = value;
                RaiseIsDetailOriginalRxOriginalAdministrationRouteNameEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxOriginalAdministrationRouteNameEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxOriginalAdministrationRouteNameEnabled");
        }

        public bool IsDetailOriginalRxOriginalAdministrationRouteUniqueIdEnabled
        {
            get { return _isdetailOriginalRxOriginalAdministrationRouteUniqueIdEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxOriginalAdministrationRouteUniqueIdEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxOriginalAdministrationRouteUniqueIdEnabled = value;
                RaiseIsDetailOriginalRxOriginalAdministrationRouteUniqueIdEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxOriginalAdministrationRouteUniqueIdEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxOriginalAdministrationRouteUniqueIdEnabled");
        }

        public bool IsDetailOriginalRxOriginalMinimumRefillIntervalEnabled
        {
            get { return _isdetailOriginalRxOriginalMinimumRefillIntervalEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxOriginalMinimumRefillIntervalEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxOriginalMinimumRefillIntervalEnabled = value;
                RaiseIsDetailOriginalRxOriginalMinimumRefillIntervalEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxOriginalMinimumRefillIntervalEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxOriginalMinimumRefillIntervalEnabled");
        }

        public bool IsDetailOriginalRxOriginalNumberOfRefillsEnabled
        {
            get { return _isdetailOriginalRxOriginalNumberOfRefillsEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxOriginalNumberOfRefillsEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxOriginalNumberOfRefillsEnabled = value;
                RaiseIsDetailOriginalRxOriginalNumberOfRefillsEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxOriginalNumberOfRefillsEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxOriginalNumberOfRefillsEnabled");
        }

        public bool IsDetailOriginalRxOriginalQtyPrescribedEnabled
        {
            get { return _isdetailOriginalRxOriginalQtyPrescribedEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxOriginalQtyPrescribedEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxOriginalQtyPrescribedEnabled = value;
                RaiseIsDetailOriginalRxOriginalQtyPrescribedEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxOriginalQtyPrescribedEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxOriginalQtyPrescribedEnabled");
        }

        public bool IsDetailOriginalRxOriginalRxNumberEnabled
        {
            get { return _isdetailOriginalRxOriginalRxNumberEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxOriginalRxNumberEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxOriginalRxNumberEnabled = value;
                RaiseIsDetailOriginalRxOriginalRxNumberEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxOriginalRxNumberEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxOriginalRxNumberEnabled");
        }

        public bool IsDetailOriginalRxOriginalTotalQtyPrescribedEnabled
        {
            get { return _isdetailOriginalRxOriginalTotalQtyPrescribedEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxOriginalTotalQtyPrescribedEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxOriginalTotalQtyPrescribedEnabled = value;
                RaiseIsDetailOriginalRxOriginalTotalQtyPrescribedEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxOriginalTotalQtyPrescribedEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxOriginalTotalQtyPrescribedEnabled");
        }

        public bool IsDetailOriginalRxPatientUniqueIdEnabled
        {
            get { return _isdetailOriginalRxPatientUniqueIdEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxPatientUniqueIdEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxPatientUniqueIdEnabled = value;
                RaiseIsDetailOriginalRxPatientUniqueIdEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxPatientUniqueIdEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxPatientUniqueIdEnabled");
        }

        public bool IsDetailOriginalRxPrescriberAddressEnabled
        {
            get { return _isdetailOriginalRxPrescriberAddressEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxPrescriberAddressEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxPrescriberAddressEnabled = value;
                RaiseIsDetailOriginalRxPrescriberAddressEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxPrescriberAddressEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxPrescriberAddressEnabled");
        }

        public bool IsDetailOriginalRxPrescriberEstablishmentUniqueIdEnabled
        {
            get { return _isdetailOriginalRxPrescriberEstablishmentUniqueIdEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxPrescriberEstablishmentUniqueIdEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxPrescriberEstablishmentUniqueIdEnabled = value;
                RaiseIsDetailOriginalRxPrescriberEstablishmentUniqueIdEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxPrescriberEstablishmentUniqueIdEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxPrescriberEstablishmentUniqueIdEnabled");
        }

        public bool IsDetailOriginalRxPrescriberLicenseEnabled
        {
            get { return _isdetailOriginalRxPrescriberLicenseEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxPrescriberLicenseEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxPrescriberLicenseEnabled = value;
                RaiseIsDetailOriginalRxPrescriberLicenseEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxPrescriberLicenseEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxPrescriberLicenseEnabled");
        }

        public bool IsDetailOriginalRxPrescriberNameEnabled
        {
            get { return _isdetailOriginalRxPrescriberNameEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxPrescriberNameEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxPrescriberNameEnabled = value;
                RaiseIsDetailOriginalRxPrescriberNameEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxPrescriberNameEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxPrescriberNameEnabled");
        }

        public bool IsDetailOriginalRxPrescriberProfessionalTypeEnabled
        {
            get { return _isdetailOriginalRxPrescriberProfessionalTypeEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxPrescriberProfessionalTypeEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxPrescriberProfessionalTypeEnabled = value;
                RaiseIsDetailOriginalRxPrescriberProfessionalTypeEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxPrescriberProfessionalTypeEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxPrescriberProfessionalTypeEnabled");
        }

        public bool IsDetailOriginalRxPrescriberUniqueIdEnabled
        {
            get { return _isdetailOriginalRxPrescriberUniqueIdEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxPrescriberUniqueIdEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxPrescriberUniqueIdEnabled = value;
                RaiseIsDetailOriginalRxPrescriberUniqueIdEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxPrescriberUniqueIdEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxPrescriberUniqueIdEnabled");
        }

        public bool IsDetailOriginalRxPrescriptionAttributeEnabled
        {
            get { return _isdetailOriginalRxPrescriptionAttributeEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxPrescriptionAttributeEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxPrescriptionAttributeEnabled = value;
                RaiseIsDetailOriginalRxPrescriptionAttributeEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxPrescriptionAttributeEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxPrescriptionAttributeEnabled");
        }

        public bool IsDetailOriginalRxPrescriptionIdEnabled
        {
            get { return _isdetailOriginalRxPrescriptionIdEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxPrescriptionIdEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxPrescriptionIdEnabled = value;
                RaiseIsDetailOriginalRxPrescriptionIdEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxPrescriptionIdEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxPrescriptionIdEnabled");
        }

        public bool IsDetailOriginalRxPrescriptionIdentifierEnabled
        {
            get { return _isdetailOriginalRxPrescriptionIdentifierEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxPrescriptionIdentifierEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxPrescriptionIdentifierEnabled = value;
                RaiseIsDetailOriginalRxPrescriptionIdentifierEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxPrescriptionIdentifierEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxPrescriptionIdentifierEnabled");
        }

        public bool IsDetailOriginalRxProductIdentifierEnabled
        {
            get { return _isdetailOriginalRxProductIdentifierEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxProductIdentifierEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxProductIdentifierEnabled = value;
                RaiseIsDetailOriginalRxProductIdentifierEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxProductIdentifierEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxProductIdentifierEnabled");
        }

        public bool IsDetailOriginalRxProductNameEnabled
        {
            get { return _isdetailOriginalRxProductNameEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxProductNameEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxProductNameEnabled = value;
                RaiseIsDetailOriginalRxProductNameEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxProductNameEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxProductNameEnabled");
        }

        public bool IsDetailOriginalRxProductPackUniqueIdEnabled
        {
            get { return _isdetailOriginalRxProductPackUniqueIdEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxProductPackUniqueIdEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxProductPackUniqueIdEnabled = value;
                RaiseIsDetailOriginalRxProductPackUniqueIdEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxProductPackUniqueIdEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxProductPackUniqueIdEnabled");
        }

        public bool IsDetailOriginalRxProductSelectionEnabled
        {
            get { return _isdetailOriginalRxProductSelectionEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxProductSelectionEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxProductSelectionEnabled = value;
                RaiseIsDetailOriginalRxProductSelectionEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxProductSelectionEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxProductSelectionEnabled");
        }

        public bool IsDetailOriginalRxProductUniqueIdEnabled
        {
            get { return _isdetailOriginalRxProductUniqueIdEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxProductUniqueIdEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxProductUniqueIdEnabled = value;
                RaiseIsDetailOriginalRxProductUniqueIdEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxProductUniqueIdEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxProductUniqueIdEnabled");
        }

        public bool IsDetailOriginalRxQtyMaxIssuedByServiceEnabled
        {
            get { return _isdetailOriginalRxQtyMaxIssuedByServiceEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxQtyMaxIssuedByServiceEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxQtyMaxIssuedByServiceEnabled = value;
                RaiseIsDetailOriginalRxQtyMaxIssuedByServiceEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxQtyMaxIssuedByServiceEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxQtyMaxIssuedByServiceEnabled");
        }

        public bool IsDetailOriginalRxQtyPrescribedEnabled
        {
            get { return _isdetailOriginalRxQtyPrescribedEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxQtyPrescribedEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxQtyPrescribedEnabled = value;
                RaiseIsDetailOriginalRxQtyPrescribedEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxQtyPrescribedEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxQtyPrescribedEnabled");
        }

        public bool IsDetailOriginalRxRxAuthoritativeSourceEnabled
        {
            get { return _isdetailOriginalRxRxAuthoritativeSourceEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxRxAuthoritativeSourceEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxRxAuthoritativeSourceEnabled = value;
                RaiseIsDetailOriginalRxRxAuthoritativeSourceEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxRxAuthoritativeSourceEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxRxAuthoritativeSourceEnabled");
        }

        public bool IsDetailOriginalRxRxDisNumberEnabled
        {
            get { return _isdetailOriginalRxRxDisNumberEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxRxDisNumberEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxRxDisNumberEnabled = value;
                RaiseIsDetailOriginalRxRxDisNumberEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxRxDisNumberEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxRxDisNumberEnabled");
        }

        public bool IsDetailOriginalRxRxExpiryDateEnabled
        {
            get { return _isdetailOriginalRxRxExpiryDateEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxRxExpiryDateEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxRxExpiryDateEnabled = value;
                RaiseIsDetailOriginalRxRxExpiryDateEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxRxExpiryDateEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxRxExpiryDateEnabled");
        }

        public bool IsDetailOriginalRxRxLegalStatusEnabled
        {
            get { return _isdetailOriginalRxRxLegalStatusEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxRxLegalStatusEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxRxLegalStatusEnabled = value;
                RaiseIsDetailOriginalRxRxLegalStatusEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxRxLegalStatusEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxRxLegalStatusEnabled");
        }

        public bool IsDetailOriginalRxRxNumberEnabled
        {
            get { return _isdetailOriginalRxRxNumberEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxRxNumberEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxRxNumberEnabled = value;
                RaiseIsDetailOriginalRxRxNumberEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxRxNumberEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxRxNumberEnabled");
        }

        public bool IsDetailOriginalRxRxPrescriberTypeEnabled
        {
            get { return _isdetailOriginalRxRxPrescriberTypeEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxRxPrescriberTypeEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxRxPrescriberTypeEnabled = value;
                RaiseIsDetailOriginalRxRxPrescriberTypeEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxRxPrescriberTypeEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxRxPrescriberTypeEnabled");
        }

        public bool IsDetailOriginalRxRxReleaseDetailEnabled
        {
            get { return _isdetailOriginalRxRxReleaseDetailEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxRxReleaseDetailEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxRxReleaseDetailEnabled = value;
                RaiseIsDetailOriginalRxRxReleaseDetailEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxRxReleaseDetailEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxRxReleaseDetailEnabled");
        }

        public bool IsDetailOriginalRxRxStatusDetailEnabled
        {
            get { return _isdetailOriginalRxRxStatusDetailEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxRxStatusDetailEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxRxStatusDetailEnabled = value;
                RaiseIsDetailOriginalRxRxStatusDetailEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxRxStatusDetailEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxRxStatusDetailEnabled");
        }

        public bool IsDetailOriginalRxRxStatusEnabled
        {
            get { return _isdetailOriginalRxRxStatusEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxRxStatusEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxRxStatusEnabled = value;
                RaiseIsDetailOriginalRxRxStatusEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxRxStatusEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxRxStatusEnabled");
        }

        public bool IsDetailOriginalRxRxStatusNoteEnabled
        {
            get { return _isdetailOriginalRxRxStatusNoteEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxRxStatusNoteEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxRxStatusNoteEnabled = value;
                RaiseIsDetailOriginalRxRxStatusNoteEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxRxStatusNoteEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxRxStatusNoteEnabled");
        }

        public bool IsDetailOriginalRxRxStatusPrescriberEnabled
        {
            get { return _isdetailOriginalRxRxStatusPrescriberEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxRxStatusPrescriberEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxRxStatusPrescriberEnabled = value;
                RaiseIsDetailOriginalRxRxStatusPrescriberEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxRxStatusPrescriberEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxRxStatusPrescriberEnabled");
        }

        public bool IsDetailOriginalRxSigDecodedApplicationEnabled
        {
            get { return _isdetailOriginalRxSigDecodedApplicationEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxSigDecodedApplicationEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxSigDecodedApplicationEnabled = value;
                RaiseIsDetailOriginalRxSigDecodedApplicationEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxSigDecodedApplicationEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxSigDecodedApplicationEnabled");
        }

        public bool IsDetailOriginalRxStopDateEnabled
        {
            get { return _isdetailOriginalRxStopDateEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxStopDateEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxStopDateEnabled = value;
                RaiseIsDetailOriginalRxStopDateEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxStopDateEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxStopDateEnabled");
        }

        public bool IsDetailOriginalRxTotalQtyPrescribedEnabled
        {
            get { return _isdetailOriginalRxTotalQtyPrescribedEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxTotalQtyPrescribedEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxTotalQtyPrescribedEnabled = value;
                RaiseIsDetailOriginalRxTotalQtyPrescribedEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxTotalQtyPrescribedEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxTotalQtyPrescribedEnabled");
        }

        public bool IsDetailOriginalRxTransferEnabled
        {
            get { return _isdetailOriginalRxTransferEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxTransferEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxTransferEnabled = value;
                RaiseIsDetailOriginalRxTransferEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxTransferEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxTransferEnabled");
        }

        public bool IsDetailOriginalRxTransferINEnabled
        {
            get { return _isdetailOriginalRxTransferINEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxTransferINEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxTransferINEnabled = value;
                RaiseIsDetailOriginalRxTransferINEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxTransferINEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxTransferINEnabled");
        }

        public bool IsDetailOriginalRxTransferredInQtyEnabled
        {
            get { return _isdetailOriginalRxTransferredInQtyEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxTransferredInQtyEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxTransferredInQtyEnabled = value;
                RaiseIsDetailOriginalRxTransferredInQtyEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxTransferredInQtyEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxTransferredInQtyEnabled");
        }

        public bool IsDetailOriginalRxTreatmentTypeUniqueIdEnabled
        {
            get { return _isdetailOriginalRxTreatmentTypeUniqueIdEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxTreatmentTypeUniqueIdEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxTreatmentTypeUniqueIdEnabled = value;
                RaiseIsDetailOriginalRxTreatmentTypeUniqueIdEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxTreatmentTypeUniqueIdEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxTreatmentTypeUniqueIdEnabled");
        }

        public bool IsDetailOriginalRxUniqueIdEnabled
        {
            get { return _isdetailOriginalRxUniqueIdEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxUniqueIdEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxUniqueIdEnabled = value;
                RaiseIsDetailOriginalRxUniqueIdEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxUniqueIdEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxUniqueIdEnabled");
        }

        public bool IsDetailOriginalRxWrittenDateEnabled
        {
            get { return _isdetailOriginalRxWrittenDateEnabled && IsDetailOriginalRxEnabled; }
            set
            {
                if (_isdetailOriginalRxWrittenDateEnabled == value)
                {
                    return;
                }

                _isdetailOriginalRxWrittenDateEnabled = value;
                RaiseIsDetailOriginalRxWrittenDateEnabled();
            }
        }

        private void RaiseIsDetailOriginalRxWrittenDateEnabled()
        {
            RaisePropertyChanged("IsDetailOriginalRxWrittenDateEnabled");
        }

        public bool IsDetailPrescriberEstablishmentListInfoItemsEnabled
        {
            get { return _isdetailPrescriberEstablishmentListInfoItemsEnabled && IsDetailPrescriberEnabled; }
            set
            {
                if (_isdetailPrescriberEstablishmentListInfoItemsEnabled == value)
                {
                    return;
                }

                _isdetailPrescriberEstablishmentListInfoItemsEnabled = value;
                RaiseIsDetailPrescriberEstablishmentListInfoItemsEnabled();
            }
        }

        private void RaiseIsDetailPrescriberEstablishmentListInfoItemsEnabled()
        {
            RaisePropertyChanged("IsDetailPrescriberEstablishmentListInfoItemsEnabled");
        }

        public bool IsDetailPrescriberEstablishmentSelectedValueEnabled
        {
            get { return _isdetailPrescriberEstablishmentSelectedValueEnabled && IsDetailPrescriberEnabled; }
            set
            {
                if (_isdetailPrescriberEstablishmentSelectedValueEnabled == value)
                {
                    return;
                }

                _isdetailPrescriberEstablishmentSelectedValueEnabled = value;
                RaiseIsDetailPrescriberEstablishmentSelectedValueEnabled();
            }
        }

        private void RaiseIsDetailPrescriberEstablishmentSelectedValueEnabled()
        {
            RaisePropertyChanged("IsDetailPrescriberEstablishmentSelectedValueEnabled");
        }

        public bool IsDetailPrescriberHealthProfessionalDisLicenseExistsAtImportEnabled
        {
            get { return _isdetailPrescriberHealthProfessionalDisLicenseExistsAtImportEnabled && IsDetailPrescriberEnabled; }
            set
            {
                if (_isdetailPrescriberHealthProfessionalDisLicenseExistsAtImportEnabled == value)
                {
                    return;
                }

                _isdetailPrescriberHealthProfessionalDisLicenseExistsAtImportEnabled = value;
                RaiseIsDetailPrescriberHealthProfessionalDisLicenseExistsAtImportEnabled();
            }
        }

        private void RaiseIsDetailPrescriberHealthProfessionalDisLicenseExistsAtImportEnabled()
        {
            RaisePropertyChanged("IsDetailPrescriberHealthProfessionalDisLicenseExistsAtImportEnabled");
        }

        public bool IsDetailPrescriberIsPrescriberSearchEnabled
        {
            get { return _isdetailPrescriberIsPrescriberSearchEnabled && IsDetailPrescriberEnabled; }
            set
            {
                if (_isdetailPrescriberIsPrescriberSearchEnabled == value)
                {
                    return;
                }

                _isdetailPrescriberIsPrescriberSearchEnabled = value;
                RaiseIsDetailPrescriberIsPrescriberSearchEnabled();
            }
        }

        private void RaiseIsDetailPrescriberIsPrescriberSearchEnabled()
        {
            RaisePropertyChanged("IsDetailPrescriberIsPrescriberSearchEnabled");
        }

        public bool IsDetailPrescriberPrescriberEstablishmentUniqueIdEnabled
        {
            get { return _isdetailPrescriberPrescriberEstablishmentUniqueIdEnabled && IsDetailPrescriberEnabled; }
            set
            {
                if (_isdetailPrescriberPrescriberEstablishmentUniqueIdEnabled == value)
                {
                    return;
                }

                _isdetailPrescriberPrescriberEstablishmentUniqueIdEnabled = value;
                RaiseIsDetailPrescriberPrescriberEstablishmentUniqueIdEnabled();
            }
        }

        private void RaiseIsDetailPrescriberPrescriberEstablishmentUniqueIdEnabled()
        {
            RaisePropertyChanged("IsDetailPrescriberPrescriberEstablishmentUniqueIdEnabled");
        }

        public bool IsDetailPrescriberPrescriberProfessionalTypeEnabled
        {
            get { return _isdetailPrescriberPrescriberProfessionalTypeEnabled && IsDetailPrescriberEnabled; }
            set
            {
                if (_isdetailPrescriberPrescriberProfessionalTypeEnabled == value)
                {
                    return;
                }

                _isdetailPrescriberPrescriberProfessionalTypeEnabled = value;
                RaiseIsDetailPrescriberPrescriberProfessionalTypeEnabled();
            }
        }

        private void RaiseIsDetailPrescriberPrescriberProfessionalTypeEnabled()
        {
            RaisePropertyChanged("IsDetailPrescriberPrescriberProfessionalTypeEnabled");
        }

        public bool IsDetailPrescriberPrescriberUniqueIdEnabled
        {
            get { return _isdetailPrescriberPrescriberUniqueIdEnabled && IsDetailPrescriberEnabled; }
            set
            {
                if (_isdetailPrescriberPrescriberUniqueIdEnabled == value)
                {
                    return;
                }

                _isdetailPrescriberPrescriberUniqueIdEnabled = value;
                RaiseIsDetailPrescriberPrescriberUniqueIdEnabled();
            }
        }

        private void RaiseIsDetailPrescriberPrescriberUniqueIdEnabled()
        {
            RaisePropertyChanged("IsDetailPrescriberPrescriberUniqueIdEnabled");
        }

        public bool IsDetailPrescriberRxPrescriberTypeEnabled
        {
            get { return _isdetailPrescriberRxPrescriberTypeEnabled && IsDetailPrescriberEnabled; }
            set
            {
                if (_isdetailPrescriberRxPrescriberTypeEnabled == value)
                {
                    return;
                }

                _isdetailPrescriberRxPrescriberTypeEnabled = value;
                RaiseIsDetailPrescriberRxPrescriberTypeEnabled();
            }
        }

        private void RaiseIsDetailPrescriberRxPrescriberTypeEnabled()
        {
            RaisePropertyChanged("IsDetailPrescriberRxPrescriberTypeEnabled");
        }

        public bool IsDetailPrescriberRxStatusPrescriberEnabled
        {
            get { return _isdetailPrescriberRxStatusPrescriberEnabled && IsDetailPrescriberEnabled; }
            set
            {
                if (_isdetailPrescriberRxStatusPrescriberEnabled == value)
                {
                    return;
                }

                _isdetailPrescriberRxStatusPrescriberEnabled = value;
                RaiseIsDetailPrescriberRxStatusPrescriberEnabled();
            }
        }

        private void RaiseIsDetailPrescriberRxStatusPrescriberEnabled()
        {
            RaisePropertyChanged("IsDetailPrescriberRxStatusPrescriberEnabled");
        }

        public bool IsDetailPricingBaseCostEnabled
        {
            get { return _isdetailPricingBaseCostEnabled && IsDetailPricingEnabled; }
            set
            {
                if (_isdetailPricingBaseCostEnabled == value)
                {
                    return;
                }

                _isdetailPricingBaseCostEnabled = value;
                RaiseIsDetailPricingBaseCostEnabled();
            }
        }

        private void RaiseIsDetailPricingBaseCostEnabled()
        {
            RaisePropertyChanged("IsDetailPricingBaseCostEnabled");
        }

        public bool IsDetailPricingBaseCostTaxAmountEnabled
        {
            get { return _isdetailPricingBaseCostTaxAmountEnabled && IsDetailPricingEnabled; }
            set
            {
                if (_isdetailPricingBaseCostTaxAmountEnabled == value)
                {
                    return;
                }

                _isdetailPricingBaseCostTaxAmountEnabled = value;
                RaiseIsDetailPricingBaseCostTaxAmountEnabled();
            }
        }

        private void RaiseIsDetailPricingBaseCostTaxAmountEnabled()
        {
            RaisePropertyChanged("IsDetailPricingBaseCostTaxAmountEnabled");
        }

        public bool IsDetailPricingTotalCostNullableEnabled
        {
            get { return _isdetailPricingTotalCostNullableEnabled && IsDetailPricingEnabled; }
            set
            {
                if (_isdetailPricingTotalCostNullableEnabled == value)
                {
                    return;
                }

                _isdetailPricingTotalCostNullableEnabled = value;
                RaiseIsDetailPricingTotalCostNullableEnabled();
            }
        }

        private void RaiseIsDetailPricingTotalCostNullableEnabled()
        {
            RaisePropertyChanged("IsDetailPricingTotalCostNullableEnabled");
        }

        public bool IsDetailPricingTotalFeeEnabled
        {
            get { return _isdetailPricingTotalFeeEnabled && IsDetailPricingEnabled; }
            set
            {
                if (_isdetailPricingTotalFeeEnabled == value)
                {
                    return;
                }

                _isdetailPricingTotalFeeEnabled = value;
                RaiseIsDetailPricingTotalFeeEnabled();
            }
        }

        private void RaiseIsDetailPricingTotalFeeEnabled()
        {
            RaisePropertyChanged("IsDetailPricingTotalFeeEnabled");
        }

        public bool IsDetailProductCompoundExpirationDateEnabled
        {
            get { return _isdetailProductCompoundExpirationDateEnabled && IsDetailProductEnabled; }
            set
            {
                if (_isdetailProductCompoundExpirationDateEnabled == value)
                {
                    return;
                }

                _isdetailProductCompoundExpirationDateEnabled = value;
                RaiseIsDetailProductCompoundExpirationDateEnabled();
            }
        }

        private void RaiseIsDetailProductCompoundExpirationDateEnabled()
        {
            RaisePropertyChanged("IsDetailProductCompoundExpirationDateEnabled");
        }

        public bool IsDetailProductCompoundExpirationDurationEnabled
        {
            get { return _isdetailProductCompoundExpirationDurationEnabled && IsDetailProductEnabled; }
            set
            {
                if (_isdetailProductCompoundExpirationDurationEnabled == value)
                {
                    return;
                }

                _isdetailProductCompoundExpirationDurationEnabled = value;
                RaiseIsDetailProductCompoundExpirationDurationEnabled();
            }
        }

        private void RaiseIsDetailProductCompoundExpirationDurationEnabled()
        {
            RaisePropertyChanged("IsDetailProductCompoundExpirationDurationEnabled");
        }

        public bool IsDetailProductCurrentProductImageEnabled
        {
            get { return _isdetailProductCurrentProductImageEnabled && IsDetailProductEnabled; }
            set
            {
                if (_isdetailProductCurrentProductImageEnabled == value)
                {
                    return;
                }

                _isdetailProductCurrentProductImageEnabled = value;
                RaiseIsDetailProductCurrentProductImageEnabled();
            }
        }

        private void RaiseIsDetailProductCurrentProductImageEnabled()
        {
            RaisePropertyChanged("IsDetailProductCurrentProductImageEnabled");
        }

        public bool IsDetailProductCurrentProductThumbnailEnabled
        {
            get { return _isdetailProductCurrentProductThumbnailEnabled && IsDetailProductEnabled; }
            set
            {
                if (_isdetailProductCurrentProductThumbnailEnabled == value)
                {
                    return;
                }

                _isdetailProductCurrentProductThumbnailEnabled = value;
                RaiseIsDetailProductCurrentProductThumbnailEnabled();
            }
        }

        private void RaiseIsDetailProductCurrentProductThumbnailEnabled()
        {
            RaisePropertyChanged("IsDetailProductCurrentProductThumbnailEnabled");
        }

        public bool IsDetailProductIsCompoundEnabled
        {
            get { return _isdetailProductIsCompoundEnabled && IsDetailProductEnabled; }
            set
            {
                if (_isdetailProductIsCompoundEnabled == value)
                {
                    return;
                }

                _isdetailProductIsCompoundEnabled = value;
                RaiseIsDetailProductIsCompoundEnabled();
            }
        }

        private void RaiseIsDetailProductIsCompoundEnabled()
        {
            RaisePropertyChanged("IsDetailProductIsCompoundEnabled");
        }

        public bool IsDetailProductIsPraModalVisibleEnabled
        {
            get { return _isdetailProductIsPraModalVisibleEnabled && IsDetailProductEnabled; }
            set
            {
                if (_isdetailProductIsPraModalVisibleEnabled == value)
                {
                    return;
                }

                _isdetailProductIsPraModalVisibleEnabled = value;
                RaiseIsDetailProductIsPraModalVisibleEnabled();
            }
        }

        private void RaiseIsDetailProductIsPraModalVisibleEnabled()
        {
            RaisePropertyChanged("IsDetailProductIsPraModalVisibleEnabled");
        }

        public bool IsDetailProductMedicationGenericNameEnabled
        {
            get { return _isdetailProductMedicationGenericNameEnabled && IsDetailProductEnabled; }
            set
            {
                if (_isdetailProductMedicationGenericNameEnabled == value)
                {
                    return;
                }

                _isdetailProductMedicationGenericNameEnabled = value;
                RaiseIsDetailProductMedicationGenericNameEnabled();
            }
        }

        private void RaiseIsDetailProductMedicationGenericNameEnabled()
        {
            RaisePropertyChanged("IsDetailProductMedicationGenericNameEnabled");
        }

        public bool IsDetailProductMedicationManufEnabled
        {
            get { return _isdetailProductMedicationManufEnabled && IsDetailProductEnabled; }
            set
            {
                if (_isdetailProductMedicationManufEnabled == value)
                {
                    return;
                }

                _isdetailProductMedicationManufEnabled = value;
                RaiseIsDetailProductMedicationManufEnabled();
            }
        }

        private void RaiseIsDetailProductMedicationManufEnabled()
        {
            RaisePropertyChanged("IsDetailProductMedicationManufEnabled");
        }

        public bool IsDetailProductMedicationPackSizeEnabled
        {
            get { return _isdetailProductMedicationPackSizeEnabled && IsDetailProductEnabled; }
            set
            {
                if (_isdetailProductMedicationPackSizeEnabled == value)
                {
                    return;
                }

                _isdetailProductMedicationPackSizeEnabled = value;
                RaiseIsDetailProductMedicationPackSizeEnabled();
            }
        }

        private void RaiseIsDetailProductMedicationPackSizeEnabled()
        {
            RaisePropertyChanged("IsDetailProductMedicationPackSizeEnabled");
        }

        public bool IsDetailProductMedicationStrengthEnabled
        {
            get { return _isdetailProductMedicationStrengthEnabled && IsDetailProductEnabled; }
            set
            {
                if (_isdetailProductMedicationStrengthEnabled == value)
                {
                    return;
                }

                _isdetailProductMedicationStrengthEnabled = value;
                RaiseIsDetailProductMedicationStrengthEnabled();
            }
        }

        private void RaiseIsDetailProductMedicationStrengthEnabled()
        {
            RaisePropertyChanged("IsDetailProductMedicationStrengthEnabled");
        }

        public bool IsDetailProductProductIdentifierEnabled
        {
            get { return _isdetailProductProductIdentifierEnabled && IsDetailProductEnabled; }
            set
            {
                if (_isdetailProductProductIdentifierEnabled == value)
                {
                    return;
                }

                _isdetailProductProductIdentifierEnabled = value;
                RaiseIsDetailProductProductIdentifierEnabled();
            }
        }

        private void RaiseIsDetailProductProductIdentifierEnabled()
        {
            RaisePropertyChanged("IsDetailProductProductIdentifierEnabled");
        }

        public bool IsDetailProductProductLegalStatusEnabled
        {
            get { return _isdetailProductProductLegalStatusEnabled && IsDetailProductEnabled; }
            set
            {
                if (_isdetailProductProductLegalStatusEnabled == value)
                {
                    return;
                }

                _isdetailProductProductLegalStatusEnabled = value;
                RaiseIsDetailProductProductLegalStatusEnabled();
            }
        }

        private void RaiseIsDetailProductProductLegalStatusEnabled()
        {
            RaisePropertyChanged("IsDetailProductProductLegalStatusEnabled");
        }

        public bool IsDetailProductProductLegalStatusTextEnabled
        {
            get { return _isdetailProductProductLegalStatusTextEnabled && IsDetailProductEnabled; }
            set
            {
                if (_isdetailProductProductLegalStatusTextEnabled == value)
                {
                    return;
                }

                _isdetailProductProductLegalStatusTextEnabled = value;
                RaiseIsDetailProductProductLegalStatusTextEnabled();
            }
        }

        private void RaiseIsDetailProductProductLegalStatusTextEnabled()
        {
            RaisePropertyChanged("IsDetailProductProductLegalStatusTextEnabled");
        }

        public bool IsDetailProductProductNameEnabled
        {
            get { return _isdetailProductProductNameEnabled && IsDetailProductEnabled; }
            set
            {
                if (_isdetailProductProductNameEnabled == value)
                {
                    return;
                }

                _isdetailProductProductNameEnabled = value;
                RaiseIsDetailProductProductNameEnabled();
            }
        }

        private void RaiseIsDetailProductProductNameEnabled()
        {
            RaisePropertyChanged("IsDetailProductProductNameEnabled");
        }

        public bool IsDetailProductProductPackUniqueIdEnabled
        {
            get { return _isdetailProductProductPackUniqueIdEnabled && IsDetailProductEnabled; }
            set
            {
                if (_isdetailProductProductPackUniqueIdEnabled == value)
                {
                    return;
                }

                _isdetailProductProductPackUniqueIdEnabled = value;
                RaiseIsDetailProductProductPackUniqueIdEnabled();
            }
        }

        private void RaiseIsDetailProductProductPackUniqueIdEnabled()
        {
            RaisePropertyChanged("IsDetailProductProductPackUniqueIdEnabled");
        }

        public bool IsDetailProductProductPackUnitUniqueIdEnabled
        {
            get { return _isdetailProductProductPackUnitUniqueIdEnabled && IsDetailProductEnabled; }
            set
            {
                if (_isdetailProductProductPackUnitUniqueIdEnabled == value)
                {
                    return;
                }

                _isdetailProductProductPackUnitUniqueIdEnabled = value;
                RaiseIsDetailProductProductPackUnitUniqueIdEnabled();
            }
        }

        private void RaiseIsDetailProductProductPackUnitUniqueIdEnabled()
        {
            RaisePropertyChanged("IsDetailProductProductPackUnitUniqueIdEnabled");
        }

        public bool IsDetailProductRxLegalStatusTextEnabled
        {
            get { return _isdetailProductRxLegalStatusTextEnabled && IsDetailProductEnabled; }
            set
            {
                if (_isdetailProductRxLegalStatusTextEnabled == value)
                {
                    return;
                }

                _isdetailProductRxLegalStatusTextEnabled = value;
                RaiseIsDetailProductRxLegalStatusTextEnabled();
            }
        }

        private void RaiseIsDetailProductRxLegalStatusTextEnabled()
        {
            RaisePropertyChanged("IsDetailProductRxLegalStatusTextEnabled");
        }

        public bool IsDisDetailDisSummaryDisDispenseAllowedEndedDateEnabled
        {
            get { return _isdisDetailDisSummaryDisDispenseAllowedEndedDateEnabled && IsDisDetailDisSummaryEnabled; }
            set
            {
                if (_isdisDetailDisSummaryDisDispenseAllowedEndedDateEnabled == value)
                {
                    return;
                }

                _isdisDetailDisSummaryDisDispenseAllowedEndedDateEnabled = value;
                RaiseIsDisDetailDisSummaryDisDispenseAllowedEndedDateEnabled();
            }
        }

        private void RaiseIsDisDetailDisSummaryDisDispenseAllowedEndedDateEnabled()
        {
            RaisePropertyChanged("IsDisDetailDisSummaryDisDispenseAllowedEndedDateEnabled");
        }

        public bool IsDisDetailDisSummaryIndicationCodeUniqueIdEnabled
        {
            get { return _isdisDetailDisSummaryIndicationCodeUniqueIdEnabled && IsDisDetailDisSummaryEnabled; }
            set
            {
                if (_isdisDetailDisSummaryIndicationCodeUniqueIdEnabled == value)
                {
                    return;
                }

                _isdisDetailDisSummaryIndicationCodeUniqueIdEnabled = value;
                RaiseIsDisDetailDisSummaryIndicationCodeUniqueIdEnabled();
            }
        }

        private void RaiseIsDisDetailDisSummaryIndicationCodeUniqueIdEnabled()
        {
            RaisePropertyChanged("IsDisDetailDisSummaryIndicationCodeUniqueIdEnabled");
        }

        public bool IsDisDetailDisSummaryIndicationDescriptionEnabled
        {
            get { return _isdisDetailDisSummaryIndicationDescriptionEnabled && IsDisDetailDisSummaryEnabled; }
            set
            {
                if (_isdisDetailDisSummaryIndicationDescriptionEnabled == value)
                {
                    return;
                }

                _isdisDetailDisSummaryIndicationDescriptionEnabled = value;
                RaiseIsDisDetailDisSummaryIndicationDescriptionEnabled();
            }
        }

        private void RaiseIsDisDetailDisSummaryIndicationDescriptionEnabled()
        {
            RaisePropertyChanged("IsDisDetailDisSummaryIndicationDescriptionEnabled");
        }

        public bool IsDisDetailDisSummaryIndicationTypeEnabled
        {
            get { return _isdisDetailDisSummaryIndicationTypeEnabled && IsDisDetailDisSummaryEnabled; }
            set
            {
                if (_isdisDetailDisSummaryIndicationTypeEnabled == value)
                {
                    return;
                }

                _isdisDetailDisSummaryIndicationTypeEnabled = value;
                RaiseIsDisDetailDisSummaryIndicationTypeEnabled();
            }
        }

        private void RaiseIsDisDetailDisSummaryIndicationTypeEnabled()
        {
            RaisePropertyChanged("IsDisDetailDisSummaryIndicationTypeEnabled");
        }

        public bool IsDisDetailDisSummaryIsPaperAuthoritativeSourceEnabled
        {
            get { return _isdisDetailDisSummaryIsPaperAuthoritativeSourceEnabled && IsDisDetailDisSummaryEnabled; }
            set
            {
                if (_isdisDetailDisSummaryIsPaperAuthoritativeSourceEnabled == value)
                {
                    return;
                }

                _isdisDetailDisSummaryIsPaperAuthoritativeSourceEnabled = value;
                RaiseIsDisDetailDisSummaryIsPaperAuthoritativeSourceEnabled();
            }
        }

        private void RaiseIsDisDetailDisSummaryIsPaperAuthoritativeSourceEnabled()
        {
            RaisePropertyChanged("IsDisDetailDisSummaryIsPaperAuthoritativeSourceEnabled");
        }

        public bool IsDisDetailDisSummaryIsPrescriptionTransferredEnabled
        {
            get { return _isdisDetailDisSummaryIsPrescriptionTransferredEnabled && IsDisDetailDisSummaryEnabled; }
            set
            {
                if (_isdisDetailDisSummaryIsPrescriptionTransferredEnabled == value)
                {
                    return;
                }

                _isdisDetailDisSummaryIsPrescriptionTransferredEnabled = value;
                RaiseIsDisDetailDisSummaryIsPrescriptionTransferredEnabled();
            }
        }

        private void RaiseIsDisDetailDisSummaryIsPrescriptionTransferredEnabled()
        {
            RaisePropertyChanged("IsDisDetailDisSummaryIsPrescriptionTransferredEnabled");
        }

        public bool IsDisDetailDisSummaryRxDisNumberEnabled
        {
            get { return _isdisDetailDisSummaryRxDisNumberEnabled && IsDisDetailDisSummaryEnabled; }
            set
            {
                if (_isdisDetailDisSummaryRxDisNumberEnabled == value)
                {
                    return;
                }

                _isdisDetailDisSummaryRxDisNumberEnabled = value;
                RaiseIsDisDetailDisSummaryRxDisNumberEnabled();
            }
        }

        private void RaiseIsDisDetailDisSummaryRxDisNumberEnabled()
        {
            RaisePropertyChanged("IsDisDetailDisSummaryRxDisNumberEnabled");
        }

        public bool IsDisDetailDisSummaryTxDisNumberEnabled
        {
            get { return _isdisDetailDisSummaryTxDisNumberEnabled && IsDisDetailDisSummaryEnabled; }
            set
            {
                if (_isdisDetailDisSummaryTxDisNumberEnabled == value)
                {
                    return;
                }

                _isdisDetailDisSummaryTxDisNumberEnabled = value;
                RaiseIsDisDetailDisSummaryTxDisNumberEnabled();
            }
        }

        private void RaiseIsDisDetailDisSummaryTxDisNumberEnabled()
        {
            RaisePropertyChanged("IsDisDetailDisSummaryTxDisNumberEnabled");
        }

        public bool IsOtherDispensingOptionsEnabled
        {
            get { return _isotherDispensingOptionsEnabled && IsOtherEnabled; }
            set
            {
                if (_isotherDispensingOptionsEnabled == value)
                {
                    return;
                }

                _isotherDispensingOptionsEnabled = value;
                RaiseIsOtherDispensingOptionsEnabled();
            }
        }

        private void RaiseIsOtherDispensingOptionsEnabled()
        {
            RaisePropertyChanged("IsOtherDispensingOptionsEnabled");
        }

        public bool IsOtherDispensingOptionsVisible
        {
            get { return _isotherDispensingOptionsVisible && IsOtherVisible; }
            set
            {
                if (_isotherDispensingOptionsVisible == value)
                {
                    return;
                }

                _isotherDispensingOptionsVisible = value;
                RaiseIsOtherDispensingOptionsVisible();
            }
        }

        private void RaiseIsOtherDispensingOptionsVisible()
        {
            RaisePropertyChanged("IsOtherDispensingOptionsVisible");
        }

        public bool IsOtherStakeholdersOtherStakeholdersGridViewItemsEnabled
        {
            get { return _isotherStakeholdersOtherStakeholdersGridViewItemsEnabled && IsOtherStakeholdersEnabled; }
            set
            {
                if (_isotherStakeholdersOtherStakeholdersGridViewItemsEnabled == value)
                {
                    return;
                }

                _isotherStakeholdersOtherStakeholdersGridViewItemsEnabled = value;
                RaiseIsOtherStakeholdersOtherStakeholdersGridViewItemsEnabled();
            }
        }

        private void RaiseIsOtherStakeholdersOtherStakeholdersGridViewItemsEnabled()
        {
            RaisePropertyChanged("IsOtherStakeholdersOtherStakeholdersGridViewItemsEnabled");
        }
        #endregion

        #region PrescriptionDetailView, PrescriptionXferView and the admin-service detail and deprescribing views

        /// <summary>The Rx is deferred: it has no service date, and is saved without one.</summary>
        public bool DetailIdentificationIsDeferred
        {
            get { return _detailIdentificationIsDeferred; }
            set
            {
                if (Equals(_detailIdentificationIsDeferred, value)) return;
                _detailIdentificationIsDeferred = value;
                RaisePropertyChanged("DetailIdentificationIsDeferred");
            }
        }

        /// <summary>The Rx is stopped: its Rx status is Stopped.</summary>
        public bool IsRxStopped
        {
            get { return _isRxStopped; }
            set
            {
                if (Equals(_isRxStopped, value)) return;
                _isRxStopped = value;
                RaisePropertyChanged("IsRxStopped");
                DetailIdentificationRxStatus = value ? RxStatus.Stopped : RxStatus.None;
                if (value)
                {
                    OpenDetailIdentificationDiscontinuationReason();
                }
            }
        }

        /// <summary>The Rx legal statuses to choose from.</summary>
        public ObservableConcurrentCollection<EnumViewModel<RxLegalStatus>> DetailIdentificationRxLegalStatusValues
        {
            get { return _detailIdentificationRxLegalStatusValues ?? (_detailIdentificationRxLegalStatusValues = EnumViewModel<RxLegalStatus>.GetItems(EnumHelper<RxLegalStatus>.GetValues())); }
        }

        /// <summary>The DUR analysis options to choose from.</summary>
        public ObservableConcurrentCollection<EnumViewModel<DUROptions>> DetailIdentificationDUROptionsValues
        {
            get { return _detailIdentificationDUROptionsValues ?? (_detailIdentificationDUROptionsValues = EnumViewModel<DUROptions>.GetItems(EnumHelper<DUROptions>.GetValues())); }
        }

        /// <summary>The treatment types to choose from (null until a list is loaded).</summary>
        public ListItemDataContract[] DetailIdentificationTreatmentTypeList
        {
            get { return _detailIdentificationTreatmentTypeList; }
        }

        /// <summary>The compound's expiration date: its expiration duration counted from the service (else written) date.</summary>
        public DateTime? DetailProductCompoundExpirationDate
        {
            get { return _detailProductCompoundExpirationDate; }
            set
            {
                if (Equals(_detailProductCompoundExpirationDate, value)) return;
                _detailProductCompoundExpirationDate = value;
                RaisePropertyChanged("DetailProductCompoundExpirationDate");
                if (DetailProductCompound != null)
                {
                    DetailProductCompound.ExpirationDuration = value == null ? (short?)null : (short)value.Value.Date.Subtract(DetailProductCompoundExpirationBaseDate).Days;
                }
            }
        }

        /// <summary>The product pack's description.</summary>
        public string DetailProductProductPackDescriptionText
        {
            get { return _detailProductProductPackDescriptionText; }
            set
            {
                if (Equals(_detailProductProductPackDescriptionText, value)) return;
                _detailProductProductPackDescriptionText = value;
                RaisePropertyChanged("DetailProductProductPackDescriptionText");
            }
        }

        /// <summary>The Rx attributes of an administrative service.</summary>
        public ObservableConcurrentCollection<EnumViewModel<PrescriptionAttribute>> DetailAdminServDetailPrescriptionAttributes
        {
            get { return _detailAdminServDetailPrescriptionAttributes ?? (_detailAdminServDetailPrescriptionAttributes = EnumViewModel<PrescriptionAttribute>.GetItems(EnumHelper<PrescriptionAttribute>.GetValues())); }
        }

        /// <summary>The deprescribing services to choose from.</summary>
        public ObservableConcurrentCollection<ReadAllByProductCategoriesResultDataContract> DetailAdminServDeprescribingAdminDeprescribingServiceList
        {
            get { return _detailAdminServDeprescribingAdminDeprescribingServiceList; }
        }

        /// <summary>The chosen deprescribing service.</summary>
        public Nullable<Guid> DetailAdminServDeprescribingAdminDeprescribingService
        {
            get { return _detailAdminServDeprescribingAdminDeprescribingService; }
            set
            {
                if (Equals(_detailAdminServDeprescribingAdminDeprescribingService, value)) return;
                _detailAdminServDeprescribingAdminDeprescribingService = value;
                RaisePropertyChanged("DetailAdminServDeprescribingAdminDeprescribingService");
            }
        }

        /// <summary>The transfer out is complete.</summary>
        public bool TransferTransferOutComplete
        {
            get { return _transferTransferOutComplete; }
            set
            {
                if (Equals(_transferTransferOutComplete, value)) return;
                _transferTransferOutComplete = value;
                RaisePropertyChanged("TransferTransferOutComplete");
            }
        }

        /// <summary>The receiving pharmacy's fax number.</summary>
        public string TransferTransferOutEstablishmentFaxNumber
        {
            get { return _transferTransferOutEstablishmentFaxNumber; }
            set
            {
                if (Equals(_transferTransferOutEstablishmentFaxNumber, value)) return;
                _transferTransferOutEstablishmentFaxNumber = value;
                RaisePropertyChanged("TransferTransferOutEstablishmentFaxNumber");
            }
        }

        /// <summary>The transfer out's date.</summary>
        public DateTime TransferTransferOutTransferDate
        {
            get { return _transferTransferOutTransferDate; }
            set
            {
                if (Equals(_transferTransferOutTransferDate, value)) return;
                _transferTransferOutTransferDate = value;
                RaisePropertyChanged("TransferTransferOutTransferDate");
            }
        }

        /// <summary>The refills transferred out.</summary>
        public string TransferTransferOutTransferredRefills
        {
            get { return _transferTransferOutTransferredRefills; }
            set
            {
                if (Equals(_transferTransferOutTransferredRefills, value)) return;
                _transferTransferOutTransferredRefills = value;
                RaisePropertyChanged("TransferTransferOutTransferredRefills");
            }
        }

        /// <summary>The receiving pharmacy's DIS location id.</summary>
        public string TransferTransferOutEstablishmentDisLocationId
        {
            get { return _transferTransferOutEstablishmentDisLocationId; }
            set
            {
                if (Equals(_transferTransferOutEstablishmentDisLocationId, value)) return;
                _transferTransferOutEstablishmentDisLocationId = value;
                RaisePropertyChanged("TransferTransferOutEstablishmentDisLocationId");
            }
        }
        #endregion

        #region Vaccine, DIS dispense instruction and prescriber views

        /// <summary>The vaccines that the vaccine administrative service offers.</summary>
        public ObservableConcurrentCollection<ReadAllByProductCategoriesResultDataContract> DetailAdminServVaccineAdministeredVaccineList
        {
            get { return _detailAdminServVaccineAdministeredVaccineList; }
        }

        /// <summary>The vaccine administered by the vaccine administrative service.</summary>
        public Nullable<Guid> DetailAdminServVaccineAdministeredVaccine
        {
            get { return _detailAdminServVaccineAdministeredVaccine; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailAdminServVaccineAdministeredVaccine)) return;
                using (new PropertyContext(this, ContextViewModelEvent.OnDemandDirtyState))
                {
                    PropertyContext.Current.Add("DetailAdminServVaccineAdministeredVaccine");
                    _detailAdminServVaccineAdministeredVaccine = value;
                }
            }
        }

        private DelegateCommand _detailPrescriberSearchEstablishmentCommand;

        /// <summary>Opens the prescriber's establishment search popup.</summary>
        public DelegateCommand DetailPrescriberSearchEstablishmentCommand
        {
            get { return _detailPrescriberSearchEstablishmentCommand ?? (_detailPrescriberSearchEstablishmentCommand = new DelegateCommand(() => DetailPrescriberShowSearchEstablishment = true)); }
        }

        private DelegateCommand _detailPricingPriceCodeLockCommand;

        /// <summary>Locks or unlocks the Rx's price code.</summary>
        public DelegateCommand DetailPricingPriceCodeLockCommand
        {
            get { return _detailPricingPriceCodeLockCommand ?? (_detailPricingPriceCodeLockCommand = new DelegateCommand(() => DetailPricingIsPriceCodeLocked = !DetailPricingIsPriceCodeLocked)); }
        }
        #endregion
    }
}
