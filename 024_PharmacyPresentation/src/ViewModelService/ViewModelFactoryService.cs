/*
 * Resolves view models from a Unity container by choosing one of three registrations: a
 * fast-user-access named one, a province named one or the default one. It caches which kind
 * applies for each type and pair of context names. The constructor pulls the application context,
 * user context manager and validation helper from the container and builds the event service
 * around its messenger, so those registrations must exist before construction. GetViewModelFactory
 * passes the container itself as an IUnityContainer dependency override ahead of any caller
 * overrides. Dispose only drops these references and sets Disposed, which view models check before
 * touching the event service.
 */
using Infrastructure.Client.Security;
using Infrastructure.Common;
using Unity;
using Unity.Resolution;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Container.Interface;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.ViewModelService
{
    public class ViewModelFactoryService : IViewModelFactoryService, IDisposable
    {
        private enum RegistrationType
        {
            None = 0,
            FastUserAccess = 1,
            Province = 2,
            Global = 3
        };

        /// <summary>
        /// The key is the view-model type plus the identifiers for the current fast-user-access
        /// mode and active province, so a change of either context gives a new key and a fresh
        /// lookup.
        /// </summary>
        private readonly Dictionary<Tuple<Type, string, string>, RegistrationType> _registrations = new Dictionary<Tuple<Type, string, string>, RegistrationType>();

        public bool Disposed { get; protected set; }

        public IUnityContainer ViewModelContainer { get; private set; }

        public Event.IEventService EventService { get; private set; }

        public IApplicationContext ApplicationContext { get; private set; }
        public IUserContextManager UserContextManager { get; private set; }
        public Infrastructure.Common.Interfaces.IValidationHelper ValidationHelper { get; private set; }

        public ViewModelFactoryService(IUnityContainer viewModelContainer)
        {
            ViewModelContainer = viewModelContainer;
            // The event service is created here rather than resolved, wrapping the messenger
            // resolved from the container.
            EventService = new Event.EventService(ViewModelContainer.Resolve<IMessenger>());
            ApplicationContext = ViewModelContainer.Resolve<IApplicationContext>();
            UserContextManager = viewModelContainer.Resolve<IUserContextManager>();
            ValidationHelper = viewModelContainer.Resolve<Infrastructure.Common.Interfaces.IValidationHelper>();

        }

        public T GetViewModelFactory<T>(ResolverOverride[] dependencies = null) where T : class, Infrastructure.WPF.ViewModelService.IViewModel
        {
            // Stays null when no registration matches, so callers get null rather than an
            // exception.
            T resultType = null;
            RegistrationType registrationType;
            // The registration kind is looked up once per type and context names and then cached; the lock with a
            // second check keeps two threads from adding the same key.
            Tuple<Type, string, string> registrationKey = Tuple.Create(typeof(T), TypeIdentifier.GetIdentifier<T>(ApplicationContext.FastUserAccessMode), TypeIdentifier.GetIdentifier<T>(ApplicationContext.ActiveProvince));
            // The first read happens without the lock, so a key already cached skips locking.
            if(!_registrations.TryGetValue(registrationKey, out registrationType))
            {
                lock(_registrations)
                {
                    if (!_registrations.TryGetValue(registrationKey, out registrationType))
                    {
                        // Priority: a fast-user-access named registration, then a province named
                        // registration, then the default one. Only the kind is cached, keyed by the
                        // current context names; the name is recomputed on each call.
                        if (ViewModelContainer.IsRegistered<T>(TypeIdentifier.GetIdentifier<T>(ApplicationContext.FastUserAccessMode)))
                        {
                            registrationType = RegistrationType.FastUserAccess;
                        }
                        else if (ViewModelContainer.IsRegistered<T>(TypeIdentifier.GetIdentifier<T>(ApplicationContext.ActiveProvince)))
                        {
                            registrationType = RegistrationType.Province;
                        }
                        else if (ViewModelContainer.IsRegistered<T>())
                        {
                            registrationType = RegistrationType.Global;
                        }
                        else
                        {
                            // None is cached too, so a missing registration is not probed again
                            // for the same key.
                            registrationType = RegistrationType.None;
                        }
                        _registrations.Add(registrationKey, registrationType);
                    }
                } 
            }
           

            // Caller overrides are appended after the container override, and a null array adds
            // nothing.
            List<ResolverOverride> resolverOverrideCollection = new List<ResolverOverride>{ new DependencyOverride<IUnityContainer>(ViewModelContainer) };
            if(dependencies != null)
            {
                resolverOverrideCollection.AddRange(dependencies);
            }
            // Resolves with the name matching the cached kind; for None no branch runs and null is
            // returned.
            if (registrationType == RegistrationType.Province)
            {
                resultType = ViewModelContainer.Resolve<T>(TypeIdentifier.GetIdentifier<T>(ApplicationContext.ActiveProvince), resolverOverrideCollection.ToArray());
            }
            else if (registrationType == RegistrationType.FastUserAccess)
            {
                resultType = ViewModelContainer.Resolve<T>(TypeIdentifier.GetIdentifier<T>(ApplicationContext.FastUserAccessMode), resolverOverrideCollection.ToArray());
            }
            else if (registrationType == RegistrationType.Global)
            {
                resultType = ViewModelContainer.Resolve<T>(resolverOverrideCollection.ToArray());
            }
            return resultType;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Runs once, since later calls find Disposed set and do nothing; it only clears references
        /// and disposes none of the objects they point to.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (!Disposed)
            {
                if (disposing)
                {
                    // Dispose managed state (managed objects).
                    EventService = null;
                    ApplicationContext = null;
                    UserContextManager = null;
                    ValidationHelper = null;
                    ViewModelContainer = null;
                }

                Disposed = true;
            }
        }
    }
}
