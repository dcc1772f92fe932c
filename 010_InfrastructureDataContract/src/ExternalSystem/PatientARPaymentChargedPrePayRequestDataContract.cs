/*
 * Builds the named values for the accounts-receivable message sent when a payment is charged. A
 * caller constructs it with CommunicationRequestSettings and fills the payment fields through
 * SetAccountsReceivableAttributes. The fixed message type, subtype, notification type, escalation
 * level and version overrides then select the template. Parameters combines inherited store and
 * patient members with those payment fields into key/value pairs. The amount stays a decimal and
 * only becomes text, in the request's culture, when Parameters is read.
 */
using Infrastructure.DataContract.ExternalSystem.Interface;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using System;
using System.Collections.Generic;

namespace Infrastructure.DataContract.ExternalSystem
{
    public class PatientARPaymentChargedPrePayRequestDataContract : CommunicationRequestDataContract, ICommunicationRequestAccountsReceivableAttribute
    {
        #region Constructor

        /// <summary>
        /// Obsolete this constructor.  This constructor is available for serialization, but should not be used in code.
        /// The base constructor is needed to force any derived constructors to at least provide WebClientId from any call
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public PatientARPaymentChargedPrePayRequestDataContract() { }

        public PatientARPaymentChargedPrePayRequestDataContract(CommunicationRequestSettings notificationSettings) : base(notificationSettings) { }

        #endregion

        #region Service Parameters

        /// <summary>
        /// Passed into the PaymentMethod entry unchanged, so a null here stays null there.
        /// </summary>
        public string PaymentMethod;

        /// <summary>
        /// Written to the output exactly as given; nothing in this class masks or trims it.
        /// </summary>
        public string MaskedCardNumber;

        public decimal Amount;
        /// <summary>
        /// Recomputed on each read with the standard currency specifier and the inherited
        /// LanguageCultureInfo, so 12.5 gives "$12.50" under en-CA and "12,50 $" under fr-CA. A
        /// null provider falls back to the current thread culture.
        /// </summary>
        public string AmountText => Amount.ToString("C", LanguageCultureInfo);

        public string ARAccountNumber;
        
        public string ARPaymentId;

        /// <summary>
        /// Type, subtype and notification type together pick the payment-charged template. They are
        /// constants, so this class only ever describes that one message.
        /// </summary>
        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.AccountsReceivable;

        public override PatientCommunicationNotificationMessageSubType MessageSubType => PatientCommunicationNotificationMessageSubType.AccountsReceivable_PaymentChargedPrePay;

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType => CommunicationNotificationMessageType.ARPaymentChargedPrePay;

        public override int EscalationLevel => 0; // default to Channel 0 for PL


        /// <summary>
        /// Returns 7 whatever the field values hold; there is no branching on the request's state.
        /// </summary>
        public override int Version
        {
            get
            {
                // Version 5 - 8728fde4-3dd0-4907-a129-2e418754e0b1 original populations 
                // Version 6 - a8fc34e9-854c-4263-acc2-f83e86b7c042 duplicate of version 5 for reconciliation 
                // Version 7 - db8983ee-f892-4d45-9fab-0c20711acd65 new population block for sub channels

                return 7;
            }
        }

        #endregion

        #region Service Parameters Impl

        /// <summary>
        /// Builds a new array on every read, so the values reflect the fields at that moment. Name
        /// entries fall back to empty strings, while the payment fields, the account number and the
        /// payment id pass through as they are. UserAccountFirstName repeats FirstName rather than
        /// reading a separate account name.
        /// </summary>
        public override KeyValuePair<string, string>[] Parameters
        {
            get
            {
                return new[] {
                    new KeyValuePair<string, string>("StoreName", StoreName), 
                    new KeyValuePair<string, string>("StorePhone", PhoneNumberFormatter.GetFormattedPhoneNumber(StorePhone)), 
                    new KeyValuePair<string, string>("PatFirstName", FirstName ?? string.Empty), 
                    new KeyValuePair<string, string>("PatLastName", LastName ?? string.Empty), 
                    new KeyValuePair<string, string>("PaymentMethod", this.PaymentMethod), 
                    new KeyValuePair<string, string>("MaskedCardNumber", this.MaskedCardNumber), 
                    new KeyValuePair<string, string>("Amount", this.AmountText), 
                    new KeyValuePair<string, string>("ARAccountNumber", this.ARAccountNumber), 
                    new KeyValuePair<string, string>("ARPaymentId", this.ARPaymentId), 
                    new KeyValuePair<string, string>("UserAccountFirstName", FirstName ?? string.Empty),
                };
            }
        }

        #endregion

        #region Interface Impl ICommunicationRequestAccountsReceivableAttribute

        /// <summary>
        /// Sets all five payment fields in one call, overwriting any earlier values without
        /// validation. Call it before Parameters is read, or the payment entries come out null and
        /// the amount as zero.
        /// </summary>
        public void SetAccountsReceivableAttributes(string paymentMethod, string maskedCardNumber, decimal amount, string arAccountNumber, string arPaymentId)
        {
            PaymentMethod = paymentMethod;
            MaskedCardNumber = maskedCardNumber;
            Amount = amount;
            ARAccountNumber = arAccountNumber;
            ARPaymentId = arPaymentId;
        }

        #endregion
    }
}
