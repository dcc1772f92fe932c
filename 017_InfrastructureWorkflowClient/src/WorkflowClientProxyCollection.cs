/*
 * Holds workflow entity proxies by string key in a concurrent dictionary, where reads, adds and
 * removes never throw for missing or repeated keys.
 */
using Infrastructure.Workflow.Client.Interface;
using System.Collections.Concurrent;

namespace Infrastructure.Workflow.Client
{
    public class WorkflowClientProxyCollection
       : ConcurrentDictionary<string, IWorkflowEntityProxyBase>
    {
        /// <summary>
        /// Hides the base indexer, so reading an absent key gives null; there is no setter.
        /// </summary>
        public new IWorkflowEntityProxyBase this[string key]
        {
            get
            {
                if (TryGetValue(key, out var proxy))
                    return proxy;
                else
                    return null;
            }
        }

        public void Add(string key, IWorkflowEntityProxyBase item)
        {
            // Null items and null or empty keys are silently skipped.
            if (item == null || string.IsNullOrEmpty(key))
            {
                return;
            }
            // A later add under an existing key replaces the old proxy.
            AddOrUpdate(key, item, (keyAlreadyExist, oldValue) => item);
        }

        public void Remove(string key)
        {
            TryRemove(key, out _);
        }
    }
}
