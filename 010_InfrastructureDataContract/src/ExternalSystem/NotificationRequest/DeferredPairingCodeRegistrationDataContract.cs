/*
 * Describes a deferred pairing code registration notification. Its overrides fix the template
 * variation, message type and subtype, notification type, escalation level 0 and version 1 that
 * CommunicationRequestDataContract exposes. It builds template parameters from the patient and
 * store fields it inherits. The settings constructor hands everything to the base class, and the
 * parameterless one is kept for serialization. The registration code is added as a parameter only
 * when it is not empty.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using System.Linq;


namespace Infrastructure.DataContract.ExternalSystem.NotificationRequest
{
    public class DeferredPairingCodeRegistrationDataContract :
        CommunicationRequestDataContract
    {
        /// <summary>
        /// Obsolete only discourages direct calls; every property keeps its default value.
        /// </summary>
        [System.Obsolete("Do not use this constructor, only for serialization")]
        public DeferredPairingCodeRegistrationDataContract()
        {

        }

        public DeferredPairingCodeRegistrationDataContract(CommunicationRequestSettings notificationSettings)
            : base(notificationSettings)
        {

        }

      
        /// <summary>
        /// Always Unlinked. Among the request contracts here, this is the only one that overrides
        /// the variation.
        /// </summary>
        public override PatientCommunicationNotificationTemplateVariation Variation
        {
            get { return PatientCommunicationNotificationTemplateVariation.Unlinked; }
        }

        public override PatientCommunicationNotificationMessageType MessageType
        {
            get { return PatientCommunicationNotificationMessageType.RxUnfill; }
        }

        public override PatientCommunicationNotificationMessageSubType MessageSubType
        {
            get { return PatientCommunicationNotificationMessageSubType.RxUnfill_NewRxAdded; }
        }

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType
        {
            get { return CommunicationNotificationMessageType.DeferredCodeRegistration; }
        }

        public override int EscalationLevel
        {
            get { return 0; }
        }

        public override int Version
        {
            get { return 1; }
        }
        /// <summary>
        /// Set after construction. The constructor does not take it from the settings object.
        /// </summary>
        public string PairingCode { get; set; }

        /// <summary>
        /// A new array is built on every read. Names, store text fields and postal code fall back
        /// to an empty string, and the province becomes localized text in the current culture, or
        /// empty when unset. The Union with either a one-item or an empty array appends
        /// PatientRegistrationCode only when a code is present. For example, a code gives ten
        /// entries, while a null or empty code gives nine.
        /// </summary>
        public override System.Collections.Generic.KeyValuePair<string, string>[] Parameters
        {
            get
            {
                return new System.Collections.Generic.KeyValuePair<string, string>[]
            {
                 new System.Collections.Generic.KeyValuePair<string, string>("PatFirstName", FirstName ?? string.Empty),
                 new System.Collections.Generic.KeyValuePair<string, string>("PatLastName", LastName ?? string.Empty),
                 new System.Collections.Generic.KeyValuePair<string, string>("StoreName", StoreName ?? string.Empty),
                 new System.Collections.Generic.KeyValuePair<string, string>("StorePhone", PhoneNumberFormatter.GetFormattedPhoneNumber(StorePhone, true)),
                 new System.Collections.Generic.KeyValuePair<string, string>("StoreAddress1", StoreAddress1 ?? string.Empty),
                 new System.Collections.Generic.KeyValuePair<string, string>("StoreAddress2", StoreAddress2 ?? string.Empty),
                 new System.Collections.Generic.KeyValuePair<string, string>("StoreCity", StoreCity ?? string.Empty),
                 new System.Collections.Generic.KeyValuePair<string, string>("StoreProv", StoreProvince == null ? string.Empty : EnumHelper<EnumCanadaProvince>.GetLocalizedText(StoreProvince.Value, System.Globalization.CultureInfo.CurrentCulture)),
                 new System.Collections.Generic.KeyValuePair<string, string>("StorePostal", StorePostalCode ?? string.Empty),
            }.Union(!string.IsNullOrEmpty(PairingCode) ? new[] { new System.Collections.Generic.KeyValuePair<string, string>("PatientRegistrationCode", PairingCode) } : new System.Collections.Generic.KeyValuePair<string, string>[] { }).ToArray();
            }
        }


    }
}
