/*
 * Registers the transaction module's workflow proxies, view models and views with a Unity
 * container and a Prism region manager. It also publishes shell viewport views, each paired with a
 * static predicate that picks it for the active workflow. The container-only Configure registers
 * the proxies and, through RegisterViewModels, the view models. The region overload maps views to
 * named regions, pins a few views and TransactionViewManager as single instances, and then calls
 * ConfigureView. TransactionViewManager subscribes to ShowERarWindowEvent when it is built and
 * opens a modal popup for the patient the event carries.
 */
using Infrastructure.Common;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using Pharmacy.Presentation.Container.Interface.Transaction;
using Pharmacy.Presentation.Module.Transaction.CompositeViewModels;
using Pharmacy.Presentation.Module.Transaction.ViewModels;
using Pharmacy.Presentation.Module.Transaction.ViewModels.Interface;
using Pharmacy.Presentation.Module.Transaction.Views;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Interface;
using Infrastructure.Workflow.Client.Interface;
using System;
using Infrastructure.WPF.PrismEvent;
using Infrastructure.Workflow.Client.Proxy.Dispenser;
using Infrastructure.Workflow.Client.Interface.Transaction;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.Module.Transaction.Proxy;
using Pharmacy.Presentation.Module.Transaction.Controllers;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Views;
using Pharmacy.Presentation.Container;
using Infrastructure.Workflow.Client.Interface.Dispenser;

namespace Pharmacy.Presentation.Module.Transaction
{
    /// <summary>
    /// Pharmacy transaction module responsible for the transaction processing tasks.
    /// </summary>
    public class TransactionModule : BaseModule
    {        
        #region Constructor
        /// <summary>
        /// Passes the container, the region manager and the module name "Transaction" to
        /// BaseModule. The constructor does no work of its own.
        /// </summary>
        public TransactionModule(IUnityContainer container, IRegionManager regionManager)
             : base(container, regionManager, "Transaction")
        {

        }
        #endregion
        public override void Configure(IUnityContainer container)
        {
            // View model registrations come first and do not depend on the proxy registrations
            // below.
            RegisterViewModels(container);
            // ContainerControlledLifetimeManager makes the container hand out one shared proxy
            // instance for every resolution of this interface.
            container.RegisterType<ITransactionWorkflowProxy, TransactionWorkflowProxy>(new ContainerControlledLifetimeManager());
            container.RegisterType<IGroupBatchTransactionWorkflowProxy, GroupBatchTransactionWorkflowProxy>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<IWorkflowProxyBase>(typeof(ITransactionWorkflowProxy).Name, container.Resolve<ITransactionWorkflowProxy>());
            // Same pattern for the group batch proxy, named "IGroupBatchTransactionWorkflowProxy".
            // Both proxies are then reachable either by their own interface or by name through
            // IWorkflowProxyBase, and both routes give the same instance.
            container.RegisterInstance<IWorkflowProxyBase>(typeof(IGroupBatchTransactionWorkflowProxy).Name, container.Resolve<IGroupBatchTransactionWorkflowProxy>());
            // The dispenser proxy is also a container singleton. Unlike the two above, it is not
            // added to the named IWorkflowProxyBase registrations.
            container.RegisterType<ISendToDispenserWorkflowProxy, SendToDispenserWorkflowProxy>(new ContainerControlledLifetimeManager());
        }

        /// <summary>
        /// Public and static, so it can register the view models against any container without a
        /// module instance.
        /// </summary>
        public static void RegisterViewModels(IUnityContainer container)
        {
            // RegisterType without a lifetime manager is transient in Unity, so each resolution of
            // ITransactionController creates a new controller.
            container.RegisterType<ITransactionController, TransactionController>();

            container.RegisterWithVirtualMethodInterceptor<IPrescriptionClaimTransactionViewModel, PrescriptionClaimTransactionViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IPrescriptionFailedClaimTransactionViewModel, PrescriptionFailedClaimTransactionViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IDisTransactionViewModel, DisTransactionViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IDisTransactionConfirmationViewModel, DisTransactionConfirmationViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IManageTransactionViewModel, ManageTransactionViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IERarTransactionViewModel, ERarTransactionViewModel>();
            // Composite view models are registered by concrete class only, so consumers must
            // resolve them by that class rather than by an interface.
            container.RegisterWithVirtualMethodInterceptor<TransactionCompositeViewModel>();
            container.RegisterWithVirtualMethodInterceptor<TorsaTroRequestCompositeViewModel>();
            container.RegisterWithVirtualMethodInterceptor<PreAuthorizedRefillsListViewModel>();
            container.RegisterWithVirtualMethodInterceptor<BalanceOwingTransactionCompositeViewModel>();
            container.RegisterWithVirtualMethodInterceptor<AutomaticDispensersTransactionsCompositeViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IAutomaticDispenserInPreparationTransactionViewModel, AutomaticDispenserInPreparationTransactionViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IAutomaticDispenserProcessedTransactionViewModel, AutomaticDispenserProcessedTransactionViewModel>();
            // These confirmation and search view models use plain RegisterType instead of
            // RegisterWithVirtualMethodInterceptor, unlike their neighbours.
            container.RegisterType<IAutomaticDispensersTransactionsConfirmReceptionViewModel, AutomaticDispensersTransactionsConfirmReceptionViewModel>();
            container.RegisterType<IAutomaticDispensersTransactionsConfirmDeleteViewModel, AutomaticDispensersTransactionsConfirmDeleteViewModel>();
            container.RegisterType<IOutputSearchViewModel, OutputSearchViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IPreviewDocumentViewModel, PreviewDocumentViewModel>();
            container.RegisterWithVirtualMethodInterceptor<UpdatePatientFileCompositeViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IUpdatePatientFileAddressesViewModel, UpdatePatientFileAddressesViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IUpdatePatientFilePhonesViewModel, UpdatePatientFilePhonesViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IUpdatePatientFileProvincialHealthCardViewModel, UpdatePatientFileProvincialHealthCardViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IUpdatePatientFileRemoveInsurancePlansViewModel, UpdatePatientFileRemoveInsurancePlansViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IUpdatePatientFileAddInsurancePlanViewModel, UpdatePatientFileAddInsurancePlanViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IUpdatePatientFileMedicalConditionsViewModel, UpdatePatientFileMedicalConditionsViewModel>();
            // The single medical condition view model is registered as a concrete type next to its
            // list view model's interface registration above. Allergies follow the same pairing.
            container.RegisterType<UpdatePatientFileMedicalConditionViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IUpdatePatientFileAllergiesViewModel, UpdatePatientFileAllergiesViewModel>();
            container.RegisterType<UpdatePatientFileAllergyViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IUpdatePatientFileIdentityVerificationViewModel, UpdatePatientFileIdentityVerificationViewModel>();
            container.RegisterType<RxDataEntryWorkOrderViewModel>();             
            container.RegisterType<RxDataEntryRefillRxViewModel>();
            container.RegisterType<RxDataEntryNewRxViewModel>();
            container.RegisterType<WorkOrderPaymentCompositeViewModel>();
            container.RegisterType<ARDetailViewModel>();
            container.RegisterType<ARPaymentViewModel>();
            container.RegisterType<WorkOrderSelectItemViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IWorkOrderBasicInfoViewModel, WorkOrderBasicInfoViewModel>();
            container.RegisterType<MoveToAnotherWorkOrderViewModel>();
            container.RegisterType<WorkOrderUpdateViewModel>();
            container.RegisterType<ViewOriginalWorkOrderViewModel>();
            container.RegisterType<ManageDashboardDisplayViewModel>();
            container.RegisterType<ViewWorkOrderNotesViewModel>();
        }

        /// <summary>
        /// RegisterViewWithRegion uses Prism view discovery. When a region with the given name
        /// appears, the view type is resolved from the container and added to that region.
        /// </summary>
        public override void Configure(IRegionManager regionManager, IUnityContainer container)
        {
            regionManager.RegisterViewWithRegion<DisTransactionView>("DisTransactionRegion");
            regionManager.RegisterViewWithRegion<PrescriptionClaimTransactionView>("PrescriptionClaimTransactionRegion");
            regionManager.RegisterViewWithRegion<PrescriptionFailedClaimTransactionView>("PrescriptionFailedClaimTransactionRegion");
            regionManager.RegisterViewWithRegion<ManageTransactionView>("ManageTransactionRegion");
            regionManager.RegisterViewWithRegion<ERarTransactionView>("ERarTransactionRegion");
            regionManager.RegisterViewWithRegion<BalanceOwingTransactionCompositeView>("BalanceOwingTransactionRegion");
            regionManager.RegisterViewWithRegion<AutomaticDispensersTransactionsCompositeView>("AutomaticDispensersTransactionsRegion");
            regionManager.RegisterViewWithRegion<AutomaticDispensersTransactionsConfirmReceptionView>("AutomaticDispensersTransactionsConfirmReceptionRegion");
            regionManager.RegisterViewWithRegion<AutomaticDispensersTransactionsConfirmDeleteView>("AutomaticDispensersTransactionsConfirmDeleteRegion");
            regionManager.RegisterViewWithRegion<PreviewDocumentView>("PreviewDocumentRegion");
            regionManager.RegisterViewWithRegion<UpdatePatientFileCompositeView>("UpdatePatientFileRegion");
            regionManager.RegisterViewWithRegion<UpdatePatientFileAddressesView>("UpdatePatientFileAddressesRegion");
            regionManager.RegisterViewWithRegion<UpdatePatientFilePhonesView>("UpdatePatientFilePhonesRegion");
            regionManager.RegisterViewWithRegion<UpdatePatientFileProvincialHealthCardView>("UpdatePatientFileProvincialHealthCardRegion");
            regionManager.RegisterViewWithRegion<UpdatePatientFileRemoveInsurancePlansView>("UpdatePatientFileRemoveInsurancePlansRegion");
            // The same view type serves both the primary and the secondary insurance plan regions.
            // The region name, not the view type, tells the two uses apart.
            regionManager.RegisterViewWithRegion<UpdatePatientFileAddInsurancePlanView>("UpdatePatientFileAddPrimaryInsurancePlanRegion");
            regionManager.RegisterViewWithRegion<UpdatePatientFileAddInsurancePlanView>("UpdatePatientFileAddSecondaryInsurancePlanRegion");
            regionManager.RegisterViewWithRegion<UpdatePatientFileMedicalConditionsView>("UpdatePatientFileMedicalConditionsRegion");
            regionManager.RegisterViewWithRegion<UpdatePatientFileAllergiesView>("UpdatePatientFileAllergiesRegion");
            regionManager.RegisterViewWithRegion<UpdatePatientFileIdentityVerificationView>("UpdatePatientFileIdentityVerificationRegion");
            regionManager.RegisterViewWithRegion<RxDataEntryCompositeView>("RxDataEntryRegion");
            regionManager.RegisterViewWithRegion<WorkOrderPaymentCompositeView>("WorkOrderPaymentRegion");
            regionManager.RegisterViewWithRegion<WorkOrderPackagingDeliveryCompositeView>("WorkOrderPackagingDeliveryRegion");
            regionManager.RegisterViewWithRegion<AppointmentValidationRequestCompositeView>("AppointmentValidationRequestRegion");
            regionManager.RegisterViewWithRegion<WorkOrderValidationCompositeView>("WorkOrderValidationRegion");
            regionManager.RegisterViewWithRegion<RefundWorkOrderView>("RefundWorkOrderRegion");
            regionManager.RegisterViewWithRegion<WorkOrderSelectItemView>("WorkOrderSelectItemRegion");
            regionManager.RegisterViewWithRegion<WorkOrderUpdateView>("WorkOrderUpdateRegion");
            regionManager.RegisterViewWithRegion<MoveToAnotherWorkOrderView>("MoveToAnotherWorkOrderRegion");
            regionManager.RegisterViewWithRegion<ViewOriginalWorkOrderView>("ViewOriginalWorkOrderRegion");
            regionManager.RegisterViewWithRegion<ManageDashboardDisplayView>("ManageDashboardDisplayViewRegion");
            regionManager.RegisterViewWithRegion<ViewWorkOrderNotesView>("ViewWorkOrderNotesRegion");

            // Resolves the view now and registers that object as a container-controlled instance.
            // Every later resolution of DisTransactionView, including the one made by region
            // discovery above, then returns this same object.
            container.RegisterInstance(container.Resolve<DisTransactionView>(), new ContainerControlledLifetimeManager());
            container.RegisterInstance(container.Resolve<PrescriptionClaimTransactionView>(), new ContainerControlledLifetimeManager());
            container.RegisterInstance(container.Resolve<PrescriptionFailedClaimTransactionView>(), new ContainerControlledLifetimeManager());
            // Resolving TransactionViewManager here runs its constructor at module configuration,
            // so its event subscription exists from then on. Registering the instance keeps it
            // held by the container.
            container.RegisterInstance(container.Resolve<TransactionViewManager>(), new ContainerControlledLifetimeManager());
            
            // Runs after the region and instance registrations above.
            ConfigureView(container);
        }

        /// <summary>
        /// Builds a view description for each shell viewport screen and hands it to the view
        /// factory. Each description is created from a ViewportViews value, a province and a target
        /// region name.
        /// </summary>
        private static void ConfigureView(IUnityContainer container)
        {
            // The factory is resolved once and reused for all six registrations below.
            var viewFactory = container.Resolve<IViewFactory>();
            // Every view in this method targets the shell viewport with EnumCanadaProvince.None.
            // None of them is limited to one province.
            var view = ViewProperties.CreateInstance<TransactionCompositeView>(ViewportViews.PendingTransactions, EnumCanadaProvince.None,"ShellViewportRegion");
            // The viewport uses this predicate to test the active workflow. The group batch and the
            // transaction group consultation both select the transaction view.
            view.IsProcessThisWorkflow = IsGroupWorkflow;
            // Only the pending transaction view and the automatic dispenser view set HasFooter and
            // a ViewContext.
            view.HasFooter = true;
            view.ViewContext = Infrastructure.DataContract.Common.ButtonCommandContext.PendingTransaction;
            viewFactory.RegisterView(true, view);

            // The dashboard gets no IsProcessThisWorkflow predicate. The TORSA/TRO request and
            // pre-authorized refill views below get none either.
            view = ViewProperties.CreateInstance<DashboardCompositeView>(ViewportViews.Dashboard, EnumCanadaProvince.None, "ShellViewportRegion");
            viewFactory.RegisterView(true, view);

            view = ViewProperties.CreateInstance<BalanceOwingTransactionCompositeView>(ViewportViews.BalanceOwingTransactions, EnumCanadaProvince.None, "ShellViewportRegion");
            // Selects the balance owing view only while a ManageBalanceOwing workflow is active.
            view.IsProcessThisWorkflow = IsManageBalanceOwingWorkflow;
            viewFactory.RegisterView(true, view);

            view = ViewProperties.CreateInstance<AutomaticDispensersTransactionsCompositeView>(ViewportViews.AutomaticDispensersTransactions, EnumCanadaProvince.None, "ShellViewportRegion");
            // Selects the dispenser view only while a SendToDispenser workflow is active.
            view.IsProcessThisWorkflow = IsSendToDispenserWorkflow;
            view.HasFooter = true;
            // The dispenser view uses the AutomaticDispensersTransactions button context, not
            // PendingTransaction as the transaction view does.
            view.ViewContext = Infrastructure.DataContract.Common.ButtonCommandContext.AutomaticDispensersTransactions;
            viewFactory.RegisterView(true, view);

            view = ViewProperties.CreateInstance<TorsaTroRequestCompositeView>(ViewportViews.TorsaTroRequests, EnumCanadaProvince.None, "ShellViewportRegion");
            viewFactory.RegisterView(true, view);

            view = ViewProperties.CreateInstance<PreAuthorizedRefillListView>(ViewportViews.PreAuthorizedRefillList, EnumCanadaProvince.None, "ShellViewportRegion");
            viewFactory.RegisterView(true, view);
        }        

        /// <summary>
        /// The &amp;&amp; short-circuits, so WorkflowType is never read on a null workflow. For
        /// example, null gives false, GroupBatchTransaction gives true, ConsultTransactionGroup
        /// gives true, and ManageBalanceOwing gives false.
        /// </summary>
        public static bool IsGroupWorkflow(Infrastructure.Workflow.Client.Interface.IWorkflowDataContext activeWorkflow)
        {
            return activeWorkflow!=null && (activeWorkflow.WorkflowType == Infrastructure.DataContract.Workflow.WorkflowType.GroupBatchTransaction ||
                                            activeWorkflow.WorkflowType == Infrastructure.DataContract.Workflow.WorkflowType.ConsultTransactionGroup);
        }

        public static bool IsManageBalanceOwingWorkflow(IWorkflowDataContext activeWorkflow)
        {
            // This is true only for ManageBalanceOwing workflows, and false for null.
            return activeWorkflow != null && activeWorkflow.WorkflowType == Infrastructure.DataContract.Workflow.WorkflowType.ManageBalanceOwing;
        }

        /// <summary>
        /// Same shape as the check above. Null gives false, and only SendToDispenser gives true.
        /// </summary>
        public static bool IsSendToDispenserWorkflow(IWorkflowDataContext activeWorkflow)
        {
            return activeWorkflow != null && activeWorkflow.WorkflowType == Infrastructure.DataContract.Workflow.WorkflowType.SendToDispenser;
        }
       
    }

    /// <summary>
    /// Relays ShowERarWindowEvent to a modal window. The only instance shown is the one created and
    /// registered in the region Configure.
    /// </summary>
    public sealed class TransactionViewManager
    {
        /// <summary>
        /// Kept for the object's lifetime.
        /// </summary>
        private readonly IEventManager _eventManager;

        public TransactionViewManager(IEventManager eventManager)
        {
            _eventManager = eventManager;
            // The handler is attached only inside the constructor, so no popup opens until an
            // instance has been built.
            _eventManager.Subscribe<ShowERarWindowEvent>(ShowERarWindow);
        }

        private void ShowERarWindow(ShowERarWindowEvent e)
        {
            // The modal window service is fetched from the global ServiceLocator on each event,
            // not injected through the constructor.
            var popupWindowView = ServiceLocator.Current.GetInstance<IModalWindow>();

            // DependencyOverride<Guid> supplies the event's PatientUniqueId wherever a Guid
            // dependency is resolved while ERarPopupWindowView is built. The popup is therefore
            // created for that patient without the id being registered in the container.
            popupWindowView.ShowModalWindow<ERarPopupWindowView>(new DependencyOverride<Guid>(e.PatientUniqueId));
        }
    }
}
