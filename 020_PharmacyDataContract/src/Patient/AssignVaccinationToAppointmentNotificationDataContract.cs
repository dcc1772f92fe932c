/*
 * Notification contract for assigning a vaccination to an appointment; its type discriminator is
 * fixed by a getter-only override, so the value cannot be set.
 */
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Common;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class AssignVaccinationToAppointmentNotificationDataContract : PharmacyNotificationDataContract
    {
        [DataMember]
        public override PharmacyNotificationType PharmacyNotificationType => PharmacyNotificationType.AssignVaccinationToAppointmentNotification;
    }
}
