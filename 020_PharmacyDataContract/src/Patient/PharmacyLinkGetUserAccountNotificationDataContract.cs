/*
 * Pharmacy notification for a user-account lookup. It carries the account token, a not-found flag
 * and the account response.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class PharmacyLinkGetUserAccountNotificationDataContract : PharmacyNotificationDataContract
    {
        /// <summary>
        /// The getter fixes the type, so every instance of this class reports the same notification
        /// type.
        /// </summary>
        [DataMember]
        public override PharmacyNotificationType PharmacyNotificationType => PharmacyNotificationType.PharmacyLinkGetUserAccount;

        [DataMember]
        public string UserAccountToken { get; set; }

        [DataMember]
        public bool UserNotFound { get; set; }

        [DataMember]
        public PharmacyLinkGetUserAccountResponseDataContract UserAccount { get; set; }
    }
}
