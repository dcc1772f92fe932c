/*
 * Builds the accounts-receivable notice for a declined pre-pay payment. A caller creates it with
 * settings, fills the card and amount values through SetAccountsReceivableAttributes, and then
 * reads Parameters for the template. Type, subtype, escalation level and version are constants,
 * and store and patient data come from the base contract.
 */
#nullable disable
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem.Interface;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using Infrastructure.DataContract.Formatter;

namespace Infrastructure.DataContract.ExternalSystem
{
    public class PatientARPaymentDeclinedPrePayRequestDataContract : CommunicationRequestDataContract, ICommunicationRequestAccountsReceivableAttribute
    {
        public string PaymentMethod;
        public string MaskedCardNumber;
        public decimal Amount;
        public string ARAccountNumber;

        /// <summary>
        /// Exists for serializers. The Obsolete mark warns on any direct use, so code creates
        /// instances with the settings constructor.
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientARPaymentDeclinedPrePayRequestDataContract() { }

        public PatientARPaymentDeclinedPrePayRequestDataContract(CommunicationRequestSettings notificationSettings) : base(
            notificationSettings)
        {
        }

        /// <summary>
        /// Currency text in the contract's culture; for example, 40m under en-US gives "$40.00".
        /// Until the attributes are set, Amount is 0 and formats as zero.
        /// </summary>
        public string AmountText => Amount.ToString("C", LanguageCultureInfo);

        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.AccountsReceivable;
        public override PatientCommunicationNotificationMessageSubType MessageSubType => PatientCommunicationNotificationMessageSubType.AccountsReceivable_PaymentDeclinedPrePay;
        public override CommunicationNotificationMessageType CommunicationNotificationMessageType => CommunicationNotificationMessageType.ARPaymentDeclinedPrePay;
        public override int EscalationLevel => 0;
        public override int Version => 7;

        /// <summary>
        /// Recomputed on each read. It holds the same keys as the ready-to-pay-exceeded notice
        /// minus ARPaymentId. Names fall back to empty strings, while payment values and the
        /// account number stay null if they were never set.
        /// </summary>
        public override KeyValuePair<string, string>[] Parameters =>
            new[]
                {
                    new KeyValuePair<string, string>("StoreName", StoreName),
                    new KeyValuePair<string, string>("StorePhone", PhoneNumberFormatter.GetFormattedPhoneNumber(StorePhone)),
                    new KeyValuePair<string, string>("PatFirstName", FirstName ?? string.Empty),
                    new KeyValuePair<string, string>("PatLastName", LastName ?? string.Empty),
                    new KeyValuePair<string, string>("PaymentMethod", PaymentMethod),
                    new KeyValuePair<string, string>("MaskedCardNumber", MaskedCardNumber),
                    new KeyValuePair<string, string>("Amount", AmountText),
                    new KeyValuePair<string, string>("ARAccountNumber", ARAccountNumber),
                    new KeyValuePair<string, string>("UserAccountFirstName", FirstName ?? string.Empty)
                };

        /// <summary>
        /// Takes the five values the interface defines but keeps four. arPaymentId has no field
        /// here, which matches Parameters carrying no payment id.
        /// </summary>
        public void SetAccountsReceivableAttributes(string paymentMethod, string maskedCardNumber, decimal amount, string arAccountNumber, string arPaymentId)
        {
            PaymentMethod = paymentMethod;
            MaskedCardNumber = maskedCardNumber;
            Amount = amount;
            ARAccountNumber = arAccountNumber;
        }
    }
}
