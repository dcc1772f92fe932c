namespace Pharmacy.DataContract.Notification
{
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.Formatter;
    using Pharmacy.DataContract.Interface;
    using Pharmacy.DataContract.Notification.Enum;
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// One notification target: ReferenceUniqueId and ReferenceType point to the owner, and
    /// RecipientType says how Recipient is read.
    /// </summary>
    [DataContract]
    public class NotificationRecipientDataContract : DataContractBase, INotificationRecipient
    {
        [DataMember]
        public Guid ReferenceUniqueId { get; set; }

        [DataMember]
        public NotificationRecipientReferenceType ReferenceType { get; set; }

        [DataMember]
        public String Recipient { get; set; }

        [DataMember]
        public NotificationRecipientType RecipientType { get; set; }
    }

    /// <summary>
    /// Extension methods for NotificationRecipientDataContract.
    /// </summary>
    public static class NotificationRecipientDataContractExtensions
    {
        /// <summary>
        /// Extension method to use for getting user-friendly display for a NotificationRecipientDataContract.
        /// Each extension must be have an identical signature for this type but can have unique logic. 
        /// The returned value is intended to be used display a user-friendly value to the user.
        /// In most cases it's just return the Recipient property however for physical and mailing addresses
        /// and phone numbers the type of notification determines formatting.  
        /// For example, an SMS type may have a formatted phone number while the Direct type just a simple string.
        /// </summary>
        /// <param name="notificationRecipient">The NotificationRecipientDataContract performing the extension action.</param>
        /// <returns>A formatted recipient display.</returns>
        public static string RecipientDislpay(this NotificationRecipientDataContract notificationRecipient)
        {
            // A null recipient gives a null display instead of throwing.
            if (notificationRecipient == null)
            {
                return null;
            }

            // Only SMS recipients are formatted as a phone number; every other type returns
            // Recipient unchanged.
            if (notificationRecipient.RecipientType == NotificationRecipientType.Sms)
            {
                return PhoneNumberFormatter.GetFormattedPhoneNumber(notificationRecipient.Recipient, true);
            }

            return notificationRecipient.Recipient;
        }
    }
}
