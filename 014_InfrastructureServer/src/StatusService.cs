/*
 * Base classes for service endpoints that resolve facades and proxies from Unity. ServiceBase uses
 * either an assigned container or the global one. It builds a tenant from the current identity and
 * passes it as an ITenant override when resolving a facade, signalling a monitoring component
 * before each resolve. MonitoringRegistrationCache remembers, per name, whether that component is
 * registered. ServiceProxyBase sets up tenant and user context in its constructor unless the
 * incoming action matches a tenant-less method name, and ServiceBase<TFacade, TData> fixes a
 * create-read-update-delete contract.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data.Entity;
using System.Linq;

using Infrastructure.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.Server.Facades;
using Microsoft.Practices.Unity.InterceptionExtension;
using Infrastructure.Server.Common;
using Infrastructure.Server.Interface.Repository;

using Unity;
using Unity.Resolution;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Net.Http;
using Infrastructure.DataContract;

namespace Infrastructure.Server
{
    internal static class MonitoringRegistrationCache
    {
        /// <summary>
        /// Returns the stored answer for a name, or runs the check and stores it. If two threads
        /// race, each returns its own result and TryAdd keeps only the first. Entries are never
        /// removed, so a registration added after the first check stays unseen.
        /// </summary>
        public static bool IsRegistered(string name, Func<bool> isRegisteredFunc)
        {
            bool result;
            if (RegistrationStatuses.TryGetValue(name, out result))
            {
                return result;
            }

            result = isRegisteredFunc.Invoke();
            RegistrationStatuses.TryAdd(name, result);
            return result;
        }

        /// <summary>
        /// Keyed by monitoring name. The empty string stands for the default, unnamed registration.
        /// </summary>
        static readonly ConcurrentDictionary<string, bool> RegistrationStatuses = new ConcurrentDictionary<string, bool>();
    }

    public abstract class ServiceBase
    {
        private IUnityContainer _localContainer;
        public IUnityContainer Container 
        { 
            get
            {
                // With no assigned container, every access falls back to GlobalContainer.Unity.
                // Assigning null restores that fallback.
                return _localContainer ?? GlobalContainer.Unity;
            }
            
            set
            {
                _localContainer = value;
            }
        }

        protected virtual string MonitoringName
        {
            get
            {
                // Defaults to the runtime type name. For example, a derived class OrderService
                // yields "OrderService", which KeepAlive uses as the named registration to look
                // for.
                return GetType().UnderlyingSystemType.Name;
            }
        }

        protected virtual List<ResolverOverride> GetFacadeCreationOverride()
        {
            ITenant tenant;
            IUserContext userContext;

            // The user context is resolved but only the tenant goes into the overrides. Derived
            // classes can override this method to add more.
            InitializeContext(out tenant, out userContext);

            var overrides = new List<ResolverOverride>() 
            { 
               new DependencyOverride<ITenant>(tenant)
            };

            return overrides;
        }

        protected void InitializeContext(out ITenant tenant, out IUserContext userContext)
        {
            //Clear the current context because Workflow may hold the CurrentContext for asynchronous calls causing us to have the initial tenant and not the newly aqquired authenticated one.
            Context.GlobalContext.Clear();

            var provider = Container.Resolve<IUserContextProvider>();

            // The as cast yields null for an identity that is not a ClaimsIdentity, and that null
            // is what Tenant receives.
            tenant = new Tenant(provider.Identity as System.Security.Claims.ClaimsIdentity);
            userContext = Container.Resolve<IUserContext>();
        }

        protected virtual T CreateFacade<T>()
        {
            return CreateFacade<T>(GetFacadeCreationOverride());
        }

        protected virtual T CreateFacade<T>(List<ResolverOverride> overrides)
        {
            // Runs before every facade resolve, so each facade creation signals the monitoring
            // component.
            KeepAlive();
            return Container.Resolve<T>(overrides.ToArray());
        }
        protected void KeepAlive()
        {
            //check if the current service name is registered, otherwise fall back to default (unnamed)
            if (MonitoringRegistrationCache.IsRegistered(MonitoringName, () => Container.IsRegistered<Server.Components.Interfaces.IMonitoringComponent>(MonitoringName)))
            {
                Container.Resolve<Server.Components.Interfaces.IMonitoringComponent>(MonitoringName).KeepAlive();
            }
            else if (MonitoringRegistrationCache.IsRegistered(string.Empty, () => Container.IsRegistered<Server.Components.Interfaces.IMonitoringComponent>()))
            {
                Container.Resolve<Server.Components.Interfaces.IMonitoringComponent>().KeepAlive();
            }
            else
            {
                // Trace.Fail reports through the trace listeners. Whether the facade resolve that
                // follows still runs depends on those listeners.
                Trace.Fail("IMonitoringComponent must be registered!");
            }
        }
    }

    public abstract class ServiceProxyBase<TFacadeInterface, TProxyInterface> : ServiceBase<TFacadeInterface>
        where TFacadeInterface : class, Facades.Interfaces.IFacade
        where TProxyInterface : class, Infrastructure.Interface.IRequestResponseService
    {
        protected DataContract.IUserContext UserContext { get; private set; }
        protected DataContract.ITenant Tenant { get; private set; }

        /// <summary>
        /// We need to override this if we have a service(s) that does not require a tenant
        /// </summary>
     
        protected virtual string[] TenantLessMethodNames
        {
            // Read from the base constructor, so an override runs before the derived class's
            // constructor body and must not depend on fields that body sets.
            get { return null; }
        }

        protected ServiceProxyBase()
        {
            // Despite its name, a true value means context initialization is skipped.
            var initializeContextFlag = false;

            if (TenantLessMethodNames != null && TenantLessMethodNames.Any() && OperationContext.Current != null && OperationContext.Current.IncomingMessageHeaders != null && !string.IsNullOrEmpty(OperationContext.Current.IncomingMessageHeaders.Action))
            {
                // Matching is by suffix and ignores case. For example, an Action ending in
                // "IService/GetVersion" matches the entry "getversion".
                if (TenantLessMethodNames.Any(i => OperationContext.Current.IncomingMessageHeaders.Action.EndsWith(i, StringComparison.OrdinalIgnoreCase)))
                {
                    initializeContextFlag = true;
                }
            }

            if (!initializeContextFlag)
            {
                ITenant tenant;
                IUserContext userContext;

                InitializeContext(out tenant, out userContext);

                // When initialization is skipped, Tenant and UserContext stay null, and
                // CreateProxy passes those nulls to CurrentContext.
                Tenant = tenant;
                UserContext = userContext;
            }
        }

        protected virtual TProxyInterface CreateProxy()
        {
            // The proxy is resolved inside a CurrentContext scope built from the stored tenant and
            // user context. The scope is disposed on return, so only resolution-time code sees it.
            using (var context = new Infrastructure.Server.Context.CurrentContext(Tenant, (UserContext), null))
            {
                return Container.Resolve<TProxyInterface>();
            }
        }
    }
    public abstract class ServiceBase<TFacadeInterface> : ServiceBase
        where TFacadeInterface : class, Facades.Interfaces.IFacade
    {        
        /// <summary>
        /// Resolves the service's own facade type with the default tenant override.
        /// </summary>
        protected virtual TFacadeInterface CreateFacade()
        {
            return CreateFacade<TFacadeInterface>();
        }

        protected virtual TFacadeInterface CreateFacade(List<ResolverOverride> overrides)
        {
            return CreateFacade<TFacadeInterface>(overrides);
        }
    }

    public abstract class ServiceBase<TFacade, TData> : ServiceBase<TFacade>
          where TFacade : class, Facades.Interfaces.IFacade
          where TData : class, Infrastructure.DataContract.Interface.IDataContract
    {

        /// <summary>
        /// Derived services must supply all four operations. Create returns a base data contract,
        /// and Update and Delete return an empty contract.
        /// </summary>
        public abstract Response<DataContractBase> Create(Request<TData> request);

        public abstract Response<TData> Read(Request<DataContract.DataContractBase> request);

        public abstract Response<DataContract.Common.EmptyDataContract> Update(Infrastructure.DataContract.Message.Request<TData> request);

        public abstract Response<DataContract.Common.EmptyDataContract> Delete(Infrastructure.DataContract.Message.Request<DataContract.DataContractBase> request);

        /// <summary>
        /// Wraps the data in a Response with only its DataContract set.
        /// </summary>
        protected Response<TDataContract> CreateResponse<TDataContract>(TDataContract data)
        {
            return new Response<TDataContract>() { DataContract = data };
        }
    }
}
