/*
 * Carries the two values a notification lookup needs: which notification, by its Guid, and which
 * communication notification type.
 */
using Infrastructure.DataContract;
using System;

namespace Infrastructure.DataContract.ExternalSystem
{
    public class GetNotificationRequestDataContract : DataContractBase
    {
        #region Service Parameters

        public Guid NotificationGuid;

        public Infrastructure.DataContract.Enum.CommunicationNotificationType NotificationType;
        #endregion

        public GetNotificationRequestDataContract() { }
    }
}
