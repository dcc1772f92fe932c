/*
 * Serializable notification holding one type value, declared virtual so subclasses can override
 * it.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Common
{
    [DataContract]
    public class PharmacyNotificationDataContract
    {
        [DataMember]
        public virtual PharmacyNotificationType PharmacyNotificationType { get; set; }
    }
}
