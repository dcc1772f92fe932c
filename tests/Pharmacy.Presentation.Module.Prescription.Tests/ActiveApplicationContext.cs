using Castle.DynamicProxy;
using CommonServiceLocator;
using Microsoft.Practices.Prism.UnityExtensions;
using Pharmacy.Presentation.Context;
using Unity;

namespace Pharmacy.Presentation.Module.Prescription.Tests
{
    /// <summary>
    /// An active application context, so that the controllers' queue hands its answers on.
    /// </summary>
    internal sealed class ActiveApplicationContext : IInterceptor
    {
        /// <summary>
        /// Puts an active application context in the service locator.
        /// </summary>
        public static void Register()
        {
            var container = new UnityContainer();
            container.RegisterInstance(new ProxyGenerator().CreateInterfaceProxyWithoutTarget<IApplicationContext>(new ActiveApplicationContext()));
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocatorAdapter(container));
        }

        public void Intercept(IInvocation invocation)
        {
            if (invocation.Method.Name == "get_" + nameof(IApplicationContext.IsActive))
            {
                invocation.ReturnValue = true;
            }
        }
    }
}
