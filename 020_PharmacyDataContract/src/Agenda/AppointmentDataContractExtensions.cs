/*
 * Derives notification data from appointments. NotificationEntries turns an appointment's
 * communication settings and the patient's contact info into the contact entries to notify, with
 * ToCategoryContactInfo mapping recipient types to contact categories. The other helpers pick a
 * notification message type from the appointment type and communication method, format an
 * eight-character public reference number, and copy the patient's full name into PatientName.
 */
namespace Pharmacy.DataContract.Agenda
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.Interface;

    using Notification.Enum;

    using Patient;

    public static class AppointmentDataContractExtensions
    {
        /// <summary>
        /// Returns an empty array when either argument is null; otherwise it passes on the
        /// appointment's email flag and communication list.
        /// </summary>
        public static IEnumerable<ContactInfoEntryDataContract> NotificationEntries(this AppointmentDataContract appointment, PatientDataContract patient)
        {
            if (appointment == null || patient == null)
            {
                return new ContactInfoEntryDataContract[0];
            }

            return NotificationEntries(appointment.UsePatientEmailForCommunication, appointment.AppointmentCommunications, patient);
        }

        /// <summary>
        /// Declared as an extension on bool, so callers can write flag.NotificationEntries(list,
        /// patient) without an appointment.
        /// </summary>
        public static IEnumerable<ContactInfoEntryDataContract> NotificationEntries(this bool usePatientEmailForCommunication, List<AppointmentCommunicationDataContract> appointmentCommunications, PatientDataContract patient)
        {
            // Returns an empty result when the patient, its contact info or the communication list
            // is missing.
            if (patient?.ContactInfoCollection == null || appointmentCommunications == null)
            {
                return new ContactInfoEntryDataContract[0];
            }

            // A patient who cannot customize notifications gets a single default-constructed
            // entry, not an empty list.
            if (!patient.CanCustomizeNotifications())
            {
                return new[] { new ContactInfoEntryDataContract() };
            }

            var appointmentCommunicationCis = new List<ContactInfoEntryDataContract>();
            // HasEmail(true) gates this step; then each patient email entry that has a value and
            // an email type other than None is added as it stands.
            if (usePatientEmailForCommunication && patient.HasEmail(true))
            {
                appointmentCommunicationCis.AddRange(
                    patient.ContactInfoCollection.Where(
                        i =>
                        i.Entry != null
                        && !string.IsNullOrEmpty(i.Entry.TypeValue)
                        && i.Entry.Category == Common.CategoryContactInfo.Email
                        && i.Entry.TypeEmail != Common.TypeEmailContactInfo.None)
                        .Select(i => i.Entry));
            }

            // Skips targets with an empty value; each other target is matched to the patient's
            // contact info by exact TypeValue, and the first match wins.
            foreach (var appointmentCommunication in appointmentCommunications.Where(i => !string.IsNullOrEmpty(i.TypeValue)))
            {
                var contactInfo = patient.ContactInfoCollection.FirstOrDefault(ci => ci.Entry != null && ci.Entry.TypeValue == appointmentCommunication.TypeValue);

                // Skips a target whose matching contact has unsubscribed, but still adds a target
                // that has no match at all.
                if (contactInfo?.Entry.NotificationUnsubscribeDate != null)
                {
                    continue;
                }

                // Each entry is built fresh and marked as consented; when no contact info matches,
                // its registration date falls back to a fixed default. Entries are not
                // deduplicated against the email entries added above.
                var entry = new ContactInfoEntryDataContract
                                {
                                    Category = ToCategoryContactInfo(appointmentCommunication.Category),
                                    TypeValue = appointmentCommunication.TypeValue,
                                    HasReceivedNotificationConsent = true,
                                    NotificationRegistrationDate = contactInfo != null ? contactInfo.Entry.NotificationRegistrationDate : new DateTime(2000, 01, 01)
                                };

                appointmentCommunicationCis.Add(entry);
            }

            return appointmentCommunicationCis;
        }

        /// <summary>
        /// Email maps to Email, while Sms and every other recipient type map to Phone.
        /// </summary>
        private static Common.CategoryContactInfo ToCategoryContactInfo(NotificationRecipientType category)
        {
            switch (category)
            {
                case NotificationRecipientType.Email:
                    return Common.CategoryContactInfo.Email;

                case NotificationRecipientType.Sms:
                    return Common.CategoryContactInfo.Phone;

                default:
                    return Common.CategoryContactInfo.Phone;
            }
        }

        public static CommunicationNotificationMessageType GetCommunicationNotificationMessageType(this AppointmentDataContract appointment, CommunicationNotificationMessageAction communicationNotificationMessageAction)
        {
            // A null appointment yields Unknown; AppointmentType itself is not checked here before
            // the call.
            if (appointment == null)
            {
                return CommunicationNotificationMessageType.Unknown;
            }

            return appointment.AppointmentType.GetCommunicationNotificationMessageType(appointment.CommunicationMethod, communicationNotificationMessageAction);
        }

        public static string FormatPublicReferenceNumber(this string publicReferenceNumber)
        {
            // Only a non-null value of exactly eight characters is split 3-2-3, so 12345678
            // becomes 123-45-678; any other value, including null, is returned unchanged.
            if (publicReferenceNumber != null && publicReferenceNumber.Length == 8)
            {
                return $"{publicReferenceNumber.Substring(0, 3)}-{publicReferenceNumber.Substring(3, 2)}-{publicReferenceNumber.Substring(5, 3)}";
            }

            return publicReferenceNumber;
        }

        public static void UpdatePatientName(this AppointmentDataContract appointment)
        {
            if (appointment == null)
            {
                return;
            }

            // A null appointment is ignored, and without a Patient the existing PatientName is
            // left as it is.
            if (appointment.Patient != null)
            {
                appointment.PatientName = appointment.Patient.FullName();
            }
        }
    }
}
