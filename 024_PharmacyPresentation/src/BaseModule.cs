/*
 * Base class for Prism modules that register types in a Unity container and set up regions. The
 * constructor checks its arguments. When an IEventManager is already registered, it announces the
 * module by publishing a BootEvent that carries the module name. Prism then calls Initialize,
 * which runs the subclass's container setup first and the region setup second, so region code can
 * resolve what the container step registered.
 */
using System;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Unity.Lifetime;
using Infrastructure.WPF.PrismEvent;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation
{
    public abstract class BaseModule : IModule
    {
        #region Properties
        private readonly IUnityContainer _container;
        private readonly IRegionManager _regionManager;
        #endregion

        #region Abstract
        public abstract void Configure(IUnityContainer container);
        #endregion

        #region IModule
        protected BaseModule(IUnityContainer container, IRegionManager regionManager, string moduleName)
        {
            if (container == null)
                throw new ArgumentNullException("container");

            if (regionManager == null)
                throw new ArgumentNullException("regionManager");

            // The BootEvent goes out during construction, before the fields are assigned and
            // before Initialize runs.
            if (container.IsRegistered<IEventManager>())
            {
                container.Resolve<IEventManager>().Publish<BootEvent>(new BootEvent { Message = moduleName, IsModuleInit = true });
            }

            _container = container;
            _regionManager = regionManager;
        }

        public virtual void Initialize()
        {
            Configure(_container);
            Configure(_regionManager, _container);
        }
        public virtual void Configure(IRegionManager regionManager, IUnityContainer container)
        {
        }
        #endregion

        /// <summary>
        /// An existing registration for TFrom is left untouched, so the first module to register a
        /// type keeps it. A singleton registration shares one instance per container.
        /// </summary>
        protected static void RegisterTypeIfMissing<TFrom, TTo>(IUnityContainer container, bool registerAsSingleton) where TTo : TFrom
        {
            if (container.IsRegistered<TFrom>() == false)
            {
                if (registerAsSingleton)
                    container.RegisterType<TFrom, TTo>(new ContainerControlledLifetimeManager());
                else container.RegisterType<TFrom, TTo>();
            }
        }
    }
}
