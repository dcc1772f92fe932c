/*
 * Serializable pharmacy notification carrying a count, whose notification type is fixed to
 * BalanceOwingChanged.
 */
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Common;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class BalanceOwingNotificationDataContract : PharmacyNotificationDataContract
    {
        [DataMember]
        public int Count { get; set; }

        /// <summary>
        /// Expression-bodied override, so the type cannot be set and every instance reports the
        /// same value.
        /// </summary>
        [DataMember]
        public override PharmacyNotificationType PharmacyNotificationType => PharmacyNotificationType.BalanceOwingChanged;
    }
}
