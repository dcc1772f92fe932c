/*
 * Builds the request announcing that a prescription will be ready for parking-lot pickup after a
 * delay. It shares the communication type with the immediate parking-lot request, but uses a
 * different message type and subtype and version 2. The constructor copies Delay from the
 * settings. EventDateTimeText turns that delay into localized text through a resource lookup for
 * the request's Language, and Parameters sends it as a fifth pair.
 */
#region

using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Resources.ExternalSystem;
using System;
using System.Collections.Generic;

#endregion

namespace Infrastructure.DataContract.ExternalSystem
{
    public class PatientReadyInParkingLotWithDelayRequestDataContract : CommunicationRequestDataContract
    {
        /// <summary>
        /// Nullable delay taken from the settings at construction. It stays null with the
        /// serializer constructor unless the serializer fills it.
        /// </summary>
        public int? Delay;

        /// <summary>
        /// For serializers only. Code use gets an Obsolete warning and leaves Delay unassigned.
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientReadyInParkingLotWithDelayRequestDataContract()
        { }

        public PatientReadyInParkingLotWithDelayRequestDataContract(CommunicationRequestSettings notificationSettings)
            : base(notificationSettings)
        {
            // Dereferences the settings, so a null settings object cannot be passed to this
            // constructor.
            Delay = notificationSettings.Delay;
        }

        /// <summary>
        /// Looks up the EventDateTimeText resource in the resource set of
        /// PatientSmsReadyToPickupWithDelayRequestDataContract, passes Delay (possibly null) as its
        /// argument, and picks the text for Language. It is evaluated on each read.
        /// </summary>
        public string EventDateTimeText => StringDataContractHelper.GetLocalizedMessage(PatientSmsReadyToPickupWithDelayRequestDataContract.ResourceManager, "EventDateTimeText", Delay).GetForLanguage(Language);

        public override PatientCommunicationNotificationTemplateVariation Variation => PatientCommunicationNotificationTemplateVariation.NoIntegration;

        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.RxWorkflow;

        public override PatientCommunicationNotificationMessageSubType MessageSubType => PatientCommunicationNotificationMessageSubType.RxWorkflow_FutureReadyForPickupInTheParkingLot;

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType => CommunicationNotificationMessageType.ReadyInParkingLot;

        public override int EscalationLevel => 0;

        public override int Version => 2;

        /// <summary>
        /// Five pairs rebuilt on each read, with the delay text last. Null names become empty
        /// strings.
        /// </summary>
        public override KeyValuePair<string, string>[] Parameters => new[]
        {
            new KeyValuePair<string, string>("StoreName", StoreName),
            new KeyValuePair<string, string>("StorePhone", PhoneNumberFormatter.GetFormattedPhoneNumber(StorePhone, true)),
            new KeyValuePair<string, string>("PatFirstName", FirstName ?? string.Empty),
            new KeyValuePair<string, string>("PatLastName", LastName ?? string.Empty),
            new KeyValuePair<string, string>("EventDateTimeText", EventDateTimeText)
        };
    }
}
