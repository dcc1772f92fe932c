/*
 * Exposes a process-wide IServiceLocator. It is created on first read over a new, empty
 * UnityContainer, unless SetServiceLocator has installed one already.
 */
using CommonServiceLocator;
using Unity;
using Unity.ServiceLocation;

namespace Infrastructure.Server
{    
    public static class ServiceLocator
    {
        static IUnityContainer _serviceLocatorContainer;
        static IServiceLocator _current;
      
        public static IServiceLocator Current
        {
            get
            {
                // The first read creates the locator. Later reads return that same instance until
                // SetServiceLocator replaces it.
                return _current ?? (_current = InitServicelocator());
            }
        }

        internal static void SetServiceLocator(IServiceLocator serviceLocator)
        {
            _current = serviceLocator;
        }

        static IServiceLocator InitServicelocator()
        {
            _serviceLocatorContainer = new UnityContainer();
            return new UnityServiceLocator(_serviceLocatorContainer);
        }
    }
}
