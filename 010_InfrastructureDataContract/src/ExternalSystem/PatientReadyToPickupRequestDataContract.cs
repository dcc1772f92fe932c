/*
 * Ready-for-pickup notification sent to a patient. It relies on the base constructor for language,
 * recipient, person and store data, and fixes the message type, subtype, escalation level 0 and
 * version 1. Its template parameters supply the store name, the formatted store phone and the
 * patient's first and last names. A new parameter array is built on each read, so later changes to
 * the fields show up in the next read.
 */
namespace Infrastructure.DataContract.ExternalSystem
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
    using Infrastructure.DataContract.Formatter;

    /// <summary>
    /// Message to a patient to notify that the order is ready for pickup
    /// </summary>
    public class PatientReadyToPickupRequestDataContract : CommunicationRequestDataContract
    {
        #region Constructors

        /// <summary>
        /// Leaves every field at its default until a serializer fills it; Obsolete warns code that
        /// calls it directly.
        /// </summary>
        [System.Obsolete("Do not use this constructor, only for serialization")]
        public PatientReadyToPickupRequestDataContract()
        {
        }

        public PatientReadyToPickupRequestDataContract(CommunicationRequestSettings notificationSettings): base(notificationSettings)
        {
        }

        #endregion

        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.RxReadyForPickup;

        public override PatientCommunicationNotificationMessageSubType MessageSubType => PatientCommunicationNotificationMessageSubType.None;

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType => CommunicationNotificationMessageType.ReadyToPickup;

        public override int EscalationLevel => 0;

        public override int Version => 1;

        public override KeyValuePair<string, string>[] Parameters
        {
            get
            {
                // Keys are template placeholders, so renaming one breaks the match. StoreName is
                // passed as is and may be null. StorePhone goes through PhoneNumberFormatter with
                // true as its second argument. Null patient names become empty strings.
                return new[]
                {
                    new KeyValuePair<string, string>("StoreName", this.StoreName),
                    new KeyValuePair<string, string>("StorePhone", PhoneNumberFormatter.GetFormattedPhoneNumber(this.StorePhone, true)),
                    new KeyValuePair<string, string>("PatFirstName", this.FirstName ?? string.Empty),
                    new KeyValuePair<string, string>("PatLastName", this.LastName ?? string.Empty)
                };
            }
        }
    }
}
