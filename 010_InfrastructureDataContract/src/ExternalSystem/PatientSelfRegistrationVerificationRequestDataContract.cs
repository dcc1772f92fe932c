/*
 * Describes a self-registration verification notification that carries a single verification code.
 * The caller builds it with settings, sets the code through SetVerificationCode, and reads
 * Parameters, which adds the code after the store and patient entries.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem.Interface;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using Infrastructure.DataContract.Formatter;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.ExternalSystem
{
    [DataContract]
    public class PatientSelfRegistrationVerificationRequestDataContract : CommunicationRequestDataContract,
        ICommunicationRequestVerificationCodeAttribute
    {
        [DataMember] public string VerificationCode;

        /// <summary>
        /// Kept for serialization only, as the obsolete message states; use the settings
        /// constructor otherwise.
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientSelfRegistrationVerificationRequestDataContract()
        {
        }

        public PatientSelfRegistrationVerificationRequestDataContract(
            CommunicationRequestSettings notificationSettings) : base(notificationSettings)
        {
        }

        /// <summary>
        /// Overrides the base Variation with a getter fixed at None, so this request always reports
        /// the default template variation.
        /// </summary>
        public override PatientCommunicationNotificationTemplateVariation Variation =>
            PatientCommunicationNotificationTemplateVariation.None;

        public override PatientCommunicationNotificationMessageType MessageType =>
            PatientCommunicationNotificationMessageType.PharmacyLinkRegistration;

        public override PatientCommunicationNotificationMessageSubType MessageSubType =>
            PatientCommunicationNotificationMessageSubType.PharmacyLinkRegistration_SelfRegistrationVerification;

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType =>
            CommunicationNotificationMessageType.PharmacyLinkSelfRegistrationVerification;

        public override int EscalationLevel => 0;

        public override int Version => 3;

        /// <summary>
        /// Five entries rebuilt on each read. The names fall back to empty strings, but
        /// VerificationCode is sent as stored, so it must be set before this is read.
        /// </summary>
        public override KeyValuePair<string, string>[] Parameters => new[]
        {
            new KeyValuePair<string, string>("StoreName", StoreName),
            new KeyValuePair<string, string>("StorePhone", PhoneNumberFormatter.GetFormattedPhoneNumber(StorePhone, true)),
            new KeyValuePair<string, string>("PatFirstName", FirstName ?? string.Empty),
            new KeyValuePair<string, string>("PatLastName", LastName ?? string.Empty),
            new KeyValuePair<string, string>("VerificationCode", VerificationCode)
        };

        /// <summary>
        /// Plain assignment with no check; a later call replaces the earlier code.
        /// </summary>
        public void SetVerificationCode(string value)
        {
            VerificationCode = value;
        }
    }
}
