using Infrastructure.Common;
using Infrastructure.WPF;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Lifetime;
using Pharmacy.Presentation.Module.Workflow.Resources;
using Pharmacy.Presentation.Module.Workflow.ViewModels;
using Pharmacy.Presentation.Module.Workflow.Views;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Workflow
{
    /// <summary>
    /// Prism module that registers the workflow view models in Unity and places the workflow views
    /// in the shell's named regions. The name passed to the base class comes from the ModuleName
    /// resource string.
    /// </summary>
    public class WorkflowModule : BaseModule
    {
        /// <summary>
        /// class constructor
        /// </summary>
        public WorkflowModule(IUnityContainer container, IRegionManager regionManager)
            : base(container, regionManager, Global.ModuleName)
        {
        }
        
        /// <summary>
        /// method to do any additional configuration of the module
        /// </summary>
        /// <param name="container"></param>
        public override void Configure(IUnityContainer container)
        {
            // delegate Workflow Module configuration operations
            RegisterControllers(container);
            // Controllers are registered before view models, so any view model added later may
            // depend on a controller type.
            RegisterViewModels(container);
        }

        /// <summary>
        /// Register Controllers
        /// </summary> 
        /// <param name="container"></param>
        public static void RegisterControllers(IUnityContainer container)
        {

        }

        /// <summary>
        /// Register ViewModels
        /// </summary>
        /// <param name="container"></param>
        public static void RegisterViewModels(IUnityContainer container)
        {
            // The message box and shell view models get virtual method interception, so the
            // members to be intercepted must be virtual. Without
            // ContainerControlledLifetimeManager each resolve gives a new instance.
            container.RegisterWithVirtualMethodInterceptor<WorkflowMessageBoxViewModel>();

            container.RegisterWithVirtualMethodInterceptor<DisclaimerWorkflowMessageBoxViewModel>();

            container.RegisterWithVirtualMethodInterceptor<ShellWorkflowDetailViewModel>();

            container.RegisterWithVirtualMethodInterceptor<ShellWorkflowManagerViewModel>();

            // Top level viewModel which shall not be destroyed
            container.RegisterType<WorkflowListViewModel>(new ContainerControlledLifetimeManager());
            // The tab view and the dashboard view both take PatientDashboardViewModel. As a
            // container singleton they bind to one shared instance, so the popup tab and the
            // dashboard stay in step.
            container.RegisterType<PatientDashboardViewModel>(new ContainerControlledLifetimeManager());
            // A singleton, so every consumer shares one collection. Dropping the lifetime manager
            // would give each consumer its own empty collection.
            container.RegisterType<WorkflowDataViewModelCollection>(new ContainerControlledLifetimeManager());

        }

        /// <summary>
        /// method to do any additional configuration of the module, 
        /// namely registering certain views to regions within the containing shell
        /// </summary>
        /// <param name="regionManager"></param>
        /// <param name="container"></param>
        public override void Configure(IRegionManager regionManager, IUnityContainer container)
        {
            // register the module views with their regions in the shell
            regionManager.RegisterViewWithRegion<ShellWorkflowManagerView>("ShellWorkflowManagerRegion")
                .RegisterViewWithRegion<ShellWorkflowDetailView>("ShellWorkflowDetailRegion")
                .RegisterViewWithRegion<PatientDashboardTabView>("ShellWorkflowDetailRegionPatientDashBoard")
                .RegisterViewWithRegion<PatientDashboardView>("PatientDashboardRegion")
                .RegisterViewWithRegion<WorkflowListView>("ShellExtendedRegion");
        }
    }
}
