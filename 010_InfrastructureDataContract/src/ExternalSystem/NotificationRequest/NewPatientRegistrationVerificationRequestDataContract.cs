/*
 * Describes the new patient registration verification notification. Its overrides fix the pharmacy
 * link registration message type and subtype, the NewPatientRegistrationVerification notification
 * type, escalation level 0 and template version 3. Its parameters carry only the store name and
 * phone and the patient's first and last names. It does not override Variation, so that value
 * comes from the base class.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;


namespace Infrastructure.DataContract.ExternalSystem.NotificationRequest
{
    public class NewPatientRegistrationVerificationRequestDataContract :
        CommunicationRequestDataContract
    {
        /// <summary>
        /// Kept for serialization; the settings constructor below is the one that passes request
        /// data to the base class.
        /// </summary>
        [System.Obsolete("Do not use this constructor, only for serialization")]
        public NewPatientRegistrationVerificationRequestDataContract()
        {

        }

        /// <summary>
        /// Adds nothing beyond passing the settings to the base constructor.
        /// </summary>
        public NewPatientRegistrationVerificationRequestDataContract(CommunicationRequestSettings notificationSettings)
            : base(notificationSettings)
        {

        }
       
        public override PatientCommunicationNotificationMessageType MessageType
        {
            get { return PatientCommunicationNotificationMessageType.PharmacyLinkRegistration; }
        }

        public override PatientCommunicationNotificationMessageSubType MessageSubType
        {
            get { return PatientCommunicationNotificationMessageSubType.PharmacyLinkRegistration_NewPatientRegistrationVerification; }
        }

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType
        {
            get { return CommunicationNotificationMessageType.NewPatientRegistrationVerification; }
        }

        public override int EscalationLevel
        {
            get { return 0; }
        }

        public override int Version
        {
            get { return 3; }
        }

        /// <summary>
        /// Four entries in a fixed order, rebuilt on every read. StoreName is passed as is, while
        /// the patient names fall back to an empty string when null. The phone goes through
        /// PhoneNumberFormatter with its second argument set to true.
        /// </summary>
        public override System.Collections.Generic.KeyValuePair<string, string>[] Parameters
        {
            get
            {
                return new[]
                {
                 new System.Collections.Generic.KeyValuePair<string, string>("StoreName", StoreName),
                 new System.Collections.Generic.KeyValuePair<string, string>("StorePhone", PhoneNumberFormatter.GetFormattedPhoneNumber(StorePhone, true)),
                 new System.Collections.Generic.KeyValuePair<string, string>("PatFirstName", FirstName ?? string.Empty),
                 new System.Collections.Generic.KeyValuePair<string, string>("PatLastName", LastName ?? string.Empty),
            };
            }
        }


    }
}
