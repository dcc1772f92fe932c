/*
 * Describes a ready-for-pickup notification whose event text depends on a delay value taken from
 * the settings passed to the constructor. The constructor hands the settings to the base class and
 * copies their Delay. The overridden properties fix the template variation, message type and
 * subtype, escalation level and version. Parameters turns store, patient and localized event text
 * into name/value pairs, computing each value at the moment it is read.
 */
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Enum;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Resources.ExternalSystem;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;

namespace Infrastructure.DataContract.ExternalSystem
{
    public class PatientReadyToPickupWithDelayRequestDataContract : CommunicationRequestDataContract
    {
        #region Fields

        /// <summary>
        /// Nullable, so a request built by the parameterless constructor, or from settings without
        /// a delay, carries null into the localized text lookup.
        /// </summary>
        public Nullable<int> Delay;

        #endregion Fields

        #region Constructors
        /// <summary>
        /// Exists only so a serializer can create the object; the Obsolete attribute makes direct
        /// calls raise a compiler warning, and Delay stays null.
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientReadyToPickupWithDelayRequestDataContract()
        {
        }

        public PatientReadyToPickupWithDelayRequestDataContract(CommunicationRequestSettings notificationSettings)
            : base(notificationSettings)
        {
            Delay = notificationSettings.Delay;
        }

        #endregion Constructors

        #region Property

        public string EventDateTimeText
        {
            get
            {
                // Looks up the resource keyed by this property's own name, passes Delay as the
                // message value, then picks the text for the request's Language. It is recomputed
                // on every read, so a later change to Delay or Language shows up.
                return StringDataContractHelper
                                    .GetLocalizedMessage(PatientSmsReadyToPickupWithDelayRequestDataContract.ResourceManager,
                                                    nameof(EventDateTimeText), Delay)
                                    .GetForLanguage(Language);
            }
        }

        public override PatientCommunicationNotificationTemplateVariation Variation => PatientCommunicationNotificationTemplateVariation.NoIntegration;

        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.RxWorkflow;

        public override PatientCommunicationNotificationMessageSubType MessageSubType => PatientCommunicationNotificationMessageSubType.RxWorkflow_FutureReadyForPickupAt;

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType => CommunicationNotificationMessageType.ReadyToPickup;

        public override int EscalationLevel => 0;

        public override int Version => 2;

        /// <summary>
        /// A new array is built on every read. Null first and last names become empty strings,
        /// while StoreName goes through unchanged.
        /// </summary>
        public override KeyValuePair<string, string>[] Parameters => new[]
        {
            new KeyValuePair<string, string>("StoreName", StoreName),
            new KeyValuePair<string, string>("StorePhone", PhoneNumberFormatter.GetFormattedPhoneNumber(StorePhone, true)),
            new KeyValuePair<string, string>("PatFirstName", FirstName ?? string.Empty),
            new KeyValuePair<string, string>("PatLastName", LastName ?? string.Empty),
            new KeyValuePair<string, string>("EventDateTimeText", EventDateTimeText)
        };

        #endregion Property
    }
}
