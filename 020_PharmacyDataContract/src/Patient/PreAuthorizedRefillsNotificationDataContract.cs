/*
 * Pharmacy notification carrying a count, whose getter-only type override always reports
 * PreAuthorizedRefillsChanged, so every instance has that type.
 */
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Common;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class PreAuthorizedRefillsNotificationDataContract : PharmacyNotificationDataContract
    {
        [DataMember]
        public int Count { get; set; }

        [DataMember]
        public override PharmacyNotificationType PharmacyNotificationType
        {
            get { return PharmacyNotificationType.PreAuthorizedRefillsChanged; }
        }
    }
}
