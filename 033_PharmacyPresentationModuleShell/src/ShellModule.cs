/*
 * Sets up the pharmacy shell module. One Configure overload registers three view models in the
 * Unity container, and the other attaches three views to named Prism regions. The constructor
 * passes the module's resource-defined name to BaseModule.
 */
using System.Runtime.CompilerServices;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Pharmacy.Presentation.Module.Shell.CompositeViewModels;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.Module.Shell.Views;
using Infrastructure.Common;
using Infrastructure.WPF;
using Telerik.Windows.Controls;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Views;

namespace Pharmacy.Presentation.Module.Shell
{
    public class ShellModule : BaseModule
    {
        /// <summary>
        /// Hands the container, the region manager and the module name from the resource file on to
        /// BaseModule.
        /// </summary>
        public ShellModule(IUnityContainer container, IRegionManager regionManager)
            : base(container, regionManager, Pharmacy.Presentation.Module.Shell.Resources.Global.ModuleName)
        {
        }

        public override void Configure(IUnityContainer container)
        {
            RegisterViewModels(container);
        }

        /// <summary>
        /// Public and static, so these registrations can be applied to any container without a
        /// module instance.
        /// </summary>
        public static void RegisterViewModels(IUnityContainer container)
        {
            container.RegisterWithVirtualMethodInterceptor<ShellNavMenuViewModel>();
            container.RegisterWithVirtualMethodInterceptor<ShellRibbonMenuViewModel>();
            // Maps the interface to its concrete type, so anything resolving the interface gets
            // this view model; the two lines above register concrete types only.
            container.RegisterWithVirtualMethodInterceptor<IPrintReceiptAdvancedOptionParametersViewModel, PrintReceiptAdvancedOptionParametersViewModel>();
        }

        public override void Configure(IRegionManager regionManager, IUnityContainer container)
        {
            // Each region name must match the name a region declares in XAML. Prism view discovery
            // creates the view when a region with that name appears.
            regionManager.RegisterViewWithRegion<ShellNavMenuView>("ShellNavMenuRegion");
            regionManager.RegisterViewWithRegion<ShellRibbonMenuView>("ContextualRibbon");
            regionManager.RegisterViewWithRegion<PrintReceiptAdvancedOptionParametersView>("RxReceiptAdvancedOptionParametersRegion");
        }
    }
}
