using System;
using Infrastructure.Common.Interfaces;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Patient;
using Infrastructure.Workflow.Client.Interface.Torsatro;
using Infrastructure.Workflow.Client.Interface.Printing;
using Infrastructure.Workflow.Client.Interface.Prescription;
using Pharmacy.Common.Helper;
using Pharmacy.Common.Interface;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Helpers.Interface;
using Pharmacy.Presentation.Module.Note.Interface;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Prescription.HoaGridControl;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels.NL
{
    /// <summary>
    /// Newfoundland and Labrador prescription screen. It uses the base screen as it is; the module registers it for that province.
    /// </summary>
    public class PrescriptionViewModelNL : PrescriptionViewModel
    {
        #region constructor
        public PrescriptionViewModelNL(Func<IWorkflowClientController> workflowClientControllerFactory, IWorkflowMessageManager workflowMessageManager, Func<IWorkflowClientManager> workflowClientManagerFactory, Func<IPrescriptionDetailCompositeViewModelController> prescriptionControllerFactory, Func<IPrescriptionServiceTreeViewController> prescriptionSummaryControllerFactory, Func<IPrescriptionDetailController> prescriptionDetailControllerFunc, Func<IPrescriptionSigController> prescriptionSigControllerFunc, Func<IPrescriptionCompoundController> prescriptionCompoundControllerFunc, Func<IPrescriptionPharmaNetComplInfoController> disInformationsControllerFunc,
            Func<IPrescriptionThirdPartySettingsController> thirdPartySettingsControllerFunc, Func<ILastServiceTreeItemController> lastServiceControllerFunc, Func<IApplicationLoggerController> diagnosticControllerFactory, Func<IImageProcessor> imageProcessorFunc, Func<ITaxesHelper> detailPricingTaxesHelperFunc, Func<IHoaGridManager> detailDosageHoaGridManagerFunc,
            Func<IClaimingHelper> claimingHelperFunc, Func<IInsuranceDataHandler> insuranceDataHandlerFunc,
            Func<IPrescriptionPricingController> prescriptionPricingControllerFunc, Func<IPrescriptionButtonsController> prescriptionButtonsControllerFunc, Func<IDisController> disControllerFunc,
            IConsultPrescriptionWorkflowProxy consultPrescriptionWorkflowProxy,ICreatePrescriptionWorkflowProxy createPrescriptionWorkflowProxy,IUpdatePrescriptionServiceWorkflowProxy updatePrescriptionServiceWorkflowProxy,
            IDeletePrescriptionServiceWorkflowProxy deletePrescriptionServiceWorkflowProxy,IDeletePrescriptionWorkflowProxy deletePrescriptionWorkflowProxy, IMovePrescriptionWorkflowProxy movePrescriptionWorkflowProxy,
            IAbortPrescriptionWorkflowProxy abortPrescriptionWorkflowProxy, IResendPrescriptionWorkflowProxy resendPrescriptionWorkflowProxy,IRefillPrescriptionWorkflowProxy refillPrescriptionWorkflowProxy,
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
            : base(workflowClientControllerFactory, workflowMessageManager, workflowClientManagerFactory, prescriptionControllerFactory, prescriptionSummaryControllerFactory, prescriptionDetailControllerFunc, prescriptionSigControllerFunc, prescriptionCompoundControllerFunc, disInformationsControllerFunc, thirdPartySettingsControllerFunc, lastServiceControllerFunc, diagnosticControllerFactory, imageProcessorFunc, detailPricingTaxesHelperFunc, detailDosageHoaGridManagerFunc, claimingHelperFunc, insuranceDataHandlerFunc, prescriptionPricingControllerFunc, prescriptionButtonsControllerFunc, disControllerFunc, consultPrescriptionWorkflowProxy, createPrescriptionWorkflowProxy, updatePrescriptionServiceWorkflowProxy, deletePrescriptionServiceWorkflowProxy, deletePrescriptionWorkflowProxy, movePrescriptionWorkflowProxy, abortPrescriptionWorkflowProxy, resendPrescriptionWorkflowProxy, refillPrescriptionWorkflowProxy, patientPortalProcessRequestWorkflowProxy, deleteTransferPrescriptionWorkflowProxy, transferPrescriptionWorkflowProxy, updatePatientWorkflowProxy , createElectronicRefillAuthorizationWorkflowProxy, prescribeAcceptedERarPrescriptionWorkflowProxy, batchImportPrescriptionWorkflowProxy, printWorkflowProxy, sendToPacmedWorkflowProxy, printSheetWorkflowProxy, updateMultiplePrescriptionServiceWorkflowProxy, cdmDataHandlerFunc, prescriptionScannedImagesControllerFunc, viewportManagerFunc, prescriptionPrescriberControllerFunc, packSearchHelperFunc, disDataHandlerFunc, torsaTroControllerFunc, changeStatusControllerFunc, thirdPartyHelperFunc, prescriptionProductCategoryControllerFunc, modulePrescriptionProxy, prescriptionOriginalRxControllerFunc, prescriptionServiceSummaryHelperFunc, waiveAndDiscountHelperFunc, synchronizePrescriptionWorkflowProxy, prescriptionAdminServDetailControllerFunc, prescriptionQuantitiesControllerFunc, prescriptionMedicationAdministrationRecordController, workflowDefinitionResolverFactory, createNoteWorkflowProxy)
        {
        }
        #endregion
    }
}
