/*
 * Describes a disposable factory that resolves view models from a Unity container. It also exposes
 * the shared application context, event service, user context manager, validation helper and its
 * disposed state.
 */
using System;
using Infrastructure.Client.Security;
using Infrastructure.Common.Interfaces;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.ViewModelService.Event;
using Unity;
using Unity.Resolution;
using Infrastructure.WPF.ViewModelService;

namespace Pharmacy.Presentation.Container.Interface
{
    public interface IViewModelFactoryService : IDisposable
    {
        IUnityContainer ViewModelContainer { get; }
        IApplicationContext ApplicationContext { get; }
        IEventService EventService { get; }
        IUserContextManager UserContextManager { get; }
        IValidationHelper ValidationHelper { get; }
        bool Disposed { get; }

        /// <summary>
        /// The overrides array defaults to null, and T must be a class implementing IViewModel.
        /// </summary>
        T GetViewModelFactory<T>(ResolverOverride[] dependencies = null) where T : class, IViewModel;
    }
}
