/*
 * Builds the request telling a patient their prescription is ready for pickup in the parking lot.
 * It fixes the message type, subtype and communication type, with variation NoIntegration,
 * escalation zero and version 1. No time is involved: after construction from settings, Parameters
 * returns only the store name and phone and the patient's names.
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
    public class PatientReadyInParkingLotRequestDataContract : CommunicationRequestDataContract
    {
        /// <summary>
        /// Serializer-only constructor. Using it in code raises an Obsolete warning, and the
        /// settings-taking base constructor does not run.
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientReadyInParkingLotRequestDataContract()
        { }

        public PatientReadyInParkingLotRequestDataContract(CommunicationRequestSettings notificationSettings)
            : base(notificationSettings)
        { }

        /// <summary>
        /// NoIntegration variation, shared with the delivery request and the delayed parking-lot
        /// request.
        /// </summary>
        public override PatientCommunicationNotificationTemplateVariation Variation => PatientCommunicationNotificationTemplateVariation.NoIntegration;

        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.RxReadyForPickup;

        public override PatientCommunicationNotificationMessageSubType MessageSubType => PatientCommunicationNotificationMessageSubType.RxReadyForPickup_ReadyForPickupInTheParkingLot;

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType => CommunicationNotificationMessageType.ReadyInParkingLot;

        public override int EscalationLevel => 0;

        public override int Version => 1;

        /// <summary>
        /// Exactly four pairs. Null first or last names are sent as empty strings rather than
        /// omitted.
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
