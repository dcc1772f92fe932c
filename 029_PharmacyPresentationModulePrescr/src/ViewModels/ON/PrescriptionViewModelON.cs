/*
 * Wires an external NMS module and an NMS question dialog into the shared prescription view model,
 * with visibility gated on whether Ontario DIS is activated. When the data context changes, the
 * product detail changes, or one conversion workflow initializes its request data, the current
 * product's unique id is stored in _productUniqueId and passed to
 * ExternalModuleNmsViewModel.RefreshNmsExternalModule. The constructor registers a factory for the
 * "NmsAskOtherTypeRequest" workflow message; it builds a list-and-input dialog whose reply carries
 * the chosen button's Guid and the dialog's Phn. NMS DU alert events rebuild the prescription
 * service and send it through the current prescription proxy, but only during create, update or
 * refill workflows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Patient;
using Infrastructure.Workflow.Client.Interface.Torsatro;
using Infrastructure.Workflow.Client.Interface.Printing;
using Infrastructure.Workflow.Client.Interface.Prescription;
using Pharmacy.Common.Helper;
using Pharmacy.Common.Interface;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using static Pharmacy.Presentation.Container.Event.Prescription.NmsExternalModuleViewModelEvent;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Helpers.Interface;
using Pharmacy.Presentation.Module.Note.Interface;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Prescription.Enums;
using Pharmacy.Presentation.Module.Prescription.HoaGridControl;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.ON;
using Unity;
using Unity.Resolution;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;
using Pharmacy.Presentation.Container.Event.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels.ON
{
    /// <summary>
    /// Province-specific subclass: every override calls the base implementation first and then adds
    /// the external-module work, so the shared behaviour stays intact.
    /// </summary>
    public class PrescriptionViewModelON : PrescriptionViewModel
    {
        #region attributes
        /// <summary>
        /// Last product unique id pushed to the external module. It is null when no product is
        /// known, and three entry points overwrite it before each refresh.
        /// </summary>
        private Guid? _productUniqueId;
        #endregion

        #region methods
        /// <summary>
        /// The external module is refreshed here only for the
        /// Nms_ConversionCreatePrescriptionServicePharmacisMonitoring workflow type. Every other
        /// workflow type gets only the base initialization.
        /// </summary>
        protected override void InternalInitializePrescriptionRequestData(object sender, InitializeRequestDataEventArgs e)
        {
            base.InternalInitializePrescriptionRequestData(sender, e);

            if (e.WorkflowDataContext.WorkflowType == WorkflowType.Nms_ConversionCreatePrescriptionServicePharmacisMonitoring)
                ExternalModuleOnPrescriptionServiceUpdateStarted();
        }
        /// <summary>
        /// All dependencies are passed unchanged to the base constructor. The only extra work is
        /// registering the NMS question dialog factory.
        /// </summary>
        public PrescriptionViewModelON(Func<IWorkflowClientController> workflowClientControllerFactory, IWorkflowMessageManager workflowMessageManager, Func<IWorkflowClientManager> workflowClientManagerFactory, Func<IPrescriptionDetailCompositeViewModelController> prescriptionControllerFactory, Func<IPrescriptionServiceTreeViewController> prescriptionSummaryControllerFactory, Func<IPrescriptionDetailController> prescriptionDetailControllerFunc, Func<IPrescriptionSigController> prescriptionSigControllerFunc, Func<IPrescriptionCompoundController> prescriptionCompoundControllerFunc, Func<IPrescriptionPharmaNetComplInfoController> disInformationsControllerFunc,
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
            // The method group binds the factory to this instance, so each dialog it builds is
            // stored on this view model's NmsAskOtherType property.
            workflowMessageManager.RegisterUiMessageBoxViewModelFactory(new string[] { "Prescription.WorkflowMessage.NmsAskOtherTypeRequest" }, NMSAskOtherTypeMessageBoxViewModel);
        }

        /// <summary>
        /// After the base handles the context change, the external module is refreshed from the new
        /// context.
        /// </summary>
        public override void ProvincePrescriptionDataContextChanged()
        {
            base.ProvincePrescriptionDataContextChanged();
            UpdateExternalModuleDataPresentation();
        }
        /// <summary>
        /// Always an empty string, whatever the prescription holds.
        /// </summary>
        public override string DispenseInstructionsCount => string.Empty;
        /// <summary>
        /// Administration route is never required in this province.
        /// </summary>
        protected override bool IsAdministrationRouteRequired => false;
        /// <summary>
        /// The base notifies its listeners first. The external module then updates its visibility
        /// and reloads with the product id carried by the argument.
        /// </summary>
        internal override void DetailProductNotifyPrescriptionDetailChanged(PrescriptionDetailChangedArgument prescriptionDetailChangedArgument)
        {
            base.DetailProductNotifyPrescriptionDetailChanged(prescriptionDetailChangedArgument);
            ExternalModuleOnPrescriptionDetailChanged(prescriptionDetailChangedArgument);
        }
        /// <summary>
        /// Makes two refresh calls. The first passes only the product id. The second passes the
        /// whole prescription converted to PrescriptionServiceDataContract, with a null product id;
        /// the "as" cast gives null if the converter returns another type.
        /// </summary>
        public void UpdateExternalModuleDataPresentation()
        {
            _productUniqueId = DetailProductProductUniqueId;

            RefreshProductReload(_productUniqueId);

            ExternalModuleNmsViewModel.RefreshNmsExternalModule(Converter.ConvertTo(PrescriptionDataContext, typeof(PrescriptionServiceDataContract)) as PrescriptionServiceDataContract, null, null);
        }
        /// <summary>
        /// Visibility is recomputed before the reload. The product id comes from the change
        /// argument, not from the detail product, so the module follows the product that was just
        /// chosen.
        /// </summary>
        public void ExternalModuleOnPrescriptionDetailChanged(PrescriptionDetailChangedArgument argument)
        {
            UpdateExternalModuleVisibility();

            _productUniqueId = argument.ProductUniqueId;
            RefreshProductReload(_productUniqueId);
        }

        /// <summary>
        /// Both flags come from the same activation check: if Ontario DIS is not activated, the
        /// module and its NMS tab are both hidden.
        /// </summary>
        private void UpdateExternalModuleVisibility()
        {
            IsExternalModuleVisible = (ViewModelFactory.ApplicationContext.IsDisProvinceActivated(EnumCanadaProvince.Ontario));
            IpExternalModuleIsNmsTabVisible = (ViewModelFactory.ApplicationContext.IsDisProvinceActivated(EnumCanadaProvince.Ontario));
        }

        /// <summary>
        /// When PrescriptionDataContext is null the stored id becomes null and the module is
        /// refreshed without a product. Otherwise Detail and Product are read directly.
        /// </summary>
        public void ExternalModuleOnPrescriptionServiceUpdateStarted()
        {
            _productUniqueId = PrescriptionDataContext?.Detail.Product.ProductUniqueId;

            RefreshProductReload(_productUniqueId);
        }

        /// <summary>
        /// Shared helper that sends only a product id. The service contract and the third argument
        /// stay null, unlike the full refresh in UpdateExternalModuleDataPresentation.
        /// </summary>
        private void RefreshProductReload(Guid? productUniqueId)
        {
            ExternalModuleNmsViewModel.RefreshNmsExternalModule(null, productUniqueId, null);
        }
        public void AssignDataContext()
        {
        }
        /// <summary>
        /// Acts only in create, update or refill workflows, when a current context exists and the
        /// current proxy is an IPrescriptionWorkflowProxy. Any other state ignores the event.
        /// </summary>
        protected override void OnGetNmsDuAlertsEvent(GetNmsDuAlertsEvent obj)
        {
            if (IsInCreatePrescriptionWorkflow() || IsInUpdatePrescriptionServiceWorkflow() || IsInRefillPrescriptionWorkflow())
            {
                if (CurrentContext != null && CurrentPrescriptionProxy is IPrescriptionWorkflowProxy presProxy)
                {
                    // The old DurRequest is removed first so the request carries only the freshly
                    // rebuilt service. If the rebuild returns null, the old entry is already gone
                    // and nothing is sent.
                    CurrentContext.TryRemoveRequestData("DIS.Prescription.DurRequest");
                    var prescriptionService = RebuildPrescriptionServiceBeforeSave();
                    if (prescriptionService != null)
                    {
                        // The responsible pharmacist is stamped on the service before it is put
                        // into the request data that NmsSendWithDu sends.
                        prescriptionService.PrescriptionServiceSpecific.PharmacistUniqueId = ViewModelFactory.ApplicationContext.PharmacystResponsible.Pharmacyst;
                        CurrentContext.TryAddRequestData("DIS.Prescription.DurRequest", prescriptionService);
                        presProxy.NmsSendWithDu(CurrentContext);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the event's flag into the external module's transmission-request property.
        /// </summary>
        protected override void OnIsNmsTransmittedChangedEvent(IsNmsTransmittedChangedEvent obj)
        {
            IpExternalModuleExternalModuleNmsIsRequestNmsTransmission = obj.Argument;
        }

        /// <summary>
        /// Example: with DIS base activated and a current context, a null DisPrescriptionSpecific
        /// gives DisActive and a non-null one gives DisDetail. Without a context or activation the
        /// mode is Normal.
        /// </summary>
        protected override PrescriptionViewMode GetViewMode(IWorkflowDataContext context)
        {
            if (CurrentPrescriptionDataContext != null && IsDisBaseActivated)
            {
                return CurrentPrescriptionDataContext.DisDetail.DisInformations.DisPrescriptionSpecific == null ?
                PrescriptionViewMode.DisActive : PrescriptionViewMode.DisDetail;
            }

            return PrescriptionViewMode.Normal;
        }
        #endregion

        #region publicproperties
        /// <summary>
        /// Holds the most recent dialog built by the factory; each factory call replaces it. The
        /// response delegate reads Phn from this property when a button is clicked, so it reports
        /// the value typed at that moment.
        /// </summary>
        public NmsAskOtherTypeMessageBoxViewModel NmsAskOtherType{get; private set; }

        /// <summary>
        /// Factory registered for the NMS ask-other-type message. It turns the workflow message
        /// into a dialog with one button per requested type and wires the click handling.
        /// </summary>
        private UIMessageBoxViewModel NMSAskOtherTypeMessageBoxViewModel(IWorkflowDataContext workflowDataContext, string requestName, WorkflowNotification workflowNotification)
        {
            // The "as" cast gives null when the stored object is not a WorkflowMessage. The
            // null-conditional then leaves buttons null.
            var workflowMessage = workflowDataContext.GetNotificationObjectOrRequestData(requestName, workflowNotification) as WorkflowMessage;

            // Each Key is the request key's string form. The response delegate parses it back with
            // new Guid, so that round trip relies on the keys being GUIDs. A missing CaptionAll
            // falls back to an empty French/English pair.
            var buttons = workflowMessage?.MessageTypeListRequest.Select(request => new WorkflowMessageBoxButtonDataContract
            {
                Key = request.Key.ToString(),

                Caption = new SoftwareLanguageDictionary(request.Value.Caption.French, request.Value.Caption.English),

                CaptionAll = request.Value.CaptionAll != null ?
                        new SoftwareLanguageDictionary(request.Value.CaptionAll.French, request.Value.CaptionAll.English) :
                        new SoftwareLanguageDictionary(string.Empty, string.Empty)
            }).ToList();

            // Click handler passed to the dialog. It builds the response and either stores it on
            // the client side or hands it to the workflow through ManageNotification.
            var criticalBoundaryViewModelOnManageButton = new Action<UIMessageBoxViewModel, WorkflowMessageBoxButtonDataContract, string>((sender, button, key) =>
            {
                // When sender is the dialog built here, this call runs the delegate assigned
                // below. That delegate ignores the message and action id and uses only the button
                // and Phn.
                var messageResponse = sender.GetResponseWorkflowMessage(workflowMessage, button, ((MessageBoxViewModelBase.ButtonActionId)(0)), key);

                if (sender.ManageNotification == null)
                {
                    //the message is executed in client
                    workflowDataContext.TryAddRequestData(requestName, messageResponse);

                    //set data to active workflowcontext regardless of if the request was added to the context that instantiate this dialog or not.
                    if (CurrentContext != null && CurrentContext.Key == workflowDataContext.Key)
                    {
                        // The response goes to the application's active context only when the
                        // dialog's context is the current one.
                        ViewModelFactory.ApplicationContext.ActiveWorkflowContext.SetData(requestName, messageResponse);
                    }
                    else
                    {
                        // Otherwise the data is set on the dialog's own context by request name
                        // alone, without the response object.
                        workflowDataContext.SetData(requestName);
                    }
                }
                else // the message is running in the workflow and will provide response to server
                {
                    sender.ManageNotification(messageResponse);
                }
            });

            // Unity resolves the dialog with overrides. Each ParameterOverride is matched by name
            // against the dialog's constructor parameters, and the two DependencyOverrides supply
            // values by type.
            NmsAskOtherType = ViewModelFactory.ViewModelContainer.Resolve<NmsAskOtherTypeMessageBoxViewModel>(
                new ParameterOverride("notificationId", workflowMessage.MessageId),
                new DependencyOverride<IEnumerable<WorkflowMessageBoxButtonDataContract>>(buttons),
                new ParameterOverride("detailMessage", new SoftwareLanguageDictionary(string.Empty, string.Empty)),

                new ParameterOverride("message", GetLocalizedMessage("NmsAskOtherType")),

                //the creator of the viewmodel provides the onManageButton action
                new DependencyOverride<Action<UIMessageBoxViewModel, WorkflowMessageBoxButtonDataContract, string>>(criticalBoundaryViewModelOnManageButton),
                new ParameterOverride("subTagMessage", new SoftwareLanguageDictionary(string.Empty, string.Empty))
            );

            // Replaces the dialog's response builder. The reply is always ListAndInputResponse,
            // with a list holding the selected button's Guid, or null when no button is given, and
            // the dialog's Phn as the input text.
            NmsAskOtherType.GetResponseWorkflowMessage = (workflowMsg, button, buttonActionId, inputText) =>
            {
                var responseWorkflowMsg = new WorkflowMessage
                {
                    MessageTypeResponse = WorkflowMessageTypeResponse.ListAndInputResponse,
                    MessageTypeListResponse = button == null ? null : new List<Guid>() { new Guid(button.Key) },
                    InputMessageText = NmsAskOtherType.Phn,
                };

                return responseWorkflowMsg;
            };



            // Returns the same instance now stored in NmsAskOtherType, so the workflow and this
            // view model share one dialog.
            return NmsAskOtherType;
        }
        #endregion
    }
}
