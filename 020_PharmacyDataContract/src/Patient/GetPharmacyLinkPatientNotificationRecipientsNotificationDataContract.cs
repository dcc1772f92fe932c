/*
 * Pharmacy notification asking for a patient's notification recipients, carrying the patient's
 * unique id and the communication notification types wanted. Its PharmacyNotificationType override
 * has only a getter and always returns GetPharmacyLinkPatientNotificationRecipients, so the type
 * cannot be set per instance.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Common;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class GetPharmacyLinkPatientNotificationRecipientsNotificationDataContract : PharmacyNotificationDataContract
    {
        [DataMember]
        public override PharmacyNotificationType PharmacyNotificationType
        {
            get { return PharmacyNotificationType.GetPharmacyLinkPatientNotificationRecipients; }
        }

        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public List<CommunicationNotificationType> CommunicationNotificationTypes { get; set; }
    }
}
