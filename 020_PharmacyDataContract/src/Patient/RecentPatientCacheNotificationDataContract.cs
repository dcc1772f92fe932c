/*
 * Notification that carries the response of a recent patient cache history update. Its
 * notification type is fixed to RecentPatientCache by a getter-only override, so a sender never
 * has to set it.
 */
using System.Runtime.Serialization;
using Pharmacy.DataContract.Interface;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.CacheHistory;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class RecentPatientCacheNotificationDataContract: PharmacyNotificationDataContract
    {
        [DataMember]
        public UpdateCacheHistoryResponseDataContract UpdateCacheHistoryResponse { get; set; }

        //PharmacyNotificationType
        [DataMember]
        public override PharmacyNotificationType PharmacyNotificationType { get { return PharmacyNotificationType.RecentPatientCache; } }
    }
}
