/*
 * Keeps one process-wide Unity container, configured with CommonRegistry, created on first read
 * under a lock. The setter lets callers replace it.
 */
using Unity;
using UnityConfiguration;

namespace Infrastructure.Common
{
    public static class GlobalContainer
    {
        private static readonly object UnityLock = new object();
        private static IUnityContainer _unityContainer;

        /// <summary>
        /// Each call builds a new container, separate from the shared one held by Unity.
        /// </summary>
        public static IUnityContainer CreateUnityContainer()
        {
            var result = new UnityContainer();
            result.Configure(unityRegistry =>
            {
                unityRegistry.AddRegistry<CommonRegistry>();
            });
            return result;
        }

        public static IUnityContainer Unity
        {
            get
            {
                // Double-checked locking: the outer check skips the lock once a container exists.
                // The inner check stops two waiting threads from each creating one.
                if (_unityContainer == null)
                {
                    lock (UnityLock)
                    {
                        if (_unityContainer == null)
                        {
                            _unityContainer = CreateUnityContainer();
                        }
                    }
                }

                return _unityContainer;
            }
            // Assigning null makes the next read build a fresh container.
            set
            {
                lock (UnityLock)
                {
                    _unityContainer = value;
                }
            }
        }
    }
}
