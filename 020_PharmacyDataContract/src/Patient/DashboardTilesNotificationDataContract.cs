/*
 * Notification contract announcing that dashboard tile counts changed: it carries the new counts
 * in Count, and its type is fixed to DashboardTilesChanged by a read-only override, so senders
 * never set it.
 */
using System.Runtime.Serialization;
using Pharmacy.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Transaction;
using Infrastructure.DataContract.Interface;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class DashboardTilesNotificationDataContract : PharmacyNotificationDataContract
    {
        [DataMember]
        public DashboardTileCountDataContract Count { get; set; }

        [DataMember]
        public override PharmacyNotificationType PharmacyNotificationType 
        {
            get
            {
                return PharmacyNotificationType.DashboardTilesChanged;
            }
        }
    }
}
