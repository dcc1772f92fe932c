/*
 * Builds the ready-for-pickup notice sent when a mail-order or courier shipment has been
 * delivered. A caller creates it with settings, fills the delivery date, tracking number and
 * carrier through SetDeliveredAttributes, and then reads Parameters. The two display properties
 * turn the nullable values into culture-specific text, and the routing values are constants.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem.Interface;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;

namespace Infrastructure.DataContract.ExternalSystem
{
    public class PatientReadyToPickupDeliveredRequestDataContract : CommunicationRequestDataContract, ICommunicationRequestDeliveredAttribute
    {
        /// <summary>
        /// Nullable so that an unknown delivery date or carrier can be held as null. Each display
        /// property then yields an empty string.
        /// </summary>
        public DateTime? DeliveredDateTime;
        public string TrackingNumber;
        public DeliveryCarrier? DeliveryCarrier;

        /// <summary>
        /// Exists for serializers. The Obsolete mark warns on direct use.
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientReadyToPickupDeliveredRequestDataContract()
        {
        }

        public PatientReadyToPickupDeliveredRequestDataContract(CommunicationRequestSettings notificationSettings) : base(notificationSettings)
        {
        }

        /// <summary>
        /// Null gives "". Otherwise it is the date alone, localized to the contract's culture, so
        /// any time of day is not shown.
        /// </summary>
        public string DeliveredDateTimeText => DeliveredDateTime != null 
            ? DateTimeFormatter.GetLocalizedDate(DeliveredDateTime.Value, LanguageCultureInfo) 
            : "";

        /// <summary>
        /// Null gives "". Otherwise EnumHelper looks up localized text for the carrier in the
        /// contract's culture.
        /// </summary>
        public string DeliveryCarrierDisplay => DeliveryCarrier != null
            ? EnumHelper.GetLocalizedText(DeliveryCarrier, LanguageCultureInfo)
            : "";

        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.RxReadyForPickup;
        public override PatientCommunicationNotificationMessageSubType MessageSubType => PatientCommunicationNotificationMessageSubType.RxReadyForPickup_Delivered_MailOrderCourier;
        public override CommunicationNotificationMessageType CommunicationNotificationMessageType => CommunicationNotificationMessageType.ReadyToPickupDelivered;
        public override int EscalationLevel => 0;
        public override int Version => 7;

        /// <summary>
        /// Rebuilt on each read. TrackingNumber passes through raw, so a missing number reaches the
        /// template as null. The shipped notice, by contrast, substitutes a fallback message.
        /// </summary>
        public override KeyValuePair<string, string>[] Parameters =>
            new[]
                {
                    new KeyValuePair<string, string>("StoreName", StoreName),
                    new KeyValuePair<string, string>("StorePhone",PhoneNumberFormatter.GetFormattedPhoneNumber(StorePhone)),
                    new KeyValuePair<string, string>("PatFirstName", FirstName ?? string.Empty),
                    new KeyValuePair<string, string>("PatLastName", LastName ?? string.Empty),
                    new KeyValuePair<string, string>("DeliveredDateTimeText", DeliveredDateTimeText),
                    new KeyValuePair<string, string>("TrackingNumber", TrackingNumber),
                    new KeyValuePair<string, string>("DeliveryCarrier", DeliveryCarrierDisplay),
                };

        /// <summary>
        /// Stores all three values as given. Nulls are allowed and are handled by the display
        /// properties.
        /// </summary>
        public void SetDeliveredAttributes(DateTime? deliveredDateTime, string trackingNumber, DeliveryCarrier? deliveryCarrier)
        {
            DeliveredDateTime = deliveredDateTime;
            TrackingNumber = trackingNumber;
            DeliveryCarrier = deliveryCarrier;
        }
    }
}
