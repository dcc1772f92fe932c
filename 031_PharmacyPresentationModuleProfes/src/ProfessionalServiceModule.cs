namespace Pharmacy.Presentation.Module.ProfessionalService
{
    using System;
    using Infrastructure.Common;
    using Infrastructure.Printing.Interface;
    using Interface;
    using Microsoft.Practices.Prism.Regions;
    using Unity;
    using Unity.Lifetime;
    using Pharmacy.Presentation.Common;
    using Pharmacy.Presentation.Container.Interface.Professional;
    using Pharmacy.Presentation.Module.ProfessionalService.Controllers;
    using Pharmacy.Presentation.Module.ProfessionalService.Controllers.Interfaces;
    using Pharmacy.Presentation.Module.ProfessionalService.Converter;
    using Pharmacy.Presentation.Module.ProfessionalService.Proxy;
    using Pharmacy.Presentation.Module.ProfessionalService.ViewModels;
    using Pharmacy.Presentation.Module.ProfessionalService.Views;
    using Pharmacy.Presentation.Views;
    using Pharmacy.Presentation.ViewportManager;
    using Infrastructure.Workflow.Client.Interface;
    using Infrastructure.Workflow.Client.Interface.ProfessionalService;
    using Pharmacy.Presentation.Module.ProfessionalService.CompositeViewModels;
    using Resources;

    /// <summary>
    /// Provides a module representing the professional service factory module.
    /// </summary>
    /// <remarks>
    /// This module is only necessary because the patient administration view, with its
    /// tabbed interface, is in the shell. This could obviously be changed by tying into the
    /// right region within the shell view, but this would be too invasive with the current
    /// state.
    /// 
    /// In the future, we may want to wrap each individual module (patient admin, product
    /// dispensing, clinical service, note, history, etc.) within its own module. Bit of
    /// overkill for now (especially since I don't have any time to work on this).
    /// </remarks>
    public class ProfessionalServiceModule : BaseModule
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProfessionalServiceModule"/> class.
        /// </summary>
        /// <param name="container">A <see cref="T:Microsoft.Practices.Unity.IUnityContainer"/> to register
        /// the module services and components.</param>
        /// <param name="regionManager">A <see cref="T:Microsoft.Practices.Prism.Regions.IRegionManager"/>
        /// used to dynamically populate shell regions with views.</param>
        public ProfessionalServiceModule(IUnityContainer container, IRegionManager regionManager)
            : base(container, regionManager, Global.ModuleName)
        {
        }

        /// <summary>
        /// Called when the container is being initialized with the types for this module.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <history>
        /// 2009-11-01:  Initial version.
        /// </history>
        public override void Configure(IUnityContainer container)
        {
            // The shell view is a container-wide singleton so the region registration below and
            // any later resolve share one instance.
            container.RegisterType<ShellProfessionalServiceView>(new ContainerControlledLifetimeManager());

            // register controllers
            container.RegisterType<IProfessionalServiceBaseController, ProfessionalServiceBaseController>();
            container.RegisterType<IProfessionalServiceListController, ProfessionalServiceListController>();

            // register viewModels
            container.RegisterType<ProfessionalServiceItemViewModel>();

            container.RegisterType<IProfessionalServiceListViewModel, ProfessionalServiceListViewModel>();

            container.RegisterType<IProfessionalServicePricingViewModel, ProfessionalServicePricingViewModel>();

            // Register as singleton
            container.RegisterType<IProfessionalServiceModifyLocalViewModel, ProfessionalServiceModifyLocalViewModel>(new ContainerControlledLifetimeManager());

            // Register as singleton
            container.RegisterType<ProfessionalServiceCompositeViewModel>(new ContainerControlledLifetimeManager());

            // The proxies must be singletons before the named instances below resolve them, or the
            // base-interface lookup would hold a different object than a direct resolve.
            container.RegisterType<ICreateProfessionalServiceWorkflowProxy, CreateProfessionalServiceWorkflowProxy>(new ContainerControlledLifetimeManager());
            container.RegisterType<IDeleteProfessionalServiceWorkflowProxy, DeleteProfessionalServiceWorkflowProxy>(new ContainerControlledLifetimeManager());
            container.RegisterType<IUpdateProfessionalServiceWorkflowProxy, UpdateProfessionalServiceWorkflowProxy>(new ContainerControlledLifetimeManager());

            // Each proxy is also exposed as a named IWorkflowProxyBase so it can be found by its
            // interface name; resolving here returns the singleton registered above, so both
            // registrations share one object.
            container.RegisterInstance<IWorkflowProxyBase>(typeof(ICreateProfessionalServiceWorkflowProxy).Name, container.Resolve<ICreateProfessionalServiceWorkflowProxy>());
            container.RegisterInstance<IWorkflowProxyBase>(typeof(IDeleteProfessionalServiceWorkflowProxy).Name, container.Resolve<IDeleteProfessionalServiceWorkflowProxy>());
            container.RegisterInstance<IWorkflowProxyBase>(typeof(IUpdateProfessionalServiceWorkflowProxy).Name, container.Resolve<IUpdateProfessionalServiceWorkflowProxy>());

            container.RegisterType<IProfessionalServiceScannedImagesBrowserViewModel, ProfessionalServiceScannedImagesBrowserViewModel>();
            container.RegisterType<IClinicalServiceThirdPartySettingsGridViewModel, ClinicalServiceThirdPartySettingsGridViewModel>();

            // Registration of the Html to Pdf Converter
            container.RegisterType<IHtmlToPdfConverter, HtmlToPdfConverter>();

            // Registered with a virtual method interceptor, so only virtual members of this view
            // model can be intercepted.
            container.RegisterWithVirtualMethodInterceptor<ProfessionalServiceSaveCancelButtonsViewModel>();

            // Singleton with interception; every view that resolves this interface shares one
            // administrative service view model and its state.
            container.RegisterWithVirtualMethodInterceptor<IAdministrativeServiceViewModel, AdministrativeServiceViewModel>(
                new ContainerControlledLifetimeManager());
        }

        /// <summary>
        /// Initializes the specified region manager.
        /// </summary>
        /// <param name="regionManager">A <see cref="T:Microsoft.Practices.Prism.Regions.IRegionManager"/>
        /// used to dynamically populate shell regions with views.</param>
        /// <param name="container">A <see cref="T:Microsoft.Practices.Unity.IUnityContainer"/> to register
        /// the module services and components.</param>
        /// <history>
        /// 2009-11-02        Initial version.
        /// </history>
        public override void Configure(IRegionManager regionManager, IUnityContainer container)
        {
            // The base setup runs first, before this module adds its own views to regions.
            base.Configure(regionManager, container);

            // All third party service views share the top region;
            // NoProfessionalServiceSelectedView is registered last there, after the shell root
            // view.
            regionManager
                // Region to change view for third party type
                .RegisterViewWithRegion<EocView>("ProfessionalServicesTopRegion")
                .RegisterViewWithRegion<RefusalView>("ProfessionalServicesTopRegion")
                .RegisterViewWithRegion<RefusalToFillView>("ProfessionalServicesTopRegion")
                .RegisterViewWithRegion<OpinionView>("ProfessionalServicesTopRegion")
                .RegisterViewWithRegion<MedsCheckView>("ProfessionalServicesTopRegion")
                .RegisterViewWithRegion<PharmacistPrescriberView>("ProfessionalServicesTopRegion")
                .RegisterViewWithRegion<VigilancePortalView>("ProfessionalServicesTopRegion")
                .RegisterViewWithRegion<RxConsultActionView>("ProfessionalServicesTopRegion")

                .RegisterViewWithRegion<AdministrativeServiceView>("ProfessionalServicesTopRegion")

                .RegisterViewWithRegion<ProfessionalServiceListView>("ProfessionalServicesBottomRegion")

                .RegisterViewWithRegion<ProfessionalServicePricingView>("ProfessionalServicesPricingRegion")

                .RegisterViewWithRegion<ProfessionalServiceModifyLocalView>("ProfessionalServiceApplyPriceRegion")

                // the root view is added to the shell professional services region
                .RegisterViewWithRegion<ShellProfessionalServiceView>("ShellProfessionalServiceRegion")

                .RegisterViewWithRegion<NoProfessionalServiceSelectedView>("ProfessionalServicesTopRegion")

                // save and cancel buttons right
                .RegisterViewWithRegion("CommonRibbonRight", () => container.Resolve<ProfessionalServiceSaveCancelButtons>())
                .RegisterViewWithRegion<EventsHistoryView>("ProfessionalServicesEventsHistoryRegion");

            // Re-registering the resolved views as instances makes later resolves of these types
            // return the same object instead of a new view.
            container.RegisterInstance<EocView>(container.Resolve<EocView>(), new ContainerControlledLifetimeManager());
            container.RegisterInstance<RefusalView>(container.Resolve<RefusalView>(), new ContainerControlledLifetimeManager());
            container.RegisterInstance<RefusalToFillView>(container.Resolve<RefusalToFillView>(), new ContainerControlledLifetimeManager());
            container.RegisterInstance<OpinionView>(container.Resolve<OpinionView>(), new ContainerControlledLifetimeManager());
            container.RegisterInstance<MedsCheckView>(container.Resolve<MedsCheckView>(), new ContainerControlledLifetimeManager());
            container.RegisterInstance<PharmacistPrescriberView>(container.Resolve<PharmacistPrescriberView>(), new ContainerControlledLifetimeManager());
            container.RegisterInstance<VigilancePortalView>(container.Resolve<VigilancePortalView>(), new ContainerControlledLifetimeManager());
            container.RegisterInstance<RxConsultActionView>(container.Resolve<RxConsultActionView>(), new ContainerControlledLifetimeManager());
            container.RegisterInstance<AdministrativeServiceView>(container.Resolve<AdministrativeServiceView>(), new ContainerControlledLifetimeManager());

            container.RegisterInstance<ProfessionalServiceListView>(container.Resolve<ProfessionalServiceListView>(), new ContainerControlledLifetimeManager());
            container.RegisterInstance<ProfessionalServicePricingView>(container.Resolve<ProfessionalServicePricingView>(), new ContainerControlledLifetimeManager());

            // The view manager is resolved after the views above are registered as instances, so
            // its dependencies on them get those same objects.
            var professionalServiceViewManager = container.Resolve<ProfessionalServiceViewManager>();
            container.RegisterInstance<ProfessionalServiceViewManager>(professionalServiceViewManager);

            // Registering the composite view in the viewport depends on the registrations above
            // already being in place.
            ConfigureView(container);
        }

        /// <remarks/>
        private static void ConfigureView(IUnityContainer container)
        {
            var viewFactory = container.Resolve<IViewFactory>();

            // The composite view is tied to the Quebec province value and placed in the shell
            // viewport region.
            ViewProperties viewProperties = ViewProperties.CreateInstance<ProfessionalServiceCompositeView>(
                            ViewportViews.ProfessionalServices,
                            Infrastructure.DataContract.Enum.EnumCanadaProvince.Quebec,
                            "ShellViewportRegion");

            viewProperties.HasFooter = true;
            viewProperties.ViewContext = Infrastructure.DataContract.Common.ButtonCommandContext.ClinicalServices;

            // Called once per module configuration; registering again would add the same view
            // properties a second time.
            viewFactory.RegisterView(true, viewProperties);
        }
    }
}
