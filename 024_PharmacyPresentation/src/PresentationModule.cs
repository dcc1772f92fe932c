/*
 * Registers the pharmacy presentation layer with a Unity container and attaches its views to Prism
 * regions and to a viewport view factory. ConfigureBootstrapper maps the view factory, the
 * viewport manager, the fast user access views and the service providers.
 * Configure(IUnityContainer) then registers workflow proxies, caches, data handlers, controllers
 * and view models, and calls ConfigureView. ConfigureView resolves ViewportManager.IViewFactory,
 * so that interface must already be mapped, as ConfigureBootstrapper does.
 * Configure(IRegionManager, IUnityContainer) binds views to named regions and subscribes handlers
 * for print and printing-preference requests. Views opened through the factory get their data
 * either from initializer callbacks that set properties on the view's DataContext, or from
 * override callbacks that turn a ViewParameterCollection into Unity ResolverOverride values.
 */
using System;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Lifetime;
using Unity.Resolution;
using UnityConfiguration;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Controller.Interfaces;
using Pharmacy.Presentation.ViewModel;
using Infrastructure.Proxy;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Container.Interface.Patient;
using Microsoft.Practices.Unity.InterceptionExtension;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModel.FastUserAccess;
using Pharmacy.Presentation.Views;
using Pharmacy.Presentation.Views.FastUserAccess;
using Infrastructure.WPF.PrismEvent;
using Infrastructure.DataContract.Enum;
using Infrastructure.Common.CacheManager;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;
using System.Windows;
using Pharmacy.DataContract.DUR;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.DataContract.DIS;
using Infrastructure.DataContract.ExternalSystem;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Common.Helper;
using Pharmacy.Presentation.Container;
using Infrastructure.Common;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Services;
using Infrastructure.Image;
using Pharmacy.Presentation.Helpers.Interface;
using Pharmacy.Presentation.TorsaTro.Controller;
using Pharmacy.Presentation.TorsaTro.Controller.Interface;
using Pharmacy.Presentation.TorsaTro.Interface;
using Pharmacy.Presentation.TorsaTro.ViewModels;
using Pharmacy.Presentation.Providers;
using Pharmacy.Presentation.TorsaTro.Notification;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Proxy.Prescription;
using Pharmacy.Presentation.Workflow;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.DIS;
using Pharmacy.Presentation.Printing;
using Pharmacy.Presentation.Communication;
using System.Windows.Controls;
using Pharmacy.Presentation.Views.QC;
using Pharmacy.Presentation.ViewModel.Interface.QC;
using Pharmacy.Presentation.ViewModel.QC;
using Pharmacy.DataContract.Workflow;
using Infrastructure.Common.Collection;
using Pharmacy.Presentation.ViewModels;
using Infrastructure.Common.Constant;
using RegionName = Pharmacy.Presentation.Common.RegionNames;

namespace Pharmacy.Presentation
{
    #region PresentationModule Class

    /// <summary>
    /// A Prism module built on BaseModule. It registers types in one Configure override and wires
    /// regions in the other. Its other members are static, so they can be called without a module
    /// instance.
    /// </summary>
    public class PresentationModule : BaseModule
    {
        #region Fields

        /// <summary>
        /// Static, so each constructed module replaces the manager held here; the field keeps the
        /// last one reachable for the life of the process.
        /// </summary>
        private static BrowserViewManager _browserViewManager;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// The base receives the module name from the global resources. The BrowserViewManager is
        /// built here from the injected event manager, container and region manager, before either
        /// Configure override can run on this instance.
        /// </summary>
        public PresentationModule(IUnityContainer container, IRegionManager regionManager, IEventManager eventManager)
            : base(container, regionManager, Resources.Global.ModuleName)
        {
            _browserViewManager = new BrowserViewManager(eventManager, container, regionManager);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Registrations run top to bottom with several Resolve calls among them, so an object
        /// resolved here is built from whatever is registered at that moment. Each workflow proxy
        /// is mapped as a singleton, and the resolved singleton is then registered again as a named
        /// IWorkflowProxyBase under the interface's simple name, so both lookups reach one object.
        /// Types registered without a lifetime manager get Unity's default transient lifetime,
        /// which means a new object on each resolve.
        /// </summary>
        public override void Configure(IUnityContainer container)
        {
            // The two proxy registries run before any Resolve in this method, so their
            // registrations are present when the proxies, subscribers and handlers below are
            // constructed.
            new ProxyRegistry().Configure(container);
            new ProxyClientRegistry().Configure(container);

            // The cache managers are registered as instances before the first Resolve here, so any
            // type built below that takes one of those cache types receives the shared instance.
            ConfigureSystemCache(container);

            // The singleton mapping comes first; the next line resolves it, which also runs the
            // proxy's constructor during Configure.
            container.RegisterType<Infrastructure.Workflow.Client.Interface.DIS.IUserConnectWorkflowProxy, Proxy.UserConnectWorkflowProxy>(new ContainerControlledLifetimeManager());
            // typeof(...).Name is the simple type name without its namespace, so this key is
            // "IUserConnectWorkflowProxy". Registering the resolved object rather than a new one
            // keeps the interface lookup and the named base lookup on the same instance.
            container.RegisterInstance<Infrastructure.Workflow.Client.Interface.IWorkflowProxyBase>(typeof(Infrastructure.Workflow.Client.Interface.DIS.IUserConnectWorkflowProxy).Name, container.Resolve<Infrastructure.Workflow.Client.Interface.DIS.IUserConnectWorkflowProxy>());
            // The disconnect, password change and user preference proxies follow the same two
            // steps, each keyed by its own interface name.
            container.RegisterType<Infrastructure.Workflow.Client.Interface.DIS.IUserDisconnectWorkflowProxy, Proxy.UserDisconnectWorkflowProxy>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<Infrastructure.Workflow.Client.Interface.IWorkflowProxyBase>(typeof(Infrastructure.Workflow.Client.Interface.DIS.IUserDisconnectWorkflowProxy).Name, container.Resolve<Infrastructure.Workflow.Client.Interface.DIS.IUserDisconnectWorkflowProxy>());
            container.RegisterType<Infrastructure.Workflow.Client.Interface.DIS.IChangeUserPasswordWorkflowProxy, Proxy.ChangeUserPasswordWorkflowProxy>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<Infrastructure.Workflow.Client.Interface.IWorkflowProxyBase>(typeof(Infrastructure.Workflow.Client.Interface.DIS.IChangeUserPasswordWorkflowProxy).Name, container.Resolve<Infrastructure.Workflow.Client.Interface.DIS.IChangeUserPasswordWorkflowProxy>());
            container.RegisterType<Infrastructure.Workflow.Client.Interface.DIS.IUserPreferenceWorkflowProxy, Proxy.UserPreferenceWorkflowProxy>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<Infrastructure.Workflow.Client.Interface.IWorkflowProxyBase>(typeof(Infrastructure.Workflow.Client.Interface.DIS.IUserPreferenceWorkflowProxy).Name, container.Resolve<Infrastructure.Workflow.Client.Interface.DIS.IUserPreferenceWorkflowProxy>());

            // This proxy class comes from the Infrastructure client namespace instead of the local
            // Proxy namespace, but follows the same singleton-then-named-instance pattern.
            container.RegisterType<Infrastructure.Workflow.Client.Interface.Prescription.IManageBalanceOwingWorkflowProxy, Infrastructure.Workflow.Client.Proxy.Prescription.ManageBalanceOwingWorkflowProxy>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<Infrastructure.Workflow.Client.Interface.IWorkflowProxyBase>(typeof(Infrastructure.Workflow.Client.Interface.Prescription.IManageBalanceOwingWorkflowProxy).Name, container.Resolve<Infrastructure.Workflow.Client.Interface.Prescription.IManageBalanceOwingWorkflowProxy>());

            // The dispenser proxy follows the same pattern; its key is
            // "ISendToDispenserWorkflowProxy".
            container.RegisterType<Infrastructure.Workflow.Client.Interface.Dispenser.ISendToDispenserWorkflowProxy, Infrastructure.Workflow.Client.Proxy.Dispenser.SendToDispenserWorkflowProxy>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<Infrastructure.Workflow.Client.Interface.IWorkflowProxyBase>(typeof(Infrastructure.Workflow.Client.Interface.Dispenser.ISendToDispenserWorkflowProxy).Name, container.Resolve<Infrastructure.Workflow.Client.Interface.Dispenser.ISendToDispenserWorkflowProxy>());

            // The dashboard tile proxy follows the same pattern; its key is
            // "IManageDashboardTileWorkflowProxy".
            container.RegisterType<Infrastructure.Workflow.Client.Interface.Patient.IManageDashboardTileWorkflowProxy, Infrastructure.Workflow.Client.Proxy.Patient.ManageDashboardTileWorkflowProxy>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<Infrastructure.Workflow.Client.Interface.IWorkflowProxyBase>(typeof(Infrastructure.Workflow.Client.Interface.Patient.IManageDashboardTileWorkflowProxy).Name, container.Resolve<Infrastructure.Workflow.Client.Interface.Patient.IManageDashboardTileWorkflowProxy>());

            // The same controller class backs four interfaces below. Each interface has its own
            // registration and lifetime manager.
            // Under Unity 5 a lifetime belongs to its registration: the class's own singleton makes the four (and the later
            // registration without a lifetime) build one controller, as Unity 2 did.
            container.RegisterType<Workflow.WorkflowClientController>(new ContainerControlledLifetimeManager());
            container.RegisterType<Infrastructure.Workflow.Client.Interface.Workflow.IModuleWorkflowProxy, Workflow.WorkflowClientController>(new ContainerControlledLifetimeManager());
            container.RegisterType<IWorkflowClientController, Workflow.WorkflowClientController>(new ContainerControlledLifetimeManager());
            container.RegisterType<IWorkflowSlaveEventProvider, Workflow.WorkflowClientController>(new ContainerControlledLifetimeManager());
            container.RegisterType<IWorkflowDataContextProvider, Workflow.WorkflowClientController>(new ContainerControlledLifetimeManager());
            // Resolving here builds the workflow controller during Configure, before any of the
            // DIS components below are registered.
            container.RegisterInstance<Infrastructure.Workflow.Client.Interface.IWorkflowProxyBase>(typeof(Infrastructure.Workflow.Client.Interface.Workflow.IModuleWorkflowProxy).Name, container.Resolve<Infrastructure.Workflow.Client.Interface.Workflow.IModuleWorkflowProxy>());

            // The DIS patient search proxy comes from the local Proxy namespace and is added as
            // one more named IWorkflowProxyBase.
            container.RegisterType<Infrastructure.Workflow.Client.Interface.DIS.IDisPatientSearchWorkflowProxy, Proxy.DisPatientSearchWorkflowProxy>(new ContainerControlledLifetimeManager());
            container.RegisterInstance<Infrastructure.Workflow.Client.Interface.IWorkflowProxyBase>(typeof(Infrastructure.Workflow.Client.Interface.DIS.IDisPatientSearchWorkflowProxy).Name, container.Resolve<Infrastructure.Workflow.Client.Interface.DIS.IDisPatientSearchWorkflowProxy>());

            // The lifetime is set explicitly to transient, so each resolve returns a new
            // BrowserViewModel with its own address and Can* flags. The browser initializers
            // further down set these on one view's DataContext at a time.
            container.RegisterType<ViewModel.Interface.IBrowserViewModel, BrowserViewModel>(new TransientLifetimeManager());
            // A single scanned-images window manager is kept for the container's lifetime.
            container.RegisterType<IScannedImagesWindowManager, ScannedImagesWindowManager>(new ContainerControlledLifetimeManager());

            // DataHandler
            container.RegisterType<ICdmDataHandler, Pharmacy.Presentation.DataHandler.CdmDataHandler>(new ContainerControlledLifetimeManager());
            // The patient and cache data handlers have no lifetime manager, so each resolve builds
            // a new one. The CDM handler above and the two recent-item handlers below are
            // singletons instead.
            container.RegisterType<IPatientDataHandler, Pharmacy.Presentation.DataHandler.PatientDataHandler>();
            container.RegisterType<ICacheDataHandler, CacheDataHandler>();
            // This singleton is resolved once near the end of this method, so it exists from
            // startup.
            container.RegisterType<IRecentPatientsCacheDataHandler, Pharmacy.Presentation.DataHandler.RecentPatientsCacheDataHandler>(new ContainerControlledLifetimeManager());
            container.RegisterType<IRecentHealthProfessionalsCacheDataHandler, Pharmacy.Presentation.DataHandler.RecentHealthProfessionalsCacheDataHandler>(new ContainerControlledLifetimeManager());

            // The cache data handler controller is a plain transient mapping.
            container.RegisterType<ICacheDataHandlerController, CacheDataHandlerController>();

            // The compliance pack template controller is transient; SubscribeRequests resolves a
            // new one for each compliance pack printing-preference request.
            container.RegisterType<ICompliancePackTemplateController, CompliancePackTemplateController>();
            // The four compliance pack template view models go through the
            // RegisterWithVirtualMethodInterceptor extension instead of plain RegisterType.
            container.RegisterWithVirtualMethodInterceptor<ICompliancePackTemplateManagerViewModel, CompliancePackTemplateManagerViewModel>();
            container.RegisterWithVirtualMethodInterceptor<ICompliancePackTemplateEditorViewModel, CompliancePackTemplateEditorViewModel>();
            container.RegisterWithVirtualMethodInterceptor<ICompliancePackTemplateManagerGridViewModel, CompliancePackTemplateManagerGridViewModel>();
            container.RegisterWithVirtualMethodInterceptor<ICompliancePackTemplateManagerGridItemViewModel, CompliancePackTemplateManagerGridItemViewModel>();

            // The upload, delete, partial-info and temporary-download image types are transient.
            // The file image helper is the one shared object among them.
            container.RegisterType<Infrastructure.Common.Interfaces.IImageProcessor, Infrastructure.Common.ImageProcessor>();
            container.RegisterType<IFileUpload, Infrastructure.Image.FileUpload>();
            container.RegisterType<IFileDelete, Infrastructure.Image.FileDelete>();
            container.RegisterType<IPartialFileInfo, Infrastructure.Image.PartialFileInfo>();
            container.RegisterType<Helpers.Interface.IFileImageHelper, Helpers.FileImageHelper>(new ContainerControlledLifetimeManager());
            container.RegisterType<IFileDownloadTemp, Infrastructure.Image.FileDownloadTemp>();
            // The scanned images browser controller is transient, while the window manager it sits
            // beside is a singleton.
            container.RegisterType<IScannedImagesBrowserController, ScannedImagesBrowserController>();

            //
            // Insurance & Third party
            //
            container.RegisterType<IInsuranceDataHandler, InsuranceDataHandler>(new ContainerControlledLifetimeManager());

            // The prescriber search controller and the prescriber search and create view models
            // are transient mappings.
            container.RegisterType<IPrescriberSearchController, PrescriberSearchController>();
            container.RegisterType<IPrescriberSearchViewModel, PrescriberSearchViewModel>();
            container.RegisterType<IPrescriberCreateViewModel, PrescriberCreateViewModel>();

            container.RegisterType<IPharmacistSearchViewModel, PharmacistSearchViewModel>();

            // The profile simulator product and medical condition view models and their controller
            // are transient. The modal ProfileSimulatorView is added in ConfigureModalView.
            container.RegisterType<IProfileSimulatorProductViewModel, ProfileSimulatorProductViewModel>();
            container.RegisterType<IProfileSimulatorMedicalConditionViewModel, ProfileSimulatorMedicalConditionViewModel>();
            container.RegisterType<IProfileSimulatorController, ProfileSimulatorController>();

            // ESTABLISHMENT
            container.RegisterType<IEstablishmentSearchController, EstablishmentSearchController>();
            // These DIS search-match controllers handle locations and health professionals. Their
            // Quebec modal views are added in ConfigureModalView with parameter override
            // callbacks.
            container.RegisterType<IDisSearchMatchLocationController, DisSearchMatchLocationController>();
            container.RegisterType<IDisSearchMatchHealthProfessionalController, DisSearchMatchHealthProfessionalController>();
            container.RegisterType<IEstablishmentSearchViewModel, EstablishementSearchAutoCompleteBoxViewModel>();

            // ADMINISTRATION ROUTE
            container.RegisterType<IAdministrationRouteController, AdministrationRouteController>();
            container.RegisterType<IAdministrationRouteSearchViewModel, AdministrationRouteSearchViewModel>();

            // The medication administration record controller is transient; SubscribeRequests
            // resolves a new one on each GetPrintingPreferenceListEvent.
            container.RegisterType<IMedicationAdministrationRecordController, MedicationAdministrationRecordController>();
            // The editor controller is qualified with the Controller namespace. The editor view
            // model was registered earlier through the interceptor extension; this controller is a
            // plain mapping.
            container.RegisterType<Controller.ICompliancePackTemplateEditorController, Controller.CompliancePackTemplateEditorController>();

            // The special consideration search, special program search and appointment controllers
            // are transient.
            container.RegisterType<ISpecialConsiderationSearchController, SpecialConsiderationSearchController>();
            container.RegisterType<ISpecialProgramSearchController, SpecialProgramSearchController>();
            container.RegisterType<IAppointmentController, AppointmentController>();

            // ADMINISTRATION SITE
            container.RegisterType<IAdministrationSiteSearchViewModel, AdministrationSiteSearchViewModel>();

            // VACCINATION REFUSAL REASON
            container.RegisterType<IVaccinationRefusalReasonSearchViewModel, VaccinationRefusalReasonSearchViewModel>();

            // The patient address view model is registered through the interceptor extension.
            container.RegisterWithVirtualMethodInterceptor<IPatientAddressViewModel, PatientAddressViewModel>();

            // ThirdPartyHelper is a plain mapping, while the third-party group, grid item and
            // settings editor view models go through the interceptor extension.
            container.RegisterType<IThirdPartyHelper, ThirdPartyHelper>();
            container.RegisterWithVirtualMethodInterceptor<IThirdPartyGroupViewModel, ThirdPartyGroupViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IThirdPartySettingsGridViewItemModel, ThirdPartySettingsGridViewItemModel>();
            // The editor interface maps to a closed generic, ThirdPartySettingsEditorViewModel of
            // ThirdPartyGroupViewModelDataContract, so resolving the interface builds that one
            // closed type.
            container.RegisterWithVirtualMethodInterceptor<IThirdPartySettingsEditorViewModel, ThirdPartySettingsEditorViewModel<ThirdPartyGroupViewModelDataContract>>();

            // SPECIAL CONSIDERATIONS
            container.RegisterWithVirtualMethodInterceptor<ISpecialConsiderationsEditorViewModel, SpecialConsiderationsEditorViewModel>();
            // The search view models for special considerations, their category and sub-category,
            // generic categories and special programs are all transient.
            container.RegisterType<ISpecialConsiderationSearchViewModel, SpecialConsiderationSearchViewModel>();
            container.RegisterType<ISpecialConsiderationCategorySearchViewModel, SpecialConsiderationCategorySearchViewModel>();
            container.RegisterType<ISpecialConsiderationSubCategorySearchViewModel, SpecialConsiderationSubCategorySearchViewModel>();
            container.RegisterType<ICategorySearchViewModel, CategorySearchViewModel>();
            container.RegisterType<ISpecialProgramSearchViewModel, SpecialProgramSearchViewModel>();

            // DetectedIssue
            container.RegisterType<IDetectedIssueManagementController, DetectedIssueManagementController>();
            container.RegisterType<IDisIssueManagementSearchViewModel, DisIssueManagementSearchViewModel>();
            // This registers the concrete view model under its own type, with no interface and the
            // default transient lifetime. The DIS, message box and work-order view models further
            // down use the same form.
            container.RegisterType<DisIssueManagementViewModel>();

            container.RegisterType<IIndicationCodeSearchViewModel, IndicationCodeSearchViewModel>();

            // The list item search and patient controllers are transient.
            container.RegisterType<IListItemSearchController, ListItemSearchController>();
            container.RegisterType<IPatientController, PatientController>();

            // The dispense option, price quote, prescription log and group search types are
            // transient mappings. PriceQuoteView and PrescriptionLogView are added as modal views
            // without overrides.
            container.RegisterType<IDispenseOptionController, DispenseOptionController>();
            container.RegisterType<IPriceQuoteController, PriceQuoteController>();
            container.RegisterType<IPriceQuoteViewModel, PriceQuoteViewModel>();
            container.RegisterType<IPrescriptionLogController, PrescriptionLogController>();
            container.RegisterType<IPrescriptionLogViewModel, PrescriptionLogViewModel>();
            container.RegisterType<IGroupSearchViewModel, GroupSearchViewModel>();
            container.RegisterType<IGroupSearchController, GroupSearchController>();

            //
            // Pharmacy.Space
            //
            container.RegisterType<IErarDetailController, ErarDetailController>();
            // The TorsaTro controller and notification client are singletons, unlike the Erar
            // detail and prescription service controllers registered around them.
            container.RegisterType<ITorsaTroController, TorsaTroController>(new ContainerControlledLifetimeManager());
            container.RegisterType<ITorsaTroNotificationClient, TorsaTroNotificationClient>(new ContainerControlledLifetimeManager());
            // The prescription service and events history controllers are transient.
            container.RegisterType<IPrescriptionServiceController, PrescriptionServiceController>();

            container.RegisterType<IEventsHistoryController, EventsHistoryController>();

            // The pharmacy link and task item controllers are qualified with the Controller
            // namespace.
            container.RegisterType<IPharmacyLinkController, Controller.PharmacyLinkController>();
            container.RegisterType<ITaskItemController, Controller.TaskItemController>();

            //
            // User management
            //
            container.RegisterType<IUserManagementController, UserManagementController>();

            // The product and clinical service sub-type search controllers are transient.
            container.RegisterType<IProductController, ProductController>();
            container.RegisterType<IClinicalServiceSubTypeSearchController, ClinicalServiceSubTypeSearchController>();

            //
            // Communication
            //
            container.RegisterType<ICommunicationFaxController, CommunicationFaxController>();

            // DIS
            var disInteractionService = container.Resolve<Pharmacy.Presentation.DIS.DisInteractionService>(new DependencyOverride(typeof(System.Windows.Threading.Dispatcher), System.Windows.Threading.Dispatcher.CurrentDispatcher));
            // The service was resolved just above with a DependencyOverride. That override hands
            // Dispatcher.CurrentDispatcher, the dispatcher of the thread running Configure
            // (created if that thread has none), to any Dispatcher dependency in that build. The
            // built object is then registered as the IDisInteractionService singleton, so later
            // resolves of the interface return it. The caches instead use
            // Application.Current.Dispatcher.
            container.RegisterInstance<Pharmacy.Presentation.DIS.IDisInteractionService>(disInteractionService, new ContainerControlledLifetimeManager());

            // The DIS authentication controller is transient. The authentication, user preference
            // and consent view models are concrete transient registrations.
            container.RegisterType<IDisAuthenticationController, DisAuthenticationController>();
            container.RegisterType<DisAuthenticationViewModel>();
            container.RegisterType<DisUserPreferenceViewModel>();
            container.RegisterType<DisConsentViewModel>();

            container.RegisterType<Pharmacy.Presentation.DIS.IDisController, Pharmacy.Presentation.DIS.DisController>();
            // The DIS data handler is a singleton, and it is built eagerly a few lines below,
            // after the print and consent subscribers are resolved.
            container.RegisterType<Pharmacy.Presentation.DIS.IDisDataHandler, Pharmacy.Presentation.DIS.DisDataHandler>(new ContainerControlledLifetimeManager());

            // IWorkflowClientController is mapped once more here. Unity keeps the latest
            // registration for the same type and name.
            container.RegisterType<IWorkflowClientController, WorkflowClientController>();

            // *********** Must be after DIS components register. ********

            //
            // Subscriber used to listen for print events
            //
            container.RegisterInstance(container.Resolve<Pharmacy.Presentation.Printing.PrintEventSubscriber>());

            // DIS Event Subscriber
            container.RegisterInstance(container.Resolve<Pharmacy.Presentation.DIS.DisConsentWorkflowEventSubscriber>());
            // The returned handler is discarded; the call only forces the singleton DIS data
            // handler to be built now. The two subscribers just above are resolved and then
            // registered as instances, so the container keeps them referenced and returns those
            // same objects on later resolves.
            container.Resolve<Pharmacy.Presentation.DIS.IDisDataHandler>();

            #region INJECT: Simulated profile

            // The profile simulator view models are registered concretely here.
            // ProfileSimulatorProductViewModel is also mapped from its interface earlier in this
            // method.
            container.RegisterType<ProfileSimulatorViewModel>();
            container.RegisterType<ProfileSimulatorProductViewModel>();
            container.RegisterType<IProfileSimulatorClinicalProblemViewModel, ProfileSimulatorClinicalProblemViewModel>();

            #endregion INJECT: Simulated profile

            //
            // Communication
            //
            container.RegisterInstance(container.Resolve<CommunicationEventSubscriber>());

            // A single workflow message manager is shared by every consumer of the interface.
            container.RegisterType<IWorkflowMessageManager, WorkflowMessageManager>(new ContainerControlledLifetimeManager());

            // The message box view models are concrete transient registrations; only the Lu
            // message box has a controller mapped by interface.
            container.RegisterType<LuMessageBoxViewModel>();
            container.RegisterType<ExternalProviderMessageBoxViewModel>();
            container.RegisterType<RamqExceptionMessageBoxViewModel>();
            container.RegisterType<ILuMessageBoxViewModelController, LuMessageBoxViewModelController>();
            container.RegisterType<ClaimReasonMessageBoxViewModel>();

            // The central data manager view model goes through the interceptor extension; its view
            // is added on demand by CreateCentralDataManagerView.
            container.RegisterWithVirtualMethodInterceptor<ICentralDataManagerViewModel, CentralDataManagerViewModel>();

            // DIS prescriber search grid item model
            container.RegisterWithVirtualMethodInterceptor<IDisPrescriberGridViewModel, DisPrescriberGridViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IDisPrescriberGridViewItemModel, DisPrescriberGridViewItemModel>();

            container.RegisterWithVirtualMethodInterceptor<IPriceQuoteViewModel, PriceQuoteViewModel>();

            // The RxVigilance view model is intercepted, while its popped-out view is a plain
            // interface mapping resolved by Unity.
            container.RegisterWithVirtualMethodInterceptor<Pharmacy.Presentation.Views.Interface.IRxVigilanceViewModel, Pharmacy.Presentation.ViewModels.RxVigilanceViewModel>();
            container.RegisterType<Pharmacy.Presentation.Views.Interface.IRxVigilancePoppedOutView, Pharmacy.Presentation.Views.RxVigilancePoppedOutView>();

            container.RegisterWithVirtualMethodInterceptor<IDisLocationViewModel, DisLocationGridViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IDisLocationGridViewItemModel, DisLocationGridViewItemModel>();

            // The Erar detail, Erar prescription detail and the two comment-input view models all
            // go through the interceptor extension. They are qualified across the Container and
            // TorsaTro namespaces.
            container.RegisterWithVirtualMethodInterceptor<Pharmacy.Presentation.Container.Interface.IErarDetailViewModel, Pharmacy.Presentation.TorsaTro.ViewModels.ErarDetailViewModel>();
            container.RegisterWithVirtualMethodInterceptor<Pharmacy.Presentation.TorsaTro.Interface.IErarPrescriptionDetailViewModel, Pharmacy.Presentation.TorsaTro.ViewModels.ErarPrescriptionDetailViewModel>();
            container.RegisterWithVirtualMethodInterceptor<Pharmacy.Presentation.TorsaTro.Interface.IInputCommentViewModel, Pharmacy.Presentation.TorsaTro.ViewModels.InputCommentViewModel>();
            container.RegisterWithVirtualMethodInterceptor<Pharmacy.Presentation.TorsaTro.Interface.IInputCommentStandAloneViewModel, Pharmacy.Presentation.TorsaTro.ViewModels.InputCommentStandAloneViewModel>();

            // The TorsaTro error view model is intercepted.
            container.RegisterWithVirtualMethodInterceptor<ITorsaTroErrorViewModel, TorsaTroErrorViewModel>();

            // The product search controller, its view models and its coverage image and pack
            // search helpers are all transient.
            container.RegisterType<IProductSearchController, Pharmacy.Presentation.Controller.ProductSearchController>();
            container.RegisterType<IProductSearchBaseViewModel, ProductSearchBaseViewModel>();
            container.RegisterType<ICoverageImageHelper, CoverageImageHelper>();
            container.RegisterType<IPackSearchHelperController, PackSearchHelperController>();
            container.RegisterType<IProductSearchViewModel, ProductSearchViewModel>();

            // The patient module controller and the patient, Rx number and professional service
            // auto-complete view models are transient.
            container.RegisterType<IPatientModuleController, PatientModuleController>();
            container.RegisterType<IPatientSearchAutoCompleteBoxViewModel, PatientSearchAutoCompleteBoxViewModel>();

            container.RegisterType<IRxNumberSearchAutoCompleteViewModel, RxNumberSearchAutoCompleteViewModel>();
            container.RegisterType<IProfessionalServiceSearchAutoCompleteViewModel, ProfessionalServiceSearchAutoCompleteViewModel>();

            // This registration is written out in full rather than through the extension. The
            // mapping is transient, and the Interception extension receives a
            // VirtualMethodInterceptor as the default interceptor for the concrete class, so Unity
            // builds a derived type whose virtual members can be intercepted.
            // Configure<Interception>() needs that extension to be already added to this
            // container.
            container
                .RegisterType<IClaimTransactionsViewModel, ClaimTransactionsViewModel>(new TransientLifetimeManager())
                .Configure<Interception>()
                .SetDefaultInterceptorFor<ClaimTransactionsViewModel>(new VirtualMethodInterceptor());

            // The compliance pack output helper and the waive-and-discount helper are transient.
            container.RegisterType<ICompliancePackOutputHelper, CompliancePackOutputHelper>();
            container.RegisterType<IWaiveAndDiscountHelper, WaiveAndDiscountHelper>();

            // The group batch progression, group batch dashboard and cancel reason view models are
            // intercepted. GroupBatchProgressionView is placed in four regions by
            // Configure(IRegionManager, IUnityContainer).
            container.RegisterWithVirtualMethodInterceptor<IGroupBatchProgressionViewModel, GroupBatchProgressionViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IGroupBatchDashboardViewModel, GroupBatchDashboardViewModel>();
            container.RegisterWithVirtualMethodInterceptor<ICancelReasonViewModel, CancelReasonViewModel>();

            // QC
            container.RegisterType<IDisSearchMatchLocationViewModelQC, DisSearchMatchLocationViewModelQC>();

            // This resolves the view factory and adds the shell and modal views. It runs after the
            // DIS registrations and before the recent-item handlers are built.
            ConfigureView(container);

            // Must be after DIS data handler register
            container.Resolve<Pharmacy.Presentation.DataHandler.IRecentPatientsCacheDataHandler>();
            // Both recent-item handlers are singletons. Discarding the results only forces their
            // construction here, after the DIS data handler is already built.
            container.Resolve<Pharmacy.Presentation.DataHandler.IRecentHealthProfessionalsCacheDataHandler>();

            // The notification service, the Dsq key-not-found view model and the balance-owing
            // controller are transient.
            container.RegisterType<IPharmacyNotificationService, PharmacyNotificationService>();
            container.RegisterType<DsqKeyNotFoundViewModel>();
            container.RegisterType<IPrescriptionBalanceOwingController, PrescriptionBalanceOwingController>();
            // The balance-owing view model goes through the extension.
            container.RegisterWithVirtualMethodInterceptor<IPrescriptionBalanceOwingViewModel, PrescriptionBalanceOwingViewModel>();

            // The balance-owing item view model gets the same explicit
            // transient-plus-VirtualMethodInterceptor setup as ClaimTransactionsViewModel above.
            container
                .RegisterType<IPrescriptionBalanceOwingViewItemModel, PrescriptionBalanceOwingViewItemModel>(new TransientLifetimeManager())
                .Configure<Interception>()
                .SetDefaultInterceptorFor<PrescriptionBalanceOwingViewItemModel>(new VirtualMethodInterceptor());

            // The price code search controller and view model and the health professional
            // search-match helper are transient mappings.
            container.RegisterType<IPriceCodeSearchController, PriceCodeSearchController>();
            container.RegisterType<IPriceCodeSearchViewModel, PriceCodeSearchViewModel>();
            container.RegisterType<IDisSearchMatchHealthProfessionalHelper, DisSearchMatchHealthProfessionalHelper>();

            container.RegisterType<HtmlViewerViewModel>();
            // This is the only registration in this method that passes a lifetime manager to the
            // interceptor extension, here a ContainerControlledLifetimeManager.
            container.RegisterWithVirtualMethodInterceptor<IRxTherapeuticComplianceViewModel, RxTherapeuticComplianceViewModel>(new ContainerControlledLifetimeManager());

            // The therapeutic compliance item view model and the care plan note links view model
            // go through the extension without a lifetime manager.
            container.RegisterWithVirtualMethodInterceptor<IRxTherapeuticComplianceItemViewModel, RxTherapeuticComplianceItemViewModel>();
            container.RegisterWithVirtualMethodInterceptor<ICarePlanNoteLinksViewModel, CarePlanNoteLinksViewModel>();

            // The pack information, quick product creation and add pack view models are
            // intercepted. Views with matching names are bound to their regions in
            // Configure(IRegionManager, IUnityContainer).
            container.RegisterWithVirtualMethodInterceptor<IPackInformationViewModel, PackInformationViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IQuickProductCreationViewModel, QuickProductCreationViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IAddPackViewModel, AddPackViewModel>();

            container.RegisterType<IClinicalServiceTypeSearchViewModel, ClinicalServiceTypeSearchViewModel>();
            // From here on, the concrete view models have views of matching names that
            // Configure(IRegionManager, IUnityContainer) binds to regions, such as
            // AddPatientPaymentCardView and ShowMessageView.
            container.RegisterType<AddPatientPaymentCardViewModel>();
            container.RegisterType<ShowMessageViewModel>();
            container.RegisterType<OpenWorkOrderViewModel>();
            container.RegisterType<OpenWorkOrderEmptyViewModel>();
            // The two work-order selection view models are intercepted, while the empty and open
            // work-order view models above are plain concrete registrations.
            container.RegisterWithVirtualMethodInterceptor<IOpenWorkOrderSelectViewModel, OpenWorkOrderSelectViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IOriginalWorkOrderViewModel, OriginalWorkOrderViewModel>();

            container.RegisterType<AddDeliveryAddressViewModel>();
            container.RegisterType<AddDeliveryPhoneNumberViewModel>();
            container.RegisterType<DeliveryPhoneNumberViewModel>();
            container.RegisterType<WorkOrderCreateViewModel>();
            container.RegisterType<RxDataEntryTaskItemEditorViewModel>();
            // The attached images editor and notification recipient view models are mapped by
            // interface; the recipient item view model is concrete.
            container.RegisterType<IAttachedImagesEditorControlViewModel, AttachedImagesEditorControlViewModel>();
            container.RegisterType<INotificationRecipientViewModel, NotificationRecipientViewModel>();
            container.RegisterType<NotificationRecipientItemViewModel>();
            container.RegisterType<AddWorkOrderInterventionViewModel>();
            container.RegisterType<AttachScannedImagesViewModel>();
            // The pricing policy and delivery view models for work orders are intercepted.
            container.RegisterWithVirtualMethodInterceptor<IPatientPricingPolicyViewModel, PatientPricingPolicyViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IWorkOrderDeliveryViewModel, WorkOrderDeliveryViewModel>();
            // These are the pre-authorized refill consent editor and tooltip view models;
            // PreAuthorizedRefillConsentEditorView is bound to its region later.
            container.RegisterType<PreAuthorizedRefillConsentEditorViewModel>();
            container.RegisterType<PreAuthorizedRefillTooltipViewModel>();
            // The events history viewer view model closes the list. Its controller was mapped
            // earlier, and its view is bound to EventsHistoryViewerRegion.
            container.RegisterType<EventsHistoryViewerViewModel>();
        }

        /// <summary>
        /// Static and separate from Configure. It maps the view factory and viewport manager as
        /// singletons, registers the fast user access views and view models, and maps the
        /// providers. It then passes the resolved service provider to
        /// PharmacyServiceProvider.SetInstance.
        /// </summary>
        public static void ConfigureBootstrapper(IUnityContainer container, IRegionManager regionManager)
        {
            // The factory is a singleton, so the views added here and later in ConfigureView land
            // in one factory object.
            container.RegisterType<ViewportManager.IViewFactory, ViewportManager.ViewFactory>(new ContainerControlledLifetimeManager());

            var viewsProperties = new List<ViewportManager.ViewProperties>();
            // The CreateInstance overload that takes an array of keys returns a sequence, hence
            // AddRange. PasswordView is thus registered for both FastUserAccess.Password and
            // FastUserAccess.All, and PinView only for Pin, both in the fast user access region.
            viewsProperties.AddRange(ViewportManager.ViewProperties.CreateInstance<PasswordView>(ViewportManager.ViewportViews.FastUserAccessView, new[] { FastUserAccess.Password, FastUserAccess.All }, RegionName.FastUserAccessRegion));
            viewsProperties.Add(ViewportManager.ViewProperties.CreateInstance<PinView>(ViewportManager.ViewportViews.FastUserAccessView, FastUserAccess.Pin, RegionName.FastUserAccessRegion));

            // The view models use the same keys as their views: PasswordViewModel for Password and
            // All, and PinViewModel for Pin, both behind IFastUserAccessViewModel.
            container.RegisterWithVirtualMethodInterceptor<IFastUserAccessViewModel, PasswordViewModel>(new[] { FastUserAccess.Password, FastUserAccess.All });
            container.RegisterWithVirtualMethodInterceptor<IFastUserAccessViewModel, PinViewModel>(FastUserAccess.Pin);

            // All collected view properties are registered with the region manager in one call,
            // through the view factory and this container.
            regionManager.RegisterViewWithViewFactory(container, viewsProperties.ToArray());

            container.RegisterType<ViewportManager.IViewportManager, ViewportManager.ViewportManager>(new ContainerControlledLifetimeManager());
            // A single modal window is kept for the container's lifetime.
            container.RegisterType<IModalWindow, ModalWindow>(new ContainerControlledLifetimeManager());

            // The five providers are transient mappings; only the pharmacy service provider is
            // resolved here.
            container.RegisterType<IPharmacyServiceProvider, PharmacyServiceProvider>();
            container.RegisterType<IViewProvider, ViewProvider>();
            container.RegisterType<IEntityProvider, EntityProvider>();
            container.RegisterType<IProxyProvider, ProxyProvider>();
            container.RegisterType<IViewModelProvider, ViewModelProvider>();

            // This is resolved after every mapping above, and the resulting object is handed to
            // PharmacyServiceProvider.SetInstance.
            PharmacyServiceProvider.SetInstance(container.Resolve<IPharmacyServiceProvider>());
        }

        /// <summary>
        /// This resolves the factory singleton and fills it in two passes, first the main shell
        /// views and then the modal and popup views.
        /// </summary>
        private static void ConfigureView(IUnityContainer container)
        {
            var viewFactory = container.Resolve<ViewportManager.IViewFactory>();

            ConfigureView(viewFactory);
            ConfigureModalView(viewFactory);
        }

        /// <summary>
        /// This adds the three main application views. Each is SingleInstance in the shell viewport
        /// region and passes false to RegisterView.
        /// </summary>
        private static void ConfigureView(ViewportManager.IViewFactory viewFactory)
        {
            #region Main Application

            // default(EnumCanadaProvince) is the enum's zero value. It differs from the QC views
            // registered with EnumCanadaProvince.Quebec.
            var contactUsViewProperties = ViewportManager.ViewProperties.CreateInstance<ContactUsView>(ViewportManager.ViewportViews.ContactUsView, default(EnumCanadaProvince), RegionName.ShellViewportRegion);
            contactUsViewProperties.WindowExtraStyles = ViewportManager.ViewProperties.EnumWindowExtraStyle.SingleInstance;
            viewFactory.RegisterView(false, contactUsViewProperties);

            var providerStatusViewProperties = ViewportManager.ViewProperties.CreateInstance<ProvidersStatusView>(ViewportManager.ViewportViews.ProvidersStatusView, default(EnumCanadaProvince), RegionName.ShellViewportRegion);
            providerStatusViewProperties.WindowExtraStyles = ViewportManager.ViewProperties.EnumWindowExtraStyle.SingleInstance;
            viewFactory.RegisterView(false, providerStatusViewProperties);

            var providersStatusNotificationViewProperties = ViewportManager.ViewProperties.CreateInstance<ProvidersStatusNotificationView>(ViewportManager.ViewportViews.ProvidersStatusNotificationView, default(EnumCanadaProvince), RegionName.ShellViewportRegion);
            providersStatusNotificationViewProperties.WindowExtraStyles = ViewportManager.ViewProperties.EnumWindowExtraStyle.SingleInstance;
            // Only the notification view has an initializer. InitializeView forwards the opening
            // parameters as a navigation request to its ContainerViewModel.
            providersStatusNotificationViewProperties.InitializeView = new Action<Object, ViewportManager.ViewParameterCollection>(InitializeView);
            viewFactory.RegisterView(false, providersStatusNotificationViewProperties);

            #endregion
        }

        /// <summary>
        /// The Create* methods are public and called on demand. Each checks GetViewProperties
        /// first, so calling one twice registers its view only once. This one builds modal view
        /// properties but registers them through RegisterView, not RegisterModalView.
        /// </summary>
        public static void CreateTermsAndConditionsDisclaimerView(ViewportManager.IViewFactory viewFactory)
        {
            if (viewFactory.GetViewProperties(ViewportManager.ViewportViews.TermsAndConditionsDisclaimer) == null)
            {
                var viewProperties = ViewportManager.ModalViewProperties.CreateInstance<TermsAndConditionsDisclaimerView>(ViewportManager.ViewportViews.TermsAndConditionsDisclaimer);
                viewFactory.RegisterView(false, viewProperties);
            }
        }

        /// <summary>
        /// The help view is SingleInstance in the shell viewport region and is added only if not
        /// yet present.
        /// </summary>
        public static void CreateHelpView(ViewportManager.IViewFactory viewFactory)
        {
            if (viewFactory.GetViewProperties(ViewportManager.ViewportViews.Help) == null)
            {
                var viewProperties = ViewportManager.ViewProperties.CreateInstance<HelpView>(ViewportManager.ViewportViews.Help, default(EnumCanadaProvince), RegionName.ShellViewportRegion);
                viewProperties.WindowExtraStyles = ViewportManager.ViewProperties.EnumWindowExtraStyle.SingleInstance;
                viewFactory.RegisterView(false, viewProperties);
            }
        }

        /// <summary>
        /// The ordering view has the same shape as the help view.
        /// </summary>
        public static void CreateOrderingView(ViewportManager.IViewFactory viewFactory)
        {
            if (viewFactory.GetViewProperties(ViewportManager.ViewportViews.OrderingView) == null)
            {
                var viewProperties = ViewportManager.ViewProperties.CreateInstance<OrderingView>(ViewportManager.ViewportViews.OrderingView, default(EnumCanadaProvince), RegionName.ShellViewportRegion);
                viewProperties.WindowExtraStyles = ViewportManager.ViewProperties.EnumWindowExtraStyle.SingleInstance;
                viewFactory.RegisterView(false, viewProperties);
            }
        }

        /// <summary>
        /// Unlike Help and Ordering, this passes true to RegisterView and sets no SingleInstance
        /// style.
        /// </summary>
        public static void CreatePreAuthorizedRefillsListView(ViewportManager.IViewFactory viewFactory)
        {
            if (viewFactory.GetViewProperties(ViewportManager.ViewportViews.PreAuthorizedRefillsList) == null)
            {
                var viewProperties = ViewportManager.ViewProperties.CreateInstance<PreAuthorizedRefillsListView>(ViewportManager.ViewportViews.PreAuthorizedRefillsList, default(EnumCanadaProvince), RegionName.ShellViewportRegion);
                viewFactory.RegisterView(true, viewProperties);
            }
        }

        /// <summary>
        /// This also passes true to RegisterView. Its initializer asks the web view model to load
        /// its home page.
        /// </summary>
        public static void CreateRxVigilanceBrowserView(ViewportManager.IViewFactory viewFactory)
        {
            if (viewFactory.GetViewProperties(ViewportManager.ViewportViews.RxVigilanceView) == null)
            {
                var viewProperties = ViewportManager.ViewProperties.CreateInstance<RxVigilanceEoWebBrowserView>(ViewportManager.ViewportViews.RxVigilanceView, default(EnumCanadaProvince), RegionName.ShellViewportRegion);
                viewProperties.InitializeView = new Action<Object, ViewportManager.ViewParameterCollection>(InitializeRxVigilanceView);
                viewFactory.RegisterView(true, viewProperties);
            }
        }

        /// <summary>
        /// The cast to FrameworkElement throws InvalidCastException for any other view type. A
        /// DataContext that is null or not an IWebViewModel leaves the view untouched; otherwise
        /// LoadHomePage is called with false.
        /// </summary>
        private static void InitializeRxVigilanceView(Object view, ViewportManager.ViewParameterCollection viewParameterCollection)
        {
            if (((FrameworkElement)view).DataContext is IWebViewModel viewModel)
            {
                viewModel.LoadHomePage(false);
            }
        }

        /// <summary>
        /// This passes true to RegisterView and relies on InitializeManagementBrowserView to apply
        /// the CanClose, CanBrowse, ShowPopOut and address parameters.
        /// </summary>
        public static void CreateManagementBrowserView(ViewportManager.IViewFactory viewFactory)
        {
            if (viewFactory.GetViewProperties(ViewportManager.ViewportViews.ManagementView) == null)
            {
                var viewProperties = ViewportManager.ViewProperties.CreateInstance<ManagementBrowserView>(ViewportManager.ViewportViews.ManagementView, default(EnumCanadaProvince), RegionName.ShellViewportRegion);
                viewProperties.InitializeView = new Action<Object, ViewportManager.ViewParameterCollection>(InitializeManagementBrowserView);
                viewFactory.RegisterView(true, viewProperties);
            }
        }

        /// <summary>
        /// This is SingleInstance and passes true to RegisterView. Its initializer reads the
        /// ParameterShowCentralDataManager entry.
        /// </summary>
        public static void CreateCentralDataManagerView(ViewportManager.IViewFactory viewFactory)
        {
            if (viewFactory.GetViewProperties(ViewportManager.ViewportViews.CentralDataManagerView) == null)
            {
                var viewProperties = ViewportManager.ViewProperties.CreateInstance<CentralDataManagerView>(ViewportManager.ViewportViews.CentralDataManagerView, default(EnumCanadaProvince), RegionName.ShellViewportRegion);
                viewProperties.InitializeView = new Action<Object, ViewportManager.ViewParameterCollection>(InitializePrescriptionProductEditorBrowserView);
                viewProperties.WindowExtraStyles = ViewportManager.ViewProperties.EnumWindowExtraStyle.SingleInstance;
                viewFactory.RegisterView(true, viewProperties);
            }
        }

        /// <summary>
        /// This acts only when the DataContext is a BrowserViewModel. The address is replaced only
        /// when ParameterShowCentralDataManager holds a WebAddress; null or any other value keeps
        /// the model's current address.
        /// </summary>
        private static void InitializePrescriptionProductEditorBrowserView(Object view, ViewportManager.ViewParameterCollection parameterCollection)
        {
            if (((FrameworkElement)view).DataContext is BrowserViewModel)
            {
                var iModel = ((FrameworkElement)view).DataContext as BrowserViewModel;

                if (parameterCollection["ParameterShowCentralDataManager"] is WebAddress)
                {
                    iModel.WebAddress = (WebAddress)parameterCollection["ParameterShowCentralDataManager"];
                }
            }
        }

        /// <summary>
        /// This applies the browser flags from the parameters, then picks the address. With
        /// ResetBrowser true, Address is assigned whenever it is a WebAddress. Otherwise the
        /// address changes only when the model has none yet or the new address has a different
        /// TypeLink, so reopening with the same link type keeps the address already set.
        /// </summary>
        private static void InitializeManagementBrowserView(Object view, ViewportManager.ViewParameterCollection parameterCollection)
        {
            if (((FrameworkElement)view).DataContext is BrowserViewModel)
            {
                var iModel = ((FrameworkElement)view).DataContext as BrowserViewModel;
                // The three flags are unboxed with direct casts, so each entry must hold a
                // Boolean. A null value throws NullReferenceException, and any other type throws
                // InvalidCastException.
                iModel.CanClose = (Boolean)parameterCollection["CanClose"];
                iModel.CanBrowse = (Boolean)parameterCollection["CanBrowse"];
                iModel.ShowPopOut = (Boolean)parameterCollection["ShowPopOut"];

                // ContainsKey guards the optional ResetBrowser and ForceRefresh entries, unlike
                // the three required flags above.
                if (parameterCollection.ContainsKey("ResetBrowser") && (Boolean)parameterCollection["ResetBrowser"])
                {
                    if (parameterCollection["Address"] is WebAddress)
                    {
                        iModel.WebAddress = (WebAddress)parameterCollection["Address"];
                    };
                }
                else
                {
                    if (parameterCollection.ContainsKey("ForceRefresh") && (Boolean)parameterCollection["ForceRefresh"])
                    {
                        // After this the model's address is AboutBlank, never null. The comparison
                        // below therefore tests the new address against AboutBlank's TypeLink, not
                        // against the address shown before.
                        iModel.WebAddress = WebAddress.AboutBlank;
                    };

                    // The as cast yields null when the entry is null or not a WebAddress, which
                    // the check below treats as no new address.
                    var address = (parameterCollection["Address"] as WebAddress);

                    // Example: if the model holds an address of TypeLink A and Address also has
                    // TypeLink A, nothing changes; if Address has TypeLink B, it replaces the old
                    // one. When the model has no address, the entry is assigned through an
                    // explicit cast, so a null entry stays null and a non-WebAddress value throws.
                    if (((iModel.WebAddress == null) || ((address != null) && (iModel.WebAddress.TypeLink != address.TypeLink))))
                    {
                        iModel.WebAddress = (WebAddress)parameterCollection["Address"];
                    }
                }
            }
        }

        /// <summary>
        /// This adds the modal views and one popup view. Views that need data get an
        /// OverrideParameters callback, which turns the opening ViewParameterCollection into Unity
        /// ResolverOverride values.
        /// </summary>
        private static void ConfigureModalView(ViewportManager.IViewFactory viewFactory)
        {
            var catalogView = ViewportManager.ModalViewProperties.CreateInstance<ProfileSimulatorView>(ViewportManager.ViewportViews.ProfileSimulatorView);
            // Every modal view here sets HasFooter to false; the profile simulator takes no
            // parameters.
            catalogView.HasFooter = false;
            viewFactory.RegisterModalView(catalogView);

            // This view is registered for Quebec only. Its callback returns null rather than
            // throwing when the location parameter is missing.
            var disSearchMatchLocationView = ViewportManager.ModalViewProperties.CreateInstance<Pharmacy.Presentation.Views.QC.DisSearchMatchLocationViewQc>(ViewportManager.ViewportViews.DisSearchMatchLocationView, EnumCanadaProvince.Quebec);
            disSearchMatchLocationView.HasFooter = false;
            disSearchMatchLocationView.OverrideParameters = new Func<ViewportManager.ViewParameterCollection, ResolverOverride[]>(OnInitializeDisSearchMatchLocationViewQc);
            viewFactory.RegisterModalView(disSearchMatchLocationView);

            // This one is built from ViewProperties, not modal properties, and is added through
            // RegisterView as a Popup in the shell viewport region. Like the notification view, it
            // forwards its parameters as a navigation request.
            var scannedImageView = ViewportManager.ViewProperties.CreateInstance<Pharmacy.Presentation.Views.ScannedImageManagement>(ViewportManager.ViewportViews.ScannedImageView, default(EnumCanadaProvince), RegionName.ShellViewportRegion);
            scannedImageView.HasFooter = false;
            scannedImageView.WindowExtraStyles = ViewportManager.ViewProperties.EnumWindowExtraStyle.Popup;
            scannedImageView.InitializeView = new Action<Object, ViewportManager.ViewParameterCollection>(InitializeView);
            viewFactory.RegisterView(false, scannedImageView);

            // This Quebec health professional search view has a callback that throws when its
            // parameter contract is absent.
            var disSearchMatchHealthProfessionalView = ViewportManager.ModalViewProperties.CreateInstance<Pharmacy.Presentation.Views.QC.DisSearchMatchHealthProfessionalViewQc>(ViewportManager.ViewportViews.DisSearchMatchHealthProfessionalView, EnumCanadaProvince.Quebec);
            disSearchMatchHealthProfessionalView.HasFooter = false;
            viewFactory.RegisterModalView(disSearchMatchHealthProfessionalView);
            disSearchMatchHealthProfessionalView.OverrideParameters = new Func<ViewportManager.ViewParameterCollection, ResolverOverride[]>(OnInitializeDisSearchMatchHealthProfessionalView);

            // The price quote and prescription log views take no overrides.
            var priceQuoteView = ViewportManager.ModalViewProperties.CreateInstance<Pharmacy.Presentation.Views.PriceQuoteView>(ViewportManager.ViewportViews.PriceQuoteView);
            priceQuoteView.HasFooter = false;
            viewFactory.RegisterModalView(priceQuoteView);

            var prescriptionLogView = ViewportManager.ModalViewProperties.CreateInstance<Pharmacy.Presentation.Views.PrescriptionLogView>(ViewportManager.ViewportViews.PrescriptionLogView);
            prescriptionLogView.HasFooter = false;
            viewFactory.RegisterModalView(prescriptionLogView);

            // This view requires a DsqKeyNotFoundParamDataContract in the parameters, which is
            // passed on as a dependency override.
            var dsqKeyNotFoundView = ViewportManager.ModalViewProperties.CreateInstance<DsqKeyNotFoundView>(ViewportManager.ViewportViews.DsqKeyNotFoundView);
            dsqKeyNotFoundView.HasFooter = false;
            dsqKeyNotFoundView.OverrideParameters = new Func<ViewportManager.ViewParameterCollection, ResolverOverride[]>(OnInitializeDsqKeyNotFoundView);
            viewFactory.RegisterModalView(dsqKeyNotFoundView);

            // The override access view requires a ManageUsersOverrideAccessParameter.
            var manageUsersOverrideAccessView = ViewportManager.ModalViewProperties.CreateInstance<Pharmacy.Presentation.Views.ManageUsersOverrideAccessView>(ViewportManager.ViewportViews.ManageUsersOverrideAccessView);
            manageUsersOverrideAccessView.HasFooter = false;
            viewFactory.RegisterModalView(manageUsersOverrideAccessView);
            manageUsersOverrideAccessView.OverrideParameters = new Func<ViewportManager.ViewParameterCollection, ResolverOverride[]>(OnInitializeManageUsersOverrideAccessView);

            // Opened by DisInteractionService: the preferences and the issue list it passes reach
            // the view models' constructors.
            var disUserPreferencesView = ViewportManager.ModalViewProperties.CreateInstance<Pharmacy.Presentation.Views.NL.DisUserPreferenceViewNL>(ViewportManager.ViewportViews.DisUserPreferencesView, EnumCanadaProvince.NewfoundlandAndLabrador);
            disUserPreferencesView.HasFooter = false;
            // The lambda looks the preference contract up by its type in the parameters and
            // overrides that dependency with it.
            disUserPreferencesView.OverrideParameters = parameters => new ResolverOverride[] { new DependencyOverride<DisUserPreferenceDataContract>(parameters.Item<DisUserPreferenceDataContract>()) };
            viewFactory.RegisterModalView(disUserPreferencesView);

            // This is the default-province issues view: it is registered under
            // DisIssuesManagementView with no province argument.
            var disIssuesManagementView = ViewportManager.ModalViewProperties.CreateInstance<DisIssuesManagementView>(ViewportManager.ViewportViews.DisIssuesManagementView);
            disIssuesManagementView.HasFooter = false;
            disIssuesManagementView.OverrideParameters = parameters => new ResolverOverride[] { new DependencyOverride<DisIssueManagementListDataContract>(parameters.Item<DisIssueManagementListDataContract>()) };
            viewFactory.RegisterModalView(disIssuesManagementView);

            // Newfoundland's issues window, as its user preferences above.
            var disIssuesManagementViewNL = ViewportManager.ModalViewProperties.CreateInstance<Pharmacy.Presentation.Views.NL.DisIssuesManagementViewNL>(ViewportManager.ViewportViews.DisIssuesManagementView, EnumCanadaProvince.NewfoundlandAndLabrador);
            disIssuesManagementViewNL.HasFooter = false;
            // This reuses the delegate of the default-province issues view. Both versions share
            // one ViewportViews key with different provinces, and both resolve the issue list the
            // same way.
            disIssuesManagementViewNL.OverrideParameters = disIssuesManagementView.OverrideParameters;
            viewFactory.RegisterModalView(disIssuesManagementViewNL);
        }

        /// <summary>
        /// This is the shared initializer for the providers status notification view and the
        /// scanned image popup. The cast throws for a view that is not a FrameworkElement, and a
        /// DataContext other than ContainerViewModel does nothing. Otherwise the parameters are
        /// passed on with NavigationRequestType.Navigate.
        /// </summary>
        private static void InitializeView(Object o, ViewportManager.ViewParameterCollection viewParameterCollection)
        {
            if (((FrameworkElement)o).DataContext is Pharmacy.Presentation.Container.ContainerViewModel)
            {
                ((Pharmacy.Presentation.Container.ContainerViewModel)((FrameworkElement)o).DataContext).RequestNavigate(Pharmacy.Presentation.ViewModelService.Navigation.NavigationRequestType.Navigate, viewParameterCollection);
            }
        }

        /// <summary>
        /// The parameter is optional: without the ParameterDisSearchMatchLocationParameter key,
        /// this returns null, not an empty array. With the key, the entry is cast explicitly, so a
        /// value of another type throws InvalidCastException, and it is returned as a
        /// DependencyOverride for DisSearchMatchLocationParameterDataContract.
        /// </summary>
        private static ResolverOverride[] OnInitializeDisSearchMatchLocationViewQc(ViewportManager.ViewParameterCollection viewParameterCollection)
        {
            DisSearchMatchLocationParameterDataContract disSearchMatchProductParamDataContract = null;

            if (viewParameterCollection.ContainsKey("ParameterDisSearchMatchLocationParameter"))
            {
                disSearchMatchProductParamDataContract = (DisSearchMatchLocationParameterDataContract)viewParameterCollection["ParameterDisSearchMatchLocationParameter"];
                return new ResolverOverride[] { new DependencyOverride<DisSearchMatchLocationParameterDataContract>(disSearchMatchProductParamDataContract) };
            }

            return null;
        }

        /// <summary>
        /// The parameter is required. A null collection throws ArgumentNullException, and a
        /// collection with no DsqKeyNotFoundParamDataContract throws ArgumentException. The
        /// contract is looked up by type, not by a string key.
        /// </summary>
        private static ResolverOverride[] OnInitializeDsqKeyNotFoundView(ViewportManager.ViewParameterCollection viewParameterCollection)
        {
            if (viewParameterCollection == null)
            {
                throw new ArgumentNullException(string.Format("Can't initialize {0} because array of objects is null.", "DsqKeyNotFoundView"));
            }

            if (!viewParameterCollection.Contains<DsqKeyNotFoundParamDataContract>())
            {
                throw new ArgumentException("DsqKeyNotFoundParam is not found.");
            }

            var paramDataContract = viewParameterCollection.Item<DsqKeyNotFoundParamDataContract>();

            return new ResolverOverride[] { new DependencyOverride<DsqKeyNotFoundParamDataContract>(paramDataContract) };
        }

        /// <summary>
        /// This makes the same checks as the Dsq callback, for
        /// DisSearchMatchHealthProfessionalParameterDataContract; the null message names the Quebec
        /// view type.
        /// </summary>
        private static ResolverOverride[] OnInitializeDisSearchMatchHealthProfessionalView(ViewportManager.ViewParameterCollection viewParameterCollection)
        {
            if (viewParameterCollection == null)
            {
                throw new ArgumentNullException(string.Format("Can't initialize {0} because array of objects is null.", typeof(Pharmacy.Presentation.Views.QC.DisSearchMatchHealthProfessionalViewQc)));
            }

            if (!viewParameterCollection.Contains<DisSearchMatchHealthProfessionalParameterDataContract>())
            {
                throw new ArgumentException("DisSearchMatchHealthProfessionalParameterDataContract is not found.");
            }

            var paramDataContract = viewParameterCollection.Item<DisSearchMatchHealthProfessionalParameterDataContract>();

            return new ResolverOverride[] { new DependencyOverride<DisSearchMatchHealthProfessionalParameterDataContract>(paramDataContract) };
        }

        /// <summary>
        /// This makes the same checks for ManageUsersOverrideAccessParameter, looked up by type and
        /// returned as the only override.
        /// </summary>
        private static ResolverOverride[] OnInitializeManageUsersOverrideAccessView(ViewportManager.ViewParameterCollection viewParameterCollection)
        {
            if (viewParameterCollection == null)
            {
                throw new ArgumentNullException(string.Format("Can't initialize {0} because array of objects is null.", typeof(Pharmacy.Presentation.Views.ManageUsersOverrideAccessView)));
            }

            if (!viewParameterCollection.Contains<ViewModel.ManageUsersOverrideAccessParameter>())
            {
                throw new ArgumentException("ManageUsersOverrideAccessParameter is not found.");
            }

            var paramDataContract = viewParameterCollection.Item<ViewModel.ManageUsersOverrideAccessParameter>();

            return new ResolverOverride[] { new DependencyOverride<ViewModel.ManageUsersOverrideAccessParameter>(paramDataContract) };
        }

        /// <summary>
        /// Each cache manager is built with new and registered as a singleton instance under its
        /// closed generic type. DictionnaryCacheManager of InsuranceDataContract and of
        /// EstablishmentDataContract are therefore separate caches, even though both read
        /// defaultCacheConfigurationSection. Every manager receives Application.Current.Dispatcher,
        /// so a WPF Application must exist first; otherwise Application.Current is null and the
        /// first cache constructed here throws.
        /// </summary>
        private static void ConfigureSystemCache(IUnityContainer container)
        {
            // CacheManagerConfiguration is a container singleton. The managers below are created
            // with new, so their constructor arguments are only the section name and dispatcher
            // given here.
            container.RegisterType<CacheManagerConfiguration>(new ContainerControlledLifetimeManager());

            // Insurance cards and patient summaries read their own sections; most of the other
            // caches share defaultCacheConfigurationSection.
            container.RegisterInstance(new DictionnaryCacheManager<CardDataContract>("insuranceCardCacheConfigurationSection", Application.Current.Dispatcher), new ContainerControlledLifetimeManager());
            container.RegisterInstance(new DictionnaryCacheManager<PatientSummaryDataContract>("patientCacheConfigurationSection", Application.Current.Dispatcher), new ContainerControlledLifetimeManager());
            container.RegisterInstance(new DictionnaryCacheManager<InsuranceDataContract>("defaultCacheConfigurationSection", Application.Current.Dispatcher), new ContainerControlledLifetimeManager());
            container.RegisterInstance(new DictionnaryCacheManager<EstablishmentDataContract>("defaultCacheConfigurationSection", Application.Current.Dispatcher), new ContainerControlledLifetimeManager());
            container.RegisterInstance(new DictionnaryCacheManager<PackSearchResultDataContract>("defaultCacheConfigurationSection", Application.Current.Dispatcher), new ContainerControlledLifetimeManager());
            
            container.RegisterInstance(new DictionnaryCacheManager<SpecialConsiderationDataContract>("defaultCacheConfigurationSection", Application.Current.Dispatcher), new ContainerControlledLifetimeManager());
            container.RegisterInstance(new DictionnaryCacheManager<DisProfileDataContract>("defaultCacheConfigurationSection", Application.Current.Dispatcher), new ContainerControlledLifetimeManager());
            container.RegisterInstance(new DictionnaryCacheManager<PersonalRelationshipDataContract>("defaultCacheConfigurationSection", Application.Current.Dispatcher), new ContainerControlledLifetimeManager());
            container.RegisterInstance(new DictionnaryCacheManager<ProfessionalTypeDataContract>("defaultCacheConfigurationSection", Application.Current.Dispatcher), new ContainerControlledLifetimeManager());
            container.RegisterInstance(new DictionnaryCacheManager<EstablishmentTypeDataContract>("defaultCacheConfigurationSection", Application.Current.Dispatcher), new ContainerControlledLifetimeManager());
            container.RegisterInstance(new DictionnaryCacheManager<ChainDataContract>("defaultCacheConfigurationSection", Application.Current.Dispatcher), new ContainerControlledLifetimeManager());
            container.RegisterInstance(new DictionnaryCacheManager<DetectedIssueDataContract>("defaultCacheConfigurationSection", Application.Current.Dispatcher), new ContainerControlledLifetimeManager());
            container.RegisterInstance(new DictionnaryCacheManager<DetectedIssueManagementDataContract>("defaultCacheConfigurationSection", Application.Current.Dispatcher), new ContainerControlledLifetimeManager());

            // The enum second type argument keeps lists of the same ListItemDataContract apart.
            // ListCacheManager of ListItemDataContract with ClinicalProblemsSeverity and with
            // RxRefusalReason are different closed types, and so different registrations.
            container.RegisterInstance(new ListCacheManager<ListItemDataContract, ClinicalProblemsSeverity>("defaultCacheConfigurationSection", Application.Current.Dispatcher), new ContainerControlledLifetimeManager());
            container.RegisterInstance(new ListCacheManager<ListItemDataContract, ClinicalProblemsCertainty>("defaultCacheConfigurationSection", Application.Current.Dispatcher), new ContainerControlledLifetimeManager());
            container.RegisterInstance(new ListCacheManager<ListItemDataContract, ClinicalProblemsUpdateReason>("defaultCacheConfigurationSection", Application.Current.Dispatcher), new ContainerControlledLifetimeManager());
            container.RegisterInstance(new ListCacheManager<ListItemDataContract, RxRefusalReason>("defaultCacheConfigurationSection", Application.Current.Dispatcher), new ContainerControlledLifetimeManager());
            container.RegisterInstance(new ListCacheManager<ListItemDataContract, PatientProfessionalServiceType>("defaultCacheConfigurationSection", Application.Current.Dispatcher), new ContainerControlledLifetimeManager());
            container.RegisterInstance(new ListCacheManager<ListItemDataContract, ReactionCodeType>("defaultCacheConfigurationSection", Application.Current.Dispatcher), new ContainerControlledLifetimeManager());
            // Creatinine clearance formulas read their own section. The three health professional
            // lists use the single-type-argument ListCacheManager.
            container.RegisterInstance(new DictionnaryCacheManager<CreatinineClearanceFormulaDataContract>("creatinineClearanceFormulaCacheConfigurationSection", Application.Current.Dispatcher), new ContainerControlledLifetimeManager());
            container.RegisterInstance(new ListCacheManager<HealthProfessionalSpecialtyDataContract>("defaultCacheConfigurationSection", Application.Current.Dispatcher), new ContainerControlledLifetimeManager());
            container.RegisterInstance(new ListCacheManager<HealthProfessionalEstablishmentDataContract>("defaultCacheConfigurationSection", Application.Current.Dispatcher), new ContainerControlledLifetimeManager());
            container.RegisterInstance(new ListCacheManager<HealthProfessionalRestrictionDataContract>("defaultCacheConfigurationSection", Application.Current.Dispatcher), new ContainerControlledLifetimeManager());
            // Sign-off items and dispensing options use their own item contracts with an enum
            // second argument.
            container.RegisterInstance(new ListCacheManager<SignOffListItemDataContract, SignOffType>("defaultCacheConfigurationSection", Application.Current.Dispatcher), new ContainerControlledLifetimeManager());
            container.RegisterInstance(new ListCacheManager<ListItemDataContract, RxDiscontinuationReason>("defaultCacheConfigurationSection", Application.Current.Dispatcher), new ContainerControlledLifetimeManager());
            container.RegisterInstance(new DictionnaryCacheManager<ThirdPartyDataContract>("defaultCacheConfigurationSection", Application.Current.Dispatcher), new ContainerControlledLifetimeManager());
            container.RegisterInstance(new ListCacheManager<DispensingOptionDataContract, DispensingOptionType>("defaultCacheConfigurationSection", Application.Current.Dispatcher), new ContainerControlledLifetimeManager());
            container.RegisterInstance(new DictionnaryCacheManager<ProvinceDataContract>("defaultCacheConfigurationSection", Application.Current.Dispatcher), new ContainerControlledLifetimeManager());

            // This is the only dictionary cache here with two type arguments. It is keyed by
            // SessionKeyType and reads its own section.
            container.RegisterInstance(new DictionnaryCacheManager<SessionKeyType, SessionKeyDataContract>("vigilanceKeyCacheConfigurationSection", Application.Current.Dispatcher), new ContainerControlledLifetimeManager());
            container.RegisterInstance(new ListCacheManager<ListItemDataContract, DispenseReversalReason>("defaultCacheConfigurationSection", Application.Current.Dispatcher), new ContainerControlledLifetimeManager());
            container.RegisterInstance(new DictionnaryCacheManager<AllergenTypeDataContract>("defaultCacheConfigurationSection", Application.Current.Dispatcher), new ContainerControlledLifetimeManager());
            container.RegisterInstance(new DictionnaryCacheManager<AllergenTypeDetailDataContract>("defaultCacheConfigurationSection", Application.Current.Dispatcher), new ContainerControlledLifetimeManager());
            // Packs read their own section, apart from pack search results, which use the default
            // one.
            container.RegisterInstance(new DictionnaryCacheManager<PackDataContract>("packCacheConfigurationSection", Application.Current.Dispatcher), new ContainerControlledLifetimeManager());
        }

        /// <summary>
        /// This runs the base module configuration first, then binds views to named regions through
        /// Prism view discovery. It then resolves and registers the viewport manager, and finally
        /// subscribes the request handlers.
        /// </summary>
        public override void Configure(IRegionManager regionManager, IUnityContainer container)
        {
            base.Configure(regionManager, container);

            // The browser view is attached to the shell viewport region; Prism builds a registered
            // view when its region is created.
            regionManager.RegisterViewWithRegion<EoBrowserView>(RegionName.ShellViewportRegion);
            // The shell's tool bar tray takes each view of its region as one tool bar.
            regionManager.RegisterViewWithRegion<ToolbarSeparatorView>("ToolBarTrayLeftSideHost");

            // Resolving the concrete ViewportManager builds it now. Registering the result makes
            // later resolves of that class return this object.
            container.RegisterInstance(container.Resolve<ViewportManager.ViewportManager>());

            #region ErarDetailRegion
            // The Erar detail and comment-input views each fill their own region.
            regionManager.RegisterViewWithRegion<Pharmacy.Presentation.TorsaTro.Views.ErarDetailView>(RegionName.ErarDetailRegion);
            regionManager.RegisterViewWithRegion<Pharmacy.Presentation.TorsaTro.Views.InputCommentView>(RegionName.InputCommentRegion);
            #endregion

            #region GroupBatchProgression
            // The same view class fills four regions, and Prism builds it separately for each
            // region, so each progression display has its own view object.
            regionManager.RegisterViewWithRegion<GroupBatchProgressionView>(RegionName.GroupBatchProgressionRegion);
            regionManager.RegisterViewWithRegion<GroupBatchProgressionView>(RegionName.ClaimGroupBatchProgressionRegion);
            regionManager.RegisterViewWithRegion<GroupBatchProgressionView>(RegionName.DISGroupBatchProgressionRegion);

            regionManager.RegisterViewWithRegion<GroupBatchProgressionView>(RegionName.FailedClaimGroupBatchProgressionRegion);
            #endregion

            // Each remaining view is bound to one region of matching name. Many of their view
            // models were registered in Configure(IUnityContainer), for example
            // HtmlViewerViewModel and ShowMessageViewModel.
            regionManager.RegisterViewWithRegion<CancelReasonView>(RegionName.NotificationCancelReasonRegion);
            regionManager.RegisterViewWithRegion<CompliancePackTemplateManagerView>(RegionName.CompliancePackTemplateMangagerRegion);
            regionManager.RegisterViewWithRegion<HtmlViewerView>(RegionName.HtmlViewerRegion);
            regionManager.RegisterViewWithRegion<QuickProductCreationView>(RegionName.QuickProductCreationRegion);
            regionManager.RegisterViewWithRegion<AddPackView>(RegionName.AddPackRegion);
            regionManager.RegisterViewWithRegion<PackInformationView>(RegionName.PackInformationRegion);
            regionManager.RegisterViewWithRegion<ShowMessageView>(RegionName.ShowMessageRegion);
            regionManager.RegisterViewWithRegion<WorkOrderCreateView>(RegionName.WorkOrderCreateRegion);
            regionManager.RegisterViewWithRegion<RxDataEntryTaskItemEditorView>(RegionName.RxDataEntryTaskItemEditorRegion);
            regionManager.RegisterViewWithRegion<AddWorkOrderInterventionView>(RegionName.AddWorkOrderInterventionViewRegion);
            regionManager.RegisterViewWithRegion<AddPatientPaymentCardView>(RegionName.AddPatientPaymentCardRegion);
            regionManager.RegisterViewWithRegion<AddDeliveryAddressView>(RegionName.AddDeliveryAddressRegion);
            regionManager.RegisterViewWithRegion<AddDeliveryPhoneNumberView>(RegionName.AddDeliveryPhoneNumberRegion);
            regionManager.RegisterViewWithRegion<AttachScannedImagesView>(RegionName.AttachScannedImagesRegion);
            regionManager.RegisterViewWithRegion<WorkOrderNoteEditorView>(RegionName.WorkOrderNoteEditorViewRegion);
            regionManager.RegisterViewWithRegion<PreAuthorizedRefillEditorView>(RegionName.PreAuthorizedRefillEditorViewRegion);
            regionManager.RegisterViewWithRegion<PreAuthorizedRefillNextRefillEditorView>(RegionName.PreAuthorizedRefillNextRefillEditorViewRegion);
            regionManager.RegisterViewWithRegion<PreAuthorizedRefillNextRefillConfirmationView>(RegionName.PreAuthorizedRefillNextRefillConfirmationViewRegion);
            regionManager.RegisterViewWithRegion<PreAuthorizedRefillConsentEditorView>(RegionName.PreAuthorizedRefillConsentEditorRegion);
            regionManager.RegisterViewWithRegion<EventsHistoryViewerView>(RegionName.EventsHistoryViewerRegion);
            regionManager.RegisterViewWithRegion<DisAuthenticationView>(RegionName.DisAuthenticationViewRegion);
            // The QC and NL authentication views go through the view factory with their province, not
            // through a direct region registration.
            regionManager.RegisterViewWithViewFactory(container, ViewportManager.ViewProperties.CreateInstance<DisAuthenticationViewQC>(ViewportManager.ViewportViews.DisAuthenticationProvinceView, EnumCanadaProvince.Quebec, RegionName.DisAuthenticationProvinceViewRegion),
                ViewportManager.ViewProperties.CreateInstance<Pharmacy.Presentation.Views.NL.DisAuthenticationViewNL>(ViewportManager.ViewportViews.DisAuthenticationProvinceView, EnumCanadaProvince.NewfoundlandAndLabrador, RegionName.DisAuthenticationProvinceViewRegion));

            // These are the access keys help, about and print-with-options views.
            regionManager.RegisterViewWithRegion<ControlCommandsHelpView>(RegionName.AccessKeysListRegion);
            regionManager.RegisterViewWithRegion<AboutView>(RegionName.AboutRegion);
            regionManager.RegisterViewWithRegion<PrintWithOptionsView>(RegionName.PrintWithOptionsRegion);

            // The request handlers are subscribed last, after every region binding.
            SubscribeRequests(container);
        }

        /// <summary>
        /// The requests that the dashboards and the printing parameters publish, answered once each with no screen
        /// open: subscribed once, here, and held strongly (the controllers are transient, the module is not kept).
        /// The receipts of one patient print through the printing workflow without consultation (030 registers it).
        /// </summary>
        private static void SubscribeRequests(IUnityContainer container)
        {
            // The event manager is taken from the container here; the constructor receives one by
            // injection for the BrowserViewManager.
            var eventManager = container.Resolve<IEventManager>();
            // Each PrintReceiptEvent resolves the printing proxy at publish time and sends one
            // laser receipt for the event's patient. Every prescription service is reduced to a
            // DataContractBase of its UniqueId. For example, an event with three prescription
            // services gives a list of three entries, NumberOfCopies 1, printing based on the Rx
            // selection, and the event's same-date flag.
            eventManager.Subscribe<PrismEvent.PrintReceiptEvent>(e => container.Resolve<Infrastructure.Workflow.Client.Interface.Printing.IPrintingWithoutConsultationWorkflowProxy>().ExecutePrintingWithoutConsultation(new Pharmacy.DataContract.Printing.PrintingReceiptParamDataContract
            {
                TemplateType = Infrastructure.DataContract.CDM.Enum.PrintingTemplateType.LaserReceipt,
                Patient = new Infrastructure.DataContract.DataContractBase(e.PatientUniqueId),
                PrescriptionServices = e.PrescriptionServices.ConvertAll(p => new Infrastructure.DataContract.DataContractBase(p.PrescriptionServiceSpecific.UniqueId)),
                NumberOfCopies = 1,
                IsRxToPrintBasedOnRxSelection = true,
                IsPrintingSameDateRx = e.IsPrintingSameDateRx
            }, true, false), true);
            // On each GetPrintingPreferenceListEvent, this resolves the transient medication
            // administration record controller and reloads its chart printing preferences.
            eventManager.Subscribe<PrismEvent.GetPrintingPreferenceListEvent>(e => container.Resolve<IMedicationAdministrationRecordController>().ReloadMarChartPrintingPreferences(), true);
            // LoadAllTemplate passes the templates to the callback, which publishes them as
            // PrintingPreferences. The reply carries the request's EventUniqueId, pairing reply
            // and request, and a newly generated UniqueId.
            eventManager.Subscribe<PrismEvent.GetCompliancePackPrintingPreferenceListEvent>(e => container.Resolve<ICompliancePackTemplateController>().LoadAllTemplate(
                r => eventManager.Publish(new PrismEvent.LoadCompliancePackPrintingPreferencesListEvent { EventUniqueId = e.EventUniqueId, UniqueId = Guid.NewGuid(), PrintingPreferences = r })), true);
        }

        #endregion Methods
    }

    #endregion PresentationModule Class
}
