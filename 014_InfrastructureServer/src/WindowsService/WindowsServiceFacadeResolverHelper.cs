using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Common;
using Infrastructure.DataContract;
using Infrastructure.Server.Components.Interfaces;
using Infrastructure.Server.Context;
using Infrastructure.Server.Facades.Interfaces;
using Infrastructure.Server.Interface.Component;
using Unity;
using Unity.Resolution;

namespace Infrastructure.Server.WindowsService
{
    /// <summary>
    /// Resolve module for WindowService on provided user context
    /// </summary>
    public static class WindowsServiceFacadeResolverHelper
    {
        /// <summary>
        /// This method will resolve the specific facade object for asynchronous call
        /// from windows service
        /// Interception and transaction is skipped
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static T ResolveFacade<T>() where T : IFacade
        {
            // Every resolve first touches the monitoring component, so it is created and kept
            // alive even when no facade has been built yet.
            KeepAlive();

            T facade = GlobalContainer.Unity.Resolve<T>();
            //windows serviec calls are bulky and time consuming. 
            //interception may timeout because of this and it doesnt add much value
            facade.SkipInterceptionProcessing = true;
            // Transactions are always skipped here, and no user or tenant context is set, so the
            // facade runs with whatever context the thread already holds.
            facade.SkipTransaction = true;
            return facade;
        }

        /// <summary>
        /// This method will resolve the specific facade object for windows service
        /// Interception and transaction is skipped when skipInterception = true
        /// Usually this is used from receiver where we want to avoid additional processing
        /// like overhead of interception and transaction
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static T ResolveFacade<T>(IUserContext userContext, bool skipInterception = true) where T : IFacade
        {
            // Culture, user context and tenant are set before the resolve, so any constructor that
            // reads them during the resolve sees this user's values.
            KeepAlive();

            // Set current cultures
            System.Threading.Thread.CurrentThread.CurrentUICulture = userContext.Culture;
            System.Threading.Thread.CurrentThread.CurrentCulture = userContext.Culture;

            // These are set on shared global context and are not reset afterwards, so the next
            // call on the same thread keeps this user and tenant until it overwrites them.
            GlobalContext.SetCurrentUserContext(userContext);
            GlobalContext.SetCurrentTenant(new Tenant(userContext));
            // The overrides inject this call's tenant and user context into every dependency in
            // the graph that asks for ITenant or IUserContext.
            T facade = GlobalContainer.Unity.Resolve<T>(GetOverride(userContext));

            //windows serviec calls are bulky and time consuming. 
            //interception may timeout because of this and it doesnt add much value
            facade.SkipInterceptionProcessing = skipInterception;
            // Interception can be turned on by the caller, but transactions are skipped whatever
            // skipInterception says.
            facade.SkipTransaction = true;
            return facade;
        }

        /// <summary>
        /// This method will resolve the specific component object for asynchronous call
        /// from windows service
        /// Interception and transaction is skipped
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static T ResolveComponent<T>() where T : IComponent
        {
            KeepAlive();

            // No culture, user or tenant is set here, so the component relies on the context
            // already on the thread.
            return GlobalContainer.Unity.Resolve<T>();
        }

        /// <summary>
        /// This method will resolve the specific component object for windows service
        /// Interception and transaction is skipped 
        /// Usually this is used from receiver where we want to avoid additional processing
        /// like overhead of interception and transaction
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static T ResolveComponent<T>(IUserContext userContext) where T : IComponent
        {
            KeepAlive();

            // Set current cultures
            System.Threading.Thread.CurrentThread.CurrentUICulture = userContext.Culture;
            System.Threading.Thread.CurrentThread.CurrentCulture = userContext.Culture;

            // Same order as the facade overload: the context is set before the resolve so
            // dependencies built during it see this user and tenant.
            GlobalContext.SetCurrentUserContext(userContext);
            GlobalContext.SetCurrentTenant(new Tenant(userContext));
            return GlobalContainer.Unity.Resolve<T>(GetOverride(userContext));
        }

        /// <summary>
        /// This method will return the desired Interface Implementation
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="keepAlive"></param>
        /// <returns></returns>
        public static T ResolveInterface<T>(bool keepAlive = true)
        {
            // Callers can pass false to resolve without creating the monitoring component as a
            // side effect.
            if (keepAlive)
            {
                KeepAlive();
            }

            return GlobalContainer.Unity.Resolve<T>();
        }

        /// <summary>
        /// Keeps Monitoring Component Alive incase the component is not created yet.
        /// </summary>
        private static void KeepAlive()
        {
            // Keep Monitoring Alive.
            GlobalContainer.Unity.Resolve<IMonitoringComponent>().KeepAlive();
        }

        /// <summary>
        /// Get overide ObjectReferenece for all resolve
        /// while calling the facade/component from windows service
        /// </summary>
        /// <param name="userContext"></param>
        /// <returns></returns>
        private static ResolverOverride[] GetOverride(IUserContext userContext)
        {
            // Convert.ToInt16 throws OverflowException for a tenant id outside -32768..32767, and
            // a null id becomes 0.
            Tenant tenant = new Tenant(Convert.ToInt16(userContext.TenantId), userContext.TenantUniqueId, userContext.TenantName);
            return new List<ResolverOverride>
            {
                new DependencyOverride<ITenant>(tenant),
                new DependencyOverride<IUserContext>(userContext)
            }.ToArray();
        }
    }
}
