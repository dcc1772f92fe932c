/*
 * Builds the request telling a patient their prescription is ready and being delivered. It fixes
 * the message type, subtype and communication type, and sets template variation to NoIntegration,
 * escalation to zero and version to 1. It carries no appointment time: callers construct it from
 * settings and read Parameters, which holds only store and patient details.
 */
#region

using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using Infrastructure.DataContract.Formatter;
using System;
using System.Collections.Generic;

#endregion

namespace Infrastructure.DataContract.ExternalSystem
{
    public class PatientReadyAndIsBeingDeliveredRequestDataContract : CommunicationRequestDataContract
    {
        /// <summary>
        /// For serializers. Direct calls are flagged by Obsolete and skip the base constructor that
        /// takes settings.
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientReadyAndIsBeingDeliveredRequestDataContract()
        { }

        public PatientReadyAndIsBeingDeliveredRequestDataContract(CommunicationRequestSettings notificationSettings)
            : base(notificationSettings)
        { }

        /// <summary>
        /// Overrides the template variation to NoIntegration, which the appointment requests leave
        /// at the base value.
        /// </summary>
        public override PatientCommunicationNotificationTemplateVariation Variation => PatientCommunicationNotificationTemplateVariation.NoIntegration;

        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.RxReadyForPickup;

        public override PatientCommunicationNotificationMessageSubType MessageSubType => PatientCommunicationNotificationMessageSubType.RxReadyForPickup_ReadyForDelivery;

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType =>
            CommunicationNotificationMessageType.ReadyAndIsBeingDelivered;

        public override int EscalationLevel => 0;

        public override int Version => 1;

        /// <summary>
        /// Four pairs rebuilt on each read. The store phone is formatted, and null names become
        /// empty strings.
        /// </summary>
        public override KeyValuePair<string, string>[] Parameters => new[]
        {
            new KeyValuePair<string, string>("StoreName", StoreName),
            new KeyValuePair<string, string>("StorePhone", PhoneNumberFormatter.GetFormattedPhoneNumber(StorePhone, true)),
            new KeyValuePair<string, string>("PatFirstName", FirstName ?? string.Empty),
            new KeyValuePair<string, string>("PatLastName", LastName ?? string.Empty)
        };
    }
}
