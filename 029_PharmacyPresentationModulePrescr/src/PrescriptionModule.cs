/*
 * Sets up the prescription module in a Unity container and in the Prism region manager.
 * Configure(IUnityContainer) maps each workflow proxy interface to one shared instance and also
 * exposes that instance as an IWorkflowProxyBase named after the interface. It registers transient
 * helpers and controllers, and registers view models, many of them in province-specific variants.
 * It then subscribes two application-wide event handlers that work through the container, and
 * ConfigureView adds the prescription and group workspace views to the view factory.
 * Configure(IRegionManager, IUnityContainer) places popup, toolbar, detail-pane and per-province
 * views into named regions, building several popup views up front so one instance of each is
 * shared.
 */
using System.Collections.Generic;
using EO.WebBrowser;
using Infrastructure.Common;
using Infrastructure.Common.Helpers;
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Torsatro;
using Infrastructure.Workflow.Client.Interface.Prescription;
using Infrastructure.Workflow.Client.Proxy.Prescription;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using Microsoft.Practices.Unity.InterceptionExtension;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.EventsHistory;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Container.Interface.Prescription.QC;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Helpers.Interface;
using Pharmacy.Presentation.Module.Prescription.Helper;
using Pharmacy.Presentation.Module.Prescription.Proxy;
using Pharmacy.Presentation.Module.Prescription.Resources;
using Pharmacy.Presentation.Module.Prescription.ViewModels.QC;
using Pharmacy.Presentation.Module.Prescription.Views;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.Module.Prescription.Interface.RxList;
using Pharmacy.Presentation.ViewModel.ON;
using Pharmacy.Presentation.Module.Prescription.ViewModels;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Prescription.Controllers.Helper;
using Pharmacy.Common.Interface;
using Pharmacy.Common.Helper;
using Pharmacy.Presentation.Module.Prescription.HoaGridControl;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Module.Prescription.Controllers;
using Pharmacy.Presentation.Module.Prescription.ViewModels.RxList;
using Pharmacy.Presentation.Module.Prescription.ViewModels.RxList.QC;
using Pharmacy.Presentation.Module.Prescription.ViewModels.RxList.NL;
using Pharmacy.Presentation.Module.Prescription.ViewModels.NL;
using Pharmacy.Presentation.Module.Prescription.ViewModels.ON;
using Pharmacy.Presentation.Module.Prescription.CompositeViewModels;
using Pharmacy.Presentation.Module.Prescription.Dialog.Groups;

namespace Pharmacy.Presentation.Module.Prescription
{

    /// <summary>
    /// The class keeps no fields of its own; every registration goes through the container or
    /// region manager passed into the two Configure overrides and the helpers they call.
    /// </summary>
    public class PrescriptionModule:BaseModule
    {
        /// <summary>
        /// Global.ModuleName identifies this module to BaseModule, and the container and region
        /// manager are passed through unchanged.
        /// </summary>
        public PrescriptionModule(IUnityContainer container, IRegionManager regionManager) : base(container, regionManager, Global.ModuleName)
        {
            
        }

        /// <summary>
        /// The result holds the provinces that are kept, not the dropped ones: every
        /// EnumCanadaProvince value except None and Alberta. It feeds the default
        /// PrescriptionListViewModel registration, while Alberta gets PrescriptionListViewModelAB,
        /// so None is given neither registration.
        /// </summary>
        private static IEnumerable<EnumCanadaProvince> ProvincesToExclude()
        {
            // GetValuesExcept is given the two values to drop; from None, Alberta, Quebec and
            // Ontario, for example, only Quebec and Ontario would remain.
            return
                EnumHelper<EnumCanadaProvince>.GetValuesExcept(new[] { EnumCanadaProvince.None, EnumCanadaProvince.Alberta });
        }

        /// <summary>
        /// Registers this instance.
        /// </summary>
        public override void Configure(IUnityContainer container)
        {
            #region Register Workflow Proxies

            // RegisterType which should have just one instance, instead of creating a new instance every time, 
            container.RegisterType<ICreatePrescriptionWorkflowProxy, CreatePrescriptionWorkflowProxy>(new ContainerControlledLifetimeManager());
            // The Resolve runs right after the ContainerControlledLifetimeManager mapping, so it
            // creates the one shared proxy. RegisterInstance then files that same object a second
            // time, as an IWorkflowProxyBase named "ICreatePrescriptionWorkflowProxy", because
            // typeof(...).Name gives the bare interface name without its namespace. A lookup of
            // IWorkflowProxyBase by that name and a resolve of the specific interface therefore
            // get one proxy. The RegisterType must come first, because Unity cannot build an
            // interface that has no mapping.
            container.RegisterInstance<IWorkflowProxyBase>(typeof(ICreatePrescriptionWorkflowProxy).Name, container.Resolve<ICreatePrescriptionWorkflowProxy>());
            // Only IEventManager is resolved at this point. The handler resolves the create proxy,
            // the workflow client controller and the application context each time the event
            // fires, so those registrations only need to be in place by the first event.
            SubscribeCreateAdministrativeService(container);
            
            // The same two steps repeat for each proxy below: one shared instance per interface,
            // plus a named IWorkflowProxyBase entry keyed by that interface's Name. The names stay
            // distinct as long as the interface names do.
            container.RegisterType<IBatchImportPrescriptionWorkflowProxy, BatchImportPrescriptionWorkflowProxy>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<IWorkflowProxyBase>(typeof(IBatchImportPrescriptionWorkflowProxy).Name, container.Resolve<IBatchImportPrescriptionWorkflowProxy>());

            container.RegisterType<IDeletePrescriptionWorkflowProxy, DeletePrescriptionWorkflowProxy>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<IWorkflowProxyBase>(typeof(IDeletePrescriptionWorkflowProxy).Name, container.Resolve<IDeletePrescriptionWorkflowProxy>());
            
            container.RegisterType<IMovePrescriptionWorkflowProxy, MovePrescriptionWorkflowProxy>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<IWorkflowProxyBase>(typeof(IMovePrescriptionWorkflowProxy).Name, container.Resolve<IMovePrescriptionWorkflowProxy>());

            container.RegisterType<IDeletePrescriptionServiceWorkflowProxy, DeletePrescriptionServiceWorkflowProxy>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<IWorkflowProxyBase>(typeof(IDeletePrescriptionServiceWorkflowProxy).Name, container.Resolve<IDeletePrescriptionServiceWorkflowProxy>());

            // Unlike its neighbours, this registration and the next two add no RegisterType for
            // their interface. Resolve therefore depends on a mapping for
            // IRefillPrescriptionWorkflowProxy already being in the container. The lifetime of
            // that mapping decides whether the named IWorkflowProxyBase entry and later resolves
            // of the interface share one object.
            container.RegisterInstance<IWorkflowProxyBase>(typeof(IRefillPrescriptionWorkflowProxy).Name, container.Resolve<IRefillPrescriptionWorkflowProxy>());

            // The same precondition as the refill proxy applies here:
            // IPatientPortalProcessRequestWorkflowProxy must already resolve, since nothing in
            // this method maps it.
            container.RegisterInstance<IWorkflowProxyBase>(typeof(IPatientPortalProcessRequestWorkflowProxy).Name, container.Resolve<IPatientPortalProcessRequestWorkflowProxy>());
 
            // The instance is the IPrintSheetWorkflowProxy singleton, keyed by the IPrintSheetWorkflowProxy
            // name. Callers looking up IWorkflowProxyBase by that name get this object.
            container.RegisterInstance<IWorkflowProxyBase>(typeof(IPrintSheetWorkflowProxy).Name, container.Resolve<IPrintSheetWorkflowProxy>());

            container.RegisterType<IUpdatePrescriptionWorkflowProxy, UpdatePrescriptionWorkflowProxy>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<IWorkflowProxyBase>(typeof(IUpdatePrescriptionWorkflowProxy).Name, container.Resolve<IUpdatePrescriptionWorkflowProxy>());
            
            container.RegisterType<IUpdatePrescriptionServiceWorkflowProxy, UpdatePrescriptionServiceWorkflowProxy>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<IWorkflowProxyBase>(typeof(IUpdatePrescriptionServiceWorkflowProxy).Name, container.Resolve<IUpdatePrescriptionServiceWorkflowProxy>());

            container.RegisterType<ITransferPrescriptionWorkflowProxy, TransferPrescriptionWorkflowProxy>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<IWorkflowProxyBase>(typeof(ITransferPrescriptionWorkflowProxy).Name, container.Resolve<ITransferPrescriptionWorkflowProxy>());

            container.RegisterType<IUpdateTransferPrescriptionWorkflowProxy, UpdateTransferPrescriptionWorkflowProxy>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<IWorkflowProxyBase>(typeof(IUpdateTransferPrescriptionWorkflowProxy).Name, container.Resolve<IUpdateTransferPrescriptionWorkflowProxy>());

            container.RegisterType<IDeleteTransferPrescriptionWorkflowProxy, DeleteTransferPrescriptionWorkflowProxy>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<IWorkflowProxyBase>(typeof(IDeleteTransferPrescriptionWorkflowProxy).Name, container.Resolve<IDeleteTransferPrescriptionWorkflowProxy>());

            // IModulePrescriptionProxy is also exposed as an IWorkflowProxyBase, keyed
            // "IModulePrescriptionProxy", so it joins the same named lookup as the workflow
            // proxies.
            container.RegisterType<IModulePrescriptionProxy, ModulePrescriptionProxy>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<IWorkflowProxyBase>(typeof(IModulePrescriptionProxy).Name, container.Resolve<IModulePrescriptionProxy>());

            container.RegisterType<IConsultPrescriptionWorkflowProxy, ConsultPrescriptionWorkflowProxy>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<IWorkflowProxyBase>(typeof(IConsultPrescriptionWorkflowProxy).Name, container.Resolve<IConsultPrescriptionWorkflowProxy>());

            container.RegisterType<IAbortPrescriptionWorkflowProxy, AbortPrescriptionWorkflowProxy>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<IWorkflowProxyBase>(typeof(IAbortPrescriptionWorkflowProxy).Name, container.Resolve<IAbortPrescriptionWorkflowProxy>());

            container.RegisterType<IResendPrescriptionWorkflowProxy, ResendPrescriptionWorkflowProxy>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<IWorkflowProxyBase>(typeof(IResendPrescriptionWorkflowProxy).Name, container.Resolve<IResendPrescriptionWorkflowProxy>());

            container.RegisterType<IPrescribeAcceptedERarPrescriptionWorkflowProxy, PrescribeAcceptedERarPrescriptionWorkflowProxy>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<IWorkflowProxyBase>(typeof(IPrescribeAcceptedERarPrescriptionWorkflowProxy).Name, container.Resolve<IPrescribeAcceptedERarPrescriptionWorkflowProxy>());


            //Torsatro related
            container.RegisterType<ICreateElectronicRefillAuthorizationWorkflowProxy, CreateElectronicRefillAuthorizationWorkflowProxy>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<IWorkflowProxyBase>(typeof(ICreateElectronicRefillAuthorizationWorkflowProxy).Name, container.Resolve<ICreateElectronicRefillAuthorizationWorkflowProxy>());


            // The group batch proxies for printing, sending to the dispenser, refill and
            // notification follow the same pattern: a singleton mapping plus a named entry.
            container.RegisterType<IGroupBatchPrintingWorkflowProxy, GroupBatchPrintingWorkflowProxy>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<IWorkflowProxyBase>(typeof(IGroupBatchPrintingWorkflowProxy).Name, container.Resolve<IGroupBatchPrintingWorkflowProxy>());

            container.RegisterType<IGroupBatchSendToDispenserWorkflowProxy, GroupBatchSendToDispenserWorkflowProxy>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<IWorkflowProxyBase>(typeof(IGroupBatchSendToDispenserWorkflowProxy).Name, container.Resolve<IGroupBatchSendToDispenserWorkflowProxy>());

            container.RegisterType<IGroupBatchRefillWorkflowProxy, GroupBatchRefillWorkflowProxy>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<IWorkflowProxyBase>(typeof(IGroupBatchRefillWorkflowProxy).Name, container.Resolve<IGroupBatchRefillWorkflowProxy>());

            container.RegisterType<IGroupBatchSendNotificationWorkflowProxy, GroupBatchSendNotificationWorkflowProxy>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<IWorkflowProxyBase>(typeof(IGroupBatchSendNotificationWorkflowProxy).Name, container.Resolve<IGroupBatchSendNotificationWorkflowProxy>());

            // The key is the interface name "ISendToPacmedWorkflowProxy", not the class name
            // SendToPackagingDispenserWorkflowProxy. A lookup of IWorkflowProxyBase for this proxy
            // must use the interface name, as for every other proxy in this block.
            container.RegisterType<ISendToPacmedWorkflowProxy, SendToPackagingDispenserWorkflowProxy>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<IWorkflowProxyBase>(typeof(ISendToPacmedWorkflowProxy).Name, container.Resolve<ISendToPacmedWorkflowProxy>());

            container.RegisterType<IUpdateMultiplePrescriptionServiceWorkflowProxy, UpdateMultiplePrescriptionServiceWorkflowProxy>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<IWorkflowProxyBase>(typeof(IUpdateMultiplePrescriptionServiceWorkflowProxy).Name, container.Resolve<IUpdateMultiplePrescriptionServiceWorkflowProxy>());

            container.RegisterType<ISynchronizePrescriptionWorkflowProxy, SynchronizePrescriptionWorkflowProxy>(new ContainerControlledLifetimeManager());
            // Each proxy in this region is built by its Resolve call during configuration. An
            // exception thrown by a proxy's constructor therefore surfaces here rather than at
            // first use.
            container.RegisterInstance<IWorkflowProxyBase>(typeof(ISynchronizePrescriptionWorkflowProxy).Name, container.Resolve<ISynchronizePrescriptionWorkflowProxy>());

            #endregion
            #region Register some singleton classes
            // needs to Register a singleton class for the IFileImageHelper，each PrescriptionViewModel use use single instance FileImageHelper object to avoid memmory leaking
            container.RegisterType<IFileImageHelper, FileImageHelper>(new ContainerControlledLifetimeManager());
            #endregion Register Singleton Class

            #region Register helpers

            // Helpers are registered without a lifetime manager, which in Unity means transient.
            // Each Resolve, including each constructor injection, builds a new helper, so
            // consumers never share a helper's state through this registration.
            container.RegisterType<IClaimingHelper, ClaimingHelper>();

            container.RegisterType<ICompoundHelper, CompoundHelper>();

            container.RegisterType<IDisPrescriptionHelper, DisPrescriptionHelper>();

            container.RegisterType<IPrescriptionButtonStateHelper, PrescriptionButtonStateHelper>();

            container.RegisterType<IPrescriptionServiceSummaryHelper, PrescriptionServiceSummaryHelper>();

            #endregion

            #region Register controllers

            // Controllers follow the same transient rule as the helpers. Two consumers that both
            // take IPrescriptionSigController, for example, each receive their own instance.
            container.RegisterType<IDispensingOptionSearchAutoCompleteProviderController, DispensingOptionSearchAutoCompleteProviderController>();

            container.RegisterType<IPrescriptionButtonsController, PrescriptionButtonsController>();

            container.RegisterType<IPrescriptionDetailCompositeViewModelController, PrescriptionDetailCompositeViewModelController>();

            container.RegisterType<IPrescriptionServiceTreeViewController, PrescriptionServiceTreeViewController>();

            container.RegisterType<ILastServiceTreeItemController, LastServiceTreeItemController>();

            container.RegisterType<IPrescriptionDetailController, PrescriptionDetailController>();

            container.RegisterType<IPrescriptionQuantitiesController, PrescriptionQuantitiesController>();

            container.RegisterType<IPrescriptionPRAModalController, PrescriptionPRAModalController>();

            container.RegisterType<IPrescriptionOriginalRxController, PrescriptionOriginalRxController>();
            
            container.RegisterType<IPrescriptionPharmaNetComplInfoController, PrescriptionPharmaNetComplInfoController>();

            container.RegisterType<IPrescriptionPricingController, PrescriptionPricingController>();

            container.RegisterType<IPrescriptionProfileSimulatorProductController, PrescriptionProfileSimulatorProductController>();
            
            container.RegisterType<IPrescriptionScannedImagesController, PrescriptionScannedImagesController>();

            container.RegisterType<IPrescriptionSigController, PrescriptionSigController>();

            container.RegisterType<IPrescriptionStatusChangeController, PrescriptionStatusChangeController>();

            container.RegisterType<IPrescriptionThirdPartySettingsController, PrescriptionThirdPartySettingsController>();

            container.RegisterType<IDurController, DurController>();

            container.RegisterType<IPrescriptionCompoundCompositionController, PrescriptionCompoundCompositionController>();

            container.RegisterType<IPrescriptionCompoundController, PrescriptionCompoundController>();

            container.RegisterType<IDispenseOptionController, DispenseOptionController>();

            container.RegisterType<IPrescriptionXferController, PrescriptionXferController>();

            container.RegisterType<IPrescriptionDispenserController, PrescriptionDispenserController>();

            container.RegisterType<IPrescriptionIndicationController, PrescriptionIndicationController>();

            container.RegisterType<INmsExternalModuleController, NmsExternalModuleController>();

            container.RegisterType<IPrescriptionAdminServPharmacoProfileController, PrescriptionAdminServPharmacoProfileController>();

            container.RegisterType<IPrescriptionAdminServDetailController, PrescriptionAdminServDetailController>();

            container.RegisterType<IPrescriptionStakeholderController, PrescriptionStakeholderController>();
            
            container.RegisterType<IPrescriptionPrescriberController, PrescriptionPrescriberController>();
            
            container.RegisterType<IHealthSpecialistController, HealthSpecialistController>();
            container.RegisterType<IPrescriptionProductCategoryController, PrescriptionProductCategoryController>();

            container.RegisterType<IPrescriptionControllerHelper, PrescriptionControllerHelper>();

            container.RegisterType<IGroupsController, GroupsController>();

            container.RegisterType<IPrintAuthorizationCodeRequestForSpecificProductParametersViewModelController, PrintAuthorizationCodeRequestForSpecificProductParametersViewModelController>();
            container.RegisterType<IEventsHistoryController, EventsHistoryController>();

            #endregion

            container.RegisterType<IHoaGridManager, HoaGridManager>();

            // IDurAsyncWorker is also transient, so each consumer gets its own worker object
            // rather than one shared across them.
            container.RegisterType<IDurAsyncWorker, DurAsyncWorker>();

            container.RegisterType<IPrescriptionNumberSearchViewModel, PrescriptionNumberSearchViewModel>();

            // The interface and the class have different names: code that resolves
            // IMoveRxSearchPatientViewModel receives a MoveRxParametersViewModel.
            container.RegisterType<IMoveRxSearchPatientViewModel, MoveRxParametersViewModel>();

            container.RegisterType<IConfirmDoPartialDurAnalysisWithIncompleteEhrViewModel, ConfirmDoPartialDurAnalysisWithIncompleteEhrViewModel>();
            
            // This concrete type is registered with no interface mapping and no lifetime manager,
            // so each resolve of PatientPortalDeclineRxItemViewModel builds a new instance.
            container.RegisterType<PatientPortalDeclineRxItemViewModel>();

            // RegisterWithVirtualMethodInterceptor is called here in several forms: an interface
            // with an implementation, a single concrete type, either of those plus province
            // values, or a lifetime manager. The province arguments are what tell apart the
            // several implementations registered below for one interface.
            container.RegisterWithVirtualMethodInterceptor<IPrescriptionPRAModalViewModel, PrescriptionPRAModalViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IPrescriptionCompoundGridViewModel, PrescriptionCompoundGridViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IPrescriptionStatusChangeViewModel, PrescriptionStatusChangeViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IPrescriptionScannedImagesBrowserViewModel, PrescriptionScannedImagesBrowserViewModel>();
            container.RegisterWithVirtualMethodInterceptor<INmsExternalModuleViewModel, NmsExternalModuleViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IEventsHistoryViewModel, EventsHistoryViewModel>();
            
            // The form with one type argument registers a concrete class with no separate
            // interface, so consumers ask for LastServiceTreeItemViewModel and the similar tree
            // item view models by their class.
            container.RegisterWithVirtualMethodInterceptor<LastServiceTreeItemViewModel>();
            container.RegisterWithVirtualMethodInterceptor<HistoryServiceTreeItemViewModel>();
            container.RegisterWithVirtualMethodInterceptor<DisPrescriptionServiceTreeItemViewModel>();
            container.RegisterWithVirtualMethodInterceptor<PlaceholderTreeItemViewModel>();
            // The default tree view model covers every province except NewfoundlandAndLabrador and
            // Quebec, which get their own subclasses on the next two lines. Across these three
            // calls, each province value is passed exactly once for
            // PrescriptionServiceTreeViewViewModel. Ontario, for example, gets the base class and
            // Quebec gets PrescriptionServiceTreeViewViewModelQC.
            container.RegisterWithVirtualMethodInterceptor<PrescriptionServiceTreeViewViewModel, PrescriptionServiceTreeViewViewModel>(EnumHelper<EnumCanadaProvince>.GetValuesExcept(new[] { EnumCanadaProvince.NewfoundlandAndLabrador, EnumCanadaProvince.Quebec }));
            container.RegisterWithVirtualMethodInterceptor<PrescriptionServiceTreeViewViewModel, PrescriptionServiceTreeViewViewModelQC>(EnumCanadaProvince.Quebec);
            container.RegisterWithVirtualMethodInterceptor<PrescriptionServiceTreeViewViewModel, PrescriptionServiceTreeViewViewModelNL>(EnumCanadaProvince.NewfoundlandAndLabrador);

            container.RegisterWithVirtualMethodInterceptor<ShellPrescriptionViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IPrescriptionButtonsViewModel, PrescriptionButtonsViewModel>();

            container.RegisterWithVirtualMethodInterceptor<PrescriptionSaveCancelButtonsViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IPrescriptionThirdPartySettingsGridViewModel, PrescriptionThirdPartySettingsGridViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IPrescriptionStakeHolderEditorViewModel, PrescriptionStakeHolderEditorViewModel>();
            container.RegisterWithVirtualMethodInterceptor<INmsExternalModuleViewModel, NmsExternalModuleViewModel>();
            container.RegisterWithVirtualMethodInterceptor<INmsExternalModuleGridViewItemModel, NmsExternalModuleGridViewItemModel>();
            container.RegisterWithVirtualMethodInterceptor<INmsExternalModuleEditorViewModel, NmsExternalModuleEditorViewModel>();

            container.RegisterWithVirtualMethodInterceptor<INmsExternalModuleGroupViewModel, NmsExternalModuleGroupViewModel>();

          
            container.RegisterWithVirtualMethodInterceptor<IDispensingOptionGridViewItemModel, DispensingOptionGridViewItemModel>();
            container.RegisterWithVirtualMethodInterceptor<IDispensingOptionEditorViewModel, DispensingOptionEditorViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IDispensingOptionPrescriptionGridViewModel, PrescriptionDispensingOptionGridViewModel>();

            // Together with the Alberta line below, these two registrations split the provinces.
            // Alberta resolves PrescriptionListViewModelAB, and every other value except None
            // resolves PrescriptionListViewModel.
            container.RegisterWithVirtualMethodInterceptor<IPrescriptionListViewModel, PrescriptionListViewModel>(ProvincesToExclude());
            container.RegisterWithVirtualMethodInterceptor<IPrescriptionListViewModel, ViewModels.AB.PrescriptionListViewModelAB>(EnumCanadaProvince.Alberta);

            container.RegisterWithVirtualMethodInterceptor<IPrescriptionIndicationViewModel, PrescriptionIndicationViewModel>();
            // Only four province values are given a PrescriptionViewModel: None keeps the base
            // class, and NewfoundlandAndLabrador, Quebec and Ontario get subclasses. Unlike the
            // tree view registration above, no GetValuesExcept call covers the remaining
            // provinces.
            container.RegisterWithVirtualMethodInterceptor<PrescriptionViewModel, PrescriptionViewModel>(EnumCanadaProvince.None);
            container.RegisterWithVirtualMethodInterceptor<PrescriptionViewModel, PrescriptionViewModelNL>(EnumCanadaProvince.NewfoundlandAndLabrador);
            container.RegisterWithVirtualMethodInterceptor<PrescriptionViewModel, PrescriptionViewModelQC>(EnumCanadaProvince.Quebec);
            container.RegisterWithVirtualMethodInterceptor<PrescriptionViewModel, PrescriptionViewModelON>(EnumCanadaProvince.Ontario);
            container.RegisterWithVirtualMethodInterceptor<NmsAskOtherTypeAddPhnViewModel>();
            // GroupCompositeViewModel is written with its CompositeViewModels namespace prefix, as
            // is GroupsListCompositeViewModel further down. Both are concrete registrations
            // without an interface.
            container.RegisterWithVirtualMethodInterceptor<CompositeViewModels.GroupCompositeViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IPrescriptionDispensesEditorViewModel, PrescriptionDispensesEditorViewModel>();
            // This registration takes no province argument, so the ViewModels.QC implementation is
            // the one IPrescriptionDisImportOptionsViewModel maps to here.
            container.RegisterWithVirtualMethodInterceptor<IPrescriptionDisImportOptionsViewModel, ViewModels.QC.PrescriptionDisImportOptionsViewModel>();

            container.RegisterWithVirtualMethodInterceptor<IDisDosageInstructionViewModel, ViewModels.QC.DisDosageInstructionViewModel>();
            // The dosage instruction item view model has two entries: this one with no province,
            // and one for Quebec on the next line that uses DisDosageInstructionItemViewModelQC.
            container.RegisterWithVirtualMethodInterceptor<IDisDosageInstructionItemViewModel, DisDosageInstructionItemViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IDisDosageInstructionItemViewModel, DisDosageInstructionItemViewModelQC>(EnumCanadaProvince.Quebec);
        
            container.RegisterWithVirtualMethodInterceptor<IDispenseInstructionViewModel, DispenseInstructionViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IHistoryDipensesViewModel, HistoryDipensesViewModel>();
            container.RegisterWithVirtualMethodInterceptor<ILocationDetailsViewModel, LocationDetailsViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IDisServiceLocationViewModel, DisServiceLocationViewModel>();
            // This registration uses Unity directly instead of the helper. It makes a transient
            // mapping, then Configure<Interception>() reaches the container's Interception
            // extension, and SetDefaultInterceptorFor makes VirtualMethodInterceptor the
            // interceptor for PrescriptionCompoundGridViewItemModel. That interceptor derives a
            // class at runtime, so only virtual members of the item model can be intercepted.
            // Configure<Interception>() needs the Interception extension to be added to the
            // container already.
            container.RegisterType<IPrescriptionCompoundGridViewItemModel, PrescriptionCompoundGridViewItemModel>(new TransientLifetimeManager())
                .Configure<Interception>()
                .SetDefaultInterceptorFor<PrescriptionCompoundGridViewItemModel>(new VirtualMethodInterceptor());
            container.RegisterWithVirtualMethodInterceptor<IPrescriptionCompoundProratedQuantityAdjustmentViewModel, PrescriptionCompoundProratedQuantityAdjustmentViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IPrintRefillAuthorizationParametersViewModel, PrintRefillAuthorizationParametersViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IPrintRefillAuthorizationPrescriptionsViewModel, PrintRefillAuthorizationPrescriptionsViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IPrintRefillAuthorizationHealthProfessionalPrescriptionsDetailViewModel, PrintRefillAuthorizationHealthProfessionalPrescriptionsDetailViewModel>();
            container.RegisterWithVirtualMethodInterceptor<ITorsaTroErarPrescriptionViewModel, TorsaTroErarPrescriptionViewModel>();

            // IPrescriptionListSearchCriteriaViewModel gets no entry without a province; only
            // Alberta, Quebec and NewfoundlandAndLabrador are registered. SearchCriteriaView is
            // called for exactly those three provinces, while the Ontario and None search criteria
            // entries in the region setup take no view model override.
            container.RegisterWithVirtualMethodInterceptor<IPrescriptionListSearchCriteriaViewModel, PrescriptionListSearchCriteriaViewModelAB>(EnumCanadaProvince.Alberta);
            container.RegisterWithVirtualMethodInterceptor<IPrescriptionListSearchCriteriaViewModel, PrescriptionListSearchCriteriaViewModelQC>(EnumCanadaProvince.Quebec);
            container.RegisterWithVirtualMethodInterceptor<IPrescriptionListSearchCriteriaViewModel, PrescriptionListSearchCriteriaViewModelNL>(EnumCanadaProvince.NewfoundlandAndLabrador);
            container.RegisterWithVirtualMethodInterceptor<IPrintAuthorizationCodeRequestParametersViewModel, PrintAuthorizationCodeRequestParametersViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IPrintAuthorizationCodeRequestPrescriptionsViewModel, PrintAuthorizationCodeRequestPrescriptionsViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IPrintAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModel, PrintAuthorizationCodeRequestHealthProfessionalPrescriptionsDetailViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IPrintAuthorizationCodeRequestForSpecificProductParametersViewModel, PrintAuthorizationCodeRequestForSpecificProductParametersViewModel>();

            container.RegisterWithVirtualMethodInterceptor<IGroupsListViewModel, GroupsListViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IGroupDetailsViewModel, GroupDetailsViewModel>();
            container.RegisterWithVirtualMethodInterceptor<CompositeViewModels.GroupsListCompositeViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IPrescriptionCompliancePackParametersViewModel, PrescriptionCompliancePackParametersViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IGroupBatchCompliancePackPrintingParametersViewModel, GroupBatchCompliancePackPrintingParametersViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IGroupBatchRefillParametersViewModel, GroupBatchRefillParametersViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IGroupBatchModifyParametersViewModel, GroupBatchModifyParametersViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IPrescriptionMedicationAdministrationRecordParametersViewModel, PrescriptionMedicationAdministrationRecordParametersViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IPillboxJustificationParametersViewModel, PillboxJustificationParametersViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IChronicServiceJustificationParametersViewModel, ChronicServiceJustificationParametersViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IGroupBatchSendToDispenserParametersViewModel, GroupBatchSendToDispenserParametersViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IGroupBatchReceiptAdvancedOptionsParametersViewModel, GroupBatchReceiptAdvancedOptionsParametersViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IGroupBatchDeliveryReceiptParametersViewModel, GroupBatchDeliveryReceiptParametersViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IGroupBatchGenerateReportParametersViewModel, GroupBatchGenerateReportParametersViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IGroupBatchMedicationAdministrationRecordParametersViewModel, GroupBatchMedicationAdministrationRecordParametersViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IGroupBatchCompliancePackPreparationParametersViewModel, GroupBatchCompliancePackPreparationParametersViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IGroupBatchDetailedRxListParametersViewModel, GroupBatchDetailedRxListParametersViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IGroupBatchSendNotificationParametersViewModel,GroupBatchSendNotificationParametersViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IPrintDeliveryFormParametersViewModel, PrintDeliveryFormParametersViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IStakeHolderParametersViewModel, StakeHolderParametersViewModel>();

            container.RegisterWithVirtualMethodInterceptor<ICompliancePackPreparationParametersViewModel, CompliancePackPreparationParametersViewModel>();
            // This is the only view model in this method given ContainerControlledLifetimeManager.
            // Every resolve of IPreparationAdjustmentViewModel returns one instance for the
            // container's lifetime, so whatever state it holds remains from one use to the next
            // unless something resets it.
            container.RegisterWithVirtualMethodInterceptor<IPreparationAdjustmentViewModel, PreparationAdjustmentViewModel>(new ContainerControlledLifetimeManager());
            container.RegisterWithVirtualMethodInterceptor<IPreparationAdjustmentItemViewModel, PreparationAdjustmentItemViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IPrescriptionLinksViewModel, PrescriptionLinksViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IPrescriptionDisAuthorizationCodesViewModel, PrescriptionDisAuthorizationCodesViewModel>();

            container.RegisterWithVirtualMethodInterceptor<IPrintDetailedRxListParametersViewModel, PrintDetailedRxListParametersViewModel>();

            #region register uca print data view models

            // These concrete print and Rx view models are plain RegisterType calls with no
            // interception and no lifetime manager, so each resolve builds a new instance.
            container.RegisterType<PrintProfessionalCommunicationParametersViewModel>();
            container.RegisterType<PrintProfessionalCommunicationPrescriptionViewModel>();
            container.RegisterType<PrintPatientFileNotesParametersViewModel>();
            container.RegisterType<DeleteRxSignOffViewModel>();
            container.RegisterType<RxManageProviderViewModel>();
            container.RegisterType<RxSendToAccountViewModel>();
            
            #endregion

            // Resolving the view manager runs its constructor, which subscribes to the DUR window
            // and communication preview events; the instance is kept as their only subscriber.
            container.RegisterInstance(container.Resolve<PrescriptionViewManager>(), new ContainerControlledLifetimeManager());

            // This call must come after the proxy registrations, because this subscription
            // resolves IConsultPrescriptionWorkflowProxy immediately rather than inside its
            // handler.
            SubscribeCloseAllConsultPrescriptionWorkflows(container);

            // ConfigureView runs last. It resolves IViewFactory and registers the workspace views
            // once every registration above is in place.
            ConfigureView(container);
        }

        /// <summary>
        /// The administrative Rx of a vaccination (028's patient file) is created here, for the active patient and with
        /// its vaccine linked, through the create prescription proxy: subscribed once at start and held strongly.
        /// </summary>
        private static void SubscribeCreateAdministrativeService(IUnityContainer container)
        {
            // Each event builds fresh CreatePrescriptionWorkflowArguments. A new Guid gives each
            // request its own PrescriptionCreationIdentifier, and AdministrativeService with
            // VaccineAdministration sets the kind of Rx. The event's VaccineUniqueId becomes
            // LinkedVaccineIdentifier. The controller, context and proxy are resolved when the
            // event fires, so the master workflow and active patient current at that moment are
            // used, not those present at configuration.
            container.Resolve<Infrastructure.WPF.PrismEvent.IEventManager>().Subscribe<Pharmacy.Presentation.PrismEvent.CreateAdministrativeServiceEvent>(e =>
                container.Resolve<ICreatePrescriptionWorkflowProxy>().Create(
                    container.Resolve<Pharmacy.Presentation.Workflow.IWorkflowClientController>().CurrentMasterWorkflowDataContext.MasterIdentifier,
                    new Infrastructure.Workflow.Client.Argument.CreatePrescriptionWorkflowArguments
                    {
                        PrescriptionCreationIdentifier = System.Guid.NewGuid(),
                        Patient = container.Resolve<Pharmacy.Presentation.Context.IApplicationContext>().ActivePatient,
                        PrescriptionAttribute = PrescriptionAttribute.AdministrativeService,
                        AdministrativeServiceType = AdministrativeServiceType.VaccineAdministration,
                        LinkedVaccineIdentifier = e.VaccineUniqueId
                    }, null), true);
        }

        /// <summary>
        /// A new DIS search of the Rx list closes the consult prescription workflows still open under the current
        /// master workflow, so none keeps showing the old query's results: subscribed once, here, and held strongly
        /// (the module itself is not kept), over the consult prescription proxy.
        /// </summary>
        private static void SubscribeCloseAllConsultPrescriptionWorkflows(IUnityContainer container)
        {
            // The proxy is resolved once, at subscription, and captured by the handler, whereas
            // the handler fetches the workflow client controller again on every event.
            var consultPrescriptionWorkflowProxy = container.Resolve<IConsultPrescriptionWorkflowProxy>();
            // The handler ignores the event payload e; only the current master workflow and its
            // slaves decide what gets closed.
            container.Resolve<Infrastructure.WPF.PrismEvent.IEventManager>().Subscribe<Pharmacy.Presentation.PrismEvent.CloseAllConsultPrescriptionWorkflowsEvent>(e =>
            {
                var workflowClientController = container.Resolve<Pharmacy.Presentation.Workflow.IWorkflowClientController>();
                var masterWorkflow = workflowClientController.CurrentMasterWorkflowDataContext;
                // With no current master workflow there are no slaves to close, so the event is
                // ignored. The early return also keeps InstanceId from being read off null.
                if (masterWorkflow == null)
                {
                    return;
                }
                // The slave workflows are copied into a new List before the loop. If closing a
                // consult workflow removes it from the controller's own collection, the foreach
                // still walks a list that nothing changes during iteration.
                foreach (var slaveWorkflow in new List<IWorkflowDataContext>(workflowClientController.RetrieveAllSlaveWorkflows(masterWorkflow.InstanceId)))
                {
                    // Only ConsultPrescription slaves are closed; slave workflows of any other
                    // type under the same master stay open.
                    if (slaveWorkflow.WorkflowType == WorkflowType.ConsultPrescription)
                    {
                        // Each consult workflow's data context is passed in turn, so a master with
                        // two consult slaves has both closed, one after the other, by this loop.
                        consultPrescriptionWorkflowProxy.CloseConsultPrescription(slaveWorkflow);
                    }
                }
            }, true);
        }

        #region Prepare Views And Viewports

        /// <summary>
        /// Puts the prescription popups in the ribbon's smart popup regions, and its save and cancel buttons on the ribbon's right.
        /// </summary>
        public override void Configure(IRegionManager regionManager, IUnityContainer container)
        {
            // RegisterView both lists each popup view for its region and builds one shared
            // instance in the container, so each of these views exists once. Each region name
            // given here must match the name of the region that hosts the view.
            RegisterView<BatchRxModificationView>(container, regionManager, "BatchRxModificationRegion");
            RegisterView<RxManageProviderView>(container, regionManager, "RxManageExternalProviderRegion");
            RegisterView<RxSelectExternalProviderView>(container, regionManager, "RxSelectExternalProviderRegion");
            RegisterView<RxSendToAccountView>(container, regionManager, "RxSendToAccountRegion");
            RegisterView<SendRxToDispenserView>(container, regionManager, "SendRxToDispenserRegion");
            RegisterView<StakeHolderParametersView>(container, regionManager, "SignedOffRegionRegion");
            RegisterView<PrescriptionRefillWithModificationView>(container, regionManager, "RefillWithModificationRegion");
            RegisterView<PrescriptionXferParametersView>(container, regionManager, "TransferRegion");
            RegisterView<PrescriptionCompliancePackParametersView>(container, regionManager, "RxCompliancePackParametersRegion");
            RegisterView<CompliancePackPreparationParameterView>(container, regionManager, "CompliancePackPreparationParametersRegion");
            RegisterView<PrintRefillAuthorizationParametersView>(container, regionManager, "RxRefillAuthorizationParametersRegion");
            RegisterView<PrintAuthorizationCodeRequestParametersView>(container, regionManager, "RxAuthorizationCodeRequestParametersRegion");
            RegisterView<PrintAuthorizationCodeRequestForSpecificProductParametersView>(container, regionManager, "RxAuthorizationCodeRequestForSpecificProductParametersRegion");
            RegisterView<PrescriptionScheduleListParametersView>(container, regionManager, "RxScheduleListParametersRegion");
            RegisterView<PrescriptionCompoundBreakdownParametersView>(container, regionManager, "RxCompoundBreakdownParametersRegion");
            RegisterView<PrescriptionMedicationAdministrationRecordParametersView>(container, regionManager, "RxMedicationAdministrationRecordParametersRegion");
            RegisterView<PillboxJustificationParametersView>(container, regionManager, "PillboxJustificationParametersRegion");
            RegisterView<ChronicServiceJustificationParametersView>(container, regionManager, "ChronicServiceJustificationParametersRegion");
            // PreparationAdjustmentView is a single shared view here, and its view model
            // IPreparationAdjustmentViewModel is also registered as a single instance in
            // Configure(IUnityContainer).
            RegisterView<PreparationAdjustmentView>(container, regionManager, "PreparationAdjustmentRegion");
            RegisterView<PrintDetailedRxListParametersView>(container, regionManager, "PrintDetailedRxListParametersRegion");
            RegisterView<PrintDeliveryFormParametersView>(container, regionManager, "RxReceiptDeliveryParametersRegion");
            RegisterView<PatientPortalDeclineRxView>(container, regionManager, "PatientPortalDeclineRxRegion");
            RegisterView<PrintProfessionalCommunicationParametersView>(container, regionManager, "PrintProfessionalCommunicationRegion");
            RegisterView<PrintPatientFileNotesParametersView>(container, regionManager, "PrintPatientFileNotesRegion");
            RegisterView<DeleteRxSignOffView>(container, regionManager, "DeleteRxSignOffRegion");
            RegisterView<ResendClaimNihbInformationView>(container, regionManager, "ResendClaimNihbInformationRegion");
            RegisterView<MoveRxParametersView>(container, regionManager, "MoveRxSearchPatientRegion");
            RegisterView<PrescriptionEnterPriceView>(container, regionManager, "PrescriptionEnterPriceRegion");
            RegisterView<WorkOrderSelectView>(container, regionManager, "WorkOrderSelectRegion");
            // the Rx tab of the viewport header (ShellPrescriptionView) opens the patient's Rx profile
            regionManager.RegisterViewWithRegion<ShellPrescriptionView>("ShellPrescriptionRegion");
            // the Rx toolbar (PrescriptionButtons, whose view model gives the ribbon's RxStop button its command) in the shell's left toolbar tray
            regionManager.RegisterViewWithRegion<PrescriptionButtons>("ToolBarTrayLeftSideHost");
            // the group screen's toolbar (GroupButtons: execute and cancel of the group batch, GroupCommands) beside it
            regionManager.RegisterViewWithRegion<GroupButtons>("ToolBarTrayLeftSideHost");
            // save and cancel buttons right
            regionManager.RegisterViewWithRegion<PrescriptionSaveCancelButtons>("CommonRibbonRight");
            // the panes of the prescription screen (PrescriptionDetailCompositeView), which take its PrescriptionViewModel
            regionManager.RegisterViewWithRegion<PrescriptionDetailView>("RxDetailLeftRegionDetail");
            // Unlike the popups registered through RegisterView, these detail panes go straight to
            // RegisterViewWithRegion, and no instance of them is put into the container. Resolving
            // one of these views therefore builds a new object each time.
            regionManager.RegisterViewWithRegion<PrescriptionAdminServDetailView>("RxDetailLeftRegionAdminServDetail");
            regionManager.RegisterViewWithRegion<PrescriptionAdminServPharmacoProfileView>("RxDetailLeftRegionAdminServPharmacoProfile");
            regionManager.RegisterViewWithRegion<PrescriptionAdminServEmergencyTransportView>("RxDetailLeftRegionAdminServEmergencyTransport");
            regionManager.RegisterViewWithRegion<PrescriptionAdminServDrugTeachingView>("RxDetailLeftRegionAdminServDrugTeaching");
            regionManager.RegisterViewWithRegion<PrescriptionAdminServDeprescribingView>("RxDetailLeftRegionAdminServDeprescribing");
            regionManager.RegisterViewWithRegion<PrescriptionAdminServPalliativeCareClientSupportView>("RxDetailLeftRegionAdminServPalliativeCareClientSupport");
            regionManager.RegisterViewWithRegion<PrescriptionAdminServClientSupportAfterHospitalizationView>("RxDetailLeftRegionAdminServClientSupportAfterHospitalization");
            regionManager.RegisterViewWithRegion<PrescriptionAdminServEmergencyDrugAdministrationView>("RxDetailLeftRegionAdminServEmergencyDrugAdministration");
            regionManager.RegisterViewWithRegion<PrescriptionAdminServPharmaceuticalAssessmentOTCView>("RxDetailLeftRegionAdminServPharmaceuticalAssessmentOTC");
            regionManager.RegisterViewWithRegion<PrescriptionAdminServVaccineView>("RxDetailLeftRegionAdminServVaccine");
            regionManager.RegisterViewWithRegion<PrescriptionAdminServOnCallServiceView>("RxDetailLeftRegionAdminServOnCallService");
            regionManager.RegisterViewWithRegion<PrescriptionAdminServClinicalServiceClaimOnlyView>("RxDetailLeftRegionAdminServClinicalServiceClaimOnly");
            regionManager.RegisterViewWithRegion<PrescriptionAdminServWaiverFeeForLateRegistrationView>("RxDetailLeftRegionAdminServWaiverFeeForLateRegistration");
            regionManager.RegisterViewWithRegion<PrescriptionAdminServPatientSupportProgramView>("RxDetailLeftRegionAdminServPatientSupportProgram");
            regionManager.RegisterViewWithRegion<PrescriptionQuantityView>("RxDetailLeftRegionQuantity");
            regionManager.RegisterViewWithRegion<PrescriptionSIGView>("RxDetailLeftRegionSig");
            regionManager.RegisterViewWithRegion<PrescriptionPrescriberView>("RxDetailLeftRegionPrescriber");
            regionManager.RegisterViewWithRegion<PrescriptionPricingView>("RxDetailLeftRegionPricing");
            regionManager.RegisterViewWithRegion<PrescriptionStakeholderView>("RxDetailLeftRegionStakeholder");
            regionManager.RegisterViewWithRegion<PrescriptionXferInView>("RxDetailLeftRegionXferIn");
            regionManager.RegisterViewWithRegion<PrescriptionXferView>("RxDetailLeftRegionXfer");
            // the DIS tabs, per province (None: the view of the other provinces)
            regionManager
                .RegisterViewWithViewFactory(container,
                    ViewProperties.CreateInstance<PrescriptionPharmaNetComplInfoViewQC>(ViewportViews.PrescriptionDisplayRxDisDetail, EnumCanadaProvince.Quebec, "RxDisTabRegion"),
                    ViewProperties.CreateInstance<PrescriptionPharmaNetComplInfoViewAB>(ViewportViews.PrescriptionDisplayRxDisDetail, EnumCanadaProvince.Alberta, "RxDisTabRegion"),
                    ViewProperties.CreateInstance<PrescriptionPharmaNetComplInfoViewNL>(ViewportViews.PrescriptionDisplayRxDisDetail, EnumCanadaProvince.NewfoundlandAndLabrador, "RxDisTabRegion"),
                    ViewProperties.CreateInstance<PrescriptionPharmaNetComplInfoView>(ViewportViews.PrescriptionDisplayRxDisDetail, EnumCanadaProvince.None, "RxDisTabRegion"))
                .RegisterViewWithViewFactory(container,
                    ViewProperties.CreateInstance<PrescriptionDisOtherDetailsViewQC>(ViewportViews.PrescriptionRxDisOtherDetail, EnumCanadaProvince.Quebec, "PrescriptionDISOtherDetails"),
                    ViewProperties.CreateInstance<PrescriptionDisOtherDetailsView>(ViewportViews.PrescriptionRxDisOtherDetail, EnumCanadaProvince.None, "PrescriptionDISOtherDetails"))
                .RegisterViewWithViewFactory(container,
                    ViewProperties.CreateInstance<PrescriptionDisDispenseViewQC>(ViewportViews.PrescriptionDisDispense, EnumCanadaProvince.Quebec, "PrescriptionDISDispense"),
                    ViewProperties.CreateInstance<PrescriptionDisDispenseViewAB>(ViewportViews.PrescriptionDisDispense, EnumCanadaProvince.Alberta, "PrescriptionDISDispense"),
                    ViewProperties.CreateInstance<PrescriptionDisDispenseViewNL>(ViewportViews.PrescriptionDisDispense, EnumCanadaProvince.NewfoundlandAndLabrador, "PrescriptionDISDispense"),
                    ViewProperties.CreateInstance<EmptyView>(ViewportViews.PrescriptionDisDispense, EnumCanadaProvince.None, "PrescriptionDISDispense"))
                .RegisterViewWithViewFactory(container,
                    ViewProperties.CreateInstance<PrescriptionDisDispenseInstructionsViewQC>(ViewportViews.PrescriptionDispenseInstruction, EnumCanadaProvince.Quebec, "DisDispenseInstruction"),
                    ViewProperties.CreateInstance<PrescriptionDisDispenseInstructionsViewAB>(ViewportViews.PrescriptionDispenseInstruction, EnumCanadaProvince.Alberta, "DisDispenseInstruction"),
                    ViewProperties.CreateInstance<PrescriptionDisDispenseInstructionsViewNL>(ViewportViews.PrescriptionDispenseInstruction, EnumCanadaProvince.NewfoundlandAndLabrador, "DisDispenseInstruction"),
                    ViewProperties.CreateInstance<EmptyView>(ViewportViews.PrescriptionDispenseInstruction, EnumCanadaProvince.None, "DisDispenseInstruction"))
                .RegisterViewWithViewFactory(container,
                    ViewProperties.CreateInstance<PrescriptionDisRefusalViewQC>(ViewportViews.PrescriptionRefusal, EnumCanadaProvince.Quebec, "DisRefusalRegion"),
                    ViewProperties.CreateInstance<PrescriptionDisRefusalView>(ViewportViews.PrescriptionRefusal, EnumCanadaProvince.None, "DisRefusalRegion"))
                .RegisterViewWithViewFactory(container,
                    ViewProperties.CreateInstance<PrescriptionDisHistoryDetailsInfoViewQC>(ViewportViews.PrescriptionRxDisHistoryDetailsInfo, EnumCanadaProvince.Quebec, "DisHistoryDetailsInfoRegion"),
                    ViewProperties.CreateInstance<PrescriptionDisHistoryDetailsInfoView>(ViewportViews.PrescriptionRxDisHistoryDetailsInfo, EnumCanadaProvince.None, "DisHistoryDetailsInfoRegion"))
                .RegisterViewWithViewFactory(container,
                    SearchCriteriaView<PrescriptionListSearchCriteriaQC>(container, EnumCanadaProvince.Quebec),
                    SearchCriteriaView<PrescriptionListSearchCriteriaAB>(container, EnumCanadaProvince.Alberta),
                    SearchCriteriaView<PrescriptionListSearchCriteriaNL>(container, EnumCanadaProvince.NewfoundlandAndLabrador),
                    ViewProperties.CreateInstance<PrescriptionListSearchCriteriaON>(ViewportViews.PrescriptionDisplayRxSearchCriteria, EnumCanadaProvince.Ontario, "PrescriptionListSearchCriteriaRegion"),
                    ViewProperties.CreateInstance<EmptyView>(ViewportViews.PrescriptionDisplayRxSearchCriteria, EnumCanadaProvince.None, "PrescriptionListSearchCriteriaRegion"));
        }

        /// <summary>
        /// The DIS search criteria of the Rx list, for a province: the view takes that province's
        /// search criteria view model.
        /// </summary>
        private static ViewProperties SearchCriteriaView<TView>(IUnityContainer container, EnumCanadaProvince province) where TView : System.Windows.UIElement
        {
            // The entry targets the PrescriptionDisplayRxSearchCriteria viewport view and the
            // PrescriptionListSearchCriteriaRegion, the same view and region as the Ontario and
            // None entries written inline in the region setup.
            var viewProperties = ViewProperties.CreateInstance<TView>(ViewportViews.PrescriptionDisplayRxSearchCriteria, province, "PrescriptionListSearchCriteriaRegion");
            // The override is a lambda, so the view model is resolved each time the lambda is
            // called, not when this method runs, and the parameters argument is ignored. While the
            // view is being resolved, DependencyOverride replaces its
            // IPrescriptionListSearchCriteriaViewModel dependency with the instance resolved under
            // the name TypeIdentifier.GetIdentifier gives for the province.
            viewProperties.OverrideParameters = parameters => new ResolverOverride[]
            {
                new DependencyOverride<IPrescriptionListSearchCriteriaViewModel>(container.Resolve<IPrescriptionListSearchCriteriaViewModel>(TypeIdentifier.GetIdentifier<IPrescriptionListSearchCriteriaViewModel>(province)))
            };
            return viewProperties;
        }


        /// <summary>
        /// Registers the view.
        /// </summary>
        /// <typeparam name="TView">The type of the view.</typeparam>
        /// <param name="container">The container.</param>
        /// <param name="regionManager">The region manager.</param>
        /// <param name="regionName">Name of the region.</param>
        private static void RegisterView<TView>(IUnityContainer container, IRegionManager regionManager, string regionName)
        {
            regionManager.RegisterViewWithRegion<TView>(regionName);
            // Resolve<TView> builds the view immediately, together with its constructor
            // dependencies, so those must already resolve at configuration time. RegisterInstance
            // with ContainerControlledLifetimeManager then makes every later Resolve<TView> on
            // this container return that same object, which the container keeps for its own
            // lifetime.
            container.RegisterInstance(container.Resolve<TView>(), new ContainerControlledLifetimeManager());
        }

        #endregion

        #region Prepare WorkSpace

        /// <summary>
        /// Prepares the prescription and group workspace views.
        /// </summary>
        /// <param name="container">The container.</param>
        public void ConfigureView(IUnityContainer container)
        {
            // IViewFactory comes from the container, so it must be registered before ConfigureView
            // runs. All three views below are registered on it for ShellViewportRegion.
            var viewFactory = container.Resolve<IViewFactory>();

            // The prescription screen is registered once, under EnumCanadaProvince.None, for the
            // PrescriptionRead viewport view.
            var properties = ViewProperties.CreateInstance<PrescriptionDetailCompositeView>(ViewportViews.PrescriptionRead, EnumCanadaProvince.None,
                "ShellViewportRegion");
            // Setting IsProcessThisWorkflow attaches the predicate to this view's properties. It
            // returns false for a null workflow and otherwise defers to the
            // WorkflowType.IsPrescriptionWorkflow() extension.
            properties.IsProcessThisWorkflow = IsPrescriptionWorkflow;
            // HasFooter and the Rx ViewContext are set only on this view; the two group views keep
            // whatever values CreateInstance gives them.
            properties.HasFooter = true;
            properties.ViewContext = Infrastructure.DataContract.Common.ButtonCommandContext.Rx;
            viewFactory.RegisterView(true,
                properties);

            // The group list view is given no IsProcessThisWorkflow predicate, unlike the
            // prescription and group consultation views.
            var groupsListViewProperties = ViewProperties.CreateInstance<GroupsListCompositeView>(
                ViewportViews.PatientGroups,
                EnumCanadaProvince.None,
                "ShellViewportRegion");
            viewFactory.RegisterView(true, groupsListViewProperties);

            // The group consultation screen is tied to group workflows through IsGroupWorkflow,
            // the counterpart of the prescription predicate above.
            var workflowViewProperties = ViewProperties.CreateInstance<GroupCompositeView>(
                ViewportViews.PatientGroupConsultation,
                EnumCanadaProvince.None,
                "ShellViewportRegion");
            workflowViewProperties.IsProcessThisWorkflow = IsGroupWorkflow;
            viewFactory.RegisterView(true,
                    workflowViewProperties);
        }
        #endregion

        #region workflow checking
        
        /// <summary>
        /// This is the IsProcessThisWorkflow predicate of the PrescriptionRead view. It returns
        /// false for a null workflow; otherwise the IsPrescriptionWorkflow extension on the
        /// workflow's type decides.
        /// </summary>
        private static bool IsPrescriptionWorkflow(Infrastructure.Workflow.Client.Interface.IWorkflowDataContext activeWorkflow)
        {
            // The && short-circuits, so WorkflowType is never read from a null workflow.
            return activeWorkflow != null && activeWorkflow.WorkflowType.IsPrescriptionWorkflow();
        }

        /// <summary>
        /// This has the same shape as IsPrescriptionWorkflow and serves the
        /// PatientGroupConsultation view. A null workflow gives false; otherwise the group check on
        /// WorkflowType decides.
        /// </summary>
        private static bool IsGroupWorkflow(Infrastructure.Workflow.Client.Interface.IWorkflowDataContext activeWorkflow)
        {
            return activeWorkflow != null && activeWorkflow.WorkflowType.IsGroupWorkflow();
        }
        #endregion

    }
}
