/*
 * Describes a request asking the patient to call the pharmacy. It is a communication request with
 * the fixed PatientOnDemand type and CallPharmacy subtype, template version 1 and escalation level
 * 0. It has no dates or extra fields, so construction only passes the settings to the base.
 */
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using Infrastructure.DataContract.Formatter;
using System;
using System.Collections.Generic;

namespace Infrastructure.DataContract.ExternalSystem
{
    public class PatientCallPharmacyRequestDataContract : CommunicationRequestDataContract
    {
        [Obsolete("Do not use this constructor, only for serialization")]  //Needed if you dont have a public constructor, for deserialization
        public PatientCallPharmacyRequestDataContract() { }

        public PatientCallPharmacyRequestDataContract(CommunicationRequestSettings notificationSettings) 
            : base(notificationSettings)
        { 
        }

        public override PatientCommunicationNotificationTemplateVariation Variation => PatientCommunicationNotificationTemplateVariation.None;
        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.PatientOnDemand;
        public override PatientCommunicationNotificationMessageSubType MessageSubType => PatientCommunicationNotificationMessageSubType.PatientOnDemand_CallPharmacy;

        public override Infrastructure.DataContract.Enum.CommunicationNotificationMessageType CommunicationNotificationMessageType => Infrastructure.DataContract.Enum.CommunicationNotificationMessageType.CallPharmacy;
        
        public override int EscalationLevel => 0;

        public override int Version => 1;

        /// <summary>
        /// Each get builds four pairs: the store name as is, the store phone passed through
        /// PhoneNumberFormatter with true, and the patient's first and last names with null turned
        /// into an empty string. Unlike the appointment requests, no event time is included.
        /// </summary>
        public override KeyValuePair<string, string>[] Parameters
        {
            get
            {
                return new[]
                {
                    new KeyValuePair<string,string>("StoreName", StoreName),
                    new KeyValuePair<string,string>("StorePhone", PhoneNumberFormatter.GetFormattedPhoneNumber(StorePhone, true)),
                    new KeyValuePair<string,string>("PatFirstName", FirstName ?? string.Empty),
                    new KeyValuePair<string,string>("PatLastName", LastName ?? string.Empty),
                };
            }
        }
    }

}
