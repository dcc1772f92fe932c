using Infrastructure.DataContract.ExternalSystem;
using Infrastructure.DataContract.Patient;
using System;

namespace Infrastructure.DataContract.Patient
{
    /// <summary>
    /// Helper methods to convert the communication notification to other data contract
    /// </summary>
    public static class CommunicationNotificationDataContractExtensions
    {
        /// <summary>
        /// Converts the communication notification to the notification request
        /// </summary>
        /// <param name="communicationNotification">The notification data contract.</param>
        /// <returns>The get notification request data contract.</returns>
        public static GetNotificationRequestDataContract ToGetNotificationRequest(this CommunicationNotificationDataContract communicationNotification)
        {
            // A null source gives a null request instead of throwing.
            if (communicationNotification == null)
            {
                return null;
            }

            // A null NotificationGuid becomes Guid.Empty; the request always has a value.
            var notification = new GetNotificationRequestDataContract
            {
                UniqueId = communicationNotification.UniqueId,
                NotificationGuid = communicationNotification.NotificationGuid ?? Guid.Empty,
                NotificationType = communicationNotification.NotificationType
            };

            return notification;
        }
    }
}
