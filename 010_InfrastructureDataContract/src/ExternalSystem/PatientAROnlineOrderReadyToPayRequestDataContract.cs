/*
 * Describes an accounts-receivable notification for an online order that is ready to pay, and
 * turns its payment details into named template parameters. Callers build it with the settings
 * constructor, fill the payment fields through SetAccountsReceivableAttributes, and then read
 * Parameters. Parameters formats the amount and the store phone at read time, using the culture
 * and store data the base class holds.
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
    public class PatientAROnlineOrderReadyToPayRequestDataContract : CommunicationRequestDataContract,
        ICommunicationRequestAccountsReceivableAttribute
    {
        [DataMember] public string PaymentMethod;
        [DataMember] public string MaskedCardNumber;
        [DataMember] public decimal Amount;
        [DataMember] public string ARAccountNumber;
        [DataMember] public string ARPaymentId;

        /// <summary>
        /// Kept public and parameterless for serializers; it is marked obsolete so application code
        /// goes through the settings constructor instead.
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientAROnlineOrderReadyToPayRequestDataContract()
        {
        }

        public PatientAROnlineOrderReadyToPayRequestDataContract(
            CommunicationRequestSettings notificationSettings) : base(notificationSettings)
        {
        }

        /// <summary>
        /// Formats Amount as currency in the base culture; for example, 12.5 under en-US gives
        /// "$12.50". An Amount that was never set is 0 and still formats.
        /// </summary>
        public string AmountText => Amount.ToString("C", LanguageCultureInfo);

        public override PatientCommunicationNotificationMessageType MessageType =>
            PatientCommunicationNotificationMessageType.AccountsReceivable;

        public override PatientCommunicationNotificationMessageSubType MessageSubType =>
            PatientCommunicationNotificationMessageSubType.AccountsReceivable_OnlineOrderReadyToPay;

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType =>
            CommunicationNotificationMessageType.AROnlineOrderReadyToPay;

        public override int EscalationLevel => 0;
        public override int Version => 7;

        /// <summary>
        /// Rebuilt on every read, so it reflects the fields at that moment. Null first and last
        /// names become empty strings, while the payment values pass through as stored.
        /// UserAccountFirstName repeats the patient's first name.
        /// </summary>
        public override KeyValuePair<string, string>[] Parameters => new[]
        {
            new KeyValuePair<string, string>("StoreName", StoreName),
            new KeyValuePair<string, string>("StorePhone", PhoneNumberFormatter.GetFormattedPhoneNumber(StorePhone, true)),
            new KeyValuePair<string, string>("PatFirstName", FirstName ?? string.Empty),
            new KeyValuePair<string, string>("PatLastName", LastName ?? string.Empty),
            new KeyValuePair<string, string>("PaymentMethod", PaymentMethod),
            new KeyValuePair<string, string>("MaskedCardNumber", MaskedCardNumber),
            new KeyValuePair<string, string>("Amount", AmountText),
            new KeyValuePair<string, string>("ARAccountNumber", ARAccountNumber),
            new KeyValuePair<string, string>("ARPaymentId", ARPaymentId),
            new KeyValuePair<string, string>("UserAccountFirstName", FirstName ?? string.Empty)
        };

        /// <summary>
        /// Copies all five values without checking them. It must run before Parameters is read;
        /// otherwise the amount text shows zero and the other payment entries stay null unless
        /// deserialization filled them.
        /// </summary>
        public void SetAccountsReceivableAttributes(string paymentMethod, string maskedCardNumber, decimal amount,
            string arAccountNumber, string arPaymentId)
        {
            PaymentMethod = paymentMethod;
            MaskedCardNumber = maskedCardNumber;
            Amount = amount;
            ARAccountNumber = arAccountNumber;
            ARPaymentId = arPaymentId;
        }
    }
}
