// Stand-in for Prism 4 (Microsoft.Practices.Prism): the Bootstrapper base, written from the callers.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.Regions.Behaviors;

namespace Microsoft.Practices.Prism
{
    /// <summary>
    /// Starts a composite application: logger, module catalog, container, region adapters, shell, modules.
    /// </summary>
    public abstract class Bootstrapper
    {
        protected ILoggerFacade Logger { get; set; }

        protected IModuleCatalog ModuleCatalog { get; set; }

        protected DependencyObject Shell { get; set; }

        protected virtual ILoggerFacade CreateLogger()
        {
            return new TextLogger();
        }

        public void Run()
        {
            Run(true);
        }

        public abstract void Run(bool runWithDefaultConfiguration);

        protected virtual IModuleCatalog CreateModuleCatalog()
        {
            return new ModuleCatalog();
        }

        protected virtual void ConfigureModuleCatalog()
        {
        }

        protected abstract void ConfigureServiceLocator();

        /// <summary>
        /// Maps Selector, ItemsControl and ContentControl to their adapters.
        /// </summary>
        protected virtual RegionAdapterMappings ConfigureRegionAdapterMappings()
        {
            var regionAdapterMappings = ServiceLocator.Current.GetInstance<RegionAdapterMappings>();
            if (regionAdapterMappings != null)
            {
                regionAdapterMappings.RegisterMapping(typeof(Selector), ServiceLocator.Current.GetInstance<SelectorRegionAdapter>());
                regionAdapterMappings.RegisterMapping(typeof(ItemsControl), ServiceLocator.Current.GetInstance<ItemsControlRegionAdapter>());
                regionAdapterMappings.RegisterMapping(typeof(ContentControl), ServiceLocator.Current.GetInstance<ContentControlRegionAdapter>());
            }
            return regionAdapterMappings;
        }

        /// <summary>
        /// The behaviors that every region gets.
        /// </summary>
        protected virtual IRegionBehaviorFactory ConfigureDefaultRegionBehaviors()
        {
            var defaultRegionBehaviorTypesDictionary = ServiceLocator.Current.GetInstance<IRegionBehaviorFactory>();
            if (defaultRegionBehaviorTypesDictionary != null)
            {
                defaultRegionBehaviorTypesDictionary.AddIfMissing(AutoPopulateRegionBehavior.BehaviorKey, typeof(AutoPopulateRegionBehavior));
                defaultRegionBehaviorTypesDictionary.AddIfMissing(RegionActiveAwareBehavior.BehaviorKey, typeof(RegionActiveAwareBehavior));
                defaultRegionBehaviorTypesDictionary.AddIfMissing(RegionMemberLifetimeBehavior.BehaviorKey, typeof(RegionMemberLifetimeBehavior));
            }
            return defaultRegionBehaviorTypesDictionary;
        }

        protected virtual void RegisterFrameworkExceptionTypes()
        {
        }

        /// <summary>
        /// Runs the module manager over the catalog.
        /// </summary>
        protected virtual void InitializeModules()
        {
            var manager = ServiceLocator.Current.GetInstance<IModuleManager>();
            manager.Run();
        }

        protected abstract DependencyObject CreateShell();

        protected virtual void InitializeShell()
        {
        }
    }
}
