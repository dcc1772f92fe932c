/*
 * Maps 26 service contracts, each with a SimpleClient counterpart, to concrete client classes in a
 * Unity container, and can build the SimpleClient instances ahead of use. There are two ways to
 * register: constructing the class queues 52 mappings through UnityRegistry, while the static
 * RegisterRegistry writes the same 52 straight into a given container and gives every SimpleClient
 * one instance per container. ResolveProxy only resolves, so one of the two must have run on the
 * same container first. Adding a service means adding it to the constructor, to RegisterRegistry
 * and, if it should be built early, to ResolveProxy.
 */
using Unity;
using UnityConfiguration;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// The instance path and the static path do not share state: the constructor records mappings
    /// on this registry object, while RegisterRegistry and ResolveProxy act on whatever container
    /// is passed in.
    /// </summary>
    public class ProxyClientRegistry : UnityRegistry
    {
        /// <summary>
        /// Queues two mappings per service, the Interface-qualified contract and its SimpleClient
        /// interface, 52 in all, in the same service order used by RegisterRegistry.
        /// </summary>
        public ProxyClientRegistry()
        {
            #region ClientProxy

            // There is no using for the interface namespace here, so each contract carries the
            // Interface. prefix, which C# looks up through the enclosing Infrastructure namespace;
            // the SimpleClient interfaces are written bare and resolve through the enclosing
            // namespaces.
            Register<Interface.IAppointmentService, AppointmentServiceClient>();
            // No lifetime is given on this path, unlike the matching RegisterType call, so the
            // instance lifetime is whatever UnityRegistry applies by default; a lifetime change
            // has to be made in both places to keep the two paths alike.
            Register<IAppointmentServiceSimpleClient, AppointmentServiceSimpleClient>();
            Register<Interface.ICdmService, CdmServiceClient>();
            Register<ICdmServiceSimpleClient, CdmServiceSimpleClient>();
            Register<Interface.IDisService, DisServiceClient>();
            Register<IDisServiceSimpleClient, DisServiceSimpleClient>();
            Register<Interface.IFileService, FileServiceClient>();
            Register<IFileServiceSimpleClient, FileServiceSimpleClient>();
            Register<Interface.IGroupService, GroupServiceClient>();
            Register<IGroupServiceSimpleClient, GroupServiceSimpleClient>();
            Register<Interface.IHelpService, HelpServiceClient>();
            Register<IHelpServiceSimpleClient, HelpServiceSimpleClient>();
            Register<Interface.ILinkedPharmaciesService, LinkedPharmaciesServiceClient>();
            Register<ILinkedPharmaciesServiceSimpleClient, LinkedPharmaciesServiceSimpleClient>();
            Register<Interface.IMessageQueueService, MessageQueueServiceClient>();
            Register<IMessageQueueServiceSimpleClient, MessageQueueServiceSimpleClient>();
            Register<Interface.IMessagingService, MessagingServiceClient>();
            Register<IMessagingServiceSimpleClient, MessagingServiceSimpleClient>();
            Register<Interface.IMessagingStreamService, MessagingStreamServiceClient>();
            Register<IMessagingStreamServiceSimpleClient, MessagingStreamServiceSimpleClient>();
            Register<Interface.INoteService, NoteServiceClient>();
            Register<INoteServiceSimpleClient, NoteServiceSimpleClient>();
            Register<Interface.INotificationService, NotificationServiceClient>();
            Register<INotificationServiceSimpleClient, NotificationServiceSimpleClient>();
            Register<Interface.IPatientService, PatientServiceClient>();
            Register<IPatientServiceSimpleClient, PatientServiceSimpleClient>();
            // TorsaTro follows the same pair pattern as its neighbours; the name is used here
            // exactly as the interfaces declare it.
            Register<Interface.ITorsaTroService, TorsaTroServiceClient>();
            Register<ITorsaTroServiceSimpleClient, TorsaTroServiceSimpleClient>();
            Register<Interface.IPharmacyCdmService, PharmacyCdmServiceClient>();
            Register<IPharmacyCdmServiceSimpleClient, PharmacyCdmServiceSimpleClient>();
            Register<Interface.IPharmacyCommerceService, PharmacyCommerceServiceClient>();
            Register<IPharmacyCommerceServiceSimpleClient, PharmacyCommerceServiceSimpleClient>();
            Register<Interface.IPharmacyLinkService, PharmacyLinkServiceClient>();
            Register<IPharmacyLinkServiceSimpleClient, PharmacyLinkServiceSimpleClient>();
            Register<Interface.IPrescriptionService, PrescriptionServiceClient>();
            Register<IPrescriptionServiceSimpleClient, PrescriptionServiceSimpleClient>();
            Register<Interface.IProfessionalService, ProfessionalServiceClient>();
            Register<IProfessionalServiceSimpleClient, ProfessionalServiceSimpleClient>();
            Register<Interface.ISsrsReportPharmacyService, SsrsReportPharmacyServiceClient>();
            Register<ISsrsReportPharmacyServiceSimpleClient, SsrsReportPharmacyServiceSimpleClient>();
            Register<Interface.ITaskService, TaskServiceClient>();
            Register<ITaskServiceSimpleClient, TaskServiceSimpleClient>();
            Register<Interface.IThirdPartyCredentialService, ThirdPartyCredentialServiceClient>();
            Register<IThirdPartyCredentialServiceSimpleClient, ThirdPartyCredentialServiceSimpleClient>();
            Register<Interface.ITrainingLessonsService, TrainingLessonsServiceClient>();
            Register<ITrainingLessonsServiceSimpleClient, TrainingLessonsServiceSimpleClient>();
            Register<Interface.ITransactionService, TransactionServiceClient>();
            Register<ITransactionServiceSimpleClient, TransactionServiceSimpleClient>();
            Register<Interface.IVersionControlService, VersionControlServiceClient>();
            Register<IVersionControlServiceSimpleClient, VersionControlServiceSimpleClient>();
            Register<Interface.IWorkflowService, WorkflowServiceClient>();
            // Last of the 26 pairs; a service added below this line must also get its two
            // RegisterType calls in RegisterRegistry or the two paths will map different sets.
            Register<IWorkflowServiceSimpleClient, WorkflowServiceSimpleClient>();            
            #endregion
        }

        /// <summary>
        /// Static, so it needs no ProxyClientRegistry instance; it registers directly on the
        /// container given. Calling it again on the same container registers each type once more,
        /// and Unity replaces an earlier default mapping of the same type with the newer one.
        /// </summary>
        public static void RegisterRegistry(Unity.IUnityContainer container)
        {
            #region ClientProxy

            // Without a lifetime manager Unity uses its transient default, so each Resolve or
            // injection of IAppointmentService builds a new AppointmentServiceClient; every
            // Interface-qualified contract below follows this rule.
            container.RegisterType<Interface.IAppointmentService,
                AppointmentServiceClient>();
            // ContainerControlledLifetimeManager keeps one instance per container: it is built on
            // first resolve, then handed to every later consumer, including ones on other threads,
            // and Unity disposes it with the container if it is IDisposable. Every SimpleClient
            // line below uses a new manager of this kind.
            container.RegisterType<IAppointmentServiceSimpleClient,
                AppointmentServiceSimpleClient>(new Unity.Lifetime.ContainerControlledLifetimeManager());
            container.RegisterType<Interface.ICdmService,
                CdmServiceClient>();
            // ICdmServiceSimpleClient is one of four SimpleClients registered here that
            // ResolveProxy does not resolve, so its single instance is only built when something
            // first asks the container for it.
            container.RegisterType<ICdmServiceSimpleClient,
                CdmServiceSimpleClient>(new Unity.Lifetime.ContainerControlledLifetimeManager());
            container.RegisterType<Interface.IDisService,
                DisServiceClient>();
            container.RegisterType<IDisServiceSimpleClient,
                DisServiceSimpleClient>(new Unity.Lifetime.ContainerControlledLifetimeManager());
            container.RegisterType<Interface.IFileService,
                FileServiceClient>();
            container.RegisterType<IFileServiceSimpleClient,
                FileServiceSimpleClient>(new Unity.Lifetime.ContainerControlledLifetimeManager());
            container.RegisterType<Interface.IGroupService,
                GroupServiceClient>();
            container.RegisterType<IGroupServiceSimpleClient,
                GroupServiceSimpleClient>(new Unity.Lifetime.ContainerControlledLifetimeManager());
            container.RegisterType<Interface.IHelpService,
                HelpServiceClient>();
            container.RegisterType<IHelpServiceSimpleClient,
                HelpServiceSimpleClient>(new Unity.Lifetime.ContainerControlledLifetimeManager());
            container.RegisterType<Interface.ILinkedPharmaciesService,
                LinkedPharmaciesServiceClient>();
            container.RegisterType<ILinkedPharmaciesServiceSimpleClient,
                LinkedPharmaciesServiceSimpleClient>(new Unity.Lifetime.ContainerControlledLifetimeManager());
            container.RegisterType<Interface.IMessageQueueService,
                MessageQueueServiceClient>();
            // IMessageQueueServiceSimpleClient is also left out of ResolveProxy, so its instance
            // is created lazily on first resolve.
            container.RegisterType<IMessageQueueServiceSimpleClient,
                MessageQueueServiceSimpleClient>(new Unity.Lifetime.ContainerControlledLifetimeManager());
            container.RegisterType<Interface.IMessagingService,
                MessagingServiceClient>();
            container.RegisterType<IMessagingServiceSimpleClient,
                MessagingServiceSimpleClient>(new Unity.Lifetime.ContainerControlledLifetimeManager());
            container.RegisterType<Interface.IMessagingStreamService,
                MessagingStreamServiceClient>();
            container.RegisterType<IMessagingStreamServiceSimpleClient,
                MessagingStreamServiceSimpleClient>(new Unity.Lifetime.ContainerControlledLifetimeManager());
            container.RegisterType<Interface.INoteService,
                NoteServiceClient>();
            container.RegisterType<INoteServiceSimpleClient,
                NoteServiceSimpleClient>(new Unity.Lifetime.ContainerControlledLifetimeManager());
            container.RegisterType<Interface.INotificationService,
                NotificationServiceClient>();
            container.RegisterType<INotificationServiceSimpleClient,
                NotificationServiceSimpleClient>(new Unity.Lifetime.ContainerControlledLifetimeManager());
            container.RegisterType<Interface.IPatientService,
                PatientServiceClient>();
            container.RegisterType<IPatientServiceSimpleClient,
                PatientServiceSimpleClient>(new Unity.Lifetime.ContainerControlledLifetimeManager());
            container.RegisterType<Interface.ITorsaTroService,
                TorsaTroServiceClient>();
            container.RegisterType<ITorsaTroServiceSimpleClient,
                TorsaTroServiceSimpleClient>(new Unity.Lifetime.ContainerControlledLifetimeManager());
            container.RegisterType<Interface.IPharmacyCdmService,
                PharmacyCdmServiceClient>();
            container.RegisterType<IPharmacyCdmServiceSimpleClient,
                PharmacyCdmServiceSimpleClient>(new Unity.Lifetime.ContainerControlledLifetimeManager());
            container.RegisterType<Interface.IPharmacyCommerceService,
                PharmacyCommerceServiceClient>();
            // IPharmacyCommerceServiceSimpleClient is likewise not resolved by ResolveProxy and is
            // built on first request.
            container.RegisterType<IPharmacyCommerceServiceSimpleClient,
                PharmacyCommerceServiceSimpleClient>(new Unity.Lifetime.ContainerControlledLifetimeManager());
            container.RegisterType<Interface.IPharmacyLinkService,
                PharmacyLinkServiceClient>();
            container.RegisterType<IPharmacyLinkServiceSimpleClient,
                PharmacyLinkServiceSimpleClient>(new Unity.Lifetime.ContainerControlledLifetimeManager());
            container.RegisterType<Interface.IPrescriptionService,
                PrescriptionServiceClient>();
            container.RegisterType<IPrescriptionServiceSimpleClient,
                PrescriptionServiceSimpleClient>(new Unity.Lifetime.ContainerControlledLifetimeManager());
            container.RegisterType<Interface.IProfessionalService,
                ProfessionalServiceClient>();
            container.RegisterType<IProfessionalServiceSimpleClient,
                ProfessionalServiceSimpleClient>(new Unity.Lifetime.ContainerControlledLifetimeManager());
            container.RegisterType<Interface.ISsrsReportPharmacyService,
                SsrsReportPharmacyServiceClient>();
            // ISsrsReportPharmacyServiceSimpleClient is the fourth SimpleClient that ResolveProxy
            // skips; it too is built on first request.
            container.RegisterType<ISsrsReportPharmacyServiceSimpleClient,
                SsrsReportPharmacyServiceSimpleClient>(new Unity.Lifetime.ContainerControlledLifetimeManager());
            container.RegisterType<Interface.ITaskService,
                TaskServiceClient>();
            container.RegisterType<ITaskServiceSimpleClient,
                TaskServiceSimpleClient>(new Unity.Lifetime.ContainerControlledLifetimeManager());
            container.RegisterType<Interface.IThirdPartyCredentialService,
                ThirdPartyCredentialServiceClient>();
            container.RegisterType<IThirdPartyCredentialServiceSimpleClient,
                ThirdPartyCredentialServiceSimpleClient>(new Unity.Lifetime.ContainerControlledLifetimeManager());
            container.RegisterType<Interface.ITrainingLessonsService,
                TrainingLessonsServiceClient>();
            container.RegisterType<ITrainingLessonsServiceSimpleClient,
                TrainingLessonsServiceSimpleClient>(new Unity.Lifetime.ContainerControlledLifetimeManager());
            container.RegisterType<Interface.ITransactionService,
                TransactionServiceClient>();
            container.RegisterType<ITransactionServiceSimpleClient,
                TransactionServiceSimpleClient>(new Unity.Lifetime.ContainerControlledLifetimeManager());
            container.RegisterType<Interface.IVersionControlService,
                VersionControlServiceClient>();
            container.RegisterType<IVersionControlServiceSimpleClient,
                VersionControlServiceSimpleClient>(new Unity.Lifetime.ContainerControlledLifetimeManager());
            container.RegisterType<Interface.IWorkflowService,
                WorkflowServiceClient>();
            // Ends 52 registrations, 26 transient contracts and 26 container-controlled
            // SimpleClients; the count should stay equal to the constructor's list.
            container.RegisterType<IWorkflowServiceSimpleClient,
                WorkflowServiceSimpleClient>(new Unity.Lifetime.ContainerControlledLifetimeManager());            
            #endregion

        }

        /// <summary>
        /// Precondition: the SimpleClient interfaces must already be registered on this container,
        /// since Unity throws when asked to resolve an interface with no mapping. With
        /// RegisterRegistry's lifetimes, each Resolve here builds that client's single instance
        /// now, so construction failures show up at this call instead of at first use, and later
        /// resolves from the same container return these same objects. The locals go out of scope
        /// at the end, but the container's lifetime managers keep the instances alive.
        /// </summary>
        public static void ResolveProxy(Unity.IUnityContainer container)
        {
            #region ClientProxy

            // Resolution runs in order and the first failing Resolve throws out of the method,
            // leaving every client after it unbuilt until it is resolved elsewhere.
            IAppointmentServiceSimpleClient appointmentserviceSimpleClient = container.Resolve<IAppointmentServiceSimpleClient>();
            // The Cdm, MessageQueue, PharmacyCommerce and SsrsReportPharmacy SimpleClients sit
            // between entries of this list in the registration order but are not resolved, so 22
            // of the 26 are built here.
            IDisServiceSimpleClient disserviceSimpleClient = container.Resolve<IDisServiceSimpleClient>();
            IFileServiceSimpleClient fileserviceSimpleClient = container.Resolve<IFileServiceSimpleClient>();
            IGroupServiceSimpleClient groupserviceSimpleClient = container.Resolve<IGroupServiceSimpleClient>();
            IHelpServiceSimpleClient helpserviceSimpleClient = container.Resolve<IHelpServiceSimpleClient>();
            ILinkedPharmaciesServiceSimpleClient linkedpharmaciesserviceSimpleClient = container.Resolve<ILinkedPharmaciesServiceSimpleClient>();
            IMessagingServiceSimpleClient messagingserviceSimpleClient = container.Resolve<IMessagingServiceSimpleClient>();
            IMessagingStreamServiceSimpleClient messagingstreamserviceSimpleClient = container.Resolve<IMessagingStreamServiceSimpleClient>();
            INoteServiceSimpleClient noteserviceSimpleClient = container.Resolve<INoteServiceSimpleClient>();
            INotificationServiceSimpleClient notificationserviceSimpleClient = container.Resolve<INotificationServiceSimpleClient>();
            IPatientServiceSimpleClient patientserviceSimpleClient = container.Resolve<IPatientServiceSimpleClient>();
            ITorsaTroServiceSimpleClient torsatroserviceSimpleClient = container.Resolve<ITorsaTroServiceSimpleClient>();
            IPharmacyCdmServiceSimpleClient pharmacycdmserviceSimpleClient = container.Resolve<IPharmacyCdmServiceSimpleClient>();
            IPharmacyLinkServiceSimpleClient pharmacylinkserviceSimpleClient = container.Resolve<IPharmacyLinkServiceSimpleClient>();
            IPrescriptionServiceSimpleClient prescriptionserviceSimpleClient = container.Resolve<IPrescriptionServiceSimpleClient>();
            IProfessionalServiceSimpleClient professionalserviceSimpleClient = container.Resolve<IProfessionalServiceSimpleClient>();
            ITaskServiceSimpleClient taskserviceSimpleClient = container.Resolve<ITaskServiceSimpleClient>();
            IThirdPartyCredentialServiceSimpleClient thirdpartycredentialserviceSimpleClient = container.Resolve<IThirdPartyCredentialServiceSimpleClient>();
            ITrainingLessonsServiceSimpleClient traininglessonsserviceSimpleClient = container.Resolve<ITrainingLessonsServiceSimpleClient>();
            ITransactionServiceSimpleClient transactionserviceSimpleClient = container.Resolve<ITransactionServiceSimpleClient>();
            IVersionControlServiceSimpleClient versioncontrolserviceSimpleClient = container.Resolve<IVersionControlServiceSimpleClient>();
            // Only SimpleClients are resolved; the Interface-qualified contracts are transient, so
            // resolving them here would just build instances that are dropped when the method
            // returns.
            IWorkflowServiceSimpleClient workflowserviceSimpleClient = container.Resolve<IWorkflowServiceSimpleClient>();            
            #endregion
        }
    }
}
