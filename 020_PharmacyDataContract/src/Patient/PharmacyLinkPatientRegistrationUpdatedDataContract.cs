/*
 * Notification payload whose type is fixed to RegistrationLinksChanged and which carries only the
 * affected patient's unique id.
 */
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Common;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    public class PharmacyLinkPatientRegistrationUpdatedDataContract : PharmacyNotificationDataContract
    {
        /// <summary>
        /// Getter-only override, so every instance reports RegistrationLinksChanged however it was
        /// built.
        /// </summary>
        [DataMember]
        public override PharmacyNotificationType PharmacyNotificationType =>
            PharmacyNotificationType.RegistrationLinksChanged;

        /// <summary>
        /// Patient.UniqueId => new Identity.Person.PatientGuid
        /// </summary>
        [DataMember]
        public Guid PatientUniqueId { get; set; }
    }
}
