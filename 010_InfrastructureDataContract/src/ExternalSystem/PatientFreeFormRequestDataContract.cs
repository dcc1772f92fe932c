/*
 * Represents a free-form message from the pharmacist. Its body comes from the settings' custom
 * message, and its subject is composed in French or English. The constructor fills Body and
 * Subject right after the base constructor runs. Parameters exposes them to the template, and the
 * ToCommunicationNotificationDataContract override copies Body into the produced notification's
 * MessageBody.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Patient;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.ExternalSystem
{
    public class PatientFreeFormRequestDataContract : CommunicationRequestDataContract
    {
        public string Body;
        public string Subject;

        [Obsolete("Do not use this constructor, only for serialization")]  //Needed if you dont have a public constructor, for deserialization
        public PatientFreeFormRequestDataContract() { }
        public PatientFreeFormRequestDataContract(CommunicationRequestSettings notificationSettings)
            : base(notificationSettings)
        {
            // The custom message is stored as given, so a null CustomMessage leaves Body null in
            // both the parameters and MessageBody.
            Body = notificationSettings.CustomMessage;
            // Only French selects the French text; every other language gets English. For example,
            // first name A, last name B and establishment name C give "Message to A B from C".
            // Person and Establishment are dereferenced here, so neither may be null.
            Subject = notificationSettings.Language == EnumLanguage.French ? $"Message pour {notificationSettings.Person.FirstName} {notificationSettings.Person.LastName} de {notificationSettings.Establishment.Name}" 
                : $"Message to {notificationSettings.Person.FirstName} {notificationSettings.Person.LastName} from {notificationSettings.Establishment.Name}";
        }

        public override PatientCommunicationNotificationTemplateVariation Variation => PatientCommunicationNotificationTemplateVariation.None;
        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.PharmacistFreeForm;
        public override PatientCommunicationNotificationMessageSubType MessageSubType => PatientCommunicationNotificationMessageSubType.None;

        public override Infrastructure.DataContract.Enum.CommunicationNotificationMessageType CommunicationNotificationMessageType => Infrastructure.DataContract.Enum.CommunicationNotificationMessageType.PharmacistFreeForm;

        public override int EscalationLevel => 0;

        public override int Version => 1;

        /// <summary>
        /// Unlike the other requests, the patient names are not sent as separate parameters; they
        /// appear only inside Subject.
        /// </summary>
        public override KeyValuePair<string, string>[] Parameters
        {
            get
            {
                return new[]
                {
                    new KeyValuePair<string,string>("StoreName", StoreName),
                    new KeyValuePair<string,string>("StorePhone", PhoneNumberFormatter.GetFormattedPhoneNumber(StorePhone, true)),
                    new KeyValuePair<string,string>("Body", Body),
                    new KeyValuePair<string,string>("Subject", Subject)
                };
            }
        }

        /// <summary>
        /// This builds the notification through the base method, then replaces MessageBody with
        /// Body. When the base returns null, nothing is set and null is returned.
        /// </summary>
        public override CommunicationNotificationDataContract ToCommunicationNotificationDataContract(Guid recipientUniqueId, RecipientType recipientType, Infrastructure.DataContract.Enum.CommunicationNotificationMessageType communicationNotificationMessageType, CommunicationNotificationSource communicationNotificationSource)
        {
            CommunicationNotificationDataContract communicationNotificationDataContract = base.ToCommunicationNotificationDataContract(recipientUniqueId, recipientType, communicationNotificationMessageType, communicationNotificationSource);

            if(communicationNotificationDataContract is not null)
            {
                communicationNotificationDataContract.MessageBody = Body;
            }

            return communicationNotificationDataContract;
        }
    }

}
