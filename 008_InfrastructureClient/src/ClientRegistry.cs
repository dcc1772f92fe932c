/*
 * Registers the SignalR session notification client in a Unity container as the single
 * ISessionNotificationClient instance.
 */
namespace Infrastructure.Client
{
    using Unity;
    using Unity.Lifetime;
    using UnityConfiguration;
    using Notification;
    using Notification.SignalR;

    public class ClientRegistry : UnityRegistry
    {
        public static void Register(IUnityContainer container)
        {
            container.RegisterType<ISessionNotificationClient, SignalRSessionNotificationClient>(new ContainerControlledLifetimeManager());
        }
    }
}
