/*
 * Registers the communications module's services, controllers, view models and views in a Unity
 * container, then binds views to named Prism regions and to the viewport view factory. The
 * constructor passes the container, the region manager and the module name to BaseModule. One
 * Configure override fills the container; the other registers the shared topic view model and the
 * viewport views, then wires the regions. Types given a ContainerControlledLifetimeManager are one
 * shared instance per container, and the rest are built anew on each resolve. MailView is tied to
 * faxing workflows through IsFaxWorkflow.
 */
using Infrastructure.Client;
using Infrastructure.Common;
using Infrastructure.Proxy;
using Infrastructure.Workflow.Client.Interface.Faxing;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Lifetime;
using Pharmacy.Presentation.Module.Communications.Controllers;
using Pharmacy.Presentation.Module.Communications.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Communications.Interface;
using Pharmacy.Presentation.Module.Communications.Mvvm.DialogServices;
using Pharmacy.Presentation.Module.Communications.Proxy;
using Pharmacy.Presentation.Module.Communications.Properties.Resources;
using Pharmacy.Presentation.Module.Communications.ViewModels;
using Pharmacy.Presentation.Module.Communications.Views;
using Pharmacy.Presentation.Module.Communications.Views.Interfaces;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.Views;
using System;

namespace Pharmacy.Presentation.Module.Communications
{
    public class MailModule : BaseModule
    {
        #region constructor
        /// <summary>
        /// The module name comes from the Global resource class rather than a literal, so
        /// BaseModule receives whatever that resource holds.
        /// </summary>
        public MailModule(IUnityContainer ctner, IRegionManager regMgr) : 
            base(ctner, regMgr, Resources.Global.ModuleName)
        {

        }
        #endregion
        #region overrides
        public override void Configure(IUnityContainer ctner)
        {
            RegisterServices(ctner);
        }
        #endregion
        #region private void methods
        /// <summary>
        /// Unity builds a new instance on every resolve when no lifetime manager is given, so the
        /// prompt, address book and data models here are transient, while the controllers and the
        /// fax proxy are shared.
        /// </summary>
        private static void RegisterServices(IUnityContainer container)
        {
            //Register all views and view Models
            container.RegisterType<IAddressBook, AddressBook>();
            container.RegisterType<IPrompt, MessageBoxPrompt>();
            //communication controller..
            container.RegisterType<IMessagingController, MessagingController>(
                  new ContainerControlledLifetimeManager());
            container.RegisterType<IMessagingNotificationClient, MessagingNotificationClient>();
            // As a container singleton, the address book controller is the same object in every
            // view model that resolves it.
            container.RegisterType<IAddressBookController, AddressBookController>(
                          new ContainerControlledLifetimeManager());
            container.RegisterType<IPersonalContactDataModel, PersonalContactDataModel>();
            container.RegisterType<IHealthProviderDataModel, HealthProviderDataModel>();
            //fax workflow proxy
            container.RegisterType<IFaxingWorkflowProxy, FaxingWorkFlowProxy>(
                   new ContainerControlledLifetimeManager());
            //register views and view models..
            container.RegisterType<ShellMessageView>(new ContainerControlledLifetimeManager());
            //register instances manually
            container.RegisterInstance<Infrastructure.Workflow.Client.Interface.IWorkflowProxyBase>(
                    typeof(IFaxingWorkflowProxy).Name, container.Resolve<IFaxingWorkflowProxy>());
            // The RegisterInstance call above resolves IFaxingWorkflowProxy immediately, so
            // FaxingWorkFlowProxy and its dependencies must be resolvable at this point; that same
            // singleton is also exposed as IWorkflowProxyBase, named after the
            // IFaxingWorkflowProxy interface.
            container.RegisterWithVirtualMethodInterceptor<IMessagingErrorViewModel, MessagingErrorViewModel>();
            // ComposeMessageViewModel is shared, so every compose view resolving it works on one
            // instance.
            container.RegisterWithVirtualMethodInterceptor<IComposeMessageViewModel, ComposeMessageViewModel>(new ContainerControlledLifetimeManager());
            container.RegisterWithVirtualMethodInterceptor<IAccountViewModel, AccountViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IFolderViewModel, FolderViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IAttachmentDisplayViewModel, AttachmentDisplayViewModel>();
            container.RegisterWithVirtualMethodInterceptor<IAddressBookViewModel, AddressBookViewModel>();
            // These view models are registered by concrete class, so callers resolve them by
            // class; each one given a lifetime manager lives once per container.
            container.RegisterWithVirtualMethodInterceptor<ContactsViewModel>(new ContainerControlledLifetimeManager());
            container.RegisterWithVirtualMethodInterceptor<AddEditContactViewModel>(new ContainerControlledLifetimeManager());
            container.RegisterWithVirtualMethodInterceptor<MailViewModel>(new ContainerControlledLifetimeManager());
            container.RegisterWithVirtualMethodInterceptor<CreateSrFaxAccountViewModel>(new ContainerControlledLifetimeManager());
            container.RegisterWithVirtualMethodInterceptor<CreateSrFaxAccountConfirmationViewModel>(new ContainerControlledLifetimeManager());
            container.RegisterWithVirtualMethodInterceptor<PatientMessageViewModel>(new ContainerControlledLifetimeManager());

            // The attach and confirm dialog view models are transient, so each resolve gives a
            // fresh one.
            container.RegisterType<IMessagesAttachPatientViewModel, MessagesAttachPatientViewModel>();
            container.RegisterType<IConfirmRemovePatientLinkViewModel, ConfirmRemovePatientLinkViewModel>();
            container.RegisterType<IConfirmDeleteMessagesViewModel, ConfirmDeleteMessagesViewModel>();


            // The notifications view model is transient while its controller is a singleton, so
            // several notification view models can share one controller.
            container.RegisterWithVirtualMethodInterceptor<ICommunicationNotificationsViewModel, CommunicationNotificationsViewModel>();
            container.RegisterType<ICommunicationNotificationsController, CommunicationNotificationsController>(
                      new ContainerControlledLifetimeManager());
            container.RegisterType<IMessagesApplyActionOnFaxViewModel, MessagesApplyActionOnFaxViewModel>();
        }
        /// <summary>
        /// RegisterViewsAndModels runs first, so the topic view model instance and the viewport
        /// views are registered before any region is wired. RegisterViewWithRegion returns the
        /// region manager, which allows the chain. CommunicationNotificationsView is bound to two
        /// regions; it has no singleton registration, so each region can get its own instance,
        /// whereas ShellMessageView is a singleton.
        /// </summary>
        public override void Configure(IRegionManager regionManager, IUnityContainer container)
        {
            RegisterViewsAndModels(container);
            regionManager.RegisterViewWithRegion<ContactsView>("ContactsRegion")
                 .RegisterViewWithRegion<ComposeMessageView>("ComposeMessageViewRegion")
                 .RegisterViewWithRegion<AddEditContactView>("AddEditContactRegion")
                 .RegisterViewWithRegion<CreateSrFaxAccountView>("CreateSrFaxAccountRegion")
                 .RegisterViewWithRegion<CreateSrFaxAccountConfirmationView>("CreateSrFaxAccountConfirmationRegion")
                 .RegisterViewWithRegion<ShellMessageView>("ShellMessageRegion")
                 .RegisterViewWithRegion<ConfirmDeleteMessagesView>("MessagesConfirmDeleteRegion")
                 .RegisterViewWithRegion<MessagesAttachPatientView>("MessagesAttachPatientRegion")
                 .RegisterViewWithRegion<ConfirmRemovePatientLinkView>("MessagesConfirmRemovePatientLinkRegion")
                 .RegisterViewWithRegion<CommunicationNotificationsView>("CommunicationNotificationsRegion")
                 .RegisterViewWithRegion<CommunicationNotificationsView>("PatientCommunicationNotificationsRegion")
                 .RegisterViewWithRegion<MessagesApplyActionOnFaxView>("MessagesApplyActionOnFaxRegion");
        }
        #endregion
        #region private void methods
        /// <summary>
        /// Registers one TopicSubscriptionsViewModel instance, so every resolve returns that same
        /// object, then registers the viewport views.
        /// </summary>
        private void RegisterViewsAndModels(IUnityContainer container)
        {
            container.RegisterInstance<TopicSubscriptionsViewModel>(new TopicSubscriptionsViewModel());
            ConfigureView(container);
        }
        /// <summary>
        /// Needs an IViewFactory already registered in the container; otherwise the Resolve below
        /// fails.
        /// </summary>
        private void ConfigureView(IUnityContainer container)
        {
            //register all views with view factory
            Pharmacy.Presentation.ViewportManager.IViewFactory viewFactory = container.Resolve<Pharmacy.Presentation.ViewportManager.IViewFactory>();
            // MailView targets the shell viewport region under the Communications viewport, with
            // province set to None.
            var _ViewProperties = Pharmacy.Presentation.ViewportManager.ViewProperties.CreateInstance<MailView>(Pharmacy.Presentation.ViewportManager.ViewportViews.Communications, Infrastructure.DataContract.Enum.EnumCanadaProvince.None, Presentation.Common.RegionNames.ShellViewportRegion);
            _ViewProperties.ViewContext = Infrastructure.DataContract.Common.ButtonCommandContext.Messages;
            _ViewProperties.HasFooter = true;
            // IsFaxWorkflow is passed as a delegate, so the factory can ask, for each active
            // workflow, whether MailView handles it; PatientMessageView below sets no such check.
            _ViewProperties.IsProcessThisWorkflow = IsFaxWorkflow;
            viewFactory.RegisterView(true, _ViewProperties);
            // The variable is reassigned to the result of a second CreateInstance call; the first
            // result has already been handed to RegisterView.
            _ViewProperties = Pharmacy.Presentation.ViewportManager.ViewProperties.CreateInstance<PatientMessageView>(Pharmacy.Presentation.ViewportManager.ViewportViews.PatientMessages, Infrastructure.DataContract.Enum.EnumCanadaProvince.None, Presentation.Common.RegionNames.ShellViewportRegion);
            _ViewProperties.ViewContext = Infrastructure.DataContract.Common.ButtonCommandContext.PatientMessages;
            _ViewProperties.HasFooter = true;

            viewFactory.RegisterView(true, _ViewProperties);

        }
        /// <summary>
        /// A null workflow gives false rather than throwing. For example, an active workflow whose
        /// WorkflowType is Faxing gives true, and any other type gives false.
        /// </summary>
        bool IsFaxWorkflow(Infrastructure.Workflow.Client.Interface.IWorkflowDataContext activeWorkflow)
        {
            return (activeWorkflow != null) && (activeWorkflow.WorkflowType == Infrastructure.DataContract.Workflow.WorkflowType.Faxing);
        }

        #endregion
    }
}
