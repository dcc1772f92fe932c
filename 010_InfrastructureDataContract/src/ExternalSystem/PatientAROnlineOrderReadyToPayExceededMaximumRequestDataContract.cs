/*
 * Builds the accounts-receivable notice sent when an online order that is ready to pay has gone
 * over a maximum, and turns its payment values into named template parameters. A caller creates it
 * with CommunicationRequestSettings, fills the payment values through
 * SetAccountsReceivableAttributes, and then reads Parameters. Message type, subtype, escalation
 * level and version are constants that pick the template. Store and patient values come from the
 * base contract.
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
    public class PatientAROnlineOrderReadyToPayExceededMaximumRequestDataContract : CommunicationRequestDataContract, ICommunicationRequestAccountsReceivableAttribute
    {
        public string PaymentMethod;
        public string MaskedCardNumber;
        public decimal Amount;
        public string ARAccountNumber;
        public string ARPaymentId;

        /// <summary>
        /// Serializers need a parameterless constructor. The Obsolete mark makes any direct call in
        /// code raise a compiler warning, so code builds instances through the settings constructor
        /// instead.
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientAROnlineOrderReadyToPayExceededMaximumRequestDataContract() { }

        public PatientAROnlineOrderReadyToPayExceededMaximumRequestDataContract(CommunicationRequestSettings notificationSettings) : base(
            notificationSettings)
        {
        }

        /// <summary>
        /// Uses the standard currency format in the contract's culture, so an Amount of 12.5 under
        /// en-US reads "$12.50". It is recomputed from Amount on each read.
        /// </summary>
        public string AmountText => Amount.ToString("C", LanguageCultureInfo);

        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.AccountsReceivable;
        public override PatientCommunicationNotificationMessageSubType MessageSubType => PatientCommunicationNotificationMessageSubType.AccountsReceivable_OnlineOrderReadyToPayExceededMaximum;
        public override CommunicationNotificationMessageType CommunicationNotificationMessageType => CommunicationNotificationMessageType.AROnlineOrderReadyToPayExceededMaximum;
        public override int EscalationLevel => 0;
        public override int Version => 7;

        /// <summary>
        /// Builds a new array on every read, so values set after construction still show up. Null
        /// names become empty strings, but the payment strings pass through as they are, null
        /// included. UserAccountFirstName carries the patient's FirstName.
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
                    new KeyValuePair<string, string>("ARPaymentId", ARPaymentId),
                    new KeyValuePair<string, string>("UserAccountFirstName", FirstName ?? string.Empty)
                };

        /// <summary>
        /// Copies all five values without checks. Before this call the strings are null and Amount
        /// is 0, so Parameters would carry nulls and a zero currency amount.
        /// </summary>
        public void SetAccountsReceivableAttributes(string paymentMethod, string maskedCardNumber, decimal amount, string arAccountNumber, string arPaymentId)
        {
            PaymentMethod = paymentMethod;
            MaskedCardNumber = maskedCardNumber;
            Amount = amount;
            ARAccountNumber = arAccountNumber;
            ARPaymentId = arPaymentId;
        }
    }
}
