/*
 * Caches one workflow proxy for each pair of key and proxy type. The first request for a pair
 * resolves a new proxy from the Unity container through the service locator, stamps the key on it
 * and stores it. Later requests for the same pair return the stored instance.
 */
using Infrastructure.Workflow.Client.Interface;
using CommonServiceLocator;
using Unity;
using System;
using System.Collections.Concurrent;

namespace Pharmacy.Presentation.Providers
{
    public class ProxyProvider : IProxyProvider
    {
        #region Attributes

        private ConcurrentDictionary<Tuple<Guid, Type>, IWorkflowProxyBase> _proxies;
        private IUnityContainer Container => ServiceLocator.Current.GetInstance<IUnityContainer>();

        #endregion

        #region Singleton

        public ProxyProvider()
        {
            _proxies = new ConcurrentDictionary<Tuple<Guid, Type>, IWorkflowProxyBase>();
        }

        #endregion Singleton

        #region Methods

        public T GetProxy<T>(Guid key) where T : class, IWorkflowProxyBase
        {
            var tuple = new Tuple<Guid, Type>(key, typeof(T));
            if (_proxies.ContainsKey(tuple))
            {
                return _proxies[tuple] as T;
            }

            var proxy = Container.Resolve<T>();
            proxy.KeyIdentifier = key;

            // If another thread stored the same pair first, TryAdd fails and the read below
            // returns that thread's proxy instead of this one.
            _proxies.TryAdd(tuple, proxy);

            return _proxies[tuple] as T;
        }
        #endregion Methods
    }
}
