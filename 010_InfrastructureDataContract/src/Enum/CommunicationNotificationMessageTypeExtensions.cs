/*
 * Checks whether a notification message type's enum member carries the
 * AvoidSendingMultipleNotificationTheSameDay attribute, leaving the lookup to
 * EnumHelper.AttributeIsDefined.
 */
using Infrastructure.DataContract.Helper;
using System;

namespace Infrastructure.DataContract.Enum
{
    public static class CommunicationNotificationMessageTypeExtensions
    {
        public static bool HasAvoidSendingMultipleNotificationTheSameDayAttribute(this CommunicationNotificationMessageType communicationNotificationMessageType)
        {

            return EnumHelper.AttributeIsDefined<AvoidSendingMultipleNotificationTheSameDay>(communicationNotificationMessageType);
        }
    }
}
