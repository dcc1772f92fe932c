/*
 * Describes a session notification connection that holds a settable tenant and system credential
 * token, connects and disconnects, and reports session updates, list refreshes and notification
 * errors through three multi-thread events.
 */
using Infrastructure.Common;
using Infrastructure.Common.Event;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Session;

namespace Infrastructure.Client.Notification
{
    public interface ISessionNotificationClient
    {
        int TenantId { get; set; }

        CredentialToken SystemCredentialToken { get; set; }

        IMultiThreadEvent<NotificationError> OnSessionException { get; }
        IMultiThreadEvent<SessionUpdateDataContract> OnSessionUpdate { get; }
        IMultiThreadEvent<SessionRefreshListDataContract> OnSessionRefreshList { get; }

        void ConnectSession();

        void Disconnect();
    }
}
