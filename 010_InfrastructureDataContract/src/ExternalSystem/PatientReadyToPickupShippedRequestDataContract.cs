/*
 * Builds the ready-for-pickup notice sent when a mail-order or courier shipment has been shipped.
 * A caller creates it with settings, sets the ship date, tracking number and carrier through
 * SetShippedAttributes, and then reads Parameters. Three display properties turn those raw values
 * into culture-specific text. When the tracking number is missing, a localized resource string
 * replaces it.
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
using Infrastructure.DataContract.Resources.PharmacyLink;

namespace Infrastructure.DataContract.ExternalSystem
{
    public class PatientReadyToPickupShippedRequestDataContract : CommunicationRequestDataContract, ICommunicationRequestShippedAttribute
    {
        /// <summary>
        /// Nullable so that an unknown ship date or carrier can be held as null. The display
        /// properties turn null into empty text.
        /// </summary>
        public DateTime? ShippedDateTime;
        public string TrackingNumber;
        public DeliveryCarrier? DeliveryCarrier;

        /// <summary>
        /// Exists for serializers. The Obsolete mark warns on direct calls.
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientReadyToPickupShippedRequestDataContract()
        {
        }

        public PatientReadyToPickupShippedRequestDataContract(CommunicationRequestSettings notificationSettings) : base(notificationSettings)
        {
        }

        /// <summary>
        /// Null gives "". Otherwise the date is localized to the contract's culture without the
        /// time.
        /// </summary>
        public string ShippedDateTimeText => ShippedDateTime != null
            ? DateTimeFormatter.GetLocalizedDate(ShippedDateTime.Value, LanguageCultureInfo)
            : "";

        /// <summary>
        /// Both null and "" fall back to the CheckWithPharmacy resource in the contract's culture,
        /// so the template never receives an empty tracking number. Any non-empty value, even
        /// whitespace, is used as is.
        /// </summary>
        public string TrackingNumberDisplay => !string.IsNullOrEmpty(TrackingNumber)
            ? TrackingNumber
            : Resources.PharmacyLink.PharmacyLink.ResourceManager.GetString("CheckWithPharmacy", LanguageCultureInfo);
        /// <summary>
        /// Null gives "". Otherwise EnumHelper returns the carrier's localized text.
        /// </summary>
        public string DeliveryCarrierDisplay => DeliveryCarrier != null
            ? EnumHelper.GetLocalizedText(DeliveryCarrier, LanguageCultureInfo)
            : "";

        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.RxReadyForPickup;
        public override PatientCommunicationNotificationMessageSubType MessageSubType => PatientCommunicationNotificationMessageSubType.RxReadyForPickup_Shipped_MailOrderCourier;
        public override CommunicationNotificationMessageType CommunicationNotificationMessageType => CommunicationNotificationMessageType.ReadyToPickupShipped;
        public override int EscalationLevel => 0;
        public override int Version => 7;

        /// <summary>
        /// Rebuilt on each read. The TrackingNumber key carries the display value with its
        /// fallback, not the raw field.
        /// </summary>
        public override KeyValuePair<string, string>[] Parameters =>
            new[]
                {
                    new KeyValuePair<string, string>("StoreName", StoreName),
                    new KeyValuePair<string, string>("StorePhone",PhoneNumberFormatter.GetFormattedPhoneNumber(StorePhone)),
                    new KeyValuePair<string, string>("PatFirstName", FirstName ?? string.Empty),
                    new KeyValuePair<string, string>("PatLastName", LastName ?? string.Empty),
                    new KeyValuePair<string, string>("ShippedDateTimeText", ShippedDateTimeText),
                    new KeyValuePair<string, string>("TrackingNumber", TrackingNumberDisplay),
                    new KeyValuePair<string, string>("DeliveryCarrier", DeliveryCarrierDisplay),
                };

        /// <summary>
        /// Stores the raw values, including nulls. Fallbacks are applied only when Parameters is
        /// read.
        /// </summary>
        public void SetShippedAttributes(DateTime? shippedDateTime, string trackingNumber, DeliveryCarrier? deliveryCarrier)
        {
            ShippedDateTime = shippedDateTime;
            TrackingNumber = trackingNumber;
            DeliveryCarrier = deliveryCarrier;
        }
    }
}
