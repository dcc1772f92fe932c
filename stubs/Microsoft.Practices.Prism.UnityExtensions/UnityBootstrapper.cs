// Stand-in for Prism 4 Unity extensions (Microsoft.Practices.Prism.UnityExtensions): UnityBootstrapper on Unity 5, written from the callers.
using System;
using System.Globalization;
using System.Windows;
using CommonServiceLocator;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Lifetime;

namespace Microsoft.Practices.Prism.UnityExtensions
{
    /// <summary>
    /// Starts the application on a Unity container: registers the Prism services, sets the service locator,
    /// builds the shell and initializes the modules of the catalog.
    /// </summary>
    public abstract class UnityBootstrapper : Bootstrapper
    {
        private bool _useDefaultConfiguration = true;

        public IUnityContainer Container { get; protected set; }

        public override void Run(bool runWithDefaultConfiguration)
        {
            _useDefaultConfiguration = runWithDefaultConfiguration;

            Logger = CreateLogger();
            if (Logger == null)
                throw new InvalidOperationException("The logger cannot be null.");
            Logger.Log("Logger was created successfully.", Category.Debug, Priority.Low);

            ModuleCatalog = CreateModuleCatalog();
            if (ModuleCatalog == null)
                throw new InvalidOperationException("The module catalog cannot be null.");
            ConfigureModuleCatalog();

            Container = CreateContainer();
            if (Container == null)
                throw new InvalidOperationException("The Unity container cannot be null.");
            ConfigureContainer();

            ConfigureServiceLocator();
            ConfigureRegionAdapterMappings();
            ConfigureDefaultRegionBehaviors();
            RegisterFrameworkExceptionTypes();

            Logger.Log("Creating the shell.", Category.Debug, Priority.Low);
            Shell = CreateShell();
            if (Shell != null)
            {
                RegionManager.SetRegionManager(Shell, Container.Resolve<IRegionManager>());
                RegionManager.UpdateRegions();
                InitializeShell();
            }

            if (Container.IsRegistered<IModuleManager>())
            {
                Logger.Log("Initializing modules.", Category.Debug, Priority.Low);
                InitializeModules();
            }

            Logger.Log("Bootstrapper sequence completed.", Category.Debug, Priority.Low);
        }

        protected override void ConfigureServiceLocator()
        {
            var serviceLocator = Container.Resolve<IServiceLocator>();
            ServiceLocator.SetLocatorProvider(() => serviceLocator);
        }

        /// <summary>
        /// Registers the logger, the catalog and, with the default configuration, the Prism services.
        /// </summary>
        protected virtual void ConfigureContainer()
        {
            Container.RegisterInstance<ILoggerFacade>(Logger);
            Container.RegisterInstance(ModuleCatalog);

            if (!_useDefaultConfiguration)
                return;

            RegisterTypeIfMissing(typeof(IServiceLocator), typeof(UnityServiceLocatorAdapter), true);
            RegisterTypeIfMissing(typeof(IModuleInitializer), typeof(ModuleInitializer), true);
            RegisterTypeIfMissing(typeof(IModuleManager), typeof(ModuleManager), true);
            RegisterTypeIfMissing(typeof(RegionAdapterMappings), typeof(RegionAdapterMappings), true);
            RegisterTypeIfMissing(typeof(IRegionManager), typeof(RegionManager), true);
            RegisterTypeIfMissing(typeof(IEventAggregator), typeof(EventAggregator), true);
            RegisterTypeIfMissing(typeof(IRegionViewRegistry), typeof(RegionViewRegistry), true);
            RegisterTypeIfMissing(typeof(IRegionBehaviorFactory), typeof(RegionBehaviorFactory), true);
            RegisterTypeIfMissing(typeof(IRegionNavigationJournalEntry), typeof(RegionNavigationJournalEntry), false);
            RegisterTypeIfMissing(typeof(IRegionNavigationJournal), typeof(RegionNavigationJournal), false);
            RegisterTypeIfMissing(typeof(IRegionNavigationService), typeof(RegionNavigationService), false);
            RegisterTypeIfMissing(typeof(IRegionNavigationContentLoader), typeof(RegionNavigationContentLoader), true);
        }

        protected override void InitializeModules()
        {
            IModuleManager manager;
            try
            {
                manager = Container.Resolve<IModuleManager>();
            }
            catch (ResolutionFailedException ex)
            {
                if (ex.Message.Contains("IModuleCatalog"))
                    throw new InvalidOperationException("The module catalog is not registered in the container.", ex);
                throw;
            }
            manager.Run();
        }

        protected virtual IUnityContainer CreateContainer()
        {
            return new UnityContainer();
        }

        /// <summary>
        /// Registers the mapping unless the type is registered already.
        /// </summary>
        protected void RegisterTypeIfMissing(Type fromType, Type toType, bool registerAsSingleton)
        {
            if (fromType == null)
                throw new ArgumentNullException(nameof(fromType));
            if (toType == null)
                throw new ArgumentNullException(nameof(toType));

            if (Container.IsRegistered(fromType))
            {
                Logger.Log(string.Format(CultureInfo.CurrentCulture, "Type {0} was already registered.", fromType.Name), Category.Debug, Priority.Low);
                return;
            }

            if (registerAsSingleton)
                Container.RegisterType(fromType, toType, new ContainerControlledLifetimeManager());
            else
                Container.RegisterType(fromType, toType);
        }
    }
}
