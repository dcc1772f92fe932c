/*
 * Registers the workflow infrastructure's services with a Unity container. The cache
 * implementation is chosen once, at construction, by whether the Redis helper reports that a cache
 * is in use. The workflow list cache gets a plain registration and the two synchronization
 * contexts are singletons. Configure then turns on interface interception for the workflow service
 * facade.
 */
using Infrastructure.Cache;
using Infrastructure.Cache.Memory;
using Infrastructure.Cache.Redis;
using Infrastructure.Workflow.Cache;
using Infrastructure.Workflow.Interfaces;
using Infrastructure.Workflow.SynchronizationContexts;
using Unity;
using Microsoft.Practices.Unity.InterceptionExtension;
using UnityConfiguration;

namespace Infrastructure.Workflow
{
	public class BusinessRegistry : UnityRegistry
    {
        public BusinessRegistry()
        {
            AddExtension<Interception>();

            if (RedisConnectionHelper.IsUsingCache())
            {
                Register<ICache, RedisCache>();
            }
            else
            {
                Register<ICache, DefaultCache>();
            }

            Register<IWorkflowListCache, WorkflowListCache>();
            Register<IBatchSynchronizationContext, BatchSynchronizationContext>()
                .AsSingleton();
            Register<IResponsiveSynchronizationContext, ResponsiveSynchronizationContext>()
                .AsSingleton();
        }

        public override void Configure(IUnityContainer container)
        {
            base.Configure(container);
            // The facade interface gets an InterfaceInterceptor, so resolved facades are wrapped
            // in an interface proxy rather than subclassed.
            container.Configure<Interception>()
                .SetDefaultInterceptorFor(typeof(Infrastructure.Workflow.Interfaces.Business.Facade.IWorkflowServiceFacade), new InterfaceInterceptor());
        }

    }
}
