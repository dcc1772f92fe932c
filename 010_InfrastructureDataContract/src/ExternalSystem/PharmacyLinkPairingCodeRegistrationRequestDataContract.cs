/*
 * Builds the values for the message that registers a patient with a pairing code, carrying the
 * code, its expiry date and the store's full address. Callers assign PairingCode and
 * PairingCodeExpiryDate directly, because there is no setter method. Parameters then reads them
 * together with inherited store and patient members. Every entry except the phone is coalesced to
 * an empty string when null, and the expiry date is rendered in the request's language culture.
 */
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Infrastructure.DataContract.ExternalSystem
{
    public class PharmacyLinkPairingCodeRegistrationRequestDataContract : CommunicationRequestDataContract
    {
        #region Constructor

        /// <summary>
        /// Obsolete this constructor.  This constructor is available for serialization, but should not be used in code.
        /// The base constructor is needed to force any derived constructors to at least provide WebClientId from any call
        /// </summary>
        [Obsolete("Do not use this constructor, only for serialization")]
        public PharmacyLinkPairingCodeRegistrationRequestDataContract() { }

        public PharmacyLinkPairingCodeRegistrationRequestDataContract(CommunicationRequestSettings communicationRequestSettings) : base(communicationRequestSettings) { }

        #endregion

        #region Service Parameters

        public override PatientCommunicationNotificationMessageType MessageType => PatientCommunicationNotificationMessageType.PharmacyLinkRegistration;

        public override PatientCommunicationNotificationMessageSubType MessageSubType => PatientCommunicationNotificationMessageSubType.PharmacyLinkRegistration_LeafletCodeRegistration;

        public override CommunicationNotificationMessageType CommunicationNotificationMessageType => CommunicationNotificationMessageType.PharmacyLinkPairingCodeRegistration;

        public override int EscalationLevel => 0; // default to Channel 0 for PL


        public override int Version
        {
            get
            {
                return 1;
            }
        }
        
        /// <summary>
        /// Sent as PatientRegistrationCode, as an empty string when unset.
        /// </summary>
        public string PairingCode { get; set; }

        /// <summary>
        /// Defaults to 0001-01-01 if never assigned, and that date would then be formatted and
        /// sent.
        /// </summary>
        public DateTime PairingCodeExpiryDate;

        /// <summary>
        /// Formatted through DateTimeFormatter.GetLocalizedDate in LanguageCultureInfo on each
        /// read; the ?? in Parameters covers a null result.
        /// </summary>
        public string PairingCodeExpiryDateText => DateTimeFormatter.GetLocalizedDate(PairingCodeExpiryDate, LanguageCultureInfo); // GetLocalizedDate does get what we want here

        #endregion

        #region Service Parameters Impl

        /// <summary>
        /// Ten entries in fixed order. The province is looked up only when StoreProvince has a
        /// value, which avoids reading Value from an empty nullable. Its localized text uses
        /// CultureInfo.CurrentCulture rather than LanguageCultureInfo, so the province and the
        /// expiry date can come out in different languages when the thread culture differs from the
        /// request's.
        /// </summary>
        public override KeyValuePair<string, string>[] Parameters
        {
            get
            {
                return new[] {
                    new KeyValuePair<string, string>("StoreName", StoreName ?? string.Empty), 
                    new KeyValuePair<string, string>("StorePhone", PhoneNumberFormatter.GetFormattedPhoneNumber(StorePhone)), 
                    new KeyValuePair<string, string>("StoreAddress1", StoreAddress1 ?? string.Empty), 
                    new KeyValuePair<string, string>("StoreCity", StoreCity ?? string.Empty), 
                    new KeyValuePair<string, string>("StoreProv", StoreProvince.HasValue ? EnumHelper<EnumCanadaProvince>.GetLocalizedText(StoreProvince.Value, CultureInfo.CurrentCulture) : string.Empty), 
                    new KeyValuePair<string, string>("StorePostal", StorePostalCode ?? string.Empty), 
                    new KeyValuePair<string, string>("PatFirstName", FirstName ?? string.Empty), 
                    new KeyValuePair<string, string>("PatLastName", LastName ?? string.Empty), 
                    new KeyValuePair<string, string>("PatientRegistrationCode", this.PairingCode ?? string.Empty), 
                    new KeyValuePair<string, string>("PatientRegistrationCodeExpirationDate", PairingCodeExpiryDateText ?? string.Empty) 
                };
            }
        }
        #endregion
    }
}
