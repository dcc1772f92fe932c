/*
 * Describes an accounts-receivable notification that a prepaid payment was refunded, carrying the
 * same payment fields as the other accounts-receivable requests. It is built with the settings
 * constructor and filled through SetAccountsReceivableAttributes. Parameters then flattens the
 * fields into key-value pairs, formatting the amount with the base culture and the store phone
 * through PhoneNumberFormatter on each read.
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
    public class PatientARPaymentRefundedPrePayRequestDataContract : CommunicationRequestDataContract,
        ICommunicationRequestAccountsReceivableAttribute
    {
        [DataMember] public string PaymentMethod;
        [DataMember] public string MaskedCardNumber;
        [DataMember] public decimal Amount;
        [DataMember] public string ARAccountNumber;
        [DataMember] public string ARPaymentId;

        /// <summary>
        /// Exists for serialization only; the obsolete mark pushes normal construction onto the
        /// overload that passes settings to the base.
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientARPaymentRefundedPrePayRequestDataContract()
        {
        }

        public PatientARPaymentRefundedPrePayRequestDataContract(
            CommunicationRequestSettings notificationSettings) : base(notificationSettings)
        {
        }

        /// <summary>
        /// Uses the "C" currency format with the base culture, so the symbol and decimals follow
        /// that culture; 40 under en-US becomes "$40.00".
        /// </summary>
        public string AmountText => Amount.ToString("C", LanguageCultureInfo);

        public override PatientCommunicationNotificationMessageType MessageType =>
            PatientCommunicationNotificationMessageType.AccountsReceivable;

        public override PatientCommunicationNotificationMessageSubType MessageSubType =>
            PatientCommunicationNotificationMessageSubType.AccountsReceivable_PaymentRefundedPrePay;

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType =>
            CommunicationNotificationMessageType.ARPaymentRefundedPrePay;

        public override int EscalationLevel => 0;
        public override int Version => 7;

        /// <summary>
        /// A new array of ten pairs on every read. Only the name entries are null-guarded with
        /// empty strings; PaymentMethod, MaskedCardNumber and the account identifiers go out
        /// exactly as stored, and UserAccountFirstName reuses FirstName.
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
        /// Plain assignment of all five fields with no validation; calling it again overwrites the
        /// earlier values, and Parameters picks up the latest ones.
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
