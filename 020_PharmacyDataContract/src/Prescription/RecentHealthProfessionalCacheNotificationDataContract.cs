using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.CacheHistory;
using Pharmacy.DataContract.Common;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Notification data contract when recent prescribers are updated on the application cache
    /// </summary>
    [DataContract]
    public class RecentHealthProfessionalCacheNotificationDataContract : PharmacyNotificationDataContract
    {
        /// <summary>
        /// Update cache history response Data COntract
        /// </summary>
        [DataMember]
        public UpdateCacheHistoryResponseDataContract UpdateCacheHistoryResponse { get; set; }

        /// <summary>
        /// The notification type is fixed by this class and has no setter, so a value sent for it
        /// is not stored on deserialization.
        /// </summary>
        [DataMember]
        public override PharmacyNotificationType PharmacyNotificationType
        {
            get
            {
                // Always this type, so a receiver can route the notification without inspecting
                // its payload.
                return PharmacyNotificationType.RecentHealthProfessionalCache;
            }
        }
    }
}
