/*
 * Base for every patient or user notification request. It is built from a
 * CommunicationRequestSettings, and each subclass fixes its message type, subtype, escalation
 * level, version and template parameters. The base class maps a request to a
 * CommunicationNotificationDataContract for three channels only, and resolves the language code to
 * a culture or enum with English as the fallback. It also formats the store address lines that
 * subclasses use, and can copy itself through Clone. Fields are public so both data-contract and
 * XML serializers can fill them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem.Enum;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Patient;

namespace Infrastructure.DataContract.ExternalSystem
{
	// Each derived request appears twice: KnownType serves DataContractSerializer and XmlInclude
	// serves XmlSerializer. A subclass missing from this list cannot be serialized or deserialized
	// through a reference typed as this base class.
	[KnownType(typeof(PatientReadyToPickupRequestDataContract))]
	[XmlInclude(typeof(PatientReadyToPickupRequestDataContract))]
	[KnownType(typeof(PatientReadyToPickupWithDelayRequestDataContract))]
	[XmlInclude(typeof(PatientReadyToPickupWithDelayRequestDataContract))]
	[KnownType(typeof(PatientReadyToPickupShippedRequestDataContract))]
	[XmlInclude(typeof(PatientReadyToPickupShippedRequestDataContract))]
	[KnownType(typeof(PatientReadyAndIsBeingDeliveredRequestDataContract))]
	[XmlInclude(typeof(PatientReadyAndIsBeingDeliveredRequestDataContract))]
	[KnownType(typeof(PatientReadyInParkingLotRequestDataContract))]
	[XmlInclude(typeof(PatientReadyInParkingLotRequestDataContract))]
	[KnownType(typeof(PatientReadyInParkingLotWithDelayRequestDataContract))]
	[XmlInclude(typeof(PatientReadyInParkingLotWithDelayRequestDataContract))]
	[KnownType(typeof(PatientCallPharmacyRequestDataContract))]
	[XmlInclude(typeof(PatientCallPharmacyRequestDataContract))]
	[KnownType(typeof(PatientVirtualVisitAppointmentRequestDataContract))]
	[XmlInclude(typeof(PatientVirtualVisitAppointmentRequestDataContract))]
	[KnownType(typeof(PatientVirtualVisitReminderRequestDataContract))]
	[XmlInclude(typeof(PatientVirtualVisitReminderRequestDataContract))]
	[KnownType(typeof(PatientVirtualVisitRescheduledRequestDataContract))]
	[XmlInclude(typeof(PatientVirtualVisitRescheduledRequestDataContract))]
	[KnownType(typeof(PatientVirtualVisitCanceledRequestDataContract))]
	[XmlInclude(typeof(PatientVirtualVisitCanceledRequestDataContract))]
	[KnownType(typeof(PatientPhoneAppointmentRequestDataContract))]
	[XmlInclude(typeof(PatientPhoneAppointmentRequestDataContract))]
	[KnownType(typeof(PatientPhoneAppointmentRescheduleRequestDataContract))]
	[XmlInclude(typeof(PatientPhoneAppointmentRescheduleRequestDataContract))]
	[KnownType(typeof(PatientPhoneAppointmentCanceledRequestDataContract))]
	[XmlInclude(typeof(PatientPhoneAppointmentCanceledRequestDataContract))]
	[KnownType(typeof(PatientPhoneAppointmentReminderRequestDataContract))]
	[XmlInclude(typeof(PatientPhoneAppointmentReminderRequestDataContract))]
	[KnownType(typeof(PatientInPersonAppointmentRequestDataContract))]
	[XmlInclude(typeof(PatientInPersonAppointmentRequestDataContract))]
	[KnownType(typeof(PatientInPersonAppointmentRescheduleRequestDataContract))]
	[XmlInclude(typeof(PatientInPersonAppointmentRescheduleRequestDataContract))]
	[KnownType(typeof(PatientInPersonAppointmentCanceledRequestDataContract))]
	[XmlInclude(typeof(PatientInPersonAppointmentCanceledRequestDataContract))]
	[KnownType(typeof(PatientInPersonAppointmentReminderRequestDataContract))]
	[XmlInclude(typeof(PatientInPersonAppointmentReminderRequestDataContract))]
	[KnownType(typeof(PatientFreeFormRequestDataContract))]
	[XmlInclude(typeof(PatientFreeFormRequestDataContract))]
	[KnownType(typeof(ApplicationUserVirtualVisitReminderRequestDataContract))]
	[XmlInclude(typeof(ApplicationUserVirtualVisitReminderRequestDataContract))]
	[KnownType(typeof(PatientVaccinationAppointmentRequestDataContract))]
	[XmlInclude(typeof(PatientVaccinationAppointmentRequestDataContract))]
	[KnownType(typeof(PatientVaccinationAppointmentRescheduleRequestDataContract))]
	[XmlInclude(typeof(PatientVaccinationAppointmentRescheduleRequestDataContract))]
	[KnownType(typeof(PatientVaccinationAppointmentCanceledRequestDataContract))]
	[XmlInclude(typeof(PatientVaccinationAppointmentCanceledRequestDataContract))]
	[KnownType(typeof(PatientVaccinationAppointmentReminderRequestDataContract))]
	[XmlInclude(typeof(PatientVaccinationAppointmentReminderRequestDataContract))]
	[KnownType(typeof(PatientCovid19AppointmentRequestDataContract))]
	[XmlInclude(typeof(PatientCovid19AppointmentRequestDataContract))]
	[KnownType(typeof(PatientCovid19AppointmentRescheduleRequestDataContract))]
	[XmlInclude(typeof(PatientCovid19AppointmentRescheduleRequestDataContract))]
	[KnownType(typeof(PatientCovid19AppointmentCanceledRequestDataContract))]
	[XmlInclude(typeof(PatientCovid19AppointmentCanceledRequestDataContract))]
	[KnownType(typeof(PatientCovid19AppointmentReminderRequestDataContract))]
	[XmlInclude(typeof(PatientCovid19AppointmentReminderRequestDataContract))]
	[KnownType(typeof(PatientInfluenzaAppointmentRequestDataContract))]
	[XmlInclude(typeof(PatientInfluenzaAppointmentRequestDataContract))]
	[KnownType(typeof(PatientInfluenzaAppointmentRescheduleRequestDataContract))]
	[XmlInclude(typeof(PatientInfluenzaAppointmentRescheduleRequestDataContract))]
	[KnownType(typeof(PatientInfluenzaAppointmentCanceledRequestDataContract))]
	[XmlInclude(typeof(PatientInfluenzaAppointmentCanceledRequestDataContract))]
	[KnownType(typeof(PatientInfluenzaAppointmentReminderRequestDataContract))]
	[XmlInclude(typeof(PatientInfluenzaAppointmentReminderRequestDataContract))]
	[KnownType(typeof(PatientAROnlineOrderReadyToPayRequestDataContract))]
	[XmlInclude(typeof(PatientAROnlineOrderReadyToPayRequestDataContract))]
	[KnownType(typeof(PatientARPaymentDeclinedPrePayRequestDataContract))]
	[XmlInclude(typeof(PatientARPaymentDeclinedPrePayRequestDataContract))]
	[KnownType(typeof(PatientAROnlineOrderReadyToPayExceededMaximumRequestDataContract))]
	[XmlInclude(typeof(PatientAROnlineOrderReadyToPayExceededMaximumRequestDataContract))]
	[KnownType(typeof(PatientNewPatientRegistrationCompletedRequestDataContract))]
	[XmlInclude(typeof(PatientNewPatientRegistrationCompletedRequestDataContract))]
	[KnownType(typeof(NewPatientRegistrationVerificationRequestDataContract))]
	[XmlInclude(typeof(NewPatientRegistrationVerificationRequestDataContract))]
	[KnownType(typeof(PatientIdentityVerificationAppointmentRequestDataContract))]
	[XmlInclude(typeof(PatientIdentityVerificationAppointmentRequestDataContract))]
	[KnownType(typeof(PatientIdentityVerificationReminderRequestDataContract))]
	[XmlInclude(typeof(PatientIdentityVerificationReminderRequestDataContract))]
	[KnownType(typeof(PatientIdentityVerificationRescheduledRequestDataContract))]
	[XmlInclude(typeof(PatientIdentityVerificationRescheduledRequestDataContract))]
	[KnownType(typeof(PatientIdentityVerificationCanceledRequestDataContract))]
	[XmlInclude(typeof(PatientIdentityVerificationCanceledRequestDataContract))]
	[KnownType(typeof(RefillReminderRequestDataContract))]
	[XmlInclude(typeof(RefillReminderRequestDataContract))]
	[KnownType(typeof(RefillReminderNoRefillRemainingRequestDataContract))]
	[XmlInclude(typeof(RefillReminderNoRefillRemainingRequestDataContract))]
	[KnownType(typeof(PharmacyLinkPairingCodeRegistrationRequestDataContract))]
	[XmlInclude(typeof(PharmacyLinkPairingCodeRegistrationRequestDataContract))]
	[KnownType(typeof(AutoRefillReminderRequestDataContract))]
	[XmlInclude(typeof(AutoRefillReminderRequestDataContract))]
	[KnownType(typeof(AutoRefillReminderNoRefillsLeftRequestDataContract))]
	[XmlInclude(typeof(AutoRefillReminderNoRefillsLeftRequestDataContract))]
    public abstract class CommunicationRequestDataContract : DataContractBase
    {
        #region Properties

        // Selects the delivery channel; ToCommunicationNotificationDataContract produces a result
        // only for UserAccountEmail, UserAccountSms and PatientPortalMessage.
        public CommunicationNotificationType NotificationRecipientType;
        // Copied unchanged into the produced notification contract's Recipient.
        public string Recipient;
        public string FirstName;
        public String LastName;
        // Holds the two-letter code from the constructor. Only "FR", in any case, selects French
        // in LanguageCultureInfo and Language; any other value, including null, means English.
        public String LanguageCode;
        public DateTime ExpirationDate;
        public DateTime? NotificationRegistrationDateUtc;
        // The identifiers from here to PatientUniqueId are not set by the settings constructor;
        // callers assign them, and Clone carries them over.
        public Guid? UserAccountGuid;
        public Guid? PatStoreLinkGuid;
        public Guid? RecipientTypeGuid;
        public Guid? PatientUniqueId;
        public LinkStatus? PatStoreLinkStatus;

        // A string, not a Guid. Neither constructor sets it, but MemberwiseClone in Clone still
        // copies it.
        public String OrderGuid;
        public string StoreName;
        public string StorePhone;
        public string StoreAddress1;
        public string StoreAddress2;
        public string StoreCity;
        public string StorePostalCode;
        // Null when the settings had no establishment; the address properties then pass an empty
        // province to the formatter.
        public EnumCanadaProvince? StoreProvince;
        // Not set by either constructor and not reassigned in Clone; it reaches a clone only
        // through MemberwiseClone.
        public DateTime? DelayedSendingTime;

        public CommunicationNotificationType? ForcedNotificationTypeForNotificationManagedByPatientPortal;

        // ToCommunicationNotificationDataContract takes its source as an argument and does not
        // read this field.
        public CommunicationNotificationSource CommunicationNotificationSource;

        // Each subclass returns constants here. For example,
        // PatientReadyToPickupRequestDataContract returns RxReadyForPickup, None and
        // ReadyToPickup.
        public abstract PatientCommunicationNotificationMessageType MessageType { get; }
        public abstract PatientCommunicationNotificationMessageSubType MessageSubType { get; }
        public abstract CommunicationNotificationMessageType CommunicationNotificationMessageType { get; }

        // Virtual with a setter; both the constructor and Clone assign it through the setter, so a
        // subclass override runs in both places.
        public virtual PatientCommunicationNotificationTemplateVariation Variation { get; set; }

        public abstract int EscalationLevel { get; }
        public abstract int Version { get; }
        // Template key/value pairs supplied by each subclass. The ready-for-pickup subclass builds
        // a new array on every read.
        public abstract KeyValuePair<string, string>[] Parameters { get; }

        #endregion

        #region Constructors

        // Leaves every field at its default, so LanguageCode is null (English) and the store and
        // person fields are null until a serializer fills them.
        [Obsolete("Do not use this constructor, only for serialization")]
        protected CommunicationRequestDataContract()
        {
        }

        // notificationSettings is dereferenced directly, so null throws NullReferenceException.
        // Person and Establishment may each be null, and the null-conditional reads below then
        // leave the matching fields null.
        protected CommunicationRequestDataContract(CommunicationRequestSettings notificationSettings)
        {
            // The conversion to a two-letter code happens once here; every later language decision
            // compares this string against "FR".
            LanguageCode = notificationSettings.Language.ToTwoLetter();
            ExpirationDate = notificationSettings.ExpirationDate;
            NotificationRegistrationDateUtc = notificationSettings.NotificationRegistrationDateUtc;
            NotificationRecipientType = notificationSettings.NotificationRecipientType;
            Variation = notificationSettings.NotificationTemplateVariation;
            Recipient = notificationSettings.Recipient;
            // A missing Person leaves both names null. Subclass parameters such as the
            // ready-for-pickup ones replace null names with empty strings.
            FirstName = notificationSettings.Person?.FirstName;
            LastName = notificationSettings.Person?.LastName;
            // A missing Establishment leaves all seven store fields null, StoreProvince included.
            StoreName = notificationSettings.Establishment?.Name;
            StorePhone = notificationSettings.Establishment?.PhoneNumber;
            StoreAddress1 = notificationSettings.Establishment?.Address;
            StoreAddress2 = notificationSettings.Establishment?.AddressLine2;
            StoreCity = notificationSettings.Establishment?.City;
            StorePostalCode = notificationSettings.Establishment?.PostalCode;
            StoreProvince = notificationSettings.Establishment?.Province;
        }

        #endregion

        // Builds a notification from this request's channel and Recipient plus the caller's id,
        // recipient type, message type and source. It returns null for any channel outside the
        // three cases below, so callers must check the result. The method is virtual, so a
        // subclass can change the mapping.
        public virtual CommunicationNotificationDataContract ToCommunicationNotificationDataContract(Guid recipientUniqueId, RecipientType recipientType, CommunicationNotificationMessageType communicationNotificationMessageType, CommunicationNotificationSource communicationNotificationSource)
        {
            switch (NotificationRecipientType)
            {
                case CommunicationNotificationType.UserAccountEmail:
                case CommunicationNotificationType.UserAccountSms:
                case CommunicationNotificationType.PatientPortalMessage:
                    return new CommunicationNotificationDataContract
                    {
                        NotificationType = NotificationRecipientType,
                        MessageType = communicationNotificationMessageType,
                        NotificationSource = communicationNotificationSource,
                        Recipient = Recipient,
                        RecipientUniqueId = recipientUniqueId,
                        RecipientType = recipientType,
                    };
                // Any other CommunicationNotificationType, including values added later, yields
                // null rather than an exception.
                default:
                    return null;
            }
        }

        /// <summary>
        /// The default language is English (Canada)
        /// </summary>
        public CultureInfo LanguageCultureInfo => string.Equals(LanguageCode, "FR", StringComparison.InvariantCultureIgnoreCase) ? new CultureInfo(name: "fr-CA") : new CultureInfo(name: "en-CA");

        // Same rule as LanguageCultureInfo. For example, "fr" or "Fr" gives French, while "EN",
        // "es" or null gives English. The static string.Equals accepts a null LanguageCode without
        // throwing.
        public EnumLanguage Language => string.Equals(LanguageCode, "FR", StringComparison.InvariantCultureIgnoreCase) ? EnumLanguage.French : EnumLanguage.English;

        // MemberwiseClone makes a shallow copy of every field, including OrderGuid,
        // DelayedSendingTime, CommunicationNotificationSource and the forced type, which are not
        // listed below. The assignments that follow give each listed field the value it already
        // has after that copy.
        public virtual CommunicationRequestDataContract Clone()
        {
            // MemberwiseClone returns an object of the runtime type, so the cast succeeds and a
            // ready-for-pickup request clones as a ready-for-pickup request.
            var clone = MemberwiseClone() as CommunicationRequestDataContract;

            // Goes through the virtual Variation setter, so any subclass logic in that setter runs
            // on the clone.
            clone.Variation = this.Variation;
            clone.NotificationRecipientType = this.NotificationRecipientType;
            clone.Recipient = this.Recipient;
            clone.FirstName = this.FirstName;
            clone.LastName = this.LastName;
            clone.LanguageCode = this.LanguageCode;
            clone.ExpirationDate = this.ExpirationDate;
            clone.NotificationRegistrationDateUtc = this.NotificationRegistrationDateUtc;
            clone.UserAccountGuid = this.UserAccountGuid;
            clone.PatStoreLinkGuid = this.PatStoreLinkGuid;
            clone.RecipientTypeGuid = this.RecipientTypeGuid;
            clone.PatientUniqueId = this.PatientUniqueId;
            clone.StoreName = this.StoreName;
            clone.StorePhone = this.StorePhone;
            clone.StoreAddress1 = this.StoreAddress1;
            clone.StoreAddress2 = this.StoreAddress2;
            clone.StoreCity = this.StoreCity;
            clone.StorePostalCode = this.StorePostalCode;
            clone.StoreProvince = this.StoreProvince;

            return clone;
        }

        #region protected methods

        // Builds a one-line street address and passes it, with the city and the localized province
        // or an empty string, to StoreFormattingHelper. For example, "12 Main St" and "Suite 4"
        // become "12 Main St Suite 4". If StoreAddress1 is null and StoreAddress2 is "Suite 4", C#
        // concatenation treats the null as empty and gives " Suite 4".
        protected string StoreAddressCityProv
        {
            get
            {
                var province = string.Empty;

                if (StoreProvince.HasValue)
                {
                    province = StoreProvince.Value.GetLocalizedText();
                }

                string address = StoreAddress1;

                // Skipping a null or empty second line avoids a trailing space on the address.
                if (!string.IsNullOrEmpty(StoreAddress2))
                {
                    address += " " + StoreAddress2;
                }

                return StoreFormattingHelper.FormatAddressCityProvince(address, StoreCity, province);
            }
        }
        // Same province handling as StoreAddressCityProv, but passes the city, province and postal
        // code with no street lines; null city or postal code go to the formatter as they are.
        protected string StoreCityProvPostal
        {
            get
            {
                var province = string.Empty;

                if (StoreProvince.HasValue)
                {
                    province = StoreProvince.Value.GetLocalizedText();
                }

                return StoreFormattingHelper.FormatCityProvincePostalCode(StoreCity, province, StorePostalCode);
            }
        }

        #endregion
    }
}
