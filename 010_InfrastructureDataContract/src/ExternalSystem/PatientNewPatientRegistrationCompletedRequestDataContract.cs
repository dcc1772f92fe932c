/*
 * Describes a notification that a new patient's registration was completed. It carries no fields
 * of its own and sends only store and patient name parameters drawn from the base class.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using Infrastructure.DataContract.Formatter;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.ExternalSystem
{
    [DataContract]
    public class PatientNewPatientRegistrationCompletedRequestDataContract : CommunicationRequestDataContract
    {
        /// <summary>
        /// Marked obsolete so that only serializers use the empty constructor; code should pass
        /// settings to the base.
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientNewPatientRegistrationCompletedRequestDataContract()
        {
        }

        public PatientNewPatientRegistrationCompletedRequestDataContract(
            CommunicationRequestSettings notificationSettings) : base(notificationSettings)
        {
        }

        public override PatientCommunicationNotificationMessageType MessageType =>
            PatientCommunicationNotificationMessageType.PharmacyLinkRegistration;

        public override PatientCommunicationNotificationMessageSubType MessageSubType =>
            PatientCommunicationNotificationMessageSubType.PharmacyLinkRegistration_NewPatientRegistrationCompleted;

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType =>
            CommunicationNotificationMessageType.NewPatientRegistrationCompleted;

        public override int EscalationLevel => 0;

        /// <summary>
        /// Fixed at 3, unlike the appointment requests, where the value switches on the guest flag.
        /// </summary>
        public override int Version => 3;

        /// <summary>
        /// Four pairs built on each read: store name, formatted store phone, and the patient's
        /// first and last names, where null names become empty strings.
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
