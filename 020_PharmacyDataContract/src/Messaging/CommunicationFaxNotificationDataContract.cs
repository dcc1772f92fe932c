/*
 * Notification about fax communication that carries a Count; its notification type is fixed by the
 * class, not set by the sender.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Common;

namespace Pharmacy.DataContract.Messaging
{
    [DataContract]
    public class CommunicationFaxNotificationDataContract : PharmacyNotificationDataContract
    {
        [DataMember]
        public int Count { get; set; }

        /// <summary>
        /// Has no setter, so every instance reports CommunicationFaxChanged.
        /// </summary>
        [DataMember]
        public override PharmacyNotificationType PharmacyNotificationType => PharmacyNotificationType.CommunicationFaxChanged;
    }
}
