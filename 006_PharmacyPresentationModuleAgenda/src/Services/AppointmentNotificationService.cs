/*
 * Listens for agenda appointment notifications and opens the appointment notification view for
 * those meant for the current user. The constructor captures the dispatcher of the thread that
 * builds the service. Navigation is later run on that dispatcher, whatever thread a notification
 * arrives on. The notification handler is registered with the client on each connect event, not at
 * construction, so nothing is handled before the first connect.
 */
using Infrastructure.Common.Extension;
using Infrastructure.WPF.PrismEvent;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;
using System;
using System.Windows.Threading;

namespace Pharmacy.Presentation.Module.Agenda.Services
{
    public class AppointmentNotificationService : IAppointmentNotificationService
    {
        private readonly IApplicationContext _applicationContext;
        private readonly IWorkflowClientController _notificationClient;
        private readonly IViewportManager _viewportManager;
        private readonly Dispatcher _dispatcher;

        public AppointmentNotificationService(IApplicationContext applicationContext, IWorkflowClientController notificationClient, IViewportManager viewPortManager, IEventManager eventManager)
        {
            _applicationContext = applicationContext;
            _notificationClient = notificationClient;
            _viewportManager = viewPortManager;
            _dispatcher = Dispatcher.CurrentDispatcher;
            eventManager.Subscribe<NotificationClientConnectEvent>(e => _notificationClient.SubscribeAgendaAppointmentNotification(OnReceiveNotification));
        }

        private void OnReceiveNotification(Pharmacy.DataContract.Agenda.AppointmentNotificationDataContract notification)
        {
            // A notification passes if it names no user, names the active user, or marks its user
            // as offline. For example, one sent to a different user who is online is ignored.
            if (notification.ApplicationUserUniqueId.IsNullOrEmpty() || notification.ApplicationUserUniqueId.Value == _applicationContext.ActiveUser.UserUid || notification.IsApplicationUserOffline)
            {
                var parameterCollection = new ViewParameterCollection
                {
                    { "AppointmentNotified", notification }
                };


                _dispatcher.LaunchInUiThread(() =>
                    _viewportManager.RequestNavigate(ViewportViews.AppointmentNotification, parameterCollection),
                    DispatcherPriority.Normal
                );
            }
        }
    }
}
